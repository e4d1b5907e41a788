/*
 * Maps a bool binding value to a ribbon ButtonSize: true gives Large and false gives Medium.
 * Converting back throws NotSupportedException.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Divelements.SandRibbon;

namespace NationalInstruments.ShellControls
{
    [ValueConversion(typeof(bool), typeof(ButtonSize))]
    public class BooleanToRibbonSizeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                return ButtonSize.Large;
            }

            // The as-cast gives null for anything that is not a bool, so null, strings and other
            // types all fall through to the Large default.
            var boolValue = value as bool?;

            if (boolValue.HasValue)
            {
                if (boolValue.Value)
                {
                    return ButtonSize.Large;
                }
                return ButtonSize.Medium;
            }

            return ButtonSize.Large;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
