// Stand-in for WPF's PresentationCore for the tests under Mono, which has no WPF (see CompositionTarget.cs).
// The image editor draws its grids into 32-bit bitmaps and reads them back to save them: a bitmap here is its pixels,
// kept as premultiplied ARGB ints (Pbgra32), the one format the editor makes.
using System.Windows.Media.Imaging;

namespace System.Windows.Media
{
    public abstract class ImageSource
    {
        /// <summary>Names the image (a command's image path is its name).</summary>
        public string ToString(IFormatProvider provider)
        {
            return ToString();
        }
    }

    public struct PixelFormat
    {
    }

    public static class PixelFormats
    {
        public static PixelFormat Pbgra32 { get { return new PixelFormat(); } }
    }
}

namespace System.Windows.Media.Imaging
{
    public sealed class BitmapPalette
    {
    }

    public abstract class BitmapSource : ImageSource
    {
        internal int[] Pixels;

        public virtual int PixelWidth { get; internal set; }

        public virtual int PixelHeight { get; internal set; }

        public virtual void CopyPixels(Array pixels, int stride, int offset)
        {
            for (int y = 0; y < PixelHeight; y++)
            {
                Buffer.BlockCopy(Pixels, y * PixelWidth * 4, pixels, offset + y * stride, PixelWidth * 4);
            }
        }
    }

    // The resource helpers keep the images they load (none under the tests) by URI; loading one from a URI finds none,
    // as WPF's does for a missing resource.
    public sealed class BitmapImage : BitmapSource
    {
        public BitmapImage()
        {
        }

        public BitmapImage(Uri uriSource)
        {
            throw new System.IO.IOException("No image under the tests: " + uriSource);
        }
    }

    public sealed class WriteableBitmap : BitmapSource
    {
        public WriteableBitmap(int pixelWidth, int pixelHeight, double dpiX, double dpiY, PixelFormat pixelFormat, BitmapPalette palette)
        {
            PixelWidth = pixelWidth;
            PixelHeight = pixelHeight;
            Pixels = new int[pixelWidth * pixelHeight];
        }

        public void WritePixels(Int32Rect sourceRect, Array pixels, int stride, int offset)
        {
            for (int y = 0; y < sourceRect.Height; y++)
            {
                Buffer.BlockCopy(pixels, offset + y * stride, Pixels, ((sourceRect.Y + y) * PixelWidth + sourceRect.X) * 4, sourceRect.Width * 4);
            }
        }
    }
}
