// Stand-in for the package ZXing.Net.Bindings.ImageSharp, which the NuGet registry here does not serve.
// ZXing.Net encodes the barcode; this renderer paints the BitMatrix into an ImageSharp image.
using SixLabors.ImageSharp;
using SixLabors.ImageSharp.PixelFormats;
using ZXing.Common;
using ZXing.Rendering;

namespace ZXing.ImageSharp;

/// <summary>
/// ZXing.Net's barcode writer whose output is an ImageSharp <see cref="Image{TPixel}"/>.
/// </summary>
public class BarcodeWriter<TPixel> : ZXing.BarcodeWriter<Image<TPixel>> where TPixel : unmanaged, IPixel<TPixel>
{
    public BarcodeWriter()
    {
        Renderer = new ImageSharpRenderer();
    }

    /// <summary>
    /// Paints each module of the matrix, dark ones black and the rest white, in an image of the matrix's size.
    /// </summary>
    private class ImageSharpRenderer : IBarcodeRenderer<Image<TPixel>>
    {
        public Image<TPixel> Render(BitMatrix matrix, BarcodeFormat format, string content)
        {
            return Render(matrix, format, content, null);
        }

        public Image<TPixel> Render(BitMatrix matrix, BarcodeFormat format, string content, EncodingOptions options)
        {
            var black = Color.Black.ToPixel<TPixel>();
            var white = Color.White.ToPixel<TPixel>();
            var image = new Image<TPixel>(matrix.Width, matrix.Height);
            for (var y = 0; y < matrix.Height; y++)
            {
                for (var x = 0; x < matrix.Width; x++)
                {
                    image[x, y] = matrix[x, y] ? black : white;
                }
            }
            return image;
        }
    }
}
