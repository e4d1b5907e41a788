using System;
using System.Windows;
using System.Windows.Data;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Converter that converts a point in X and Y into a string.
    /// </summary>
    public class PointToStringConverter : IValueConverter
    {
        /// <summary>
        /// Converts the specified value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="targetType">Type of the target.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The "as" cast yields null for a null input or any non-Point value, so those become
            // an empty string instead of throwing.
            Point? point = value as Point?;
            if (point != null)
            {
                // Both coordinates use two fixed decimals in the invariant culture, so the decimal
                // separator is a period whatever the UI culture is. For example, (3.14159, -2)
                // gives "3.14, -2.00".
                return point.Value.X.ToString("F2", System.Globalization.CultureInfo.InvariantCulture) + ", " + point.Value.Y.ToString("F2", System.Globalization.CultureInfo.InvariantCulture);
            }
            return String.Empty;
        }

        /// <summary>
        /// Converts the back.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="targetType">Type of the target.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        /// <exception cref="System.NotImplementedException"></exception>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // ConvertBack always throws, so bind one way only.
            throw new NotImplementedException();
        }
    }
}
