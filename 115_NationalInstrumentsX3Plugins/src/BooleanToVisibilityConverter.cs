/*
 * WPF value converter that maps a boolean to Visible or Collapsed, never Hidden.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace NationalInstruments.X3.Plugins
{
    /// <summary>
    /// Converts bool values to Visibility values.
    /// </summary>
    public sealed class BooleanToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Anything other than a true boolean, including null or a non-bool value, stays false
            // and gives Collapsed.
            bool visible = false;

            if (value is bool)
                visible = (bool)value;
            else if (value is bool?)
            {
                bool? nullable = (bool?)value;
                visible = nullable.HasValue ? nullable.Value : false;
            }

            return visible ? Visibility.Visible : Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Only Visibility.Visible maps back to true; Hidden, Collapsed and non-Visibility
            // values give false.
            return value is Visibility && (Visibility)value == Visibility.Visible;
        }
    }
}
