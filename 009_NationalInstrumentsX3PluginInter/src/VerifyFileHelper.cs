using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace NationalInstruments.X3.PluginInterfaces
{
    /// <summary>
    /// Helper methods used to verify that our player can load files provided by us, or defined in the curriculum CML.
    /// </summary>
    public static class VerifyFileHelper
    {
        /// <summary>
        /// Creates a <see cref="BitmapImage"/> used in our player.
        /// </summary>
        /// <param name="stream">Stream data of the image.</param>
        /// <param name="onImageFailed">Action called when image has failed to load.</param>
        /// <returns>A <see cref="BitmapImage"/> created from the given data.</returns>
        public static BitmapImage CreateBitmap(Stream stream, Action onImageFailed)
        {
            // Passes no success callback; the failure callback still runs if the image cannot be
            // decoded.
            return CreateBitmap(stream, onImageFailed, null);
        }

        /// <summary>
        /// Creates a <see cref="BitmapImage"/> used in our player.
        /// </summary>
        /// <param name="stream">Stream data of the image.</param>
        /// <param name="onImageFailed">Action called when image has failed to load.</param>
        /// <param name="onImageSucceeded">Action called when image has successfully loaded.</param>
        /// <returns>A <see cref="BitmapImage"/> created from the given data.</returns>
        public static BitmapImage CreateBitmap(Stream stream, Action onImageFailed, Action onImageSucceeded)
        {
            // Without a byte array the remote path is taken, so the success callback's array
            // argument is always null and is dropped here.
            return CreateBitmapInternal(stream, null, onImageFailed, (emptyArray) =>
                {
                    if (onImageSucceeded != null)
                    {
                        onImageSucceeded();
                    }
                });
        }

        /// <summary>
        /// Creates a <see cref="BitmapImage"/> used in our player.
        /// This takes in the byte array directly instead of the stream.
        /// </summary>
        /// <param name="data">Byte array of the image.</param>
        /// <param name="onImageFailed">Action called when image has failed to load.</param>
        /// <param name="onImageSucceeded">Action called when image has successfully loaded.</param>
        /// <remarks>The OnImageSucceeded action takes in a byte array of the image, that will be the original or resized image.</remarks>
        /// <returns>A <see cref="BitmapImage"/> created from the given data.</returns>
        public static BitmapImage CreateBitmapAndLimitDimensions(byte[] data, Action onImageFailed, Action<byte[]> onImageSucceeded)
        {
            // The stream is disposed on return, so every SetSource on it must happen synchronously
            // inside this call.
            using (MemoryStream workingStream = new MemoryStream(data))
            {
                return CreateBitmapInternal(workingStream, data, onImageFailed, onImageSucceeded);
            }
        }

        /// <summary>
        /// Exactly one of the two callbacks runs per image, because only the decode that is returned
        /// reports its outcome.
        /// </summary>
        private static BitmapImage CreateBitmapInternal(Stream imageDataStream, byte[] imageData, Action onImageFailed, Action<byte[]> onImageSucceeded)
        {
            // Captured by the opened handler so the success callback receives the resized bytes
            // when a resize happened, otherwise the original array.
            var imageDataToBeResized = imageData;
            Action imageOpenedHandler = () =>
            {
                if (onImageSucceeded != null)
                {
                    onImageSucceeded(imageDataToBeResized);
                }
            };

            Action imageFailedHandler = () =>
            {
                if (onImageFailed != null)
                {
                    onImageFailed();
                }
            };

            // This may be a locally loaded image so use our dimension limiter.
            if (imageData != null)
            {
                // Decoding here, with no callbacks, fills PixelWidth and PixelHeight for the size
                // check.
                var bitmapImage = SetSource(imageDataStream, null, null);

                byte[] imageResizedData = null;
                // An image is resized if either side is over its limit; 1920x1000 passes, 1921x500
                // does not.
                const uint maxHeight = 1080; // Full HD resolution (2MP)
                const uint maxWidth = 1920;

                if (bitmapImage.PixelHeight > maxHeight || bitmapImage.PixelWidth > maxWidth)
                {
                    // Requires the application's root visual to implement IHaveImageLoader;
                    // otherwise this cast throws.
                    var iHaveImageLoader = (IHaveImageLoader)Application.Current.MainWindow;
                    imageResizedData = iHaveImageLoader.ResizeImage(bitmapImage);
                    if (imageResizedData != null)
                    {
                        // The resized stream is disposed at the end of this block, so SetSource on
                        // it must complete first.
                        using (var resizedStream = new MemoryStream(imageResizedData))
                        {
                            imageDataToBeResized = imageResizedData;
                            var resizedImage = SetSource(resizedStream, imageOpenedHandler, imageFailedHandler);
                            // Returns the resized bitmap, not the one used for measuring, so the
                            // caller's image matches the bytes passed to onImageSucceeded.
                            bitmapImage = resizedImage;
                        }
                    }
                    else
                    {
                        // When resizing yields null, the original is loaded again with handlers so
                        // a result is still reported, with the original bytes.
                        bitmapImage = SetSource(imageDataStream, imageOpenedHandler, imageFailedHandler);
                    }
                }
                else
                {
                    bitmapImage = SetSource(imageDataStream, imageOpenedHandler, imageFailedHandler);
                }

                // The root visual's LoadImage runs later on the UI thread, after this method has
                // returned the bitmap.
                Application.Current.MainWindow.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        var iHaveImageLoader = (IHaveImageLoader)Application.Current.MainWindow;
                        iHaveImageLoader.LoadImage(bitmapImage);
                    }));

                return bitmapImage;
            }

            // This may be an image loaded remotely in which case we should assume they've provided
            // the appropriately sized image already. Don't process any further than loading the
            // image into our bitmap, we do not want to throw away meta data.
            {
                // No measuring or resizing happens on this path, so the success callback gets null
                // instead of bytes.
                var bitmapImage = SetSource(imageDataStream, imageOpenedHandler, imageFailedHandler);

                Application.Current.MainWindow.Dispatcher.BeginInvoke(new Action(() =>
                {
                    var iHaveImageLoader = (IHaveImageLoader)Application.Current.MainWindow;
                    iHaveImageLoader.LoadImage(bitmapImage);
                }));

                return bitmapImage;
            }
        }

        /// <summary>
        /// Silverlight's BitmapImage.SetSource with its ImageOpened and ImageFailed events, on WPF: WPF decodes a
        /// stream source at once and throws when it holds no image, and a BitmapImage is initialized only once,
        /// so each decode is a new image and its outcome is reported afterwards on the dispatcher, as the events were.
        /// </summary>
        private static BitmapImage SetSource(Stream stream, Action onImageOpened, Action onImageFailed)
        {
            var bitmapImage = new BitmapImage();
            Action outcome = onImageOpened;
            try
            {
                // Silverlight read the whole stream, so a stream decoded before is read again from its start.
                if (stream.CanSeek)
                {
                    stream.Position = 0;
                }

                bitmapImage.BeginInit();
                bitmapImage.CacheOption = BitmapCacheOption.OnLoad;
                bitmapImage.StreamSource = stream;
                bitmapImage.EndInit();
            }
            catch (Exception e) when (e is NotSupportedException || e is FormatException || e is IOException || e is ArgumentException || e is ExternalException)
            {
                outcome = onImageFailed;
            }

            if (outcome != null)
            {
                bitmapImage.Dispatcher.BeginInvoke(outcome);
            }

            return bitmapImage;
        }

        /// <summary>
        /// Sets a <see cref="MediaElement"/> source, used in our player, and verifies that the player can load the data.
        /// </summary>
        /// <param name="mediaElement">MediaElement being loaded.</param>
        /// <param name="stream">Stream being loaded into the MediaElement.</param>
        /// <param name="onMediaFailed">Action called when MediaElement has failed to load.</param>
        public static void SetMediaElementSource(View.MediaElement mediaElement, Stream stream, Action onMediaFailed)
        {
            // The opened handler only detaches both handlers, so a later failure on a reused
            // element does not call this onMediaFailed.
            RoutedEventHandler mediaOpenedHandler = null;
            EventHandler<ExceptionRoutedEventArgs> mediaFailedHandler = null;

            mediaOpenedHandler = (s, e) =>
            {
                var elmt = (MediaElement)s;
                elmt.MediaOpened -= mediaOpenedHandler;
                elmt.MediaFailed -= mediaFailedHandler;
            };

            mediaFailedHandler = (s, e) =>
            {
                var elmt = (MediaElement)s;
                elmt.MediaOpened -= mediaOpenedHandler;
                elmt.MediaFailed -= mediaFailedHandler;

                // onMediaFailed is called without a null check, so it must not be null.
                onMediaFailed();
            };

            // Handlers are attached before SetSource so an immediate open or failure is not
            // missed.
            mediaElement.MediaOpened += mediaOpenedHandler;
            mediaElement.MediaFailed += mediaFailedHandler;

            mediaElement.SetSource(stream);
        }
    }
}
