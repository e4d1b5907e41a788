// Silverlight's WriteableBitmap is made from a size alone, decodes a stream into itself (SetSource) and keeps its
// pixels in an array of premultiplied ARGB ints (Pixels); WPF's has none of these. The editor's grids read and write
// WPF's bitmap through these, in the same premultiplied ARGB form (Pbgra32).
using System.IO;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace NationalInstruments.X3.Plugins.ImageEditor
{
    internal static class WriteableBitmapPixels
    {
        /// <summary>
        /// A blank (transparent) bitmap of the given size.
        /// </summary>
        public static WriteableBitmap Create(int width, int height)
        {
            return new WriteableBitmap(width, height, 96, 96, PixelFormats.Pbgra32, null);
        }

        /// <summary>
        /// Decodes a picture file; throws when the stream holds no picture that can be decoded.
        /// </summary>
        public static WriteableBitmap FromStream(Stream stream)
        {
            var frame = BitmapFrame.Create(stream, BitmapCreateOptions.None, BitmapCacheOption.OnLoad);
            return new WriteableBitmap(new FormatConvertedBitmap(frame, PixelFormats.Pbgra32, null, 0));
        }

        /// <summary>
        /// A copy of the pixels, row by row; pixel (x, y) is at x + y * PixelWidth.
        /// </summary>
        public static int[] GetPixels(this BitmapSource bitmap)
        {
            var pixels = new int[bitmap.PixelWidth * bitmap.PixelHeight];
            bitmap.CopyPixels(pixels, bitmap.PixelWidth * 4, 0);
            return pixels;
        }

        /// <summary>
        /// Writes all the pixels back, in the layout GetPixels gives.
        /// </summary>
        public static void SetPixels(this WriteableBitmap bitmap, int[] pixels)
        {
            bitmap.WritePixels(new Int32Rect(0, 0, bitmap.PixelWidth, bitmap.PixelHeight), pixels, bitmap.PixelWidth * 4, 0);
        }
    }
}
