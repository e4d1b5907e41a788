using System;
using System.Windows.Media.Imaging;

namespace NationalInstruments.InteractiveDocumentation.View
{
    /// <summary>
    /// Raised when the user has selected the region of a screenshot: the region's bitmap. Written new (declared in no
    /// part) from its callers, the screenshot adorner and the capture service.
    /// </summary>
    public class BitmapCaptureCompletedEventArgs : EventArgs
    {
        /// <summary>Initializes a new instance of the <see cref="BitmapCaptureCompletedEventArgs"/> class.</summary>
        public BitmapCaptureCompletedEventArgs(BitmapSource bitmapSource)
        {
            BitmapSource = bitmapSource;
        }

        /// <summary>Gets the bitmap of the selected region.</summary>
        public BitmapSource BitmapSource { get; }
    }
}
