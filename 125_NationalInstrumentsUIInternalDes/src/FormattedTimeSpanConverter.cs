using System;
using System.Globalization;
using System.ComponentModel;

namespace NationalInstruments.UI.Internal.Design
{
    /// <summary>
    /// Converter that formats timespans in the format dd.hh:mm:ss.fff
    /// </summary>
    internal class FormattedTimeSpanConverter : TimeSpanConverter
    {
        /// <summary>
        /// See <see cref="TypeConverter.ConvertTo(ITypeDescriptorContext, CultureInfo, object, Type)"/>.
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            object result;
            // Only a TimeSpan converted to string is formatted here; every other conversion goes
            // to TimeSpanConverter.
            if (value is TimeSpan && destinationType == typeof(string))
            {
                result = FormatTimeSpan((TimeSpan)value);
            }
            else
            {
                result = base.ConvertTo(context, culture, value, destinationType);
            }
            return result;
        }

        private static string FormatTimeSpan(TimeSpan time)
        {
            string result = string.Empty;
            // The days part is included only when Days is not zero; for example 1 day 2h 3m 4.005s
            // gives "1.02:03:04.005", and 2h 3m 4.005s gives "02:03:04.005". A negative span
            // gets a single leading minus sign.
            string sign = time < TimeSpan.Zero ? "-" : string.Empty;
            if (time.Days != 0)
            {
                result = string.Format(CultureInfo.InvariantCulture, "{0}{1}.{2:00}:{3:00}:{4:00}.{5:000}", sign, Math.Abs(time.Days), Math.Abs(time.Hours), Math.Abs(time.Minutes), Math.Abs(time.Seconds), Math.Abs(time.Milliseconds));
            }
            else
            {
                result = string.Format(CultureInfo.InvariantCulture, "{0}{1:00}:{2:00}:{3:00}.{4:000}", sign, Math.Abs(time.Hours), Math.Abs(time.Minutes), Math.Abs(time.Seconds), Math.Abs(time.Milliseconds));
            }
            return result;
        }
    }
}
