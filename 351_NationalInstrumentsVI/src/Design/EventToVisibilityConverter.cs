/*
 * Converts a boolean into an inverted visibility for data binding, so true collapses the element
 * and false shows it.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace NationalInstruments.VI.Design
{
    public class EventToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (bool)value ? Visibility.Collapsed : Visibility.Visible;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only Collapsed maps back to true; Hidden and Visible both give false.
            return (Visibility)value == Visibility.Collapsed;
        }
    }
}
