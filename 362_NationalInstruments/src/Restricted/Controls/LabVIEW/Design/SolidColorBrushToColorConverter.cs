using System.Windows.Media;

namespace NationalInstruments.Restricted.Controls.LabVIEW.Design
{
    using System;
    using System.Windows;
    using System.Windows.Data;
    using System.Globalization;
    using NationalInstruments.Core;

    /// <summary>
    /// Takes a SolidColorBrush and return a a color.
    /// The primary making in support of this is to let us connect labels to booleans in dynamic
    /// cases where designers have used a custom control.
    /// </summary>
    public class SolidColorBrushToColorConverter : IValueConverter
    {
        /// <summary>Convert a color to a solid color brush.</summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The value must be an SMColor; anything else fails the cast.
            return new SolidColorBrush((Color)(SMColor)value);
        }

        /// <summary>Convert a solid color brush back to a color.</summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null or non-solid brush reads back as the transparent color.
            SolidColorBrush solidColorBrush = value as SolidColorBrush ?? Brushes.Transparent;
            return (SMColor)solidColorBrush.Color;
        }
    }
}
