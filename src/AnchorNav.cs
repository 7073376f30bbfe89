/*
 * Renders a horizontal list of in-page anchor links, highlights the one last clicked, and scrolls
 * the browser to the element named by the URL fragment. Scrolling runs after every render and on
 * every navigation event from NavigationManager. Because of that, the handler subscribed in
 * OnInitialized must be removed again in Dispose. Any markup passed in AdditionalElements is
 * placed in a right-aligned block after the list.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.JSInterop;

namespace Wellera;

public class AnchorNav : ComponentBase, IDisposable
{
    [Inject] private NavigationManager NavigationManager { get; set; }
    [Inject] private IJSRuntime JSRuntime { get; set; }
    [Parameter]
    public List<AnchorLink> Links { get; set; } = new List<AnchorLink>();

    [Parameter]
    public RenderFragment AdditionalElements { get; set; }
    /// <summary>
    /// Holds the DisplayName of the clicked link. The active class is matched by display name, so
    /// links that share a name are highlighted together.
    /// </summary>
    private string activeTab = "";

    private void SetActiveTab(AnchorLink link)
    {
        activeTab = link.DisplayName;
        StateHasChanged();
    }

    protected override void OnInitialized()
    {
        NavigationManager.LocationChanged += OnLocationChanged;
    }

    /// <summary>
    /// Runs on every render, not only the first, so any re-render, such as the one after a tab
    /// click, scrolls again to the current fragment.
    /// </summary>
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        await ScrollToFragment();
    }

    public void Dispose()
    {
        // Removes the subscription made in OnInitialized so navigation events no longer reach this
        // instance once it is disposed.
        NavigationManager.LocationChanged -= OnLocationChanged;
    }

    /// <summary>
    /// Fires for each navigation that NavigationManager reports. The handler is async void, so the
    /// event does not wait for the scroll to finish.
    /// </summary>
    private async void OnLocationChanged(object sender, LocationChangedEventArgs e)
    {
        await ScrollToFragment();
    }

    private async Task ScrollToFragment()
    {
        // Uri.Fragment is empty when the URL has no '#', so the StartsWith check below then skips
        // scrolling entirely.
        var uri = new Uri(NavigationManager.Uri, UriKind.Absolute);
        var fragment = uri.Fragment;

        if (fragment.StartsWith('#'))
        {
            // Drops the leading '#', so "#contact" becomes "contact", and "#contact:~:text=x"
            // becomes "contact" after the cut below.
            var elementId = fragment.Substring(1);
            // Text after ":~:" is a text-fragment directive and not part of the element id, so it
            // is cut off, also at index 0, which leaves no element id.
            var separatorIndex = elementId.IndexOf(":~:", StringComparison.Ordinal);
            if (separatorIndex >= 0)
            {
                elementId = elementId.Substring(0, separatorIndex);
            }
            if (!string.IsNullOrEmpty(elementId))
            {
                // Calls a global JavaScript function named ScrollTo with the element id, so that
                // function must be defined on the page.
                await JSRuntime.InvokeVoidAsync("ScrollTo", elementId);
            }
        }
    }

    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "anchor-list-container d-flex flex-row justity-content-start align-items-baseline gap-2 w-100 p-3");
        __builder.AddAttribute(2, "b-cqcbdzbv2z");
        __builder.OpenElement(3, "ul");
        __builder.AddAttribute(4, "class", "anchor-list-item list-inline");
        __builder.AddAttribute(5, "b-cqcbdzbv2z");
        // Each link becomes an li whose click records it as the active tab, wrapping an anchor
        // whose href does the actual navigation.
        foreach (var link in Links)
        {
            __builder.OpenElement(6, "li");
            __builder.AddAttribute(7, "class", $"anchor-item list-inline-item {(link.DisplayName == activeTab ? "active" : "")}");
            __builder.AddAttribute(8, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, () => { SetActiveTab(link); }));
            __builder.AddAttribute(9, "b-cqcbdzbv2z");
            __builder.OpenElement(10, "a");
            __builder.AddAttribute(11, "class", "anchor-link text-decoration-none");
            __builder.AddAttribute(12, "href", link.Link);
            __builder.AddAttribute(13, "b-cqcbdzbv2z");
            __builder.AddContent(14, link.DisplayName);
            __builder.CloseElement();
            __builder.CloseElement();
        }
        __builder.CloseElement();
        if (AdditionalElements != null)
        {
            __builder.OpenElement(15, "div");
            __builder.AddAttribute(16, "class", "d-flex flex-row justify-content-end ms-auto gap-2");
            __builder.AddAttribute(17, "b-cqcbdzbv2z");
            __builder.AddContent(18, AdditionalElements);
            __builder.CloseElement();
        }
        __builder.CloseElement();
    }
}
