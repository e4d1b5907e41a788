using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using ValueConversionAttribute = System.Windows.Data.ValueConversionAttribute;
using QuaneniaSoftware.Windows.Controls;
using QuaneniaSoftware.Windows.Extensions;

namespace QuaneniaSoftware.Windows.Data {

	/// <summary>
	/// Converts a number to a <see cref="Thickness"/> structure.
	/// </summary>
	[ValueConversion(typeof(double), typeof(Thickness))]
	[ValueConversion(typeof(Thickness), typeof(Thickness))]
	public class ThicknessConverter : IValueConverter {

		/// <summary>
		/// With these defaults values pass through unchanged: negatives are kept and the multiplier
		/// is 1.
		/// </summary>
		private bool allowNegative = true;
		private double multiplier = 1;

		/// <summary>
		/// Gets or sets if the conversion can produce negative result values.
		/// </summary>
		public bool AllowNegative {
			get { return this.allowNegative; }
			set { this.allowNegative = value; }
		}

		/// <summary>
		/// Determines the sides that are to be set.
		/// </summary>
		/// <param name="parameter">The value passed to the converter as a parameter.</param>
		/// <returns>A set of sides.</returns>
		private static Sides GetSides(object parameter) {
			// A Sides value is used as is. A string is parsed case-insensitively, and
			// comma-separated names such as "Left, Right" combine.
			if (parameter is Sides)
				return (Sides)parameter;
			else if (parameter != null) {
				string parameterString = parameter as string;
				if (parameterString != null) {
					try {
						return (Sides)Enum.Parse(typeof(Sides), parameterString, true);
					}
					catch (ArgumentException) { }
				}
			}
			// Null, other types and text that Enum.Parse rejects with ArgumentException (including
			// empty text) fall back to every side instead of failing the binding.
			return Sides.All;
		}

		/// <summary>
		/// Converts from source value to target value.
		/// </summary>
		/// <param name="value">The source value to convert.</param>
		/// <param name="targetType">The type of the target value to produce.</param>
		/// <param name="parameter">
		/// An optional parameter, which must be a <see cref="Sides"/> or string parseable by <see cref="Sides"/>, to use for conversion.  The property defaults to <see cref="Sides.All"/>.
		/// </param>
		/// <param name="culture">The culture to use for conversion.</param>
		/// <returns>
		/// A target value that is equivalent to the source value, but adjusted to fit the needs of the target binding.
		/// </returns>
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
			// Determine the sides to set
			Sides sides = GetSides(parameter);
			
			// Create the result Thickness
			Thickness result = new Thickness();

			// Only double, int and Thickness sources are scaled. Any other type, including null,
			// returns an all-zero Thickness.
			if (value is double) {
				// Convert a double
				double newValue = (double)value * this.multiplier;
				// Clamping comes after scaling, so with Multiplier 2 a value of -3 becomes -6 and
				// then 0.
				if (!this.allowNegative)
					newValue = Math.Max(0, newValue);
				return result.SetSides(sides, newValue);
			}
			else if (value is int) {
				// Convert an int
				double newValue = (int)value * this.multiplier;
				if (!this.allowNegative)
					newValue = Math.Max(0, newValue);
				return result.SetSides(sides, newValue);
			}
			else if (value is Thickness) {
				// Convert a Thickness
				Thickness thickness = (Thickness)value;
				// Each edge is scaled, and clamped when negatives are not allowed, before the
				// chosen sides are applied to the result.
				if (this.allowNegative)
					thickness = new Thickness(thickness.Left * this.multiplier, thickness.Top * this.multiplier, thickness.Right * this.multiplier, thickness.Bottom * this.multiplier);
				else
					thickness = new Thickness(Math.Max(0, thickness.Left * this.multiplier), Math.Max(0, thickness.Top * this.multiplier), Math.Max(0, thickness.Right * this.multiplier), Math.Max(0, thickness.Bottom * this.multiplier));
				return result.SetSides(sides, thickness);
			}
			// Return 0
			return result;
		}

		/// <summary>
		/// Converts a value from target to source.
		/// </summary>
		/// <param name="value">The source value to convert.</param>
		/// <param name="targetType">The type of the target value to produce.</param>
		/// <param name="parameter">An optional parameter, which defaults to <see cref="Sides.All"/> for <see cref="Thickness"/> conversions, to use for conversion.</param>
		/// <param name="culture">The culture to use for conversion.</param>
		/// <returns>
		/// A source value that is equivalent to the target value, but adjusted to fit the needs of the target binding.
		/// </returns>
		/// <exception cref="NotImplementedException">The converter is not defined for the specified <paramref name="targetType"/>.</exception>
		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
			// Only a double source can be recovered. Other target types throw.
			if (targetType != typeof(double))
				throw new NotImplementedException();
			if (!(value is Thickness))
				return 0;

			Sides sides = GetSides(parameter);

			Thickness thickness = (Thickness)value;
			double result = 0;
			// Only one number is read back even when several sides are set. It comes from the
			// first set side in the order Left, Top, Right, Bottom, so with the default All it is
			// Left.
			if ((sides & Sides.Left) != 0)
				result = thickness.Left;
			else if ((sides & Sides.Top) != 0)
				result = thickness.Top;
			else if ((sides & Sides.Right) != 0)
				result = thickness.Right;
			else if ((sides & Sides.Bottom) != 0)
				result = thickness.Bottom;

			// Reverses the scaling done in Convert: with Multiplier 2, a Left of 10 gives 5.
			result /= this.multiplier;
			if (!this.allowNegative)
				result = Math.Max(0, result);

			return result;
		}

		/// <summary>
		/// Gets or sets a value to multiply the number by during the conversion.
		/// </summary>
		public double Multiplier {
			get { return this.multiplier; }
			set { this.multiplier = value; }
		}
	}
}
