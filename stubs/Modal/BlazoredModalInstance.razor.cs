// Stand-in for Blazored.Modal's BlazoredModalInstance: the NuGet registry here does not serve Blazored.Modal.
using Blazored.Modal.Services;
using Microsoft.AspNetCore.Components;

namespace Blazored.Modal;

/// <summary>
/// Shows its content as a dialog and cascades itself to it, until the content closes or cancels it.
/// </summary>
public partial class BlazoredModalInstance
{
    [Parameter] public RenderFragment ChildContent { get; set; }

    /// <summary>
    /// Tells the page that placed the dialog how it ended.
    /// </summary>
    [Parameter] public EventCallback<ModalResult> OnClose { get; set; }

    private bool _ended;

    /// <summary>
    /// Ends the dialog as confirmed.
    /// </summary>
    public Task CloseAsync() => End(new ModalResult(false));

    /// <summary>
    /// Ends the dialog as cancelled.
    /// </summary>
    public Task CancelAsync() => End(new ModalResult(true));

    private async Task End(ModalResult result)
    {
        _ended = true;
        StateHasChanged();
        await OnClose.InvokeAsync(result);
    }
}
