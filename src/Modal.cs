/*
 * Draws a modal with Bootstrap class names as raw divs over a backdrop. Two flags control it.
 * MostrarModal decides whether anything renders and changes only through Mostrar and Ocultar,
 * which the parent calls on a component reference. Visible decides whether the body and footer
 * show and is toggled by the header's minimize button. The header shows an icon and Titulo, and
 * its close button raises onCancel. The footer adds Eliminar and Cancelar buttons depending on
 * ModoEliminar and ModoEditar. Mostrar and Ocultar only set fields and do not call
 * StateHasChanged, so the change shows on the component's next render.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;
using Portal.Components.Preferencias;

namespace Portal.Components.Components
{
    public class Modal:ComponentBase
    {
        [Parameter]
        public string? Titulo { get; set; }
        [Parameter]
        public RenderFragment? ChildContent { get; set; }
        [Parameter]
        public EventCallback onDelete { get; set; }
        [Parameter]
        public EventCallback onCancel { get; set; }
        [Parameter]

        public EventCallback onSave { get; set; }
        /// <summary>
        /// Passed straight to MudIcon as its icon markup.
        /// </summary>
        [Parameter]
        public string IconoTitulo { get; set; }
        [Parameter]
        public bool ModoEliminar { get; set; }
        [Parameter]
        public bool ModoEditar { get; set; } = false;
        /// <summary>
        /// Only true selects the large layout. Null and false both give the regular size.
        /// </summary>
        [Parameter]
        public bool? Large { get; set; }
        /// <summary>
        /// A public property rather than a parameter, so a parent re-render does not reset it. It
        /// starts true, which means expanded.
        /// </summary>
        public bool Visible { get; set; } = true;
        /// <summary>
        /// False by default, so the modal renders nothing until Mostrar is called.
        /// </summary>
        private bool MostrarModal;

        private const string IconoCerrar = "<path d=\"M0 0h24v24H0z\" fill=\"none\"/><path d=\"M19 6.41L17.59 5 12 10.59 6.41 5 5 6.41 10.59 12 5 17.59 6.41 19 12 13.41 17.59 19 19 17.59 13.41 12z\"/>";
        private const string IconoMinimizar = "<path d=\"M0 0h24v24H0z\" fill=\"none\"/><path d=\"M7 14l5-5 5 5z\"/>";
        private const string IconoRestaurar = "<path d=\"M0 0h24v24H0z\" fill=\"none\"/><path d=\"M7 10l5 5 5-5z\"/>";

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Returning before adding anything produces an empty tree, which removes both the
            // backdrop and the dialog.
            if (!MostrarModal)
            {
                return;
            }

            // The backdrop is a sibling of the modal div, not a child, so it sits outside the
            // three elements closed at the end.
            builder.AddMarkupContent(0, "<div class=\"modal-backdrop show\"></div>\r\n    ");
            builder.OpenElement(1, "div");
            builder.AddAttribute(2, "class", "modal");
            builder.AddAttribute(3, "tabindex", "-1");
            builder.AddAttribute(4, "aria-hidden", "true");
            // The inline display: block shows the modal without relying on any script to add
            // Bootstrap's show state.
            builder.AddAttribute(5, "style", "display: block; padding-top:30px");
            builder.OpenElement(6, "div");
            builder.AddAttribute(7, "class", claseModal());
            builder.OpenElement(8, "div");
            builder.AddAttribute(9, "class", "modal-content");

            builder.OpenElement(10, "div");
            builder.AddAttribute(11, "class", "modal-header");
            RenderFragment encabezado = titulo =>
            {
                titulo.OpenComponent<MudIcon>(15);
                titulo.AddAttribute(16, "Icon", IconoTitulo);
                titulo.AddAttribute(17, "Class", "mr-3 mb-n1");
                titulo.CloseComponent();
                titulo.AddMarkupContent(18, "\r\n                        ");
                titulo.AddContent(19, Titulo);
            };
            builder.OpenComponent<MudText>(12);
            builder.AddAttribute(13, "Typo", Typo.body2);
            builder.AddAttribute(14, "ChildContent", encabezado);
            builder.CloseComponent();
            builder.AddMarkupContent(20, "\r\n                    ");
            builder.OpenComponent<MudSpacer>(21);
            builder.CloseComponent();
            builder.AddMarkupContent(22, "\r\n                    ");
            builder.OpenComponent<MudIconButton>(23);
            // Shows the minimize arrow while expanded and the restore arrow while minimized.
            builder.AddAttribute(24, "Icon", Visible ? IconoMinimizar : IconoRestaurar);
            builder.AddAttribute(25, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, Minimizar));
            builder.AddAttribute(26, "Size", Size.Medium);
            builder.CloseComponent();
            builder.AddMarkupContent(27, "\r\n\r\n\r\n                    ");
            builder.OpenComponent<MudIconButton>(28);
            builder.AddAttribute(29, "Icon", IconoCerrar);
            // Only raises the parent's onCancel. Nothing in this component hides itself here, so
            // the handler has to call Ocultar.
            builder.AddAttribute(30, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, onCancel));
            builder.CloseComponent();
            builder.CloseElement();

            // When minimized, only the header renders. The modal-content, dialog and modal divs
            // opened above are still closed by the three CloseElement calls at the end.
            if (Visible)
            {
                builder.OpenElement(31, "div");
                builder.AddAttribute(32, "class", "modal-body");
                builder.OpenElement(33, "p");
                // ChildContent is placed inside a p element, so block-level content ends up nested
                // in a paragraph.
                builder.AddContent(34, ChildContent);
                builder.CloseElement();
                builder.CloseElement();
                builder.AddMarkupContent(35, "\r\n                    ");
                builder.OpenElement(36, "div");
                builder.AddAttribute(37, "class", "modal-footer");
                // The two flags are independent. Both true shows both buttons, and neither leaves
                // an empty footer.
                if (ModoEliminar)
                {
                    RenderFragment textoEliminar = boton => boton.AddContent(43, "Eliminar");
                    builder.OpenComponent<MudButton>(38);
                    builder.AddAttribute(39, "Variant", Variant.Filled);
                    builder.AddAttribute(40, "Color", Color.Error);
                    builder.AddAttribute(41, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, onDelete));
                    builder.AddAttribute(42, "ChildContent", textoEliminar);
                    builder.CloseComponent();
                }
                if (ModoEditar)
                {
                    RenderFragment textoCancelar = boton => boton.AddContent(50, "Cancelar");
                    builder.OpenComponent<MudButton>(44);
                    builder.AddAttribute(45, "Variant", Variant.Filled);
                    // Reset type also resets an enclosing HTML form, if there is one, before
                    // onCancel runs.
                    builder.AddAttribute(46, "ButtonType", ButtonType.Reset);
                    builder.AddAttribute(47, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, onCancel));
                    builder.AddAttribute(48, "Color", Color.Default);
                    builder.AddAttribute(49, "ChildContent", textoCancelar);
                    builder.CloseComponent();
                }
                builder.CloseElement();
            }

            // Closes modal-content, the dialog div and the outer modal div in that order. The
            // header and body were closed earlier.
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// For example, Large == true gives "modal-dialog modal-lg modal-dialog-scrollable", and
        /// null gives the same string without modal-lg.
        /// </summary>
        public string claseModal()
        {
            if (Large == true)
            {
                return "modal-dialog modal-lg modal-dialog-scrollable";
            }
            else
            {
                return "modal-dialog modal-dialog-scrollable";

            }
        }
        public void Mostrar()
        {
            MostrarModal = true;
        }
        public void Ocultar()
        {
            // Resets Visible so that the next Mostrar opens the modal expanded rather than
            // minimized.
            Visible = true;
            MostrarModal = false;
        }
        /// <summary>
        /// Toggles Visible. The next render swaps the header icon and shows or hides the body and
        /// footer.
        /// </summary>
        private void Minimizar()
        {
            if (Visible)
            {
                Visible = false;
            }
            else
            {
                Visible = true;
            }
        }
        [Inject]
        private IClientPreferenceManager ClientPreferences { get; set; }
    }
}
