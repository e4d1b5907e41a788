using System;
using System.Globalization;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.Restricted;

namespace NationalInstruments.DataInfrastructure.Primitives
{
	/// <summary>
	/// Semantic operations for int.
	/// </summary>
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Temporary until FRC restructuring changes.")]
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Temporary until FRC restructuring changes.")]
	public struct Int32Descriptor :
		IOpComparison<int>,
		IOpFormatInBase<int>,
		IOpNumeric<int>,
		IOpBounded<int>,
		IOpDigitPosition<int>,
		IOpSigned<int>,
		IOpBitwise<int>,
		IOpAddition<int, int>,
		IOpSubtraction<int, int>,
		IOpMultiplication<int, int>,
		IOpScalarMultiplication<int>,
		IOpDivision<int, int>,
		IOpRatio<int>,
		IOpPower<int, double>,
		IOpConversion<int, string>, IOpConversion<string, int>,
		IOpLosslessConversion<int, int>,
		IOpLosslessConversion<int, double>,
		IOpConversion<double, int>,
		IOpConversion<int, float>,
		IOpConversion<float, int>,
		IOpLosslessConversion<int, long>,
		IOpConversion<long, int>
	{
		/// <summary>
		/// Parsing with the string format accepts any NumberStyles; the format argument is not
		/// consulted.
		/// </summary>
		private const NumberStyles Styles = NumberStyles.Any;
		private const int BitCountInternal = 32;
		/// <summary>
		/// All 32 bits set, which is -1 as a signed int.
		/// </summary>
		private const int AllBitsInternal = ~(0);

		/// <inheritdoc/>
		public override string ToString() => "Int32Descriptor";

		#region IOpComparison<int>
		/// <inheritdoc/>
		public int Compare(int left, int right)
		{
			return left.CompareTo(right);
		}
				
		/// <inheritdoc/>
		public bool IsDefined(int value)
		{
			return true;
		}

		/// <inheritdoc/>
		public bool IsInfinite(int value)
		{
			return false;
		}
		#endregion IOpComparison<int>

		#region IOpFormatInBase<int>
		/// <inheritdoc/>
		public string RoundTripFormat => "g";

		/// <inheritdoc/>
		public string ToString(int value, string format, IFormatProvider formatProvider)
		{
			return value.ToString(format, formatProvider);
		}

		/// <inheritdoc/>
		public bool TryParse(string input, string format, IFormatProvider formatProvider, out int result)
		{
			// The format argument is passed over. A failure or an overflow returns false with
			// result 0.
			return int.TryParse(input, Styles, formatProvider, out result);
		}
				
		/// <inheritdoc/>
		public int Parse(string input, string format, IFormatProvider formatProvider)
		{
			int result = int.Parse(input, Styles, formatProvider);
			return result;
		}
		
		/// <inheritdoc/>
		public string ToString(int value, int toBase, IFormatProvider formatProvider)
		{
			// Only bases 2, 8, 10 and 16 are accepted. Negatives outside base 10 appear as 32-bit
			// two's complement, so -1 in base 16 gives "ffffffff".
			return Convert.ToString(value, toBase);
		}

		/// <inheritdoc/>
		public bool TryParse(string input, int fromBase, IFormatProvider formatProvider, out int result)
		{
			// An unsupported base still throws an ArgumentException. Only format and overflow
			// errors become false.
			try
			{
				result = Parse(input, fromBase, formatProvider);
				return true;
			}
			catch (FormatException)
			{
				result = 0;
				return false;
			}
			catch (OverflowException)
			{
				result = 0;
				return false;
			}
		}

		/// <inheritdoc/>
		public int Parse(string input, int fromBase, IFormatProvider formatProvider)
		{
			// "ffffffff" in base 16 parses back to -1, matching the base formatting above. A null
			// input yields 0.
			return Convert.ToInt32(input, fromBase);
		}
			
		#endregion IOpFormat<int>

		#region IOpNumeric<int>
		/// <inheritdoc/>
		public int Zero => 0;

		/// <inheritdoc/>
		public int One => 1;

		/// <inheritdoc/>
		public int SmallestPositiveValue => 1;

		/// <inheritdoc/>
		public int MaxValue => int.MaxValue;

		/// <inheritdoc/>
		public int MinValue => int.MinValue;

		/// <inheritdoc/>
		public int GetLargestIntegralDigitPosition(int value)
		{
			return Internal.CommonDescriptorOperations.GetLargestIntegralDigitPosition(value);
		}

		/// <inheritdoc/>
		public int GetLargestFractionalDigitPosition(int value)
		{
			// An integer has no fractional digits, so the position is always 0.
			return 0;
		}
		#endregion IOpNumeric<int>

		#region IOpSigned<int>
		/// <inheritdoc/>
		public int NegativeOne => -1;

		/// <inheritdoc/>
		public int Negate(int value)
		{
			// Arithmetic here runs in the default unchecked context and wraps, as do the
			// additions, subtractions and multiplications below.
			return -value;
		}

		/// <inheritdoc/>
		public int Sign(int value)
		{
			return Math.Sign(value);
		}
		
		/// <inheritdoc/>
		public int AbsoluteValue(int value)
		{
			return Math.Abs(value);
		}
		#endregion IOpSigned<int>

		#region IOpBitwise<int>
		/// <inheritdoc/>
		public int BitCount => BitCountInternal;

		/// <inheritdoc/>
		public int AllBits => AllBitsInternal;

		/// <inheritdoc/>
		public int ShiftLeft(int value, int amount)
		{
			// C# masks the shift count to its low 5 bits, so shifting by 32 leaves the value
			// unchanged.
			return value << amount;
		}

		/// <inheritdoc/>
		public int ShiftRight(int value, int amount)
		{
			// This is an arithmetic shift that keeps the sign: -8 >> 1 gives -4.
			return value >> amount;
		}

		/// <inheritdoc/>
		public int Not(int value)
		{
			return ~value;
		}

		/// <inheritdoc/>
		public int And(int left, int right)
		{
			return left & right;
		}

		/// <inheritdoc/>
		public int Or(int left, int right)
		{
			return left | right;
		}

		/// <inheritdoc/>
		public int Xor(int left, int right)
		{
			return left ^ right;
		}
		#endregion IOpBitwise<int>

		#region IOpAddition<int, int>
		/// <inheritdoc/>
		public int Add(int value, int offset)
		{
			return value + offset;
		}
		#endregion IOpAddition<int, int>

		#region IOpSubtraction<int, int>
		/// <inheritdoc/>
		public int Subtract(int value, int offset)
		{
			return value - offset;
		}
			
		/// <inheritdoc/>
		public int Difference(int left, int right)
		{
			return left - right;
		}
		#endregion IOpSubtraction<int, int>

		#region IOpMultiplication<int, int>
		/// <inheritdoc/>
		public int Multiply(int value, int factor)
		{
			return value * factor;
		}
		#endregion IOpMultiplication<int, int>

		#region IOpScalarMultiplication<int>
		/// <inheritdoc/>
		public int Multiply(int value, double factor)
		{
			int result;
			var conversion = this.TryMultiply(value, factor, out result);
			return result;
		}

		/// <summary>
		/// Attempts to multiply the specified scalar value by the specified factor.
		/// </summary>
		/// <remarks>
		/// When a value must be coerced to fit within the confines of a particular range,
		/// the default behavior is to truncate float and double values. However, there are
		/// some exceptional cases where this seems non-intuitive and the value is rounded to
		/// the nearest integral value instead. This behavior is based on the fact that computers
		/// compute values in terms of binary digits. Some values cannot be accuratly represented
		/// using floats or doubles because a small malicious value may be rounded off due to the
		/// small delta between a binary number with more digits than may be represented in a float
		/// or double.
		/// 
		/// For example:
		///		double double01 = (int)1;
		///		int  int02 = (int)(double01 / 10);
		///		
		///		double double11 = int02 * 10.0;
		///		double integralRemainder = double11 - (long)double11;
		///
		///		// When we compute the integral remainder here, we expect it to be zero.
		///		// In fact, if we print out double11 and double01 to the console, they show
		///		// the same value. THERE'S THE TRRICK - PRINTING OUT A DOUBLE TO THE CONSOLE
		///		// TRIMS IT DOWN! THE ACTUAL VALUES OF THESE DOUBLES ARE SLIGHTLY DIFFERENT!
		///		// For a beautiful example of this, simply type (((1.0)-(0.1))-(0.1))-(0.1)-(0.1)
		///		// into the Windows calculator and you will see how 0.6 becomes 0.59999999999999998
		///		// as you punch the successive steps into the calculator - the fact that this
		///		// fails proves its a double because if it were ever intended to be a decimal
		///		// value, the result would be 0.6.
		///		// Just for fun, the line of code above seems to get around this by forcing precision.
		///		// Try typing (((1.0-0.1-0.1-0.1-0.1))) into the calculator instead and you will
		///		// see what prints out in the console because the parenthesis force calculation to
		///		// happen at the end - so it turns out 0.6.
		///
		///		// However, if 10 is replaced with 9 in the equation above, integralRemainder will
		///		// be greater than zero. This is because while the common rime of thumb is that a 
		///		// double can safely hold 15-16 digits of precision, it turns out that even non blank
		///		// digits after the radix are physically allowed but not shown by the console.
		///		
		///		// this code will print out "true"
		///		double double12 = 0.000000000000000999999999999;
		///		Console.WriteLine(double12 == 0.000000000000001);
		///
		///		// this code will print out "false"
		///		double double13 = 0.0000000000000009999999999999;
		///		Console.WriteLine(double13 == 0.000000000000001);
		///
		///		As you can see the precesion can actually go much deeper than these few examples.
		///		
		///		Values computed with multiplication and division only can easily end up off by a fraction of
		///		a bit, similar to the imprecision mentioned above.  This comes into play with calculation of an
		///		array of exact values.  For this reason the result is rounded.
		/// </remarks>
		/// <param name="value">The scalar value to multiply.</param>
		/// <param name="factor">The multiplication factor.</param>
		/// <param name="product">When the method returns, contains the value, possibly clamped, of the computed product.</param>
		/// <returns>Returns success if the result is lossless, LossOfPrecision if precision was lost, 
		/// LossOfRange if the value was outside the range of the destination type, and LossOfIdentity if the result does not exist.</returns>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters", Justification = "This method will be used by web service code, so we want to avoid generic methods.")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Common code for single and double code paths.")]
		public ConversionResult TryMultiply(int value, double factor, out int product)
		{
			// The int is widened to double before multiplying, so the product can exceed the int
			// range; TryConvert clamps it afterwards.
			double compute = value * factor;
			var conversion = this.TryConvert(compute, out product);
			// Correct precision problems
			if (conversion == ConversionResult.LossOfPrecision)
			{
				var rounded = Math.Round(compute);
				// The returned status stays LossOfPrecision from the first conversion even after
				// rounding.
				this.TryConvert(rounded, out product);
			}
			return conversion;
		}
		#endregion IOpScalarMultiplication<int>

		#region IOpDivision<int, int>
		/// <inheritdoc/>
		public int Divide(int value, int factor)
		{
			// Division truncates toward zero, and a zero divisor throws DivideByZeroException.
			return value / factor;
		}

		/// <inheritdoc/>
		public int Remainder(int value, int factor)
		{
			return value % factor;
		}
		#endregion IOpDivision<int, int>

		#region IOpRatio<int>
		/// <inheritdoc/>
		public double Ratio(int left, int right)
		{
			return Internal.CommonDescriptorOperations.Ratio(left, right);
		}
		#endregion IOpRatio<int>

		#region IOpPower<int,double>
		/// <inheritdoc/>
		public double Base2 => 2.0;
		
		/// <inheritdoc/>
		public double BaseE => 2.71828182845904523536;
		
		/// <inheritdoc/>
		public double Base10 => 10.0;
		
		/// <inheritdoc/>
		public double Logarithm(double logBase, int value)
		{
			return Math.Log(value, logBase);
		}
		
		/// <inheritdoc/>
		public int Power(double logBase, double power)
		{
			// Math.Pow can give NaN, infinity or values past the int bounds. All of these go
			// through the clamping conversion, and the result is rounded only on loss of
			// precision.
			var result = Math.Pow(logBase, power);
			int convertedResult;
			var conversion = this.TryConvert(result, out convertedResult);
			// Correct precision problems
			if (conversion == ConversionResult.LossOfPrecision)
			{
				var rounded = Math.Round(result);
				this.TryConvert(rounded, out convertedResult);
			}
			return convertedResult;
		}
				
		#endregion IOpPower<int>

		#region IOpConversion<int, string>
		/// <inheritdoc/>
		public ConversionResult TryConvert(int value, out string result)
		{
			// The value is formatted with the general format and the current culture.
			result = this.ToString(value, null, null);
			return ConversionResult.Lossless;
		}

		/// <inheritdoc/>
		public ConversionResult TryConvert(string value, out int result)
		{
			// A parse failure reports LossOfIdentity and leaves result at 0.
			bool convertedSuccessfully = this.TryParse(value, null, null, out result);
			if (!convertedSuccessfully)
			{
				return ConversionResult.LossOfIdentity;
			}
			return ConversionResult.Lossless;
		}

		#endregion IOpConversion<int, string>

		#region IOpLosslessConversion<int, int>
		/// <inheritdoc />
		int IOpLosslessConversion<int, int>.Convert(int value)
		{
			return value;
		}
		
		/// <inheritdoc/>
		public ConversionResult TryConvert(int value, out int result)
		{
			result = value;
			return ConversionResult.Lossless;
		}
		#endregion IOpLosslessConversion<int, int>

		#region IOpLosslessConversion<int, double>
		/// <inheritdoc />
		double IOpLosslessConversion<int, double>.Convert(int value)
		{
			return value;
		}
		
		/// <inheritdoc/>
		public ConversionResult TryConvert(int value, out double result)
		{
			result = value;
			return ConversionResult.Lossless;
		}
		#endregion IOpLosslessConversion<int, double>

		#region IOpConversion<double, int>
		/// <inheritdoc />
		public ConversionResult TryConvert(double value, out int result)
		{
			// Special values are checked first because NaN fails every comparison and would
			// otherwise reach the cast. Infinities clamp to the bounds and NaN gives 0.
			if (value.IsSpecialValue())
			{
				result = double.IsPositiveInfinity(value) ? int.MaxValue : double.IsNegativeInfinity(value) ? int.MinValue : 0;
				return ConversionResult.LossOfIdentity;
			}
			else if (value >= int.MaxValue)
			{
				result = int.MaxValue;
				return value == int.MaxValue ? ConversionResult.Lossless : ConversionResult.LossOfRange;
			}
			else if (value <= int.MinValue)
			{
				result = int.MinValue;
				return value == int.MinValue ? ConversionResult.Lossless : ConversionResult.LossOfRange;
			}

			// The cast truncates toward zero, so 2.5 gives 2 with LossOfPrecision.
			result = (int)value;
			return result == value ? ConversionResult.Lossless : ConversionResult.LossOfPrecision;
		}
		#endregion IOpConversion<double, int>

		#region IOpConversion<int, float>
		/// <inheritdoc />
		public ConversionResult TryConvert(int value, out float result)
		{
			result = value;
			// The float has a 24-bit mantissa, so larger ints can round: 16777217 becomes 16777216
			// and reports LossOfPrecision. int.MaxValue becomes 2^31, which is outside int, so the
			// test casts back to long instead of int. Any value that rounds to 2^31
			// reports LossOfPrecision.
			ConversionResult conversion = (long)result == value ? ConversionResult.Lossless : ConversionResult.LossOfPrecision;
			return conversion;
		}
		#endregion IOpConversion<int, float>

		#region IOpConversion<float, int>
		/// <inheritdoc />
		public ConversionResult TryConvert(float value, out int result)
		{
			if (value.IsSpecialValue())
			{
				result = float.IsPositiveInfinity(value) ? int.MaxValue : float.IsNegativeInfinity(value) ? int.MinValue : 0;
				return ConversionResult.LossOfIdentity;
			}
			else if (value >= int.MaxValue)
			{
				result = int.MaxValue;
				return value == int.MaxValue ? ConversionResult.Lossless : ConversionResult.LossOfRange;
			}
			else if (value <= int.MinValue)
			{
				result = int.MinValue;
				return value == int.MinValue ? ConversionResult.Lossless : ConversionResult.LossOfRange;
			}

			// In range the cast truncates toward zero, so 1.5f gives 1 with LossOfPrecision.
			result = (int)value;
			return result == value ? ConversionResult.Lossless : ConversionResult.LossOfPrecision;
		}
		#endregion IOpConversion<float, int>

		#region IOpLosslessConversion<int, long>
		/// <inheritdoc />
		long IOpLosslessConversion<int, long>.Convert(int value)
		{
			return value;
		}
		
		/// <inheritdoc/>
		public ConversionResult TryConvert(int value, out long result)
		{
			result = value;
			return ConversionResult.Lossless;
		}
		#endregion IOpLosslessConversion<int, long>

		#region IOpConversion<long, int>
		/// <inheritdoc />
		public ConversionResult TryConvert(long value, out int result)
		{
			// Out-of-range longs clamp to the int bounds with LossOfRange. Values inside the range
			// convert exactly.
			if (value >= int.MaxValue)
			{
				result = int.MaxValue;
				return value == int.MaxValue ? ConversionResult.Lossless : ConversionResult.LossOfRange;
			}
			else if (value <= int.MinValue)
			{
				result = int.MinValue;
				return value == int.MinValue ? ConversionResult.Lossless : ConversionResult.LossOfRange;
			}

			result = (int)value;
			return ConversionResult.Lossless;
		}
		#endregion IOpConversion<long, int>
	}
}
