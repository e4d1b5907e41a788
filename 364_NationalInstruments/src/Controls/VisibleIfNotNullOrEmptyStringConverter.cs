using System;
using System.Windows;
using System.Windows.Data;

namespace NationalInstruments.Controls
{
    ///<summary>
    ///Converts to Visible if value is not null and not empty. Collapsed otherwsie.
    ///</summary>
    [ValueConversion(typeof(object), typeof(System.Windows.Visibility))]
    public class VisibleIfNotNullOrEmptyStringConverter : IValueConverter
    {
        ///<summary>
        /// Converts a value to a Visibility Enumerator
        ///</summary>
        ///<returns>
        ///A <see cref="T:System.Windows.Visibility" /> enumerator: <see cref="F:System.Windows.Visibility.Collapsed" /> if the value is null or empty, otherwise, <see cref="F:System.Windows.Visibility.Visible" />.
        ///</returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
            {
                return Visibility.Collapsed;
            }

            // For a non-string value, "as string" yields null, which IsNullOrEmpty treats as
            // empty. Every non-string value therefore collapses too, not only empty strings.
            if ( string.IsNullOrEmpty(value as string))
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
            // ConvertBack always throws, so this converter suits only one-way bindings.
            throw new NotImplementedException();
        }
    }
}
