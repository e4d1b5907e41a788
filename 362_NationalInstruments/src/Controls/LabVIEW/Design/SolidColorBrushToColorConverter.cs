/*
 * Bridges WPF bindings between Color values and brushes: a new SolidColorBrush is built from a
 * Color, and converting back reads the brush's color.
 */
using System;
using System.Windows.Media;
using System.Windows.Data;

namespace NationalInstruments.Controls.LabVIEW.Design
{
    /// <summary>
    /// Converts a Color to a SolidColorBrush and back
    /// </summary>
    public class SolidColorBrushToColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Unboxing means value must be a Color; null or any other type throws here.
            return new SolidColorBrush((Color)value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var b = value as SolidColorBrush;
            // Null, gradient brushes or other non-solid values fall back to Transparent.
            return b == null ? Colors.Transparent : b.Color;
        }
    }
}
