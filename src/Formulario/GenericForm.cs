/*
 * Wraps a caller-supplied field template in an EditForm, with a Save button after it. The Control
 * template is rendered with TItem, but the EditForm validates RequestModel, so the two parameters
 * can refer to different objects. When the form passes validation, EditForm calls Guardar, which
 * forwards to the parent's onSave without arguments.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;
using Portal.Components.Preferencias;

namespace Portal.Components.Components.Formulario
{
    public class GenericForm<T>:ComponentBase
    {
        [Parameter]
        public T TItem { get; set; } = default!;
        [Parameter]
        public RenderFragment<T>? Control { get; set; }
        [Parameter]

        public T RequestModel { get; set; } = default!;
        [Parameter]
        public EventCallback onSave { get; set; }

        private const string IconoGuardar = "<path d=\"M0 0h24v24H0z\" fill=\"none\"/><path d=\"M17 3H5c-1.11 0-2 .9-2 2v14c0 1.1.89 2 2 2h14c1.1 0 2-.9 2-2V7l-4-4zm-5 16c-1.66 0-3-1.34-3-3s1.34-3 3-3 3 1.34 3 3-1.34 3-3 3zm3-10H5V5h10v4z\"/>";

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // The EditContext argument is not used, and the template receives TItem.
            RenderFragment<EditContext> formulario = contexto => campos =>
            {
                // Control must be set before render, because invoking a null template throws.
                campos.AddContent(3, Control!(TItem));
                campos.AddMarkupContent(4, "\r\n\r\n\r\n    ");

                RenderFragment textoGuardar = boton => boton.AddMarkupContent(12, "\r\n        Guardar\r\n    ");
                campos.OpenComponent<MudButton>(5);
                campos.AddAttribute(6, "DropShadow", false);
                campos.AddAttribute(7, "Variant", Variant.Filled);
                // Submit makes the click submit the EditForm, so onSave runs only after validation
                // passes.
                campos.AddAttribute(8, "ButtonType", ButtonType.Submit);
                campos.AddAttribute(9, "Color", Color.Success);
                campos.AddAttribute(10, "StartIcon", IconoGuardar);
                campos.AddAttribute(11, "ChildContent", textoGuardar);
                campos.CloseComponent();
            };

            builder.OpenComponent<EditForm>(0);
            // EditForm needs a Model or an EditContext. A null RequestModel makes it throw while
            // rendering.
            builder.AddAttribute(1, "Model", RequestModel);
            builder.AddAttribute(2, "OnValidSubmit", EventCallback.Factory.Create<EditContext>(this, Guardar));
            builder.AddAttribute(13, "ChildContent", formulario);
            builder.CloseComponent();
        }

        /// <summary>
        /// Takes no EditContext, so the parent must read the edited values from its own model.
        /// </summary>
        private async Task Guardar()
        {
            await onSave.InvokeAsync();
        }
        [Inject]
        private IClientPreferenceManager ClientPreferences { get; set; }
    }
}
