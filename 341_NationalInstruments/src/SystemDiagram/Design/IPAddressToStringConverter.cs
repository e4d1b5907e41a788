using System;
using System.Globalization;
using System.Net;
using System.Windows.Data;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Converter used to present IP address data in DataGrids and similar Controls (without adorners).
    /// </summary>
    public class IPAddressToStringConverter : IValueConverter
    {
        /// <summary>
        /// Converts the specified value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="targetType">Type of the target.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Anything other than an IPAddress, including null, becomes null, so the grid shows an
            // empty cell instead of a type name.
            return (value as System.Net.IPAddress)?.ToString();
        }

        /// <summary>
        /// Converts back.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="targetType">Type of the target.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            IPAddress ip;
            // Unparsable or non-string input gives null rather than throwing, so a bad edit is
            // pushed back to the source as null.
            if (value is string strValue && IPAddress.TryParse(strValue, out ip))
            {
                return ip;
            }
            return null;
        }
    }
}
