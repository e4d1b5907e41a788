/*
 * Turns a nesting depth into a left-only margin, so nested project items indent in fixed steps.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.Design.ProjectCompare
{
    public class NestingLevelToMarginConverter : IValueConverter
    {
        private const int PixelsPerNestingLevel = 16;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Level 3 gives a left margin of 3 × 16 = 48; the value must be a boxed int.
            return new Thickness((int)value * PixelsPerNestingLevel, 0, 0, 0);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException("[Internal Error] Can't convert margin to nesting level.");
        }
    }
}
