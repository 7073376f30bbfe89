/*
 * Renders a one-line breadcrumb trail from Links, with a caret icon between consecutive items, and
 * nothing at all when the list is null or empty.
 */
using System.Collections.Generic;
using Microsoft.AspNetCore.Components;

namespace Wellera;

public class Breadcrumb : ComponentBase
{

    [Parameter]
    public List<BreadcrumbLink> Links { get; set; } = new List<BreadcrumbLink>();

    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        if (Links != null && Links.Count > 0)
        {
            __builder.OpenElement(0, "div");
            __builder.AddAttribute(1, "class", "d-flex flex-row gap-1 align-items-center m-2");
            __builder.AddAttribute(2, "b-zm0ayclq1x");
            for (var i = 0; i < Links.Count; i++)
            {
                var link = Links[i];
                __builder.OpenElement(3, "span");
                __builder.AddAttribute(4, "class", $"link-item {(link.IsActive ? "active" : "")}");
                __builder.AddAttribute(5, "b-zm0ayclq1x");
                // An item becomes a link only when its Link is not blank and it is not the last
                // item, so the last item is always plain text. With three linked items, only the
                // first two are clickable.
                if (!string.IsNullOrWhiteSpace(link.Link) && i + 1 < Links.Count)
                {
                    __builder.OpenElement(6, "a");
                    __builder.AddAttribute(7, "href", link.Link);
                    __builder.AddAttribute(8, "class", "text-decoration-none");
                    __builder.AddAttribute(9, "b-zm0ayclq1x");
                    __builder.AddContent(10, link.DisplayName);
                    __builder.CloseElement();
                }
                else
                {
                    __builder.AddContent(11, link.DisplayName);
                }
                __builder.CloseElement();
                // The separator goes after every item except the last, so three items give two
                // carets.
                if (i + 1 < Links.Count)
                {
                    __builder.AddMarkupContent(12, "<i class=\"fa-duotone fa-caret-right separateur mx-2\" b-zm0ayclq1x></i>");
                }
            }
            __builder.CloseElement();
        }
    }
}
