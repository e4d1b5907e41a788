using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace NationalInstruments.X3.Plugins.SoundEditor
{
    /// <summary>
    /// Silverlight's WriteableBitmap.Pixels and Invalidate, on WPF's WriteableBitmap, which has neither: the pixels are
    /// an array kept for each bitmap, and Invalidate shows them.
    /// </summary>
    public static class WriteableBitmapExtensions
    {
        private static readonly ConditionalWeakTable<WriteableBitmap, int[]> pixels = new ConditionalWeakTable<WriteableBitmap, int[]>();

        extension(WriteableBitmap bitmap)
        {
            /// <summary>
            /// The pixels row by row, each premultiplied ARGB; changes show after Invalidate.
            /// </summary>
            public int[] Pixels
            {
                get { return pixels.GetValue(bitmap, ReadPixels); }
            }

            /// <summary>
            /// Writes the pixels to the bitmap, which must be of a 32-bit format.
            /// </summary>
            public void Invalidate()
            {
                bitmap.WritePixels(new Int32Rect(0, 0, bitmap.PixelWidth, bitmap.PixelHeight), bitmap.Pixels, bitmap.PixelWidth * 4, 0);
            }
        }

        private static int[] ReadPixels(WriteableBitmap bitmap)
        {
            var read = new int[bitmap.PixelWidth * bitmap.PixelHeight];
            new FormatConvertedBitmap(bitmap, PixelFormats.Pbgra32, null, 0).CopyPixels(read, bitmap.PixelWidth * 4, 0);
            return read;
        }
    }
}
