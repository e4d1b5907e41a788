using System;
using System.IO;
using System.Windows;
using System.Windows.Media.Imaging;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
    internal static class ImageCreationUtilities
    {
        public static BitmapImage CreateAndInitializeBitmapImage(string bitmapImagePath)
        {
            /*  
                BitmapImage's memory allocation operations can cause multiple garbage collections,
                in extreme cases this could affect the performance. It would better if you could free BitmapImage's
                memory allocations as soon as possible. OnLoad caching option doesn't require any call to the Freeze 
                method, but once we don't have a reference to the BitmapImage.
                (Source: http://msdn.microsoft.com/en-us/library/ms750897.aspx) 
            */
            var bi = new BitmapImage();
            bi.BeginInit();
            // Loading on init lets the file be released and the frozen image shared across
            // threads.
            bi.CacheOption = BitmapCacheOption.OnLoad; // causes the image to be fully decoded and loaded from disk the very first time it's accessed
            bi.UriSource = new Uri(bitmapImagePath);
            bi.EndInit();
            // Frozen images are read-only and can be used from any thread.
            bi.Freeze();
            return bi;
        }

        public static BitmapImage CreateAndInitializeBitmapImage(Stream bitmapStream)
        {
            return CreateAndInitializeBitmapImage(bitmapStream, Size.Empty);
        }

        public static BitmapImage CreateAndInitializeBitmapImage(Stream bitmapStream, Size decodeSize)
        {
            var bi = new BitmapImage();
            bi.BeginInit();
            // The stream can be closed after this method returns, since the image is decoded here.
            bi.CacheOption = BitmapCacheOption.OnLoad; // causes the image to be fully decoded when EndInit is called; good when the stream has a duration as short as method scope
            bi.StreamSource = bitmapStream;
            // An empty size keeps the image's own pixel size.
            if (!decodeSize.IsEmpty)
            {
                SetBitmapImageDecodePixelSize(bi, decodeSize);
            }

            bi.EndInit();
            bi.Freeze();
            return bi;
        }

        private static void SetBitmapImageDecodePixelSize(BitmapImage bitmapImage, Size decodeSize)
        {
            // Fractional sizes are truncated, so 31.9 becomes 31 pixels.
            bitmapImage.DecodePixelWidth = (int)decodeSize.Width;
            bitmapImage.DecodePixelHeight = (int)decodeSize.Height;
        }
    }
}
