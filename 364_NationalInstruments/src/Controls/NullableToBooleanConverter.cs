using System;
using System.Globalization;
using System.Windows.Data;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Converts a nullable check state to the plain bool of a menu item's IsChecked, null reading as false,
    /// and a bool back to the nullable state.
    /// </summary>
    [ValueConversion(typeof(bool?), typeof(bool))]
    public class NullableToBooleanConverter : IValueConverter
    {
        /// <summary>
        /// Converts a nullable bool to a bool; null and other values give false.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is bool isChecked && isChecked;
        }

        /// <summary>
        /// Converts a bool back to a nullable bool.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value as bool?;
        }
    }
}
