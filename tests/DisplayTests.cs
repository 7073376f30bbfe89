/*
 * bUnit tests that render the display components and check their markup. They cover FlatCard's
 * status colour and its empty output, BarCode's PNG image and printed code, Spinner's loader per
 * type, and both layouts of UIMessages. Each test renders inside the BunitContext that the class
 * derives from.
 */
using SixLabors.ImageSharp;
using Wellera;
using Wellera.Components.Messages;

namespace Wellera.Tests;

public class DisplayTests : BunitContext
{
    [Fact]
    public void FlatCard_shows_title_and_text_in_its_status_colour()
    {
        var cut = Render<FlatCard>(p => p.Add(x => x.Title, "Erreur").Add(x => x.Text, "Échec de l'envoi").Add(x => x.Status, CardStatus.Error));

        // The Error status maps to the "danger" colour class.
        Assert.Contains("flat-card-danger", cut.Find("div").ClassName);
        Assert.Equal("Erreur", cut.Find("h5").TextContent);
        Assert.Equal("Échec de l'envoi", cut.Find("p").TextContent);
    }

    [Fact]
    public void FlatCard_renders_nothing_for_a_blank_text()
    {
        // A text of only whitespace counts as blank, so the card renders no markup at all.
        Assert.Empty(Render<FlatCard>(p => p.Add(x => x.Title, "Erreur").Add(x => x.Text, " ")).Markup);
    }

    [Fact]
    public void BarCode_renders_a_png_of_its_size_and_prints_the_code()
    {
        var cut = Render<BarCode>(p => p.Add(x => x.TxtCode, "5901234123457").Add(x => x.Width, 300).Add(x => x.Height, 100).Add(x => x.ShowText, true));

        var src = cut.Find("img").GetAttribute("src");
        Assert.StartsWith("data:image/png;base64,", src);
        // The base64 payload after the comma is decoded and loaded with ImageSharp. The image must
        // have the requested 300 by 100 size.
        using var image = Image.Load(Convert.FromBase64String(src.Split(',')[1]));
        Assert.Equal((300, 100), (image.Width, image.Height));
        Assert.Equal("5901234123457", cut.Find("b").TextContent);
    }

    [Theory]
    [InlineData(LoaderType.Point, "point-spinner")]
    [InlineData(LoaderType.DualRing, "dual-ring")]
    [InlineData(LoaderType.CircleFlip, "circle-flip")]
    [InlineData(LoaderType.SmallBar, "small-bar")]
    public void Spinner_renders_the_loader_of_its_type_while_visible(LoaderType type, string loader)
    {
        var cut = Render<Spinner>(p => p.Add(x => x.LoaderType, type).Add(x => x.IsVisible, true));
        Assert.Equal(loader, cut.Find("div").ClassName);

        // Re-rendering with IsVisible set to false must remove the loader entirely.
        cut.Render(p => p.Add(x => x.IsVisible, false));
        Assert.Empty(cut.Markup);
    }

    /// <summary>
    /// Two errors and one success, with the success between them. No warning or info messages.
    /// </summary>
    private static readonly List<UIMessage> Messages = new()
    {
        new(UIMessageType.Error, "Nom requis"),
        new(UIMessageType.Success, "Enregistré"),
        new(UIMessageType.Error, "Date invalide"),
    };

    [Fact]
    public void UIMessages_grouped_shows_one_block_for_each_type_present()
    {
        var cut = Render<UIMessages>(p => p.Add(x => x.Title, "Formulaire").Add(x => x.Messages, Messages));

        var blocks = cut.FindAll("div.flat-card");
        // One block for the errors and one for the success. No block appears for the absent types.
        Assert.Equal(2, blocks.Count);
        Assert.Contains("flat-card-danger", blocks[0].ClassName);
        // Both errors sit in one block and keep their list order, even though a success separates
        // them in the list.
        Assert.Equal(new[] { "Nom requis", "Date invalide" }, blocks[0].QuerySelectorAll("li").Select(li => li.TextContent));
        Assert.Contains("flat-card-success", blocks[1].ClassName);
        // The title is checked on the success block.
        Assert.Equal("Formulaire", blocks[1].QuerySelector("h5").TextContent);
    }

    [Fact]
    public void UIMessages_one_by_one_shows_one_block_for_each_message()
    {
        var cut = Render<UIMessages>(p => p.Add(x => x.Messages, Messages).Add(x => x.DisplayAsSingleMessage, false));

        // One card for each message, in list order, so the success card comes second.
        Assert.Equal(new[] { "Nom requis", "Enregistré", "Date invalide" }, cut.FindAll("div.flat-card").Select(d => d.TextContent.Trim()));
        Assert.Contains("flat-card-success", cut.FindAll("div.flat-card")[1].ClassName);
    }

    [Fact]
    public void UIMessages_renders_nothing_for_an_empty_list()
    {
        Assert.Empty(Render<UIMessages>(p => p.Add(x => x.Title, "Formulaire").Add(x => x.Messages, new List<UIMessage>())).Markup);
    }
}
