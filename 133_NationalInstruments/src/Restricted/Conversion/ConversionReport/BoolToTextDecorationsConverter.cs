/*
 * WPF value converter that turns true into a strikethrough text decoration and false into null,
 * which means no decoration. It works one way only.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace NationalInstruments.Restricted.Conversion.ConversionReport
{
    public class BoolToTextDecorationsConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null or non-Boolean value makes this cast throw.
            if ((bool)value)
            {
                return TextDecorations.Strikethrough;
            }

            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
