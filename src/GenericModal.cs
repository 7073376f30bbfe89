/*
 * Renders a modal's content as a paragraph of text followed by a row of buttons, and ends the
 * surrounding Blazored modal when a button is clicked. The OK button closes the modal through
 * CloseAsync. The optional cancel button cancels it through CancelAsync. Both calls go to the
 * modal instance cascaded from Blazored, so the component must be shown through Blazored's modal
 * service for that instance to be supplied.
 */
using System.Threading.Tasks;
using Blazored.Modal;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Wellera
{
    public class GenericModal : ComponentBase
    {
        /// <summary>
        /// Set by the enclosing Blazored modal; Close and Cancel both dereference it, so it must be
        /// present before either button is clicked.
        /// </summary>
        [CascadingParameter]
        BlazoredModalInstance BlazoredModal { get; set; } =
            default!;

        [Parameter]
        public string Body { get; set; } = default!;

        /// <summary>
        /// When false, only the OK button is rendered and the cancel path through CancelAsync
        /// cannot be reached from this component.
        /// </summary>
        [Parameter]
        public bool CancelVisible { get; set; } = true;

        [Parameter]
        public string CancelLabel { get; set; } = "Annuler";

        [Parameter]
        public string OkLabel { get; set; } = "Ok";

        private async Task Close()
        {
            await BlazoredModal.CloseAsync();
        }

        private async Task Cancel()
        {
            await BlazoredModal.CancelAsync();
        }

        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            __builder.OpenElement(0, "div");
            __builder.OpenElement(1, "div");
            __builder.AddAttribute(2, "class", "d-flex flex-row gap-2");
            __builder.OpenElement(3, "p");
            __builder.AddContent(4, Body);
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.AddMarkupContent(5, "\n    ");
            __builder.OpenElement(6, "div");
            __builder.AddAttribute(7, "class", "d-flex flex-row justify-content-end ms-auto gap-2");
            // Skipping this block leaves sequence numbers 8 to 13 unused, while the OK button
            // keeps 14 onward, so the renderer still matches the OK button across renders when
            // CancelVisible changes.
            if (CancelVisible) {
                __builder.OpenElement(8, "button");
                __builder.AddAttribute(9, "role", "button");
                __builder.AddAttribute(10, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, Cancel));
                __builder.AddAttribute(11, "class", "btn btn-outline-primary");
                __builder.AddAttribute(12, "type", "button");
                __builder.AddContent(13, CancelLabel);
                __builder.CloseElement();
            }
            __builder.OpenElement(14, "button");
            __builder.AddAttribute(15, "role", "button");
            __builder.AddAttribute(16, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, Close));
            __builder.AddAttribute(17, "class", "btn btn-primary");
            __builder.AddContent(18, OkLabel);
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
        }
    }
}
