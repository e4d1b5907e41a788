using System;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.X3.Model;
using NationalInstruments.X3.PluginInterfaces;
using NationalInstruments.X3.Shared;
using System.Windows.Input;
using NationalInstruments.X3.Base;
using NationalInstruments.X3.Base.View;
using NationalInstruments.X3.Localization;
using System.Windows.Media.Imaging;
using System.IO;
using System.Collections.ObjectModel;
using System.Linq;
using NationalInstruments.X3.X3VI.Design;
using NationalInstruments.X3.X3VI.Design.View.App;
using NationalInstruments.Composition;
using System.ComponentModel.Composition.Hosting;
using ImageTools;

namespace NationalInstruments.X3.TestApp
{
    /// <summary>
    /// A UserControl is a generic Silverlight control that has no fixed or specific behavior.
    /// To enable some of this specific behavior, the UserControl must be implemented as a page.
    /// This page implements methods that enables control-specific behavior.
    /// </summary>
    public partial class Page : IFullScreenVideo, IPage, IRootView, IShowX3Dialog, IDebugAssertLog, NationalInstruments.SourceModel.Designer.IGetContextHelpWindow, IHaveGlassSheet, IHaveImageLoader
    {
        /// <summary>
        /// A public property to expose the root view to the Silverlight class.
        /// </summary>
        public RootView RootView
        {
            get
            {
                return this._rootView;
            }
        }

        /// <summary>
        /// Initializes a new instance of the View class.
        /// </summary>
        public Page()
        {
            InitializeComponent();

            this.LostFocus += this.Page_LostFocus;
            this.MouseRightButtonDown += this.Page_MouseRightButtonDown;
        }

        /// <summary>
        /// Handling the right button here stops the browser's own context menu from opening over
        /// the editor.
        /// </summary>
        private void Page_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Prevent "Save As..." context menu from popping up in browser
            e.Handled = true;
        }

        #region Implementation of IPage

        /// <summary>
        /// Event handler that is fired when this page loses focus.
        /// </summary>
        public event System.EventHandler<System.EventArgs> RootAppLostFocus;

        private void Page_LostFocus(object sender, RoutedEventArgs e)
        {
            this.RaiseRootAppLostFocus();
        }

        private void RaiseRootAppLostFocus()
        {
            // The null check skips the raise when there are no subscribers. It reads the field
            // twice, so a handler removed in between can still race.
            if (this.RootAppLostFocus != null)
            {
                this.RootAppLostFocus(this, new EventArgs());
            }
        }
        #endregion

        #region Implementation of IFullScreenVideo
        /// <summary>
        /// Gets the main grid for the silverlight app.
        /// </summary>
        public Grid FullScreenVideoGrid
        {
            get { return this._fullScreenVideoGrid; }
        }
        #endregion

        #region Implementation of IShowX3Dialog
        /// <summary>
        /// Shows the error dialog.
        /// </summary>
        /// <param name="errorType"> The type of error to show. </param>
        public void ShowErrorDialog(ErrorType errorType)
        {
            // An ErrorType value not listed below leaves the message empty, and an error dialog
            // with no text is still shown.
            string message = string.Empty;
            switch (errorType)
            {
                case ErrorType.GenericError:
                    message = MessagesWarningsErrors.GenericError;
                    break;
                case ErrorType.BadImageError:
                    message = MessagesWarningsErrors.BadImageFileError;
                    break;
                case ErrorType.BadVideoError:
                    message = MessagesWarningsErrors.BadVideoFileError;
                    break;
                case ErrorType.BadSoundError:
                    message = MessagesWarningsErrors.BadSoundFileError;
                    break;
                case ErrorType.NoVideoError:
                    message = MessagesWarningsErrors.NoVideoError;
                    break;
                case ErrorType.NoSoundError:
                    message = MessagesWarningsErrors.NoSoundError;
                    break;
            }

            MessageDialog.ShowError(message);
        }

        /// <summary>
        /// Shows a dialog that refers to a crash log.
        /// </summary>
        /// <param name="pathToCrashLog">The path to the crash log to refer to.</param>
        /// <param name="action">The action to repeat after the dialog has shown.</param>
        public void ShowCrashDialog(string pathToCrashLog, Action action)
        {
            MessageDialog.ShowError(MessagesWarningsErrors.CrashLogMessage + Environment.NewLine + pathToCrashLog, GeneralEditor.OkButton, action);
        }
        #endregion

        #region Implementation of IDebugAssertLog

        /// <summary>
        /// Log that the following state <paramref name="assertion"/> is asserted
        /// </summary>
        /// <param name="assertion"> The assertion to log.</param>
        /// <param name="message"> Log message addendum. </param>
        public void DebugLogAssert(bool assertion, string message)
        {
            X3Log.DebugLog.Assert(assertion, message);
        }
        #endregion
        #region Implementation of IGetContextHelpWindow

        /// <summary>
        /// Gets the ContextHelpWindowable control used by other helpers to display help text.
        /// </summary>
        public Window ContextHelpWindow
        {
            get
            {
                // Returns null instead of throwing when no root view exists.
                if (this.RootView != null)
                {
                    return this.RootView.ContextHelpWindow;
                }

                return null;
            }
        }
        #endregion

        #region Implementation of IHaveGlassSheet
        /// <summary>
        /// Whether the glass is shown (error has occured). 
        /// </summary>
        public bool IsGlassShown
        {
            get
            {
                // Unlike ContextHelpWindow, this does not check RootView for null.
                return RootView.GlassVisible;
            }
        }

        #endregion

        #region Image resizing

        /// <summary>
        /// Resizes an image and returns it as a JPEG byte array
        /// </summary>
        /// <param name="image"> The image to resize and then convert to byte[]</param>
        /// <returns>Byte array representation of the resized image, or null if it could not be encoded</returns>
        public byte[] ResizeImage(BitmapImage image)
        {
            // this bitmapimage represents the root render image
            WriteableBitmap wbitmap = new WriteableBitmap(image);

            // put the bitmap into a silverlight image class
            ImageTools.ExtendedImage extendedImage = wbitmap.ToImage();
            // The stream is disposed on every path, including the encoder-missing and
            // encode-failure returns.
            using (MemoryStream fullSizeStream = new MemoryStream())
            {
                ReadOnlyCollection<ImageTools.IO.IImageEncoder> encoders = ImageTools.IO.Encoders.GetAvailableEncoders();
                // Encoders are matched by the "JPG" extension, so the output is JPEG only when a
                // JPEG encoder is registered. Without one, the method returns null.
                var encoder = encoders.FirstOrDefault(enc => enc.IsSupportedFileExtension("JPG"));

                if (encoder != null)
                {
                    try
                    {
                        // Anything larger than 1920x1080 is scaled to fit inside it before
                        // encoding. Any exception from resizing or encoding yields null rather
                        // than propagating.
                        extendedImage = Resize(extendedImage, 1920, 1080);
                        encoder.Encode(extendedImage, fullSizeStream);
                        return fullSizeStream.ToArray();
                    }
                    catch
                    {
                        return null;
                    }
                }
            }

            return null;
        }

        private static ExtendedImage Resize(ExtendedImage image, int maxWidth, int maxHeight)
        {
            if (image.PixelWidth <= maxWidth && image.PixelHeight <= maxHeight)
            {
                return image;
            }

            // The scale comes from the tighter axis so the aspect ratio is kept. For 3840x1600 the
            // factors are 0.5 and 0.675, so 0.5 is used and the result is 1920x800.
            double scale = Math.Min(maxWidth / (double)image.PixelWidth, maxHeight / (double)image.PixelHeight);

            // Casting to int truncates, so each side can come out up to one pixel short of the
            // exact scaled size.
            return ExtendedImage.Resize(image, (int)(image.PixelWidth * scale), (int)(image.PixelHeight * scale), new ImageTools.Filtering.NearestNeighborResizer());
        }

        #endregion

        #region Implementation of IHaveImageLoader
        /// <summary>
        /// Prepares the image to be copied.
        /// </summary>
        /// <param name="image">The source image.</param>
        public void LoadImage(BitmapImage image)
        {
            _imageLoader.Source = image;
            // The layout pass is forced so the new source is applied right away rather than on the
            // next layout cycle.
            _imageLoader.UpdateLayout();
        }
        #endregion
    }
}
