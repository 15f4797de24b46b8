namespace Portal.Components.Preferencias
{
    /// <summary>
    /// What a host registers for IClientPreferenceManager:
    /// services.AddScoped&lt;IClientPreferenceManager, ClientPreferenceManager&gt;().
    /// </summary>
    public class ClientPreferenceManager : IClientPreferenceManager
    {
    }
}
