/*
 * Checks that GenericForm saves only a valid model. A Cliente with a required Nombre is edited
 * through a Control fragment, and the form is submitted once with a name and once with an empty
 * one. The test counts the onSave calls and looks for the validation message.
 */
using System.ComponentModel.DataAnnotations;
using System.Linq.Expressions;
using Bunit;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Portal.Components.Components.Formulario;
using Xunit;

namespace Portal.Components.Tests;

public class GenericFormTests : ContextoPrueba
{
    public class Cliente
    {
        [Required(ErrorMessage = "El nombre es obligatorio")]
        public string? Nombre { get; set; }
    }

    /// <summary>
    /// Control builds a DataAnnotationsValidator, a two-way bound InputText and a
    /// ValidationMessage, and both the validator and the message read the EditContext that the form
    /// cascades.
    /// </summary>
    private static RenderFragment<Cliente> Control => cliente => b =>
    {
        b.OpenComponent<DataAnnotationsValidator>(0);
        b.CloseComponent();
        b.OpenComponent<InputText>(1);
        b.AddAttribute(2, "Value", cliente.Nombre);
        b.AddAttribute(3, "ValueChanged", EventCallback.Factory.Create<string?>(cliente, v => cliente.Nombre = v));
        // ValueExpression names the field, so a change in InputText triggers validation for Nombre
        // and the message below can find its errors.
        b.AddAttribute(4, "ValueExpression", (Expression<Func<string?>>)(() => cliente.Nombre));
        b.CloseComponent();
        b.OpenComponent<ValidationMessage<string?>>(5);
        b.AddAttribute(6, "For", (Expression<Func<string?>>)(() => cliente.Nombre));
        b.CloseComponent();
    };

    [Theory]
    [InlineData("Ana", 1)]
    [InlineData("", 0)]
    public async Task Guardar_llama_a_onSave_solo_con_el_modelo_valido(string nombre, int guardados)
    {
        var cliente = new Cliente();
        var veces = 0;
        var form = Render<GenericForm<Cliente>>(p => p
            .Add(f => f.TItem, cliente)
            .Add(f => f.RequestModel, cliente)
            .Add(f => f.Control, Control)
            .Add(f => f.onSave, () => veces++));

        await form.Find("input").ChangeAsync(new ChangeEventArgs { Value = nombre });
        await form.Find("form").SubmitAsync();

        Assert.Equal(guardados, veces);
        Assert.Equal(guardados == 0, form.Markup.Contains("El nombre es obligatorio"));
        Assert.Contains("Guardar", form.Find("button[type=submit]").TextContent);
    }
}
