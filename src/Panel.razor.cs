/*
 * Code-behind for a side panel whose open and pinned state come from the parent as parameters but
 * are also changed locally. The computed strings map that state to CSS classes: a closed panel
 * gets d-none, and a pinned one gets is_fixed_right with an active pin button. Close and TogglePin
 * change the local state first, then notify the parent and pass this instance.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using System;
using System.Threading.Tasks;

namespace Wellera
{
    public partial class Panel
    {
        [Parameter][EditorRequired] public string Title { get; set; }
        /// <summary>
        /// The flag is flipped locally by TogglePin, and the next parameter set from the parent
        /// overwrites it.
        /// </summary>
        [Parameter][EditorRequired] public bool IsPinned { get => _isPinned; set => _isPinned = value; }
        private bool _isPinned { get; set; } = false;
        private bool _isOpen = false;
        [Parameter][EditorRequired] public bool IsOpen { get => _isOpen; set => _isOpen = value; }

        private string Opened => _isOpen == true ? "" : "d-none";
        private string Pinned => _isPinned == false ? "" : "is_fixed_right";
        private string PinnedButton => _isPinned == false ? "" : "active";
        [Parameter][EditorRequired] public EventCallback<Panel> OnClose { get; set; }
        [Parameter][EditorRequired] public EventCallback<Panel> OnTogglePin { get; set; }

        [Parameter] public RenderFragment PanelHeader { get; set; }
        [Parameter][EditorRequired] public RenderFragment PanelBody { get; set; } 

        private async Task Close()
        {
            // As with the pinned flag, the parent's next parameter set replaces this value.
            IsOpen = false;
            await OnClose.InvokeAsync(this);
        }

        private async Task TogglePin()
        {
            _isPinned = !_isPinned;
            await OnTogglePin.InvokeAsync(this);
        }
        protected override async Task OnParametersSetAsync()
        {
            await base.OnParametersSetAsync();
        }
    }
}
