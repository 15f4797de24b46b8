/*
 * Builds a yes/no confirmation dialog in code with RenderTreeBuilder. BuildRenderTree passes three
 * fragments to a MudDialog: a heading with an icon and fixed text, a body showing ContentText, and
 * an action bar with a cancel button and a confirm button. Both buttons report back through the
 * cascaded MudDialogInstance. Submit closes it with an Ok(true) result and Cancel cancels it, so
 * the component only works when hosted as a MudBlazor dialog.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;
using Portal.Components.Preferencias;

namespace Portal.Components.Components.Dialogo
{
    public class Confirmation:ComponentBase
    {
        /// <summary>
        /// Supplied by the hosting dialog. It stays null outside a dialog, and then either button
        /// click would throw.
        /// </summary>
        [CascadingParameter]
        MudDialogInstance MudDialog { get; set; } = default!;
        [Parameter]
        public string? ContentText { get; set; }

        [Parameter]
        public string? ButtonText { get; set; }

        /// <summary>
        /// Colours only the confirm button. If it is not set, the enum's default value is used.
        /// </summary>
        [Parameter]
        public Color Color { get; set; }

        private const string IconoPregunta = "<path d=\"M0 0h24v24H0z\" fill=\"none\"/><path d=\"M21 6h-2v9H6v2c0 .55.45 1 1 1h11l4 4V7c0-.55-.45-1-1-1zm-4 6V3c0-.55-.45-1-1-1H3c-.55 0-1 .45-1 1v14l4-4h10c.55 0 1-.45 1-1z\"/>";
        private const string IconoCancelar = "<path d=\"M0 0h24v24H0z\" fill=\"none\"/><path d=\"M12 2C6.47 2 2 6.47 2 12s4.47 10 10 10 10-4.47 10-10S17.53 2 12 2zm5 13.59L15.59 17 12 13.41 8.41 17 7 15.59 10.59 12 7 8.41 8.41 7 12 10.59 15.59 7 17 8.41 13.41 12 17 15.59z\"/>";

        /// <summary>
        /// Each builder call needs sequence numbers that are unique and fixed at each call site,
        /// because the diff matches nodes by them. Here they run from 0 to 25 across the outer
        /// builder and the nested fragments, so new nodes need unused numbers.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            RenderFragment titulo = cabecera =>
            {
                RenderFragment textoTitulo = texto =>
                {
                    texto.OpenComponent<MudIcon>(5);
                    texto.AddAttribute(6, "Icon", IconoPregunta);
                    texto.AddAttribute(7, "Class", "mr-3 mb-n1");
                    texto.CloseComponent();
                    // Inserted as raw markup, so the surrounding line breaks become whitespace in
                    // the heading.
                    texto.AddMarkupContent(8, "\r\n          Confirmación\r\n        ");
                };
                cabecera.OpenComponent<MudText>(2);
                cabecera.AddAttribute(3, "Typo", Typo.h6);
                cabecera.AddAttribute(4, "ChildContent", textoTitulo);
                cabecera.CloseComponent();
            };
            RenderFragment contenido = cuerpo =>
            {
                // AddContent encodes the text as plain text, so markup in ContentText is shown
                // literally and null renders nothing.
                RenderFragment mensaje = texto => texto.AddContent(12, ContentText);
                cuerpo.OpenComponent<MudText>(10);
                cuerpo.AddAttribute(11, "ChildContent", mensaje);
                cuerpo.CloseComponent();
            };
            RenderFragment acciones = pie =>
            {
                RenderFragment textoCancelar = boton => boton.AddContent(18, "Cancelar");
                pie.OpenComponent<MudButton>(14);
                pie.AddAttribute(15, "StartIcon", IconoCancelar);
                // Passing this as the receiver makes the component re-render after the handler
                // runs.
                pie.AddAttribute(16, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, Cancel));
                pie.AddAttribute(17, "ChildContent", textoCancelar);
                pie.CloseComponent();
                pie.AddMarkupContent(19, "\r\n       ");

                // A null ButtonText leaves the confirm button without a label.
                RenderFragment textoAceptar = boton => boton.AddContent(25, ButtonText);
                pie.OpenComponent<MudButton>(20);
                pie.AddAttribute(21, "Color", Color);
                pie.AddAttribute(22, "Variant", Variant.Filled);
                pie.AddAttribute(23, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, Submit));
                pie.AddAttribute(24, "ChildContent", textoAceptar);
                pie.CloseComponent();
            };

            builder.OpenComponent<MudDialog>(0);
            builder.AddAttribute(1, "TitleContent", titulo);
            builder.AddAttribute(9, "DialogContent", contenido);
            builder.AddAttribute(13, "DialogActions", acciones);
            builder.CloseComponent();
        }

        /// <summary>
        /// Callers awaiting the dialog result get data true here and a canceled result from Cancel.
        /// </summary>
        void Submit() => MudDialog.Close(DialogResult.Ok(true));
        void Cancel() => MudDialog.Cancel();
        [Inject]
        private IClientPreferenceManager ClientPreferences { get; set; }
    }
}
