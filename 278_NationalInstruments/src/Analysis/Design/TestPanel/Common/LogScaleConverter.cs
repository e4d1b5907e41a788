/*
 * Maps a value to its base-10 logarithm, and ConvertBack raises 10 to the value, so a linear
 * control can span decades.
 */
using System;
using System.Windows.Data;

namespace NationalInstruments.Analysis.Design.TestPanel.Common
{
    /// <summary>
    /// Converts the logarithmic scale value to a natural value
    /// </summary>
    public class LogScaleConverter : IValueConverter
    {
        /// <inheritdoc/>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The value must be a boxed double. For example, 1000 gives 3, zero gives negative
            // infinity and a negative input gives NaN.
            return System.Math.Log10(((double)value));
        }

        /// <inheritdoc/>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            double sliderValue = (double)value;
            // Inverse of Convert: 3 becomes 10^3 = 1000.
            return System.Math.Pow(10, sliderValue);
        }
    }
}
