using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;
using NationalInstruments.Core;

namespace NationalInstruments.Controls.Shell
{
    // Written new (declared in no part): converts a model's color to the brush a color visual of a command shows, and
    // the brush chosen back to the model's color.

    /// <summary>
    /// Converts an <see cref="SMColor"/> to a <see cref="SolidColorBrush"/> and back.
    /// </summary>
    public class SMColorToSolidColorBrushConverter : IValueConverter
    {
        /// <summary>
        /// Converts a color to a brush of that color; anything else (a mixed selection's null) gives no brush.
        /// </summary>
        /// <inheritdoc />
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is SMColor ? new SolidColorBrush((SMColor)value) : null;
        }

        /// <summary>
        /// Converts a solid brush back to its color; anything else gives no color.
        /// </summary>
        /// <inheritdoc />
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var brush = value as SolidColorBrush;
            return brush != null ? (object)(SMColor)brush.Color : null;
        }
    }
}
