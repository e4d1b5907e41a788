using System;
using System.Windows;
using System.Windows.Media.Imaging;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Util class used to create and intialized the image’s bitmap.
    /// </summary>
    internal static class ImageCreationUtilities
    {
        /// <summary>
        /// Method to create and intialize the BitmapImage to be shown in the module/ container.
        /// </summary>
        /// <param name="bitmapImagePath">Path of the bitmap.</param>
        /// <returns>Intialized BitmapImage.</returns>
        public static BitmapImage CreateAndInitializeBitmapImage(string bitmapImagePath)
        {
            var bitmap = new BitmapImage();
            bitmap.BeginInit();
            // OnLoad reads the whole image during EndInit, so the file is not held open
            // afterwards. Freezing makes the bitmap usable across threads.
            bitmap.CacheOption = BitmapCacheOption.OnLoad;
            bitmap.UriSource = new Uri(bitmapImagePath);
            bitmap.EndInit();
            bitmap.Freeze();
            return bitmap;
        }

        /// <summary>
        /// Method to create and intialize the BitmapImage to be shown in the module/ container.
        /// </summary>
        /// <param name="bitmapStream">BitmapImage stream.</param>
        /// <param name="decodeSize">Decode size.</param>
        /// <returns>Initialized BitmapImage.</returns>
        public static BitmapImage CreateAndInitializeBitmapImage(System.IO.Stream bitmapStream, Size decodeSize)
        {
            var bitmap = new BitmapImage();
            bitmap.BeginInit();
            bitmap.CacheOption = BitmapCacheOption.OnLoad;
            // OnLoad copies the stream data during EndInit, so the caller may dispose the stream
            // once this returns.
            bitmap.StreamSource = bitmapStream;
            // An empty size keeps the native pixel size. Otherwise each dimension is truncated, so
            // 31.9 by 20.5 decodes at 31 by 20.
            if (!decodeSize.IsEmpty)
            {
                SetBitmapImageDecodePixelSize(bitmap, decodeSize);
            }
            bitmap.EndInit();
            bitmap.Freeze();
            return bitmap;
        }

        private static void SetBitmapImageDecodePixelSize(BitmapImage bitmapImage, Size decodeSize)
        {
            // Both decode dimensions are set, which can distort the aspect ratio if the size does
            // not match the image.
            bitmapImage.DecodePixelWidth = (int)decodeSize.Width;
            bitmapImage.DecodePixelHeight = (int)decodeSize.Height;
        }
    }
}
