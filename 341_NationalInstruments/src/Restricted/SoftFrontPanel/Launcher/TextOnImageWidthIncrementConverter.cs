/*
 * Converts a double width into that width plus a fixed increment, for one-way bindings. A value
 * that is not a double yields UnsetValue.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace NationalInstruments.Restricted.SoftFrontPanel.Launcher
{
    public class TextOnImageWidthIncrementConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var elementWidth = value as Double?;
            if (elementWidth == null)
            {
                return DependencyProperty.UnsetValue;
            }

            // For example, a width of 100 becomes 112.
            return elementWidth.Value + 12;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
