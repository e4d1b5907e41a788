// Stand-in for WriteableBitmapEx's drawing extension methods (not served), written from the tabular render target of the
// table controls (281 TabularRenderTarget), which draws grid lines and cell rectangles into its bitmap, blends its image
// layer over it and copies pixels out. Works on premultiplied 32-bit pixels (Pbgra32), the form of those bitmaps.
using System;

namespace System.Windows.Media.Imaging
{
    public static partial class WriteableBitmapExtensions
    {
        public enum BlendMode
        {
            /// <summary>Source pixels are blended over the destination by their alpha.</summary>
            Alpha = 0,

            /// <summary>Source pixels replace the destination.</summary>
            None,
        }

        /// <summary>Sets every pixel to transparent.</summary>
        public static void Clear(this WriteableBitmap bmp)
        {
            bmp.FromByteArray(new byte[bmp.PixelWidth * bmp.PixelHeight * 4]);
        }

        /// <summary>The pixels of the bitmap, 4 bytes (B, G, R, A) per pixel, row after row.</summary>
        public static byte[] ToByteArray(this WriteableBitmap bmp)
        {
            var bytes = new byte[bmp.PixelWidth * bmp.PixelHeight * 4];
            bmp.CopyPixels(bytes, bmp.PixelWidth * 4, 0);
            return bytes;
        }

        /// <summary>Replaces the pixels of the bitmap by the bytes (B, G, R, A per pixel, row after row).</summary>
        public static WriteableBitmap FromByteArray(this WriteableBitmap bmp, byte[] buffer)
        {
            bmp.WritePixels(new Int32Rect(0, 0, bmp.PixelWidth, bmp.PixelHeight), buffer, bmp.PixelWidth * 4, 0);
            return bmp;
        }

        /// <summary>A new bitmap holding the part of the bitmap inside the rectangle (clipped to the bitmap).</summary>
        public static WriteableBitmap Crop(this WriteableBitmap bmp, Rect region)
        {
            var rect = Rect.Intersect(region, new Rect(0, 0, bmp.PixelWidth, bmp.PixelHeight));
            int x = (int)rect.X, y = (int)rect.Y, width = rect.IsEmpty ? 0 : (int)rect.Width, height = rect.IsEmpty ? 0 : (int)rect.Height;
            var result = new WriteableBitmap(Math.Max(1, width), Math.Max(1, height), bmp.DpiX, bmp.DpiY, PixelFormats.Pbgra32, null);
            if (width > 0 && height > 0)
            {
                var pixels = new int[width * height];
                bmp.CopyPixels(new Int32Rect(x, y, width, height), pixels, width * 4, 0);
                result.WritePixels(new Int32Rect(0, 0, width, height), pixels, width * 4, 0);
            }

            return result;
        }

        /// <summary>Draws a one-pixel line from (x1, y1) to (x2, y2) (Bresenham), clipped to the bitmap.</summary>
        public static void DrawLine(this WriteableBitmap bmp, int x1, int y1, int x2, int y2, Color color)
        {
            var pixels = Read(bmp);
            int width = bmp.PixelWidth, height = bmp.PixelHeight, value = ToPremultiplied(color);
            int dx = Math.Abs(x2 - x1), dy = -Math.Abs(y2 - y1), sx = x1 < x2 ? 1 : -1, sy = y1 < y2 ? 1 : -1, error = dx + dy;
            while (true)
            {
                if (x1 >= 0 && x1 < width && y1 >= 0 && y1 < height)
                {
                    pixels[y1 * width + x1] = value;
                }

                if (x1 == x2 && y1 == y2)
                {
                    break;
                }

                int e2 = 2 * error;
                if (e2 >= dy)
                {
                    error += dy;
                    x1 += sx;
                }

                if (e2 <= dx)
                {
                    error += dx;
                    y1 += sy;
                }
            }

            Write(bmp, pixels);
        }

        /// <summary>Draws the one-pixel outline of the rectangle from (x1, y1) to (x2, y2), corners included.</summary>
        public static void DrawRectangle(this WriteableBitmap bmp, int x1, int y1, int x2, int y2, Color color)
        {
            bmp.DrawLine(x1, y1, x2, y1, color);
            bmp.DrawLine(x2, y1, x2, y2, color);
            bmp.DrawLine(x2, y2, x1, y2, color);
            bmp.DrawLine(x1, y2, x1, y1, color);
        }

        /// <summary>Fills the rectangle from (x1, y1) to (x2, y2), corners included, clipped to the bitmap.</summary>
        public static void FillRectangle(this WriteableBitmap bmp, int x1, int y1, int x2, int y2, Color color)
        {
            var pixels = Read(bmp);
            int width = bmp.PixelWidth, height = bmp.PixelHeight, value = ToPremultiplied(color);
            for (int y = Math.Max(0, Math.Min(y1, y2)); y <= Math.Min(height - 1, Math.Max(y1, y2)); y++)
            {
                for (int x = Math.Max(0, Math.Min(x1, x2)); x <= Math.Min(width - 1, Math.Max(x1, x2)); x++)
                {
                    pixels[y * width + x] = value;
                }
            }

            Write(bmp, pixels);
        }

        /// <summary>Copies the source rectangle of the source bitmap onto the destination rectangle (same size), blended by alpha.</summary>
        public static void Blit(this WriteableBitmap bmp, Rect destRect, WriteableBitmap source, Rect sourceRect, BlendMode blendMode)
        {
            var target = Read(bmp);
            var from = Read(source);
            int width = (int)Math.Min(destRect.Width, sourceRect.Width), height = (int)Math.Min(destRect.Height, sourceRect.Height);
            for (int y = 0; y < height; y++)
            {
                int ty = (int)destRect.Y + y, fy = (int)sourceRect.Y + y;
                if (ty < 0 || ty >= bmp.PixelHeight || fy < 0 || fy >= source.PixelHeight)
                {
                    continue;
                }

                for (int x = 0; x < width; x++)
                {
                    int tx = (int)destRect.X + x, fx = (int)sourceRect.X + x;
                    if (tx < 0 || tx >= bmp.PixelWidth || fx < 0 || fx >= source.PixelWidth)
                    {
                        continue;
                    }

                    int s = from[fy * source.PixelWidth + fx];
                    int index = ty * bmp.PixelWidth + tx;
                    target[index] = blendMode == BlendMode.None ? s : Over(s, target[index]);
                }
            }

            Write(bmp, target);
        }

        /// <summary>Premultiplied source-over: result = source + destination * (1 - source alpha).</summary>
        private static int Over(int source, int destination)
        {
            int alpha = (source >> 24) & 0xFF;
            if (alpha == 255)
            {
                return source;
            }

            int inverse = 255 - alpha;
            int result = 0;
            for (int shift = 0; shift < 32; shift += 8)
            {
                int channel = ((source >> shift) & 0xFF) + ((((destination >> shift) & 0xFF) * inverse) + 127) / 255;
                result |= Math.Min(255, channel) << shift;
            }

            return result;
        }

        private static int ToPremultiplied(Color color)
        {
            int a = color.A;
            return (a << 24) | ((color.R * a / 255) << 16) | ((color.G * a / 255) << 8) | (color.B * a / 255);
        }

        private static int[] Read(WriteableBitmap bmp)
        {
            var pixels = new int[bmp.PixelWidth * bmp.PixelHeight];
            bmp.CopyPixels(pixels, bmp.PixelWidth * 4, 0);
            return pixels;
        }

        private static void Write(WriteableBitmap bmp, int[] pixels)
        {
            bmp.WritePixels(new Int32Rect(0, 0, bmp.PixelWidth, bmp.PixelHeight), pixels, bmp.PixelWidth * 4, 0);
        }
    }
}
