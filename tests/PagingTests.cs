/*
 * Tests of paging. ToPagedResult's slicing and page clamping over fake rows are checked directly.
 * Paginator and DataListPaginator are checked as rendered components, whose clicks and size
 * changes are recorded through PageChanged and SizeChanged. Each component is rendered with a
 * fixed CurrentPage, so every click's page is worked out from that page, not from earlier clicks.
 */
using AngleSharp.Dom;
using Microsoft.AspNetCore.Components;
using Wellera;

namespace Wellera.Tests;

public class PagingTests : BunitContext
{
    /// <summary>
    /// The callbacks append here in call order, so each assertion checks both values and order.
    /// </summary>
    private readonly List<int> _pages = new();
    private readonly List<int> _sizes = new();

    private Task PageChanged(int page) { _pages.Add(page); return Task.CompletedTask; }
    private Task SizeChanged(int size) { _sizes.Add(size); return Task.CompletedTask; }

    /// <summary>The link whose label (its visible span, else its text) is the given text.</summary>
    private static IElement Link<T>(IRenderedComponent<T> cut, string text) where T : IComponent =>
        cut.FindAll("a").First(a => (a.QuerySelector("span[aria-hidden]")?.TextContent ?? a.TextContent).Trim() == text);

    /// <summary>
    /// Keeps only links whose text parses as an integer, which are the numbered page links.
    /// </summary>
    private static IEnumerable<int> Numbers<T>(IRenderedComponent<T> cut) where T : IComponent =>
        cut.FindAll("a").Select(a => a.TextContent.Trim()).Where(t => int.TryParse(t, out _)).Select(int.Parse);

    [Fact]
    public void ToPagedResult_returns_the_rows_and_flags_of_a_middle_page()
    {
        // Page 2 of 25 rows at size 10 skips 10 rows and takes 10, so ages run from 10 to 19.
        var result = DataListExample.GetFakes(25).AsQueryable().ToPagedResult(2, 10);

        Assert.Equal(Enumerable.Range(10, 10).Select(i => $"Un nom {i}"), result.Results.Select(r => r.Name));
        Assert.Equal(Enumerable.Range(10, 10), result.Results.Select(r => r.Age));
        // 25 rows at 10 per page make 3 pages, rounding up.
        Assert.Equal((2, 3, 25), (result.CurrentPage, result.PageCount, result.RowCount));
        Assert.Equal((false, false, true, true), (result.FirstPage, result.LastPage, result.HasNextPage, result.HasPreviousPage));
    }

    [Fact]
    public void ToPagedResult_clamps_the_page_and_handles_no_rows()
    {
        // Page 0 is clamped up to page 1.
        var first = DataListExample.GetFakes(25).AsQueryable().ToPagedResult(0, 10);
        Assert.Equal((1, true, false), (first.CurrentPage, first.FirstPage, first.HasPreviousPage));

        // Page 5 is clamped down to the last page, 3, which holds the remaining 5 rows, ages 20 to
        // 24.
        var past = DataListExample.GetFakes(25).AsQueryable().ToPagedResult(5, 10);
        Assert.Equal(Enumerable.Range(20, 5), past.Results.Select(r => r.Age));
        Assert.Equal((3, true, false), (past.CurrentPage, past.LastPage, past.HasNextPage));

        // With no rows there are no pages.
        var none = DataListExample.GetFakes(0).AsQueryable().ToPagedResult(1, 10);
        Assert.Equal((0, 0), (none.PageCount, none.RowCount));
        Assert.Empty(none.Results);
    }

    /// <summary>
    /// TotalItem is count times 10, so the totals agree with PageSize 10.
    /// </summary>
    private IRenderedComponent<Paginator> Paginator(int current, int count = 10) =>
        Render<Paginator>(p => p.Add(x => x.PageCount, count).Add(x => x.CurrentPage, current)
            .Add(x => x.PageSize, 10).Add(x => x.TotalItem, count * 10).Add(x => x.ShowFirstLast, true)
            .Add(x => x.OnPageChanged, PageChanged).Add(x => x.OnPageSizeChanged, SizeChanged));

    [Fact]
    public void Paginator_calls_back_with_the_page_of_each_button_and_the_chosen_size()
    {
        var cut = Paginator(5);
        // From page 5 of 10: "6" goes to 6, "<" to 4, ">" to 6, "<<" to 1 and ">>" to 10.
        foreach (var text in new[] { "6", "<", ">", "<<", ">>" })
        {
            Link(cut, text).Click();
        }
        // The chosen size is passed on as an int.
        cut.Find("select").Change("25");

        Assert.Equal(new[] { 6, 4, 6, 1, 10 }, _pages);
        Assert.Equal(new[] { 25 }, _sizes);
    }

    [Fact]
    public void Paginator_window_and_disabled_buttons_follow_the_current_page()
    {
        // On page 1 of 20 the window shows pages 1 to 5, and the previous button is disabled.
        var start = Paginator(1, 20);
        Assert.Equal(Enumerable.Range(1, 5), Numbers(start));
        Assert.Contains("disabled", Link(start, "<").ParentElement.ClassName);

        // On page 7 the window is centred, from two pages before to two after: 5 to 9.
        Assert.Equal(Enumerable.Range(5, 5), Numbers(Paginator(7, 20)));

        // At the end the window keeps its width of five, 16 to 20, and next is disabled.
        var end = Paginator(20, 20);
        Assert.Equal(Enumerable.Range(16, 5), Numbers(end));
        Assert.Contains("disabled", Link(end, ">").ParentElement.ClassName);

        // With no pages nothing renders.
        Assert.Empty(Paginator(1, 0).Markup);
    }

    [Fact]
    public void Pagers_await_their_callbacks_and_pass_on_their_faults()
    {
        // The page callback returns a task that is still pending until the test completes it.
        var done = new TaskCompletionSource();
        var cut = Render<Paginator>(p => p.Add(x => x.PageCount, 10).Add(x => x.CurrentPage, 5).Add(x => x.PageSize, 10)
            .Add(x => x.OnPageChanged, _ => done.Task).Add(x => x.OnPageSizeChanged, size => Task.FromException(new InvalidOperationException($"{size}"))));
        Link(cut, "6").Click();
        var renders = cut.RenderCount;
        done.SetResult();
        // A new render after the task completes shows that the paginator awaits its callback
        // before re-rendering.
        cut.WaitForState(() => cut.RenderCount > renders);
        // A faulted size callback surfaces from the change event with its message "25".
        Assert.Equal("25", Assert.Throws<InvalidOperationException>(() => cut.Find("select").Change("25")).Message);

        var list = Render<DataListPaginator>(p => p.Add(x => x.PageCount, 10).Add(x => x.CurrentPage, 5).Add(x => x.TotalItem, 100)
            .Add(x => x.OnPageChanged, page => Task.FromException(new InvalidOperationException($"{page}"))));
        // DataListPaginator also passes on a faulted page callback, here for page 6.
        Assert.Equal("6", Assert.Throws<InvalidOperationException>(() => Link(list, "6").Click()).Message);
    }

    private IRenderedComponent<DataListPaginator> DataListPaginator(int current, int count, int total) =>
        Render<DataListPaginator>(p => p.Add(x => x.PageCount, count).Add(x => x.CurrentPage, current)
            .Add(x => x.PageSize, 10).Add(x => x.TotalItem, total)
            .Add(x => x.OnPageChanged, PageChanged).Add(x => x.OnPageSizeChanged, SizeChanged));

    [Fact]
    public void DataListPaginator_calls_back_with_the_page_of_each_link_and_the_chosen_size()
    {
        var cut = DataListPaginator(5, 10, 100);
        // From page 5 of 10: "<<" goes to 1, "<" to 4, "3" to 3, "7" to 7, ">" to 6 and ">>" to
        // 10.
        foreach (var text in new[] { "<<", "<", "3", "7", ">", ">>" })
        {
            Link(cut, text).Click();
        }
        cut.Find("select").Change("50");

        Assert.Equal(new[] { 1, 4, 3, 7, 6, 10 }, _pages);
        Assert.Equal(new[] { 50 }, _sizes);
    }

    [Fact]
    public void DataListPaginator_is_hidden_under_ten_items_and_links_only_existing_pages()
    {
        // With only 9 items the list pager renders nothing.
        Assert.Empty(DataListPaginator(1, 1, 9).Markup);

        var cut = DataListPaginator(1, 2, 15);
        // With 15 items there are 2 pages. Page 1 links only to pages 1 and 2 and to next: no
        // first, previous or last links.
        Assert.Equal(new[] { "1", "2", ">" }, cut.FindAll("a").Select(a => a.TextContent));
    }
}
