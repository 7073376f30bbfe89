/*
 * bUnit tests for the navigation components. They check Breadcrumb's links, separators and blank
 * cases. They also check AnchorNav's active marking and its ScrollTo interop calls, as the
 * NavigationManager's fragment changes before and after render.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.DependencyInjection;
using Wellera;

namespace Wellera.Tests;

public class NavigationTests : BunitContext
{
    /// <summary>
    /// Builds breadcrumb entries from name/link pairs. With no pairs it gives an empty list.
    /// </summary>
    private static List<BreadcrumbLink> Links(params (string Name, string Link)[] links) =>
        links.Select(l => new BreadcrumbLink(l.Name, l.Link)).ToList();

    [Fact]
    public void Breadcrumb_links_entries_but_the_last_with_separators_between()
    {
        var cut = Render<Breadcrumb>(p => p.Add(x => x.Links, Links(("Accueil", "/"), ("Clients", "/clients"), ("Dupont", "/clients/1"))));

        // Only the first two entries become links. The last one is plain text.
        Assert.Equal(new[] { "/", "/clients" }, cut.FindAll("a").Select(a => a.GetAttribute("href")));
        Assert.Equal("Dupont", cut.FindAll("span.link-item")[2].InnerHtml);
        // Three entries give two separators, one between each pair.
        Assert.Equal(2, cut.FindAll("i.separateur").Count);
    }

    [Fact]
    public void Breadcrumb_shows_a_blank_link_as_text_and_nothing_for_an_empty_list()
    {
        // The blank first link shows as text, and "Clients" is last, so it is text too. That
        // leaves no anchor at all.
        var cut = Render<Breadcrumb>(p => p.Add(x => x.Links, Links(("Accueil", " "), ("Clients", "/clients"))));
        Assert.Empty(cut.FindAll("a"));

        Assert.Empty(Render<Breadcrumb>(p => p.Add(x => x.Links, Links())).Markup);
    }

    [Fact]
    public void AnchorNav_marks_the_clicked_link_and_scrolls_to_the_fragment()
    {
        // In Loose mode, JS calls without a planned result do not throw, so ScrollTo only needs to
        // be recorded.
        JSInterop.Mode = JSRuntimeMode.Loose;
        var navigation = Services.GetRequiredService<NavigationManager>();
        // Navigating before render lets AnchorNav scroll on its first render. It passes the
        // fragment without its '#'.
        navigation.NavigateTo("#premier");
        var cut = Render<AnchorNav>(p => p.Add(x => x.Links, new List<AnchorLink> { new("Premier", "#premier"), new("Second", "#second") }));
        Assert.Equal("premier", JSInterop.VerifyInvoke("ScrollTo").Arguments[0]);

        cut.FindAll("li")[1].Click();
        Assert.Contains("active", cut.FindAll("li")[1].ClassName);
        Assert.DoesNotContain("active", cut.FindAll("li")[0].ClassName);

        // A navigation after render triggers another ScrollTo for the new fragment.
        navigation.NavigateTo("#second");
        Assert.Equal("second", JSInterop.Invocations["ScrollTo"].Last().Arguments[0]);
    }

    [Fact]
    public void AnchorNav_does_not_scroll_for_a_bare_text_directive()
    {
        JSInterop.Mode = JSRuntimeMode.Loose;
        // A fragment made only of a ":~:text=" directive names no element, so no ScrollTo call may
        // happen.
        Services.GetRequiredService<NavigationManager>().NavigateTo("#:~:text=hello");
        Render<AnchorNav>();
        JSInterop.VerifyNotInvoke("ScrollTo");
    }
}
