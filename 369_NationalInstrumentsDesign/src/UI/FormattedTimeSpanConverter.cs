using System;
using System.ComponentModel;
using System.Globalization;

namespace NationalInstruments.Design.UI
{
	/// <summary>
	/// Converts a <see cref="TimeSpan"/> to/from a <see cref="String"/>.
	/// </summary>
    internal class FormattedTimeSpanConverter : TimeSpanConverter
    {
		/// <summary>
		/// Converts a <see cref="TimeSpan"/> to a <see cref="String"/>.
		/// </summary>
		/// <param name="context">
		/// A <see cref="ITypeDescriptorContext"/> that provides a format context.
		/// </param>
		/// <param name="culture">
		/// The <see cref="CultureInfo"/> that will be used for formatting.
		/// </param>
		/// <param name="value">
		/// The <see cref="TimeSpan"/> to convert.
		/// </param>
		/// <param name="destinationType">
		/// The <see cref="Type"/> to convert the <see cref="TimeSpan"/> to.  It must
		/// be <see cref="String"/> or <see cref="string"/>.
		/// </param>
		/// <returns>
		/// The converted value.
		/// </returns>
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			object result;
			// Only TimeSpan-to-string is reformatted; every other pairing, and parsing back, is
			// left to the base converter.
			if (value is TimeSpan && destinationType == typeof(string))
			{
				result = FormatTimeSpan((TimeSpan) value);
			}
			else
			{
				result = base.ConvertTo(context, culture, value, destinationType);
			}
			return result;
		}

		private static string FormatTimeSpan(TimeSpan time)
		{
			string result = String.Empty;

			// Only non-zero day counts add the day field; a negative span gets a single leading
			// minus sign. 1 day 2 h 3 min 4.5 s gives
			// "1.02:03:04.500"; 90 min gives "01:30:00.000". Invariant culture keeps the
			// separators the same in every locale.
			string sign = time < TimeSpan.Zero ? "-" : String.Empty;
			if (time.Days != 0) result = String.Format(CultureInfo.InvariantCulture, "{0}{1}.{2:00}:{3:00}:{4:00}.{5:000}", sign, Math.Abs(time.Days), Math.Abs(time.Hours), Math.Abs(time.Minutes), Math.Abs(time.Seconds), Math.Abs(time.Milliseconds));
			else result = String.Format(CultureInfo.InvariantCulture, "{0}{1:00}:{2:00}:{3:00}.{4:000}", sign, Math.Abs(time.Hours), Math.Abs(time.Minutes), Math.Abs(time.Seconds), Math.Abs(time.Milliseconds));

			return result;
		}
	}
}
