/*
 * Multi-binding converter that returns true when any bound value's string form parses as the
 * boolean true, and false otherwise; converting back is not supported.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace NationalInstruments.Restricted.Search.UI.Converters
{
    [ValueConversion(typeof(bool), typeof(bool))]
    public class MultipleValueToBoolConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            foreach (var value in values)
            {
                bool isExpanderExpanded;
                // A null value gives a null string, which TryParse rejects, so it counts as not
                // true; parsing ignores case, so "True" and "true" both match.
                if (bool.TryParse(value?.ToString(), out isExpanderExpanded))
                {
                    if (isExpanderExpanded)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
