// Stand-in for ImageTools' image (not served), written from the X3 test app's image resizing (134 Page.ResizeImage):
// 32-bit pixels (Bgra32), their size, a resize through a resizer, and the image of a writeable bitmap.
using System.Windows.Media;
using System.Windows.Media.Imaging;
using ImageTools.Filtering;

namespace ImageTools
{
    public class ExtendedImage
    {
        public ExtendedImage(int width, int height)
        {
            PixelWidth = width;
            PixelHeight = height;
            Pixels = new byte[width * height * 4];
        }

        public int PixelWidth { get; private set; }

        public int PixelHeight { get; private set; }

        /// <summary>The pixels, row by row, four bytes (blue, green, red, alpha) each.</summary>
        public byte[] Pixels { get; private set; }

        public static ExtendedImage Resize(ExtendedImage source, int width, int height, IImageResizer resizer)
        {
            var target = new ExtendedImage(width, height);
            resizer.Resize(source, target, width, height);
            return target;
        }

        internal BitmapSource ToBitmapSource()
        {
            return BitmapSource.Create(PixelWidth, PixelHeight, 96, 96, PixelFormats.Bgra32, null, Pixels, PixelWidth * 4);
        }
    }

    public static class BitmapExtensions
    {
        public static ExtendedImage ToImage(this WriteableBitmap bitmap)
        {
            var image = new ExtendedImage(bitmap.PixelWidth, bitmap.PixelHeight);
            new FormatConvertedBitmap(bitmap, PixelFormats.Bgra32, null, 0).CopyPixels(image.Pixels, image.PixelWidth * 4, 0);
            return image;
        }
    }
}

namespace ImageTools.Filtering
{
    public interface IImageResizer
    {
        void Resize(ExtendedImage source, ExtendedImage target, int width, int height);
    }

    /// <summary>Each target pixel takes the source pixel its centre falls on.</summary>
    public class NearestNeighborResizer : IImageResizer
    {
        public void Resize(ExtendedImage source, ExtendedImage target, int width, int height)
        {
            for (int y = 0; y < height; y++)
            {
                int sourceY = (int)((y + 0.5) * source.PixelHeight / height);
                for (int x = 0; x < width; x++)
                {
                    int sourceX = (int)((x + 0.5) * source.PixelWidth / width);
                    System.Array.Copy(source.Pixels, (sourceY * source.PixelWidth + sourceX) * 4, target.Pixels, (y * width + x) * 4, 4);
                }
            }
        }
    }
}
