using System;
using System.Windows;
using System.Windows.Data;

namespace NationalInstruments.Controls
{
    ///<summary>
    ///Converts null values to Visibility.Visible, or when a value is not null outputs Visibility.Collapsed
    ///</summary>
    public class NullToVisibilityConverter : IValueConverter
    {
        ///<summary>
        /// Converts a value to a Visibility Enumerator
        ///</summary>
        ///<returns>
        ///A <see cref="T:System.Windows.Visibility" /> enumerator: <see cref="F:System.Windows.Visibility.Visible" /> if the value is null, otherwise, <see cref="F:System.Windows.Visibility.Collapsed" />.
        ///</returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // This is the inverse of NotNullToVisibilityConverter. Only a null reference shows the
            // element, and every other value collapses it, empty strings and default values
            // included.
            if (value == null)
            {
                return Visibility.Visible;
            }

            return Visibility.Collapsed;
        }

        /// <summary>
        /// Not Implemented
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // ConvertBack always throws, so a binding that writes back through this converter
            // fails.
            throw new NotImplementedException();
        }
    }
}
