/*
 * Opens the Confirmation and GenericView dialogs through MudBlazor's dialog service and checks
 * what they render and the result each button gives. Abrir renders a MudDialogProvider first,
 * because shown dialogs appear inside that provider's markup. It returns the provider together
 * with the dialog reference, whose Result task completes when the dialog closes.
 */
using Bunit;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.DependencyInjection;
using MudBlazor;
using Portal.Components.Components.Dialogo;
using Portal.Components.Components.Formulario;
using Xunit;

namespace Portal.Components.Tests;

public class DialogosTests : ContextoPrueba
{
    private async Task<(IRenderedComponent<MudDialogProvider>, IDialogReference)> Abrir<T>(DialogParameters parametros)
        where T : IComponent
    {
        var proveedor = Render<MudDialogProvider>();
        var dialogos = Services.GetRequiredService<IDialogService>();
        // ShowAsync runs through the provider's InvokeAsync so that it executes on the renderer's
        // dispatcher, and the empty string is the dialog title.
        var referencia = await proveedor.InvokeAsync(() => dialogos.ShowAsync<T>("", parametros));
        return (proveedor, referencia);
    }

    private Task<(IRenderedComponent<MudDialogProvider>, IDialogReference)> AbrirConfirmacion() =>
        Abrir<Confirmation>(new DialogParameters
        {
            ["ContentText"] = "¿Borrar el registro?",
            ["ButtonText"] = "Borrar",
            ["Color"] = Color.Error,
        });

    [Fact]
    public async Task Confirmation_muestra_el_mensaje_y_confirma_con_true()
    {
        var (proveedor, referencia) = await AbrirConfirmacion();

        // The title and the Cancelar button are not among the parameters, so the component
        // supplies them itself.
        Assert.Contains("Confirmación", proveedor.Markup);
        Assert.Contains("¿Borrar el registro?", proveedor.Markup);
        Assert.Contains("Cancelar", proveedor.Markup);
        var confirmar = proveedor.FindAll("button").Single(b => b.TextContent.Contains("Borrar"));
        // The Color parameter reaches the confirm button as MudBlazor's filled error class.
        Assert.Contains("mud-button-filled-error", confirmar.ClassName);

        await confirmar.ClickAsync(new());
        var resultado = await referencia.Result;
        Assert.False(resultado!.Canceled);
        Assert.Equal(true, resultado.Data);
        // Once the dialog has closed, its markup leaves the provider.
        Assert.DoesNotContain("Confirmación", proveedor.Markup);
    }

    [Fact]
    public async Task Confirmation_Cancelar_da_un_resultado_cancelado()
    {
        var (proveedor, referencia) = await AbrirConfirmacion();

        await proveedor.FindAll("button").Single(b => b.TextContent.Contains("Cancelar")).ClickAsync(new());

        Assert.True((await referencia.Result)!.Canceled);
    }

    [Fact]
    public async Task GenericView_muestra_el_item_con_Control_y_Cancel_cancela()
    {
        RenderFragment<string> control = item => b => b.AddMarkupContent(0, $"<span id=\"item\">{item}</span>");
        // TItem is handed to the Control fragment, which wraps it in a span with id item so the
        // test can read it back.
        var (proveedor, referencia) = await Abrir<GenericView<string>>(new DialogParameters
        {
            ["TItem"] = "Cliente 7",
            ["Control"] = control,
        });

        Assert.Contains("Detalle", proveedor.Markup);
        Assert.Equal("Cliente 7", proveedor.Find("#item").TextContent);

        // Find takes the first button, and clicking it closes the dialog as cancelled.
        await proveedor.Find("button").ClickAsync(new());

        Assert.True((await referencia.Result)!.Canceled);
    }
}
