/*
 * Code-behind for a pager component: the parent supplies page count, page size, current page and
 * item total, and receives changes through two async callbacks. A button click passes the chosen
 * page straight to OnPageChanged. A page-size selection parses the new value, stores it in
 * PageSize and forwards it to OnPageSizeChanged.
 */
using Microsoft.AspNetCore.Components;
using System;
using System.Threading.Tasks;

namespace Wellera
{
    public partial class DataListPaginator
    {
        [Parameter][EditorRequired] public int PageCount { get; set; }
        [Parameter][EditorRequired] public int PageSize { get; set; }
        [Parameter][EditorRequired] public int CurrentPage { get; set; }
        [Parameter][EditorRequired] public int TotalItem { get; set; }
        [Parameter][EditorRequired] public Func<int, Task> OnPageChanged { get; set; }
        [Parameter][EditorRequired] public Func<int, Task> OnPageSizeChanged { get; set; }
        [Parameter] public string FirstText { get; set; } = "<<";
        [Parameter] public string LastText { get; set; } = ">>";
        [Parameter] public string PreviousText { get; set; } = "<";
        [Parameter] public string NextText { get; set; } = ">";
        [Parameter] public bool FixedPageSize { get; set; } = false;


        /// <summary>
        /// The returned task is handed to the renderer, so an exception from OnPageChanged is
        /// reported.
        /// </summary>
        private Task PagerButtonClicked(int page)
        {
            return OnPageChanged?.Invoke(page) ?? Task.CompletedTask;
        }

        private Task PageSizeChangeClicked(ChangeEventArgs e)
        {
            // The change event's value is turned to text and parsed, so a non-integer value throws
            // here before any callback runs.
            PageSize = int.Parse(e.Value.ToString());
            return OnPageSizeChanged?.Invoke(PageSize) ?? Task.CompletedTask;
        }
    }
}
