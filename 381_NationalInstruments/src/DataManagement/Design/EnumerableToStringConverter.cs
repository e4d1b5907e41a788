/*
 * Joins a bound sequence of strings into one multi-line display string, with one item per line.
 * Null and any other value become an empty string. Converting back is not supported.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Windows.Data;

namespace NationalInstruments.DataManagement.Design
{
    public class EnumerableToStringConverter : IValueConverter
    {
        public object Convert(object value, System.Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                return string.Empty;
            }

            var listValues = value as IEnumerable<string>;
            if (listValues != null)
            {
                StringBuilder builder = new StringBuilder();
                foreach (string s in listValues)
                {
                    builder.AppendLine(s);
                }

                // Trim drops the line break that AppendLine adds after the last item, so ["a","b"]
                // gives "a", a newline, then "b". It also strips any outer whitespace of the first
                // and last items.
                return builder.ToString().Trim();
            }

            return string.Empty;
        }

        public object ConvertBack(object value, System.Type targetType, object parameter, CultureInfo culture)
        {
            throw new System.NotSupportedException();
        }
    }
}
