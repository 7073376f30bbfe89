/*
 * Renders a page-size selector with the total item count, and a pager with previous and next
 * buttons, an optional window of page numbers, and optional first and last buttons. The component
 * keeps no page state of its own. The parent supplies PageCount, CurrentPage and TotalItem, and
 * clicks only call OnPageChanged or OnPageSizeChanged, whose tasks the renderer awaits before
 * re-rendering. The window of numbers is recomputed from the parameters on every render, so the
 * highlight moves only when the parent passes a new CurrentPage. Nothing is drawn when PageCount
 * is zero or negative.
 */
using System;
using System.Linq;
using System.Threading.Tasks;

using Microsoft.AspNetCore.Components;

namespace Wellera;

public class Paginator : ComponentBase {

    /// <summary>
    /// Total number of pages to paginate, Required
    /// </summary>
    [Parameter]
    public int PageCount { get; set; }
    /// <summary>
    /// Compared with the option values 10, 25, 50 and 100 to mark the selected one. Any other value
    /// marks no option, and the browser then shows the first option.
    /// </summary>
    [Parameter]
    public int PageSize { get; set; }

    /// <summary>
    /// Actually current page, Required
    /// </summary>
    [Parameter]
    public int CurrentPage { get; set; }
    /// <summary>
    /// Only displayed after "sur"; it takes no part in the page arithmetic.
    /// </summary>
    [Parameter]
    public int TotalItem { get; set; }

    /// <summary>
    /// Callback to execute when page changed, Required
    /// </summary>
    [Parameter]
    public Func<int, Task> OnPageChanged { get; set; }
    /// <summary>
    /// Receives the new page size parsed from the select. It may be left null.
    /// </summary>
    [Parameter]
    public Func<int, Task> OnPageSizeChanged { get; set; }

    /// <summary>
    /// Show or hide first and last page buttons, Not required
    /// </summary>
    [Parameter]
    public bool ShowFirstLast { get; set; }
    /// <summary>
    /// Show or hide page numbers, Not required
    /// </summary>
    [Parameter]
    public bool ShowPageNumbers { get; set; } = true;

    /// <summary>
    /// text instead of << >> (first and last page buttons)
    /// </summary>
    [Parameter]
    public string FirstText { get; set; } = "<<";
    [Parameter]
    public string LastText { get; set; } = ">>";

    /// <summary>
    /// text instead of < > (previous and next page buttons)
    /// </summary>
    [Parameter]
    public string PreviousText { get; set; } = "<";
    [Parameter]
    public string NextText { get; set; } = ">";

    /// <summary>
    /// Number of pages to show before and after current (active) page
    /// </summary>
    [Parameter]
    public int VisiblePages { get; set; } = 5;


    /// <summary>
    /// The callback's task is handed to the renderer, which reports its exception and re-renders
    /// the pager when it completes.
    /// </summary>
    private Task PagerButtonClicked(int page)
    {
        // With no handler, the click completes at once, and the pager itself never changes
        // CurrentPage.
        return OnPageChanged?.Invoke(page) ?? Task.CompletedTask;
    }

    private Task PageSizeChangeClicked(ChangeEventArgs e)
    {
        // Assigns the parameter locally so the re-render marks the chosen option straight away. A
        // later parameter set from the parent overwrites it. The value comes from one of the
        // numeric option values, so the parse sees 10, 25, 50 or 100.
        PageSize = int.Parse(e.Value.ToString());
        return OnPageSizeChanged?.Invoke(PageSize) ?? Task.CompletedTask;
    }

    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        // A PageCount of zero or less renders nothing, so the window arithmetic below only runs
        // when there is at least one page.
        if (PageCount > 0)
        {
            // VisiblePages is used as the total width of the window, capped by PageCount, and rad
            // is half of it rounded down. With PageCount 20 and VisiblePages 5, page 10 gives rad
            // 2 and the window 8 to 12.
            var visiblePages = Math.Min(VisiblePages, PageCount);
            // An even width such as 4 still gives rad 2, so away from the edges the window shows 5
            // numbers.
            var rad = (int)Math.Floor(visiblePages / 2.0);
            var startPage = Math.Max(CurrentPage - rad, 1);
            // endPage is clamped to PageCount here. At page 19 of 20 it becomes 20 rather than 21,
            // and the later branch then moves startPage back to 16.
            var endPage = Math.Min(CurrentPage + rad, PageCount);
            // Near the start, the window is pinned to page 1 and widened to its full size. At page
            // 1 of 20 the first pass gives 1 to 3, which becomes 1 to 5.
            if (startPage <= 1)
            {
                startPage = 1;
                endPage = visiblePages;
            }
            // Near the end, the window is shifted back. For example, page 20 of 20 gives startPage
            // 16 and endPage 20, which is 5 numbers.
            if (endPage >= PageCount)
            {
                // When PageCount is below VisiblePages, the window covers every page. PageCount 3
                // gives visiblePages 3, so startPage is 3 - 3 + 1 = 1 and the numbers run from 1
                // to 3.
                startPage = PageCount - visiblePages + 1;
            }
            // Keeps the window from starting before page 1.
            if (startPage <= 1)
            {
                startPage = 1;
            }
            // The previous-page button is enabled only after page 1.
            var showPrevious = (CurrentPage > 1) && PageCount > 1;
            // The next-page button is enabled only before the last page.
            var showNext = (CurrentPage < PageCount);

            // The left block holds the page-size select and the item total. The pager list after
            // it is pushed to the right by ms-auto.
            __builder.OpenElement(0, "div");
            __builder.AddAttribute(1, "class", "d-flex flex-row align-items-center justify-content-start");
            __builder.OpenElement(2, "div");
            __builder.AddAttribute(3, "class", "d-flex flex-row align-items-center gap-3");
            __builder.AddMarkupContent(4, "<span>Afficher </span>\n            ");
            __builder.OpenElement(5, "select");
            // Bound to onchange, so the handler runs when the user picks a size, and the event
            // value is the chosen option's value string.
            __builder.AddAttribute(6, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, (System.Func<Microsoft.AspNetCore.Components.ChangeEventArgs, Task>)(PageSizeChangeClicked)));
            __builder.OpenElement(7, "option");
            __builder.AddAttribute(8, "value", "10");
            // A false value for selected omits the attribute, so only the option equal to PageSize
            // carries it.
            __builder.AddAttribute(9, "selected", PageSize == 10);
            __builder.AddContent(10, "10");
            __builder.CloseElement();
            __builder.AddMarkupContent(11, "\n                ");
            __builder.OpenElement(12, "option");
            __builder.AddAttribute(13, "value", "25");
            __builder.AddAttribute(14, "selected", PageSize == 25);
            __builder.AddContent(15, "25");
            __builder.CloseElement();
            __builder.AddMarkupContent(16, "\n                ");
            __builder.OpenElement(17, "option");
            __builder.AddAttribute(18, "value", "50");
            __builder.AddAttribute(19, "selected", PageSize == 50);
            __builder.AddContent(20, "50");
            __builder.CloseElement();
            __builder.AddMarkupContent(21, "\n                ");
            __builder.OpenElement(22, "option");
            __builder.AddAttribute(23, "value", "100");
            __builder.AddAttribute(24, "selected", PageSize == 100);
            __builder.AddContent(25, "100");
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.AddMarkupContent(26, "\n            ");
            __builder.OpenElement(27, "span");
            __builder.AddContent(28, "sur ");
            __builder.AddContent(29, TotalItem);
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.AddMarkupContent(30, "\n        \n\n        \n        ");
            __builder.OpenElement(31, "ul");
            __builder.AddAttribute(32, "class", "pagination ms-auto justify-content-end");
            // The first-page button is disabled, with no handler and tabindex -1, while on page 1.
            // Otherwise it jumps to page 1.
            if (ShowFirstLast)
            {
                if (CurrentPage == 1)
                {
                    __builder.OpenElement(33, "li");
                    __builder.AddAttribute(34, "class", "page-item disabled noselect");
                    __builder.OpenElement(35, "a");
                    __builder.AddAttribute(36, "class", "page-link");
                    __builder.AddAttribute(37, "tabindex", "-1");
                    __builder.OpenElement(38, "span");
                    __builder.AddAttribute(39, "aria-hidden", "true");
                    __builder.AddContent(40, FirstText);
                    __builder.CloseElement();
                    __builder.AddMarkupContent(41, "\n                            ");
                    __builder.AddMarkupContent(42, "<span class=\"sr-only\">Go to first page</span>");
                    __builder.CloseElement();
                    __builder.CloseElement();
                }
                else
                {
                    __builder.OpenElement(43, "li");
                    __builder.AddAttribute(44, "class", "page-item noselect");
                    __builder.OpenElement(45, "a");
                    __builder.AddAttribute(46, "class", "page-link sort-link");
                    __builder.AddAttribute(47, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, () => PagerButtonClicked(1)));
                    __builder.OpenElement(48, "span");
                    __builder.AddAttribute(49, "aria-hidden", "true");
                    __builder.AddContent(50, FirstText);
                    __builder.CloseElement();
                    __builder.AddMarkupContent(51, "\n                            ");
                    __builder.AddMarkupContent(52, "<span class=\"sr-only\">Go to first page</span>");
                    __builder.CloseElement();
                    __builder.CloseElement();
                }
            }
            // Previous is drawn either way. When disabled, it has no click handler and tabindex
            // -1.
            if (showPrevious)
            {
                __builder.OpenElement(53, "li");
                __builder.AddAttribute(54, "class", "page-item noselect");
                __builder.OpenElement(55, "a");
                __builder.AddAttribute(56, "class", "page-link sort-link");
                // CurrentPage is read when the click happens, so the target is one less than the
                // page of the latest render.
                __builder.AddAttribute(57, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, () => PagerButtonClicked(CurrentPage - 1)));
                __builder.OpenElement(58, "span");
                __builder.AddAttribute(59, "aria-hidden", "true");
                __builder.AddContent(60, PreviousText);
                __builder.CloseElement();
                __builder.AddMarkupContent(61, "\n                        ");
                __builder.AddMarkupContent(62, "<span class=\"sr-only\">Go to previous page</span>");
                __builder.CloseElement();
                __builder.CloseElement();
            }
            else
            {
                __builder.OpenElement(63, "li");
                __builder.AddAttribute(64, "class", "page-item disabled noselect");
                __builder.OpenElement(65, "a");
                __builder.AddAttribute(66, "class", "page-link");
                __builder.AddAttribute(67, "tabindex", "-1");
                __builder.OpenElement(68, "span");
                __builder.AddAttribute(69, "aria-hidden", "true");
                __builder.AddContent(70, PreviousText);
                __builder.CloseElement();
                __builder.AddMarkupContent(71, "\n                        ");
                __builder.AddMarkupContent(72, "<span class=\"sr-only\">Go to previous page</span>");
                __builder.CloseElement();
                __builder.CloseElement();
            }

            // Numbers run from startPage to endPage inclusive. The current page is drawn as active
            // with no click handler, and every other page calls PagerButtonClicked with its own
            // number.
            if (ShowPageNumbers)
            {
                for (var i = startPage; i <= endPage; i++)
                {
                    // capture i (that will be removed while CurrentPage is raising event)
                    int currentIndex = i;
                    if (i == CurrentPage)
                    {
                        __builder.OpenElement(73, "li");
                        __builder.AddAttribute(74, "class", "page-item active noselect");
                        __builder.OpenElement(75, "a");
                        __builder.AddAttribute(76, "class", "page-link");
                        __builder.AddContent(77, i);
                        __builder.CloseElement();
                        __builder.CloseElement();
                    }
                    else
                    {
                        __builder.OpenElement(78, "li");
                        __builder.AddAttribute(79, "class", "page-item noselect");
                        __builder.OpenElement(80, "a");
                        __builder.AddAttribute(81, "class", "page-link sort-link");
                        // Each lambda holds its own currentIndex, so with a window of 8 to 12 the
                        // fourth button passes 11.
                        __builder.AddAttribute(82, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, () => PagerButtonClicked(currentIndex)));
                        __builder.AddContent(83, currentIndex);
                        __builder.CloseElement();
                        __builder.CloseElement();
                    }
                }
            }

            // Next moves to CurrentPage + 1 while CurrentPage is below PageCount. When disabled,
            // its anchor gets href "#" and no handler.
            if (showNext)
            {
                __builder.OpenElement(84, "li");
                __builder.AddAttribute(85, "class", "page-item");
                __builder.OpenElement(86, "a");
                __builder.AddAttribute(87, "class", "page-link sort-link");
                __builder.AddAttribute(88, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, () => PagerButtonClicked(CurrentPage + 1)));
                __builder.OpenElement(89, "span");
                __builder.AddAttribute(90, "aria-hidden", "true");
                __builder.AddContent(91, NextText);
                __builder.CloseElement();
                __builder.AddMarkupContent(92, "\n                        ");
                __builder.AddMarkupContent(93, "<span class=\"sr-only\">Go to next page</span>");
                __builder.CloseElement();
                __builder.CloseElement();
            }
            else
            {
                __builder.OpenElement(94, "li");
                __builder.AddAttribute(95, "class", "page-item disabled");
                __builder.OpenElement(96, "a");
                __builder.AddAttribute(97, "class", "page-link");
                __builder.AddAttribute(98, "href", "#");
                __builder.AddAttribute(99, "tabindex", "-1");
                __builder.OpenElement(100, "span");
                __builder.AddAttribute(101, "aria-hidden", "true");
                __builder.AddContent(102, NextText);
                __builder.CloseElement();
                __builder.AddMarkupContent(103, "\n                        ");
                __builder.AddMarkupContent(104, "<span class=\"sr-only\">Go to next page</span>");
                __builder.CloseElement();
                __builder.CloseElement();
            }

            // The last-page button is disabled when CurrentPage equals PageCount, and otherwise
            // jumps to PageCount.
            if (ShowFirstLast)
            {
                if (CurrentPage == PageCount)
                {
                    __builder.OpenElement(105, "li");
                    __builder.AddAttribute(106, "class", "page-item disabled");
                    __builder.OpenElement(107, "a");
                    __builder.AddAttribute(108, "class", "page-link");
                    __builder.AddAttribute(109, "href", "#");
                    __builder.AddAttribute(110, "tabindex", "-1");
                    __builder.OpenElement(111, "span");
                    __builder.AddAttribute(112, "aria-hidden", "true");
                    __builder.AddContent(113, LastText);
                    __builder.CloseElement();
                    __builder.AddMarkupContent(114, "\n                            ");
                    __builder.AddMarkupContent(115, "<span class=\"sr-only\">Go to last page</span>");
                    __builder.CloseElement();
                    __builder.CloseElement();
                }
                else
                {
                    __builder.OpenElement(116, "li");
                    __builder.AddAttribute(117, "class", "page-item");
                    __builder.OpenElement(118, "a");
                    __builder.AddAttribute(119, "class", "page-link sort-link");
                    __builder.AddAttribute(120, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, () => PagerButtonClicked(PageCount)));
                    __builder.OpenElement(121, "span");
                    __builder.AddAttribute(122, "aria-hidden", "true");
                    __builder.AddContent(123, LastText);
                    __builder.CloseElement();
                    __builder.AddMarkupContent(124, "\n                            ");
                    __builder.AddMarkupContent(125, "<span class=\"sr-only\">Go to last page</span>");
                    __builder.CloseElement();
                    __builder.CloseElement();
                }
            }

            // Closes the pager list, then the outer container opened at the start of the render.
            __builder.CloseElement();
            __builder.CloseElement();
        }
    }
}
