using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Data;
using System.Globalization;

namespace NationalInstruments.PropertyEditing.Design
{
    /// <summary>
    /// This class converts a value to a format that can be used for display.
    /// </summary>
    public class ValueToStringDisplayConverter : IValueConverter
    {
        /// <summary>
        /// Converts a value to its string representation, or an empty string for null.
        /// </summary>
        /// <param name="value">The object that needs to be converted to a display format.</param>
        /// <param name="targetType">Target Type</param>
        /// <param name="parameter">Converter parameter</param>
        /// <param name="culture">Current locale</param>
        /// <returns>String formatted for display. </returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null shows as an empty string, so the display never reads "null".
            if (value == null)
            {
                return string.Empty;
            }

            return value.ToString();
        }

        /// <summary>
        /// Converts a displayed value back to its string representation.
        /// </summary>
        /// <param name="value">The object that needs to be converted back to its original type.</param>
        /// <param name="targetType">The target Type</param>
        /// <param name="parameter">Converter parameter</param>
        /// <param name="culture">Current Locale</param>
        /// <returns>Returns value.ToString()</returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Always gives back a string or null, whatever targetType asks for. Any conversion to
            // the real type has to happen elsewhere.
            if (value != null)
            {
                return value.ToString();
            }

            return value;
        }
    }
}
