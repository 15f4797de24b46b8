/*
 * Drives the Modal component the way a host does: it is rendered with parameters, opened and
 * closed with Mostrar and Ocultar, and rendered again after each call. The tests cover the empty
 * markup while hidden, minimizing from the header, which footer buttons appear in each mode, the
 * callbacks those buttons raise, and when the large class applies. Callbacks record their names in
 * llamadas so that their order can be asserted.
 */
using Bunit;
using Microsoft.AspNetCore.Components;
using Portal.Components.Components;
using Xunit;

namespace Portal.Components.Tests;

public class ModalTests : ContextoPrueba
{
    /// <summary>
    /// Shared by every modal rendered within one test, and kept in call order.
    /// </summary>
    private readonly List<string> llamadas = new();

    private IRenderedComponent<Modal> RenderModal(bool eliminar = true, bool editar = true, bool? large = null) =>
        Render<Modal>(p => p
            .Add(m => m.Titulo, "Editar cliente")
            .Add(m => m.ChildContent, b => b.AddMarkupContent(0, "<span id=\"cuerpo\">Datos</span>"))
            .Add(m => m.ModoEliminar, eliminar)
            .Add(m => m.ModoEditar, editar)
            .Add(m => m.Large, large)
            .Add(m => m.onDelete, () => llamadas.Add("onDelete"))
            .Add(m => m.onCancel, () => llamadas.Add("onCancel")));

    // The host calls Mostrar and Ocultar from its own handlers and then renders again, which
    // hands the modal its parameters once more.
    private static async Task Llamar(IRenderedComponent<Modal> modal, Action<Modal> accion)
    {
        await modal.InvokeAsync(() => accion(modal.Instance));
        modal.Render(_ => { });
    }

    /// <summary>
    /// Gives the footer button labels in document order, trimmed so they compare exactly.
    /// </summary>
    private static IEnumerable<string> Botones(IRenderedComponent<Modal> modal) =>
        modal.FindAll(".modal-footer button").Select(b => b.TextContent.Trim());

    [Fact]
    public async Task Mostrar_dibuja_la_ventana_y_Ocultar_la_quita()
    {
        var modal = RenderModal();
        Assert.Empty(modal.Markup.Trim());

        await Llamar(modal, m => m.Mostrar());
        Assert.Contains("Editar cliente", modal.Find(".modal-header").TextContent);
        Assert.Equal("Datos", modal.Find(".modal-body #cuerpo").TextContent);
        // With both modes on, the footer shows Eliminar before Cancelar.
        Assert.Equal(new[] { "Eliminar", "Cancelar" }, Botones(modal));

        await Llamar(modal, m => m.Ocultar());
        Assert.Empty(modal.Markup.Trim());
    }

    [Fact]
    public async Task Minimizar_oculta_cuerpo_y_pie_y_Mostrar_abre_expandida()
    {
        var modal = RenderModal();
        await Llamar(modal, m => m.Mostrar());

        // The first header button toggles minimizing, and while minimized only the header with its
        // title remains.
        await modal.FindAll(".modal-header button")[0].ClickAsync(new());
        Assert.Empty(modal.FindAll(".modal-body, .modal-footer"));
        Assert.Contains("Editar cliente", modal.Markup);

        await modal.FindAll(".modal-header button")[0].ClickAsync(new());
        Assert.Single(modal.FindAll(".modal-body"));

        // Minimizing again before hiding shows that Mostrar resets the minimized state.
        await modal.FindAll(".modal-header button")[0].ClickAsync(new());
        await Llamar(modal, m => m.Ocultar());
        await Llamar(modal, m => m.Mostrar());
        Assert.Single(modal.FindAll(".modal-body"));
        Assert.Single(modal.FindAll(".modal-footer"));
    }

    [Fact]
    public async Task Botones_invocan_onCancel_y_onDelete_segun_el_modo()
    {
        var modal = RenderModal();
        await Llamar(modal, m => m.Mostrar());

        // Header button 1 and footer button 1 both raise onCancel, and footer button 0 raises
        // onDelete.
        await modal.FindAll(".modal-header button")[1].ClickAsync(new());
        await modal.FindAll(".modal-footer button")[1].ClickAsync(new());
        await modal.FindAll(".modal-footer button")[0].ClickAsync(new());
        Assert.Equal(new[] { "onCancel", "onCancel", "onDelete" }, llamadas);

        // Without ModoEliminar only Cancelar remains, and with neither mode the footer has no
        // buttons.
        var soloEditar = RenderModal(eliminar: false);
        await Llamar(soloEditar, m => m.Mostrar());
        Assert.Equal(new[] { "Cancelar" }, Botones(soloEditar));

        var sinBotones = RenderModal(eliminar: false, editar: false);
        await Llamar(sinBotones, m => m.Mostrar());
        Assert.Empty(Botones(sinBotones));
    }

    [Theory]
    [InlineData(true, true)]
    [InlineData(false, false)]
    [InlineData(null, false)]
    public async Task Solo_Large_true_da_la_ventana_grande(bool? large, bool grande)
    {
        var modal = RenderModal(large: large);
        await Llamar(modal, m => m.Mostrar());

        // Only a true Large adds modal-lg, while false and null both leave the default size.
        Assert.Equal(grande, modal.Find(".modal-dialog").ClassList.Contains("modal-lg"));
    }
}
