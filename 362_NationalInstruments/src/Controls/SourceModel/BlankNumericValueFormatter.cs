/*
 * Returns the formatter to use for a numeric display. A true binding value yields the converter
 * parameter, and false yields one shared blank formatter. ConvertBack always returns null.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Data;

namespace NationalInstruments.Controls.SourceModel
{
    public class BlankNumericValueFormatter : IValueConverter
    {
        private static readonly GeneralValueFormatter _blankFormatter = new GeneralValueFormatter(@"\");

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A null or non-boolean value throws on this unboxing cast.
            return ((bool)value) ? parameter : _blankFormatter;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
