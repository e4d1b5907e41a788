// Stand-in for WriteableBitmapEx's extension methods (not served), written from its one caller, the image editor's
// ColorPixelGrid, which scales an opened picture to the grid's size. Works on premultiplied 32-bit pixels (Pbgra32),
// the form the editor's bitmaps have.
using System;

namespace System.Windows.Media.Imaging
{
    public static partial class WriteableBitmapExtensions
    {
        public enum Interpolation
        {
            NearestNeighbor = 0,
            Bilinear,
        }

        /// <summary>
        /// A new bitmap of width x height holding the picture scaled to fit it exactly. Destination pixel x samples the
        /// source at x * source width / width, so a bitmap resized to its own size comes back unchanged.
        /// </summary>
        public static WriteableBitmap Resize(this WriteableBitmap bmp, int width, int height, Interpolation interpolation)
        {
            int sourceWidth = bmp.PixelWidth, sourceHeight = bmp.PixelHeight;
            var source = new int[sourceWidth * sourceHeight];
            bmp.CopyPixels(source, sourceWidth * 4, 0);

            var result = new int[width * height];
            double scaleX = (double)sourceWidth / width, scaleY = (double)sourceHeight / height;
            for (int y = 0; y < height; y++)
            {
                double sy = y * scaleY;
                int y0 = Math.Min((int)sy, sourceHeight - 1), y1 = Math.Min(y0 + 1, sourceHeight - 1);
                double fy = sy - y0;
                for (int x = 0; x < width; x++)
                {
                    double sx = x * scaleX;
                    int x0 = Math.Min((int)sx, sourceWidth - 1), x1 = Math.Min(x0 + 1, sourceWidth - 1);
                    double fx = sx - x0;
                    if (interpolation == Interpolation.NearestNeighbor)
                    {
                        result[x + y * width] = source[x0 + y0 * sourceWidth];
                        continue;
                    }

                    int pixel = 0;
                    for (int shift = 0; shift < 32; shift += 8)
                    {
                        // Each channel (alpha included) is mixed on its own, as the pixels are premultiplied.
                        double top = Channel(source[x0 + y0 * sourceWidth], shift) * (1 - fx) + Channel(source[x1 + y0 * sourceWidth], shift) * fx;
                        double bottom = Channel(source[x0 + y1 * sourceWidth], shift) * (1 - fx) + Channel(source[x1 + y1 * sourceWidth], shift) * fx;
                        pixel |= (int)Math.Round(top * (1 - fy) + bottom * fy) << shift;
                    }
                    result[x + y * width] = pixel;
                }
            }

            var resized = new WriteableBitmap(width, height, 96, 96, PixelFormats.Pbgra32, null);
            resized.WritePixels(new Int32Rect(0, 0, width, height), result, width * 4, 0);
            return resized;
        }

        private static int Channel(int pixel, int shift)
        {
            return (pixel >> shift) & 0xff;
        }
    }
}
