using Bunit;
using Microsoft.Extensions.DependencyInjection;
using MudBlazor.Services;
using Portal.Components.Preferencias;
using Xunit;

namespace Portal.Components.Tests;

/// <summary>
/// Registers what a host registers. MudBlazor's services are IAsyncDisposable only, so xunit
/// disposes the context through IAsyncLifetime.
/// </summary>
public abstract class ContextoPrueba : BunitContext, IAsyncLifetime
{
    protected ContextoPrueba()
    {
        Services.AddMudServices();
        Services.AddScoped<IClientPreferenceManager, ClientPreferenceManager>();
        JSInterop.Mode = JSRuntimeMode.Loose;
    }

    public Task InitializeAsync() => Task.CompletedTask;

    Task IAsyncLifetime.DisposeAsync() => DisposeAsync().AsTask();
}
