// Silverlight's BitmapImage.SetSource(Stream), which the lobby's views call to show a picture read into memory, on WPF's
// BitmapImage.
using System;
using System.IO;
using System.Windows.Media.Imaging;

namespace Lego.Retail.Lobby
{
    internal static class BitmapImageExtensions
    {
        /// <summary>
        /// Decodes the picture at once, so the stream may be closed after. Silverlight left the image empty where the
        /// data held no picture (WPF throws): such data gives an empty picture here.
        /// </summary>
        public static void SetSource(this BitmapImage image, Stream stream)
        {
            image.BeginInit();
            image.CacheOption = BitmapCacheOption.OnLoad;
            image.StreamSource = HoldsPicture(stream) ? stream : new MemoryStream(EmptyPicture);
            image.EndInit();
        }

        private static bool HoldsPicture(Stream stream)
        {
            try
            {
                stream.Position = 0;
                BitmapDecoder.Create(stream, BitmapCreateOptions.None, BitmapCacheOption.OnLoad);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                stream.Position = 0;
            }
        }

        /// <summary>
        /// A 1 x 1 transparent PNG.
        /// </summary>
        private static readonly byte[] EmptyPicture = Convert.FromBase64String(
            "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAAC0lEQVR4nGNgAAIAAAUAAXpeqz8AAAAASUVORK5CYII=");
    }
}
