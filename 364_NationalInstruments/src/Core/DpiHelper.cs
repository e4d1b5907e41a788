using System.Windows;
using System.Windows.Media;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Provides a set of utility API to convert between device-dependent units and device-independient units (1/96")
    /// </summary>
    public static class DpiHelper
    {
        /// <summary>
        /// Gets the horizontal scale factor from device independent units to device pixels of the display the visual is being rendered on to.
        /// </summary>
        /// <param name="visual"> The visual to test. </param>
        /// <returns> The horizontal scale factor. </returns>
        public static double GetDpi(this Visual visual)
        {
            // This returns null for a visual that isn't connected to a PresentationSource, so a
            // scale of 1.0 is returned unless the visual is shown.
            var source = PresentationSource.FromVisual(visual);
            if (source?.CompositionTarget == null)
            {
                return 1.0;
            }
            // M11 is only the horizontal scale. For example, at 144 DPI it is 1.5; it is 1.0 at 96
            // DPI.
            return source.CompositionTarget.TransformToDevice.M11;
        }

        /// <summary>
        /// Converts a device independent unit value (1/96 inch per unit) to device pixels relative
        /// to the visual's location on the display.
        /// </summary>
        /// <param name="visual"> The visual to test. </param>
        /// <param name="deviceIndependentUnits"> The measure. </param>
        /// <returns>The value converted to device pixels. </returns>
        public static double ConvertDeviceIndependentUnitsToPixels(Visual visual, double deviceIndependentUnits)
        {
            var dpi = GetDpi(visual);
            // For example, 10 units at a scale of 1.5 give 15 pixels.
            return deviceIndependentUnits * dpi;
        }

        /// <summary>
        /// Converts a device pixel value to device independent units relative to the visual's location on the display.
        /// </summary>
        /// <param name="visual"> The visual to test. </param>
        /// <param name="pixels"> The measure. </param>
        /// <returns> The value converted to device independent units. </returns>
        public static double ConvertPixelsToDeviceIndependentUnits(Visual visual, double pixels)
        {
            var dpi = GetDpi(visual);
            // For example, 15 pixels at a scale of 1.5 give 10 units.
            return pixels / dpi;
        }
    }
}
