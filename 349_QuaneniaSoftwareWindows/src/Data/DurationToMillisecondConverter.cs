using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using ValueConversionAttribute = System.Windows.Data.ValueConversionAttribute;

namespace QuaneniaSoftware.Windows.Data {
	/// <summary>
	/// Converts from a number of milliseconds to a <see cref="Duration"/> and back to a number of milliseconds.
	/// </summary>
	[ValueConversion(typeof(Duration), typeof(double))]
	public class DurationToMillisecondConverter : IValueConverter {
		
		/// <summary>
		/// Convert source value into target.
		/// </summary>
		/// <param name="value">The source value to convert.</param>
		/// <param name="targetType">The type of the target value to produce.</param>
		/// <param name="parameter">An optional parameter for conversion.</param>
		/// <param name="culture">The culture to use for conversion.</param>
		/// <returns>
		/// A target value that is equivalent to the source value, but adjusted to fit the needs of the target binding.
		/// </returns>
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
			if (!(value is Duration))
				throw new ArgumentException("Value is not a Duration.");
			Duration duration = (Duration)value;
			// Automatic and Forever carry no TimeSpan, so they throw rather than map to a number.
			if (duration.HasTimeSpan)
				return duration.TimeSpan.TotalMilliseconds;
			else
				throw new ArgumentException("Value is not a Duration with a TimeSpan.");
		}

		/// <summary>
		/// Converts a value from target to source.
		/// </summary>
		/// <param name="value">The source value to convert.</param>
		/// <param name="targetType">The type of the target value to produce.</param>
		/// <param name="parameter">An optional parameter for conversion.</param>
		/// <param name="culture">The culture to use for conversion.</param>
		/// <returns>
		/// A source value that is equivalent to the target value, but adjusted to fit the needs of the target binding.
		/// </returns>
		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
			// Null and text that does not parse leave 0, which gives a zero-length Duration. Other
			// values go through their string form, so "250" gives 250 ms.
			double d = 0;
			if (value is double)
				d = (double)value;
			else if (value != null)
				double.TryParse(value.ToString(), out d);
			return new Duration(TimeSpan.FromMilliseconds(d));
		}
	}
}
