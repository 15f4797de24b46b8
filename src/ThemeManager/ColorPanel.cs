/*
 * Renders a colour picker as a MudExpansionPanel. The header shows ColorType next to an avatar
 * filled with CurrentColor. The body nests MudGrid, a full-width MudItem and a zero-spacing
 * MudGrid, which holds one square swatch button per string in Colors. Clicking a swatch calls
 * ColorClicked, which forwards that colour's string to OnColorClicked. The parent decides what the
 * choice means and what to pass back as CurrentColor.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;
using Portal.Components.Preferencias;

namespace Portal.Components.Components.ThemeManager
{
    public class ColorPanel:ComponentBase
    {
        /// <summary>
        /// Each string goes directly into a CSS background value. An empty list renders no
        /// swatches, and duplicate entries render duplicate buttons.
        /// </summary>
        [Parameter]
        public List<string> Colors { get; set; } = new();
        /// <summary>
        /// A MudBlazor enum value, independent of the Colors strings. Nothing here links the avatar
        /// to the swatch that was clicked.
        /// </summary>
        [Parameter]
        public MudBlazor.Color CurrentColor { get; set; }
        [Parameter]
        public EventCallback<string> OnColorClicked { get; set; }
        [Parameter]
        public string ColorType { get; set; } = string.Empty;
        /// <summary>
        /// Awaits the parent's handler, so the click event finishes only after the parent has
        /// processed the colour.
        /// </summary>
        protected async Task ColorClicked(string color) => await OnColorClicked.InvokeAsync(color);

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            RenderFragment cabecera = titulo =>
            {
                RenderFragment tipo = texto => texto.AddContent(8, ColorType);
                titulo.OpenElement(3, "div");
                titulo.AddAttribute(4, "class", "d-flex");
                titulo.OpenComponent<MudText>(5);
                titulo.AddAttribute(6, "Class", "mt-1");
                titulo.AddAttribute(7, "ChildContent", tipo);
                titulo.CloseComponent();
                titulo.AddMarkupContent(9, "\r\n            ");
                titulo.OpenComponent<MudAvatar>(10);
                titulo.AddAttribute(11, "Color", CurrentColor);
                titulo.AddAttribute(12, "Class", "d-flex ml-auto");
                titulo.AddAttribute(13, "style", "width: 30px;height:30px;");
                titulo.CloseComponent();
                titulo.CloseElement();
            };

            RenderFragment botones = paleta =>
            {
                // Every iteration reuses sequence numbers 23 to 26. Without keys, the diff matches
                // buttons by position, so reordering Colors updates the existing buttons in place.
                foreach (var color in Colors)
                {
                    RenderFragment muestra = boton =>
                    {
                        boton.OpenElement(27, "div");
                        // For example, color "#ff0000" gives "background: #ff0000;;width:
                        // 65px;height:65px", a 65-pixel square of that colour.
                        boton.AddAttribute(28, "style", "background: " + color + ";;width: 65px;height:65px");
                        boton.CloseElement();
                    };
                    paleta.OpenComponent<MudButton>(23);
                    // foreach creates a new variable on each pass, so each lambda captures its own
                    // colour and each button reports the colour it shows.
                    paleta.AddAttribute(24, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ColorClicked(color)));
                    // Removing padding and rounded corners lets the swatch div fill the button
                    // edge to edge.
                    paleta.AddAttribute(25, "style", "padding:0px!important;border-radius:0px!important");
                    paleta.AddAttribute(26, "ChildContent", muestra);
                    paleta.CloseComponent();
                }
            };

            RenderFragment columna = item =>
            {
                // Zero spacing places the swatch buttons next to each other with no gaps.
                item.OpenComponent<MudGrid>(20);
                item.AddAttribute(21, "Spacing", 0);
                item.AddAttribute(22, "ChildContent", botones);
                item.CloseComponent();
            };

            RenderFragment rejilla = grid =>
            {
                grid.OpenComponent<MudItem>(17);
                grid.AddAttribute(18, "xs", 12);
                grid.AddAttribute(19, "ChildContent", columna);
                grid.CloseComponent();
            };

            RenderFragment contenido = panel =>
            {
                panel.OpenComponent<MudGrid>(15);
                panel.AddAttribute(16, "ChildContent", rejilla);
                panel.CloseComponent();
            };

            builder.OpenComponent<MudExpansionPanel>(0);
            // Hides the expand chevron, leaving the header to show only the label and the avatar.
            builder.AddAttribute(1, "HideIcon", true);
            builder.AddAttribute(2, "TitleContent", cabecera);
            builder.AddAttribute(14, "ChildContent", contenido);
            builder.CloseComponent();
        }

        [Inject]
        private IClientPreferenceManager ClientPreferences { get; set; }
    }
}
