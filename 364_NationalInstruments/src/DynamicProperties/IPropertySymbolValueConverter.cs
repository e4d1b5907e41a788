using System;
using System.Globalization;

namespace NationalInstruments.DynamicProperties
{
    /// <summary>
    /// Converts property values.
    /// </summary>
    public interface IPropertySymbolValueConverter
    {
        /// <summary>
        /// Converts a value.
        /// </summary>
        object Convert(object value, Type targetType, object parameter, CultureInfo culture);

        /// <summary>
        /// Converts a value back.
        /// </summary>
        object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture);
    }
}
