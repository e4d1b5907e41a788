using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace NationalInstruments.GuidedHelpFramework.Model
{
    /// <summary>
    /// Image Helper
    /// </summary>
    public static class ImageHelper
    {
        // Used in both editor and viewer
        public const int ImageNotFoundHeight = 20;
        public const int ImageNotFoundWidth = 20;

        /// <summary>
        /// One instance is created when the type initializes, and every placeholder from
        /// MakeImageNotFoundImage shares it.
        /// </summary>
        static BitmapImage _imageNotFound = new BitmapImage(new Uri("/NationalInstruments.GuidedHelpFramework.Model;component/Resources/ImageNotFound.png", UriKind.RelativeOrAbsolute));

        // If you pass base64 that is prefixed, this will fail.       
        public static BitmapImage ConvertBase64ToImage(string base64)
        {
            // Null or empty input returns null without attempting a decode.
            if (!string.IsNullOrEmpty(base64))
            {
                // Failures of both the base64 decode and the image load are swallowed. Null
                // therefore covers empty, malformed and unloadable input alike.
                try
                {
                    byte[] data = System.Convert.FromBase64String(base64);
                    // Create the BitmapImage object to return
                    return BitmapImageFromByteArray(data);
                }
                catch
                {
                    // Consume bad base64 exceptions
                }
            }
            return null;
        }

        /// <summary>
        /// Make an Image that represents that an image was not found.
        /// </summary>
        public static Image MakeImageNotFoundImage()
        {
            return new Image
            {
                Source = ImageNotFound,
                Height = ImageNotFoundHeight,
                Width = ImageNotFoundWidth
            };
        }
        public static BitmapImage ImageNotFound
        {
            get
            {
                return _imageNotFound;
            }
        }

        /// <summary>
        /// Utility function to convert binary data into a Silverlight BitmapImage
        /// </summary>
        public static BitmapImage BitmapImageFromByteArray(byte[] data)
        {
            // Unlike ConvertBase64ToImage, nothing is caught here.
            BitmapImage image = new BitmapImage();
            using (MemoryStream s = new MemoryStream(data))
            {
                image.BeginInit();
                image.CacheOption = BitmapCacheOption.OnLoad;
                image.StreamSource = s;
                image.EndInit();
            }
            return image;
        }

        // a raw ratio calculation with no UI side effects, just new Size objects
        public static Size EnsureImageMaxSize(BitmapImage image, double maxWidth, double maxHeight)
        {
            return EnsureMaxSize(image.PixelWidth, image.PixelHeight, maxWidth, maxHeight);
        }
        public static Size EnsureMaxSize(int currentWidth, int currentHeight, double maxWidth, double maxHeight)
        {
            // The comparison is strict, so an image exactly at a limit still goes through scaling.
            // Images below both limits are returned unchanged and never enlarged here.
            if (currentWidth < maxWidth && currentHeight < maxHeight)
            {
                return new Size(currentWidth, currentHeight);
            }
            else
            {
                return StretchToFitRetainRatio(currentWidth, currentHeight, maxWidth, maxHeight);
            }
        }
        // New size that fits within new width/height but also fits in current size ratio
        public static Size StretchToFitRetainRatio(int currentWidth, int currentHeight, double newWidth, double newHeight)
        {
            // The smaller ratio wins so both sides fit. 400x300 into 200x200 gives ratios 0.5 and
            // 0.667, so the result is 200x150. This method also enlarges: 100x50 into 400x400
            // gives 400x200.
            double widthRatio = newWidth / currentWidth;
            double heightRatio = newHeight / currentHeight;
            double ratio = (widthRatio < heightRatio) ? widthRatio : heightRatio;
            return new Size(ratio * currentWidth, ratio * currentHeight);
        }
    }
}
