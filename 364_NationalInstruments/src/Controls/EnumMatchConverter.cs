using System;
using System.Globalization;
using System.Windows.Data;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Converts an enum value to one value when its name matches the parameter, and to another
    /// value when it does not.
    /// </summary>
    public abstract class EnumMatchConverter : IValueConverter
    {
        public abstract object MatchedValue { get; }

        public abstract object NotMatchedValue { get; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null || parameter == null)
            {
                return NotMatchedValue;
            }
            return string.Equals(value.ToString(), parameter.ToString(), StringComparison.Ordinal) ? MatchedValue : NotMatchedValue;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
