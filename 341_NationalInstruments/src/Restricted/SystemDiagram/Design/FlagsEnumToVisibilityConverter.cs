/*
 * Returns Visible only when the bound flags enum value contains the flag passed as the converter
 * parameter, and Collapsed otherwise.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
    [ValueConversion(typeof(Enum), typeof(Visibility))]
    public class FlagsEnumToVisibilityConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            Enum supportLevel = value as Enum;
            Enum testLevel = parameter as Enum;
            // A null or non-enum value or parameter gives Collapsed. Example: value Read|Write
            // with parameter Write gives Visible. HasFlag throws ArgumentException when the two
            // enums are of different types.
            if (supportLevel != null && testLevel != null && supportLevel.HasFlag(testLevel))
            {
                return Visibility.Visible;
            }
            return Visibility.Collapsed;
        }
        
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
