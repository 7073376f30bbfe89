/*
 * bUnit tests that drive the interactive components through simulated events and record what their
 * callbacks receive. They cover Search in manual and auto mode, Panel's pin and close buttons, and
 * MeatBall with its items. They also cover SubMenu, ScrollTop, and GenericModal hosted in a
 * BlazoredModalInstance. Auto-mode searches run on a timer, so those tests wait for the result or
 * await the renderer instead of asserting at once.
 */
using Blazored.Modal;
using Blazored.Modal.Services;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Wellera;

namespace Wellera.Tests;

public class InteractionTests : BunitContext
{
    /// <summary>
    /// xUnit builds a new test-class instance for each test, so this list starts empty in every
    /// test.
    /// </summary>
    private readonly List<string> _searched = new();

    /// <summary>
    /// A 50 ms auto delay keeps the timer-based tests short.
    /// </summary>
    private IRenderedComponent<Search> Search(bool isAuto) =>
        Render<Search>(p => p.Add(x => x.IsAuto, isAuto).Add(x => x.AutoTimeMs, 50).Add(x => x.OnSearch, term => _searched.Add(term)));

    /// <summary>
    /// Input sets the field's value. The KeyUp uses a non-Enter key code so that it looks like
    /// typing, not a submit.
    /// </summary>
    private static void Type(AngleSharp.Dom.IElement input, string text)
    {
        input.Input(text);
        input.KeyUp(new KeyboardEventArgs { Code = "KeyT" });
    }

    [Fact]
    public void Search_searches_on_Enter_and_on_its_button_when_not_auto()
    {
        var cut = Search(false);
        Type(cut.Find("input"), "chat");
        cut.Find("input").KeyUp(Key.Enter);
        cut.Find("button").Click();

        // Enter and the button each search once, so the term appears twice.
        Assert.Equal(new[] { "chat", "chat" }, _searched);
    }

    [Fact]
    public async Task Search_auto_with_Enter_searches_once()
    {
        var cut = Search(true);
        Type(cut.Find("input"), "chat");
        cut.Find("input").KeyUp(Key.Enter);
        // Waits well past the 50 ms delay, so a timer search would have fired. A single entry
        // shows that Enter and the timer do not both search.
        await Task.Delay(300);

        Assert.Equal(new[] { "chat" }, _searched);
        // In auto mode no search button is rendered.
        Assert.Empty(cut.FindAll("button"));
    }

    /// <summary>A page showing the last term that its auto Search searched.</summary>
    private class SearchPage : ComponentBase
    {
        /// <summary>
        /// Starts as "aucune" so the test can see it change.
        /// </summary>
        private string _last = "aucune";

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<Search>(0);
            builder.AddAttribute(1, nameof(Wellera.Search.IsAuto), true);
            builder.AddAttribute(2, nameof(Wellera.Search.AutoTimeMs), 50);
            // Passing `this` as the receiver makes the page re-render after the callback, which is
            // how the new term reaches the paragraph.
            builder.AddAttribute(3, nameof(Wellera.Search.OnSearch), EventCallback.Factory.Create<string>(this, term => _last = term));
            builder.CloseComponent();
            builder.AddMarkupContent(4, $"<p>{_last}</p>");
        }
    }

    [Fact]
    public void Search_auto_searches_after_its_delay_in_the_page_that_shows_the_result()
    {
        var cut = Render<SearchPage>();
        Type(cut.Find("input"), "chat");
        // Right after typing, the timer has not fired yet.
        Assert.Equal("aucune", cut.Find("p").TextContent);

        // Retries until the timer fires and the page re-renders.
        cut.WaitForAssertion(() => Assert.Equal("chat", cut.Find("p").TextContent));
    }

    [Fact]
    public async Task Search_auto_hands_a_failed_search_to_the_renderer()
    {
        // The callback throws with the term as its message, so the caught exception can be matched
        // to this search.
        var cut = Render<Search>(p => p.Add(x => x.IsAuto, true).Add(x => x.AutoTimeMs, 50).Add(x => x.OnSearch, term => throw new InvalidOperationException(term)));
        Type(cut.Find("input"), "chat");

        // An exception thrown on the timer path has no event caller to receive it. It must surface
        // through the renderer's UnhandledException, and the test waits up to five seconds for it.
        Assert.Equal("chat", (await Renderer.UnhandledException.WaitAsync(TimeSpan.FromSeconds(5))).Message);
    }

    [Fact]
    public void Panel_close_hides_it_and_pin_toggles_it_with_their_callbacks()
    {
        var events = new List<string>();
        var cut = Render<Panel>(p => p.Add(x => x.Title, "Filtres").Add(x => x.IsOpen, true).Add(x => x.PanelBody, "<p>Corps</p>")
            .Add(x => x.OnClose, _ => events.Add("close")).Add(x => x.OnTogglePin, panel => events.Add($"pin {panel.IsPinned}")));

        // The first button is pin: clicking it twice adds and then removes the fixed-right class.
        cut.FindAll("button")[0].Click();
        Assert.Contains("is_fixed_right", cut.Find("div.panel").ClassName);
        cut.FindAll("button")[0].Click();
        Assert.DoesNotContain("is_fixed_right", cut.Find("div.panel").ClassName);
        Assert.DoesNotContain("d-none", cut.Find("div.panel").ClassName);

        // The second button is close, which hides the panel with d-none.
        cut.FindAll("button")[1].Click();
        Assert.Contains("d-none", cut.Find("div.panel").ClassName);
        // The pin callback sees IsPinned after the toggle: True on the first click and False on
        // the second.
        Assert.Equal(new[] { "pin True", "pin False", "close" }, events);
    }

    [Fact]
    public void MeatBall_lists_its_header_and_items_and_an_item_click_calls_it()
    {
        var clicked = new List<string>();
        // The two items are child content of the menu, and each one records its own text when
        // clicked.
        var cut = Render<MeatBall>(p => p.Add(x => x.MenuHeaderText, "Actions")
            .AddChildContent<MeatBallItem>(i => i.Add(x => x.ItemText, "Modifier").Add(x => x.OnClick, () => clicked.Add("Modifier")))
            .AddChildContent<MeatBallItem>(i => i.Add(x => x.ItemText, "Supprimer").Add(x => x.OnClick, () => clicked.Add("Supprimer"))));

        Assert.Equal("Actions", cut.Find("ul.dropdown-menu h6").TextContent);
        Assert.Equal(new[] { "Modifier", "Supprimer" }, cut.FindAll("a.dropdown-item").Select(a => a.TextContent.Trim()));
        // Clicking only the second item must call only its handler.
        cut.FindAll("a.dropdown-item")[1].Click();
        Assert.Equal(new[] { "Supprimer" }, clicked);
    }

    [Fact]
    public void MeatBallItem_outside_a_MeatBall_throws()
    {
        // Rendered on its own, with no enclosing MeatBall, the item throws ArgumentNullException.
        Assert.Throws<ArgumentNullException>(() => Render<MeatBallItem>(p => p.Add(x => x.ItemText, "Modifier")));
    }

    [Fact]
    public void SubMenu_places_its_content_in_its_list()
    {
        var cut = Render<SubMenu>(p => p.AddChildContent("<li>Profil</li>"));
        Assert.Equal("Profil", cut.Find("div.submenu > ul > li").TextContent);
    }

    [Fact]
    public void ScrollTop_shows_only_with_Show_and_its_click_calls_back()
    {
        var clicks = 0;
        var cut = Render<ScrollTop>(p => p.Add(x => x.OnClickBackToTop, () => clicks++));
        // Show defaults to false, so nothing renders until it is set.
        Assert.Empty(cut.Markup);

        cut.Render(p => p.Add(x => x.Show, true));
        cut.Find("button").Click();
        Assert.Equal(1, clicks);
    }

    /// <summary>
    /// Hosts a GenericModal inside a BlazoredModalInstance. Each result the instance reports is
    /// appended to `results`.
    /// </summary>
    private IRenderedComponent<BlazoredModalInstance> Modal(List<ModalResult> results, bool cancelVisible = true) =>
        Render<BlazoredModalInstance>(p => p.Add(x => x.OnClose, r => results.Add(r))
            .AddChildContent<GenericModal>(m => m.Add(x => x.Body, "Supprimer ce client ?").Add(x => x.CancelVisible, cancelVisible)));

    [Fact]
    public void GenericModal_Ok_confirms_and_Annuler_cancels()
    {
        var results = new List<ModalResult>();
        var ok = Modal(results);
        Assert.Equal("Supprimer ce client ?", ok.Find("p").TextContent);
        ok.FindAll("button").Single(b => b.TextContent == "Ok").Click();
        // Once ended, the instance renders nothing.
        Assert.Empty(ok.Markup);

        // A second, fresh instance is cancelled. Ok confirms and Annuler cancels, so the results
        // read Confirmed true, then false.
        Modal(results).FindAll("button").Single(b => b.TextContent == "Annuler").Click();
        Assert.Equal(new[] { true, false }, results.Select(r => r.Confirmed));
    }

    [Fact]
    public void GenericModal_has_no_cancel_button_when_CancelVisible_is_false()
    {
        // Only the Ok button is left.
        Assert.Equal(new[] { "Ok" }, Modal(new(), cancelVisible: false).FindAll("button").Select(b => b.TextContent));
    }
}
