using System;
using System.ComponentModel;
using System.Globalization;

using NationalInstruments.UI;

namespace NationalInstruments.UI.WebForms.Internal
{
    /// <summary>
    /// A type converter that formats a TimeSpan object as a string.
    /// </summary>
    internal class FormattedTimeSpanConverter : TimeSpanConverter
    {
        /// <summary>
        /// Converts the given object to the specified type.
        /// </summary>
        /// <param name="context">An ITypeDescriptorContext</param>
        /// <param name="culture">A CultureInfo object.</param>
        /// <param name="value">The object being converted.</param>
        /// <param name="destinationType">The type to convert the object to.</param>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            object o;
            if (value is TimeSpan && destinationType == typeof(string))
            {
                TimeSpan time = (TimeSpan)value;
                o = FormatTimeSpan(time);
            }
            else
            {
                o = base.ConvertTo(context, culture, value, destinationType);
            }
            return o;
        }

        private static string FormatTimeSpan(TimeSpan time)
        {
            string result = string.Empty;
            // The day part is shown only when Days is not zero. A negative span gets a single
            // leading minus sign, for example "-01:30:00.000".
            string sign = time < TimeSpan.Zero ? "-" : string.Empty;
            if(time.Days != 0)
            {
                // For example, 1 day 2 h 3 min 4.005 s gives "1.02:03:04.005". Milliseconds always
                // show three digits.
                result = string.Format(CultureInfo.InvariantCulture, "{0}{1}.{2:00}:{3:00}:{4:00}.{5:000}", sign, Math.Abs(time.Days), Math.Abs(time.Hours), Math.Abs(time.Minutes), Math.Abs(time.Seconds), Math.Abs(time.Milliseconds));
            }
            else
            {
                // Hours take at least two digits and never roll over into days here, because Days
                // is zero.
                result = string.Format(CultureInfo.InvariantCulture, "{0}{1:00}:{2:00}:{3:00}.{4:000}", sign, Math.Abs(time.Hours), Math.Abs(time.Minutes), Math.Abs(time.Seconds), Math.Abs(time.Milliseconds));
            }
            return result;
        }
    }
}
