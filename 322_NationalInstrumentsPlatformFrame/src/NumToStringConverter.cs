/*
 * Formats a bound value as text with a K suffix, one way only.
 */
using System;
using System.Windows.Data;
using System.Globalization;

namespace NationalInstruments.PlatformFramework.Diagnostics
{
[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Num", Justification = "TODO")]
public class NumToStringConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
        // Uses the value's own ToString and ignores the culture; for example, 4882 becomes 4882K,
        // and a null value throws.
        return value.ToString() + "K";
    }
    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
}
