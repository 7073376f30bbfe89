/*
 * Draws an EAN-13 barcode for TxtCode as a PNG data URI and shows it in a centered img, with the
 * code printed beneath it when ShowText is set. The image is rebuilt in OnParametersSet each time
 * the parent supplies parameters. BuildRenderTree only reads the stored string, so it never
 * encodes anything itself.
 */
using Microsoft.AspNetCore.Components;
using SixLabors.ImageSharp;
using SixLabors.ImageSharp.PixelFormats;
using ZXing;
using ZXing.Common;

namespace Wellera;

public class BarCode : ComponentBase
{

    [Parameter]
    public string TxtCode { get; set; } = "";

    [Parameter]
    public int Height { get; set; } = 150;

    [Parameter]
    public int Width { get; set; } = 250;

    [Parameter]
    public int Margin { get; set; }
    [Parameter]
    public bool ShowText { get; set; }

    private string srcBase64 = string.Empty;
    protected override void OnParametersSet()
    {
        // Height, Width and Margin are handed to ZXing as pixel options. A TxtCode that EAN-13
        // cannot encode makes Write throw, which fails the parameter update of this component.
        ZXing.ImageSharp.BarcodeWriter<Rgba32> writer = new ZXing.ImageSharp.BarcodeWriter<Rgba32>();
        writer.Format = ZXing.BarcodeFormat.EAN_13;
        writer.Options = new EncodingOptions
        {
            Height = Height,
            Width = Width,
            Margin = Margin
        };
        // Null is turned into an empty string before encoding. The using disposes the ImageSharp
        // image once it has been serialized on the next line.
        using var img = writer.Write(TxtCode ?? "");
        // ImageSharp returns a complete "data:image/png;base64,..." string, so it goes straight
        // into the img src with no prefix added.
        srcBase64 = img.ToBase64String(SixLabors.ImageSharp.Formats.Png.PngFormat.Instance);
        base.OnParametersSet();
    }
    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "d-flex flex-column align-items-center justify-content-center");
        __builder.AddAttribute(2, "b-xuxiz6wv8m");
        __builder.OpenElement(3, "div");
        __builder.AddAttribute(4, "class", "align-self-stretch px-5");
        __builder.AddAttribute(5, "b-xuxiz6wv8m");
        __builder.OpenElement(6, "div");
        __builder.AddAttribute(7, "class", "container-fluid");
        __builder.AddAttribute(8, "b-xuxiz6wv8m");
        __builder.OpenElement(9, "div");
        __builder.AddAttribute(10, "class", "d-flex flex-row justify-content-center");
        __builder.AddAttribute(11, "b-xuxiz6wv8m");
        __builder.OpenElement(12, "img");
        __builder.AddAttribute(13, "src", srcBase64);
        __builder.AddAttribute(14, "b-xuxiz6wv8m");
        __builder.CloseElement();
        __builder.CloseElement();
        // The printed text is TxtCode as given, shown in bold under the image.
        if (ShowText)
        {
            __builder.OpenElement(15, "div");
            __builder.AddAttribute(16, "class", "d-flex flex-row justify-content-center ");
            __builder.AddAttribute(17, "b-xuxiz6wv8m");
            __builder.OpenElement(18, "b");
            __builder.AddAttribute(19, "b-xuxiz6wv8m");
            __builder.AddContent(20, TxtCode);
            __builder.CloseElement();
            __builder.CloseElement();
        }
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();
    }
};
