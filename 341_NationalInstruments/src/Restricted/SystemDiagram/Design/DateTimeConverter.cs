/*
 * Converts a DateTime binding source into its long date string for one-way display, and throws
 * NotSupportedException when the source is not a DateTime or the target type is not string.
 */
using System;
using System.Windows.Data;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
    public class DateTimeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, 
          System.Globalization.CultureInfo culture)
        {
            // Check that the incoming value is a DateTime object
            if (!(value is DateTime))
                throw new NotSupportedException(
                  "The binding source was not a DateTime as expected.");

            // Check that the result type is a string.
            if (targetType != typeof(string))
                throw(new NotSupportedException(
                  "The target UI control property was not a string."));

            // ToLongDateString formats with the current thread culture rather than the culture
            // argument, so the text follows the application's culture.
            return ((DateTime)value).ToLongDateString();
        }

        public object ConvertBack(object value, Type targetType, object parameter, 
          System.Globalization.CultureInfo culture)
        {
            // Any two-way or one-way-to-source binding that uses this converter throws here.
            throw(new NotSupportedException());
        }
    }
}
