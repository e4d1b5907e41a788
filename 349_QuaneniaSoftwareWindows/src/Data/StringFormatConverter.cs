using System;
using System.Globalization;
using System.Windows.Data;
using ValueConversionAttribute = System.Windows.Data.ValueConversionAttribute;

namespace QuaneniaSoftware.Windows.Data {
	/// <summary>
	/// Formats one or more objects into a string.
	/// </summary>
	[ValueConversion(typeof(object), typeof(string))]
	public class StringFormatConverter : IMultiValueConverter, IValueConverter {

		/// <summary>
		/// Converts from the bound values to a target value.
		/// </summary>
		/// <param name="values">The source data being passed to the target.</param>
		/// <param name="targetType">The <see cref="Type"/> of data expected by the target dependency property.</param>
		/// <param name="parameter">The converter parameter to use.</param>
		/// <param name="culture">The culture to use in the converter.</param>
		/// <returns>The value to be passed to the target dependency property.</returns>
		public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture) {
			// The parameter is a composite format string. In the multi-value form the placeholders
			// {0}, {1} follow the order of the bindings.
			string formatString = parameter as string;
			if (formatString == null)
				throw new ArgumentException("A format string must be passed in the converter's parameter.");

			// When IsNullAllowed is off, all values are formatted as they are, and null elements
			// format as empty text.
			if (this.IsNullAllowed) {

				// Don't format a string when the values are all null
				bool allNull = true;
				// A null array and an empty array both count as all null, so they also return
				// null.
				if (values != null) {
					foreach (object value in values) {
						if (value != null) {
							allNull = false;
							break;
						}
					}
				}
				if (allNull)
					return null;

			}
			// The array becomes the argument list, one element per placeholder. A placeholder
			// index beyond the number of bound values throws FormatException.
			return string.Format(culture, formatString, values);
		}

		/// <summary>
		/// Converts from a target value to a bound value.
		/// </summary>
		/// <param name="value">The source data being passed to the target.</param>
		/// <param name="targetTypes">The <see cref="Type"/> of data expected by the source.</param>
		/// <param name="parameter">The converter parameter to use.</param>
		/// <param name="culture">The culture to use in the converter.</param>
		/// <returns>The value to be passed to the target's source property.</returns>
		public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture) {
			throw new NotImplementedException();
		}
	
		/// <summary>
		/// Converts from the bound values to a target value.
		/// </summary>
		/// <param name="value">The source data being passed to the target.</param>
		/// <param name="targetType">The <see cref="Type"/> of data expected by the target dependency property.</param>
		/// <param name="parameter">The converter parameter to use.</param>
		/// <param name="culture">The <see cref="CultureInfo"/> to use in the converter.</param>
		/// <returns>The value to be passed to the target dependency property.</returns>
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
			string formatString = parameter as string;
			if (formatString == null)
				throw new ArgumentException("A format string must be passed in the converter's parameter.");
			// Only the single value is tested here. With the format "{0} px" and the value 5 the
			// result is "5 px", formatted in the supplied culture.
			if ((this.IsNullAllowed) && (value == null))
					return null;
			return string.Format(culture, formatString, value);
		}

		/// <summary>
		/// Converts from a target value to a bound value.
		/// </summary>
		/// <param name="value">The source data being passed to the target.</param>
		/// <param name="targetType">The <see cref="Type"/> of data expected by the source property.</param>
		/// <param name="parameter">The converter parameter to use.</param>
		/// <param name="culture">The <see cref="CultureInfo"/> to use in the converter.</param>
		/// <returns>The value to be passed to the target's source property.</returns>
		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
			throw new NotImplementedException();
		}

		/// <summary>
		/// Gets or sets if a <c>null</c> value will be returned instead of a formatted <see cref="string"/> when all objects are <c>null</c>.
		/// </summary>
		public bool IsNullAllowed {
			get;
			set;
		}

	}
}
