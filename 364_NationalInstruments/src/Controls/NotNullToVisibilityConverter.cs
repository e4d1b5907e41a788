using System;
using System.Windows;
using System.Windows.Data;

namespace NationalInstruments.Controls
{
    ///<summary>
    ///Converts non null values to Visibility.Visible, or when a value is null outputs Visibility.Collapsed
    ///</summary>
    [ValueConversion(typeof(object), typeof(System.Windows.Visibility))]
    public class NotNullToVisibilityConverter : IValueConverter
    {
        ///<summary>
        /// Converts a value to a Visibility Enumerator
        ///</summary>
        ///<returns>
        ///A <see cref="T:System.Windows.Visibility" /> enumerator: <see cref="F:System.Windows.Visibility.Collapsed" /> if the value is null, otherwise, <see cref="F:System.Windows.Visibility.Visible" />.
        ///</returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Only a null reference collapses the element. Any other value shows it, including an
            // empty string, zero or false.
            if (value == null)
            {
                return Visibility.Collapsed;
            }

            return Visibility.Visible;
        }

        /// <summary>
        /// Not Implemented
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // ConvertBack always throws, so this converter suits only one-way bindings; a binding
            // that writes back through it fails.
            throw new NotImplementedException();
        }
    }
}
