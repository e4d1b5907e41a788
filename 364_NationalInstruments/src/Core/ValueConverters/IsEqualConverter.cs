using System;
using System.Windows.Data;

namespace NationalInstruments.Core.ValueConverters
{
	/// <summary>
	/// Determines whether the source and parameter are equal
	/// </summary>
	[ValueConversion(typeof(object), typeof(Boolean))]
	public class IsEqualConverter : IValueConverter
	{
		#region IValueConverter implementation
		/// <summary>
		/// Determines if the value is equal to the parameter.
		/// </summary>
		/// <param name="value">The value to check against the parameter.</param>
		/// <param name="targetType">Target type</param>
		/// <param name="parameter">The parameter to check for equality against.</param>
		/// <param name="culture">The <see cref="System.Globalization.CultureInfo"/> to use.</param>
		/// <returns>True if value is equal to parameter. False otherwise.</returns>
		public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			// Uses object.Equals, so two nulls count as equal, and a boxed 1 does not equal the
			// string "1".
			return Equals(value, parameter);
		}

		/// <summary>
		/// Returns parameter if and only if value is true.  Throws if value is false.
		/// </summary>
		/// <param name="value">The value that was passed in as a result of <see cref="Convert"/>.</param>
		/// <param name="targetType">The type of the source that is being converted from.</param>
		/// <param name="parameter">The parameter that was passed in to Convert.</param>
		/// <param name="culture">The culture to use.</param>
		/// <returns>The original <paramref name="parameter"/> object that was used in Convert.</returns>
		/// <exception cref="InvalidOperationException">If the result was false when Convert was called.</exception>
		public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			// Throws if value is not a bool. A false value cannot be mapped back to one source
			// value, so it throws instead.
			var val = (bool) value;
			if (val)
			{
				return parameter;
			}
			throw new InvalidOperationException("IsEqualConverter can only invert true, not false.");
		}
		#endregion
	}
}
