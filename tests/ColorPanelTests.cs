/*
 * Renders ColorPanel with three colour strings written in different notations. It checks that the
 * header shows the colour type, that each string gets its own button, and that clicking a button
 * reports that exact string.
 */
using Bunit;
using MudBlazor;
using Portal.Components.Components.ThemeManager;
using Xunit;

namespace Portal.Components.Tests;

public class ColorPanelTests : ContextoPrueba
{
    [Fact]
    public async Task Cada_color_da_una_muestra_que_devuelve_ese_color()
    {
        string? elegido = null;
        var panel = Render<ColorPanel>(p => p
            .Add(c => c.ColorType, "Primario")
            .Add(c => c.CurrentColor, Color.Primary)
            .Add(c => c.Colors, new List<string> { "#1E88E5", "rgb(30,136,229)", "red" })
            .Add(c => c.OnColorClicked, color => elegido = color));

        Assert.Contains("Primario", panel.Find(".mud-expand-panel-header").TextContent);
        var muestras = panel.FindAll("button");
        Assert.Equal(3, muestras.Count);
        // Index 1 is used so that a non-hex notation is shown to reach the inline style as given.
        Assert.Contains("background: rgb(30,136,229);", muestras[1].InnerHtml);

        await muestras[1].ClickAsync(new());
        Assert.Equal("rgb(30,136,229)", elegido);
    }
}
