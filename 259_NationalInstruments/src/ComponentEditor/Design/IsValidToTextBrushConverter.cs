/*
 * WPF value converter that picks a text brush from a validity flag: true gives the platform's
 * normal text brush, false its error brush. The value must be a bool, and ConvertBack throws.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using NationalInstruments.Core;

namespace NationalInstruments.ComponentEditor.Design
{
    internal class IsValidToTextBrushConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var isValid = (bool)value;
            return isValid ? PlatformBrushes.Text.Brush : PlatformBrushes.NIErrorBrush.Brush;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
