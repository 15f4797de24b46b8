/*
 * Hosts App with interactive server rendering, after registering MudBlazor's services and the
 * scoped client preference service that the components inject.
 */
using MudBlazor.Services;
using Portal.Components.Example;
using Portal.Components.Preferencias;

var builder = WebApplication.CreateBuilder(args);
builder.Services.AddRazorComponents().AddInteractiveServerComponents();
builder.Services.AddMudServices();
builder.Services.AddScoped<IClientPreferenceManager, ClientPreferenceManager>();

var app = builder.Build();
app.UseAntiforgery();
app.MapStaticAssets();
app.MapRazorComponents<App>().AddInteractiveServerRenderMode();
app.Run();
