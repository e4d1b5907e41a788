using System;
using System.Linq;
using System.Windows.Data;

namespace NationalInstruments.Controls.Converters
{
    /// <summary>
    /// Converts from a percent (in the range 0.0 to 1.0) to it's compliment.
    /// </summary>
    public class PercentToRemainingPercentConverter : IValueConverter
    {
        /// <summary>
        /// Converts a value.
        /// </summary>
        /// <param name="value">The value produced by the binding source.</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>
        /// A converted value. If the method returns null, the valid null value is used.
        /// </returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Non-double input, including null, gives 0.0.
            double? doubleValue = value as double?;
            if (doubleValue.HasValue)
            {
                // Complement of a fraction, e.g. 0.3 gives 0.7; inputs outside 0 to 1 are not
                // clamped.
                return (1.0 - doubleValue.Value);
            }

            return 0.0;
        }

        /// <summary>
        /// Converts a value.
        /// </summary>
        /// <param name="value">The value that is produced by the binding target.</param>
        /// <param name="targetType">The type to convert to.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>
        /// A converted value. If the method returns null, the valid null value is used.
        /// </returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Taking the complement twice gives back the input, so the same function serves both
            // directions.
            return Convert(value, targetType, parameter, culture);
        }
    }
}
