using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;
using NationalInstruments.Core;

namespace NationalInstruments.MocCommon.Components.Design
{
    /// <summary>
    /// Converts a boolean value to a TextBrush when it is true and to a
    /// Red brush when it is false.
    /// </summary>
    internal class IsValidToTextBrushConverter : IValueConverter
    {
        /// <summary>
        /// Converts a boolean value to a proper brush
        /// </summary>
        /// <param name="value">A boolean value</param>
        /// <param name="targetType">The target type</param>
        /// <param name="parameter">Converter parameter</param>
        /// <param name="culture">Culture info</param>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A value that is not a bool throws on the cast, null included.
            if (!(bool) value)
            {
                return PlatformBrushes.NIError.Brush;
            }
            else
            {
                return PlatformBrushes.Text.Brush;
            }
        }

        /// <summary>
        /// Required to implement the IValueConverter interface.
        /// </summary>
        /// <param name="value">A brush value</param>
        /// <param name="targetType">The target type</param>
        /// <param name="parameter">Converter parameter</param>
        /// <param name="culture">Culture info</param>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The brush is shown only and never converted back to a bool.
            throw new NotImplementedException();
        }
    }
}
