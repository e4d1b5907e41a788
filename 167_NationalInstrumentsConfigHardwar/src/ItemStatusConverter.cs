/*
 * Turns an ItemStatus into display text for a one-way WPF binding: not-present and simulated items
 * get their tree status strings, any other status gets an empty string, and converting back
 * throws.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using NationalInstruments.Internal.Uixml.ObjectModel;

namespace NationalInstruments.Config.Hardware
{
    public class ItemStatusConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Unboxing null here throws, so the binding source must always supply an ItemStatus.
            switch ((ItemStatus)value)
            {
                case ItemStatus.NotPresent:
                    return StringLibrary.TreeStatusNotPresent;

                case ItemStatus.Simulated:
                    return StringLibrary.TreeStatusSimulated;

                default:
                    return string.Empty;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
