/*
 * Shows TItem through a caller-supplied Control template inside a MudDialog, with the fixed
 * heading "Detalle". The only action is a Cancel button, which cancels the cascaded
 * MudDialogInstance. No result data is returned, so the component must be hosted as a MudBlazor
 * dialog for the cascade to exist.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;
using Portal.Components.Preferencias;

namespace Portal.Components.Components.Formulario
{
    public class GenericView<T>:ComponentBase
    {
        /// <summary>
        /// Cascaded by the hosting dialog. It is null outside one, and then Cancel throws.
        /// </summary>
        [CascadingParameter]
        MudDialogInstance MudDialog { get; set; } = default!;
        [Parameter]
        public T TItem { get; set; } = default!;
        [Parameter]
        public RenderFragment<T>? Control { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            RenderFragment titulo = cabecera =>
            {
                RenderFragment textoTitulo = texto => texto.AddMarkupContent(5, "\r\n            Detalle\r\n\r\n        ");
                cabecera.OpenComponent<MudText>(2);
                cabecera.AddAttribute(3, "Typo", Typo.h6);
                cabecera.AddAttribute(4, "ChildContent", textoTitulo);
                cabecera.CloseComponent();
            };
            // Control must be non-null, or rendering throws here.
            RenderFragment contenido = cuerpo => cuerpo.AddContent(7, Control!(TItem));
            RenderFragment acciones = pie =>
            {
                RenderFragment textoCancelar = boton => boton.AddContent(12, "Cancel");
                pie.OpenComponent<MudButton>(9);
                pie.AddAttribute(10, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, Cancel));
                pie.AddAttribute(11, "ChildContent", textoCancelar);
                pie.CloseComponent();
            };

            builder.OpenComponent<MudDialog>(0);
            builder.AddAttribute(1, "TitleContent", titulo);
            builder.AddAttribute(6, "DialogContent", contenido);
            builder.AddAttribute(8, "DialogActions", acciones);
            builder.CloseComponent();
        }

        /// <summary>
        /// Closes the dialog with a canceled result, which callers awaiting it can check.
        /// </summary>
        private void Cancel()
        {
            MudDialog.Cancel();
        }
        private void Guardar()
        {

        }
        [Inject]
        private IClientPreferenceManager ClientPreferences { get; set; }
    }
}
