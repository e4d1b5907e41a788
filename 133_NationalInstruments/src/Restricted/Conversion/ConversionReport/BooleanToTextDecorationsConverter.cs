using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace NationalInstruments.Restricted.Conversion.ConversionReport
{
    /// <summary>
    /// A <see cref="IValueConverter"/> that converts a <see cref="Boolean"/> value to
    /// a <see cref="TextDecorationCollection"/>
    /// </summary>
    /// @userGuide
    public class BooleanToTextDecorationsConverter : IValueConverter
    {
        /// <inheritdoc />
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // True gives a strikethrough. False gives null, which means no decoration.
            if ((bool)value)
            {
                return TextDecorations.Strikethrough;
            }
            return null;
        }

        /// <inheritdoc />
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // One-way only. Values are never converted back.
            throw new NotSupportedException();
        }
    }
}
