/*
 * Code-behind for a back-to-top control that takes a Show flag from the parent. A click does
 * nothing here but raise OnClickBackToTop.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using System;
using System.Threading.Tasks;

namespace Wellera
{
    public partial class ScrollTop : IDisposable
    {
        [Parameter] public EventCallback OnClickBackToTop { get; set; }
        [Parameter] public bool Show { get; set; }
        [Inject] private IJSRuntime JsRuntime { get; set; }

        protected override void OnInitialized()
        {
        }


        private async Task BackToTop()
        {
            await OnClickBackToTop.InvokeAsync();
        }

        public void Dispose()
        {
        }
    }

}
