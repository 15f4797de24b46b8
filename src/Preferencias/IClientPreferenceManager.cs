namespace Portal.Components.Preferencias
{
    /// <summary>
    /// The client preference service that every component injects. No component calls a member
    /// of it yet, so it has none.
    /// </summary>
    public interface IClientPreferenceManager
    {
    }
}
