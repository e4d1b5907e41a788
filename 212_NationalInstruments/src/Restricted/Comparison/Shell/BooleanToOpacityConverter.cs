using System;
using System.Globalization;
using System.Windows.Data;

namespace NationalInstruments.Restricted.Comparison.Shell
{
    /// <summary>
    /// Provide a convert bool to number to set the overlay control's opacity.
    /// </summary>
    public class BooleanToOpacityConverter : IValueConverter
    {
        /// <summary>
        /// The convert function.
        /// </summary>
        /// <param name="value">The value converted.</param>
        /// <param name="targetType">The target type.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        /// <returns>If the value is true, return 1. Otherwise, return 0.5. The opacity is a value from 0 to 1.</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // True is fully opaque. False dims the overlay to half opacity.
            if ((bool)value)
            {
                return 1.0;
            }

            return 0.5;
        }

        /// <summary>
        /// This function is not supported.
        /// </summary>
        /// <param name="value">The value converted.</param>
        /// <param name="targetType">The target type.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        /// <returns>This function is not supported. </returns>
        /// <exception cref="System.NotSupportedException"></exception>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The converter is display only, so bindings must be one way.
            throw new NotSupportedException("[Internal Error] Convert back is not supported.");
        }
    }
}
