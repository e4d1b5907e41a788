/*
 * Binding converter that shows an element only when the bound name is missing: null, a non-string,
 * empty or whitespace gives Visible, and any other text gives Collapsed.
 */
using System;

namespace NationalInstruments.Config.cDAQSync
{
    public class NetworkNameToVisibilityConverter : OneWayValueConverter
    {
        public override object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string name = value as string;

            if (string.IsNullOrWhiteSpace(name))
            {
                return System.Windows.Visibility.Visible;
            }
            else
            {
                return System.Windows.Visibility.Collapsed;
            }
        }
    }
}
