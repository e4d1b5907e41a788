using System;
using System.Windows.Data;

namespace NationalInstruments.Config.TimeSync
{
    public class DateTimeConverter : IValueConverter
    {
        /// <summary>
        /// Converts a DateTime to a Time string.
        /// </summary>
        /// <param name="value">The DateTime source</param>
        /// <param name="targetType">Must be a string</param>
        /// <param name="parameter">Unused</param>
        /// <param name="culture">Unused</param>
        /// <returns>A time string</returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A null source also fails this check, so an unset binding throws instead of showing
            // empty text.
            if (!(value is DateTime))
            {
                throw new NotSupportedException("The binding source was not a DateTime as expected.");
            }

            if (targetType != typeof(string))
            {
                throw new NotSupportedException("The target UI control property was not a string.");
            }

            // Uses the current culture's long time format and drops the date part, so a round trip
            // through ConvertBack keeps the typed time but puts it on today's date.
            return ((DateTime)value).ToLongTimeString();
        }

        /// <summary>
        /// Converts a Time string to a DateTime.
        /// </summary>
        /// <param name="value">The Time string</param>
        /// <param name="targetType">Will be a DateTime</param>
        /// <param name="parameter">Unused</param>
        /// <param name="culture">Unused</param>
        /// <returns>The parsed DateTime, or DateTime.MinValue if the string is invalid</returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A non-string value becomes null here, and TryParse then rejects it.
            string time = value as string;
            DateTime dt;

            if (targetType != typeof(DateTime))
            {
                throw new NotSupportedException("The binding source was not a DateTime as expected.");
            }

            // TryParse reads the text in the thread's current culture and ignores the culture
            // argument, so the typed format must match that culture.
            if (DateTime.TryParse(time, out dt))
            {
                return dt;
            }
            else
            {
                // Bad or empty input returns DateTime.MinValue instead of throwing, so the binding
                // never reports a conversion error. Consumers must treat MinValue as "invalid".
                return DateTime.MinValue;
            }
        }
    }
}
