using System.Drawing;
using System.IO;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace NationalInstruments.LicenseManagement.UI.Common
{
    /// <summary>
    /// Provides a method for converting a System.Drawing.Image into a System.Windows.Media.ImageSource.
    /// </summary>
    public static class ImageToImageSourceConverter
    {
        /// <summary>
        /// Converts a System.Drawing.Image into a System.Windows.Media.ImageSource.
        /// </summary>
        /// <param name="image"> The image to be converted </param>
        public static ImageSource? ConvertToImageSource(Image image)
        {
            if (image == null)
            {
                return null;
            }

            using (var memoryStream = new MemoryStream())
            {
                // PNG keeps transparency through the round trip.
                image.Save(memoryStream, System.Drawing.Imaging.ImageFormat.Png);
                // Save leaves the position at the end, and the decoder reads from the current
                // position.
                memoryStream.Position = 0;

                var bitmapImage = new BitmapImage();
                bitmapImage.BeginInit();
                bitmapImage.StreamSource = memoryStream;
                // OnLoad decodes the whole stream during EndInit, so the stream can be disposed
                // when the using block ends.
                bitmapImage.CacheOption = BitmapCacheOption.OnLoad;
                bitmapImage.EndInit();
                bitmapImage.Freeze(); // Allows it to be shared across threads

                return bitmapImage;
            }
        }
    }
}
