/*
 * Converts a fraction to its complement, 1 minus the value. The same formula works in both
 * directions, so 0.3 becomes 0.7 and back to 0.3.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media.Animation;

namespace NationalInstruments.ShellControls
{
    public class PercentInverterConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            // The value must be a boxed double, or the cast throws.
            double val = (double)value;
            return 1.0 - val;
        }

        public object ConvertBack(object value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            double val = (double)value;
            return (1.0 - val);
        }
    }
}
