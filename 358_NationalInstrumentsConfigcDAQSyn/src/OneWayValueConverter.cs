/*
 * Base class for the binding converters here. Subclasses implement only Convert, and ConvertBack
 * always throws NotSupportedException, so these converters suit one-way bindings only.
 */
using System;
using System.Windows.Data;

namespace NationalInstruments.Config.cDAQSync
{
    public abstract class OneWayValueConverter : IValueConverter
    {
        public abstract object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture);

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
