using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;


namespace NationalInstruments.DataManagement.Design
{
    /// <summary>
    /// Returns Collapsed or Visible depending on if the string is empty or not
    /// </summary>
    public class StringToVisibilityConverter : IValueConverter
    {
        /// <inheritdoc/>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A value that is not a string throws an invalid cast; null and empty both collapse
            // the element.
            if (string.IsNullOrEmpty((string)value))
            {
                return Visibility.Collapsed;
            }

            return Visibility.Visible;
        }

        /// <inheritdoc/>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // One-way converter; binding back from a Visibility is not supported.
            throw new NotSupportedException();
        }
    }
}
