/*
 * WPF converter that hides an element when a boolean is true: true gives Collapsed, anything else
 * gives Visible.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace NationalInstruments.X3.Plugins
{
    /// <summary>
    /// Converts bool values to inverted Visibility values.
    /// </summary>
    public sealed class NegBooleanToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Null or non-bool input counts as false and so gives Visible, the reverse of
            // BooleanToVisibilityConverter.
            bool visible = false;

            if (value is bool)
                visible = (bool)value;
            else if (value is bool?)
            {
                bool? nullable = (bool?)value;
                visible = nullable.HasValue ? nullable.Value : false;
            }

            return visible ? Visibility.Collapsed : Visibility.Visible;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Converting back is unsupported, so use it only in one-way bindings.
            throw new NotSupportedException();
        }
    }
}
