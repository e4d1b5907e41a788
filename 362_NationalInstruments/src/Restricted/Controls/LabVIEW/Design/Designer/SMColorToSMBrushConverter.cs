using System;
using System.Globalization;
using System.Windows.Data;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer
{
    // Written new (declared in no part): the scale view models (cartesian, digital and colour scale axes) turn the
    // scale's colour into the solid brush their label templates are drawn with.

    /// <summary>
    /// Converts an <see cref="SMColor"/> to an <see cref="SMSolidColorBrush"/> of that colour, and back.
    /// </summary>
    public class SMColorToSMBrushConverter : IValueConverter
    {
        /// <summary>
        /// Converts a colour to a solid brush of it; anything else gives no brush.
        /// </summary>
        /// <inheritdoc />
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is SMColor ? new SMSolidColorBrush((SMColor)value) : null;
        }

        /// <summary>
        /// Converts a solid brush back to its colour; anything else gives no colour.
        /// </summary>
        /// <inheritdoc />
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var brush = value as SMSolidColorBrush;
            return brush != null ? (object)brush.Color : null;
        }
    }
}
