using System;
using System.Globalization;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.Restricted;

namespace NationalInstruments.DataInfrastructure.Primitives
{
	/// <summary>
	/// Semantic operations for short.
	/// </summary>
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Temporary until FRC restructuring changes.")]
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Temporary until FRC restructuring changes.")]
	public struct Int16Descriptor :
		IOpComparison<short>,
		IOpFormatInBase<short>,
		IOpNumeric<short>,
		IOpBounded<short>,
		IOpDigitPosition<short>,
		IOpSigned<short>,
		IOpBitwise<short>,
		IOpAddition<short, short>,
		IOpSubtraction<short, short>,
		IOpMultiplication<short, short>,
		IOpScalarMultiplication<short>,
		IOpDivision<short, short>,
		IOpRatio<short>,
		IOpPower<short, double>,
		IOpConversion<short, string>, IOpConversion<string, short>,
		IOpLosslessConversion<short, short>,
		IOpLosslessConversion<short, double>,
		IOpConversion<double, short>,
		IOpLosslessConversion<short, float>,
		IOpConversion<float, short>,
		IOpLosslessConversion<short, int>,
		IOpConversion<int, short>,
		IOpLosslessConversion<short, long>,
		IOpConversion<long, short>
	{
		/// <summary>
		/// Parsing with the string format accepts any NumberStyles, including currency, thousands
		/// separators, exponent and a leading or trailing sign; the format argument is not
		/// consulted.
		/// </summary>
		private const NumberStyles Styles = NumberStyles.Any;
		private const int BitCountInternal = 16;
		/// <summary>
		/// All 16 bits set, which is -1 as a signed short.
		/// </summary>
		private const short AllBitsInternal = ~((short)0);

		/// <inheritdoc/>
		public override string ToString() => "Int16Descriptor";

		#region IOpComparison<short>
		/// <inheritdoc/>
		public int Compare(short left, short right)
		{
			// The sign follows the usual CompareTo rule: negative, zero or positive, not just -1,
			// 0 or 1.
			return left.CompareTo(right);
		}
				
		/// <inheritdoc/>
		public bool IsDefined(short value)
		{
			// Every short bit pattern is a number, so nothing is undefined or infinite.
			return true;
		}

		/// <inheritdoc/>
		public bool IsInfinite(short value)
		{
			return false;
		}
		#endregion IOpComparison<short>

		#region IOpFormatInBase<short>
		/// <inheritdoc/>
		public string RoundTripFormat => "g";

		/// <inheritdoc/>
		public string ToString(short value, string format, IFormatProvider formatProvider)
		{
			return value.ToString(format, formatProvider);
		}

		/// <inheritdoc/>
		public bool TryParse(string input, string format, IFormatProvider formatProvider, out short result)
		{
			// The format argument is passed over; only Styles and the provider shape the parse. A
			// parse failure or an overflow returns false with result 0.
			return short.TryParse(input, Styles, formatProvider, out result);
		}
				
		/// <inheritdoc/>
		public short Parse(string input, string format, IFormatProvider formatProvider)
		{
			short result = short.Parse(input, Styles, formatProvider);
			return result;
		}
		
		/// <inheritdoc/>
		public string ToString(short value, int toBase, IFormatProvider formatProvider)
		{
			// Convert.ToString accepts only bases 2, 8, 10 and 16. Outside base 10 a negative
			// value is written as its 16-bit two's complement, so -1 in base 16 gives "ffff".
			return Convert.ToString(value, toBase);
		}

		/// <inheritdoc/>
		public bool TryParse(string input, int fromBase, IFormatProvider formatProvider, out short result)
		{
			// Only format and overflow errors become false. An unsupported base still throws an
			// ArgumentException to the caller.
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
		public short Parse(string input, int fromBase, IFormatProvider formatProvider)
		{
			// This mirrors the base formatting above: "ffff" in base 16 parses back to -1 instead
			// of overflowing. A null input yields 0.
			return Convert.ToInt16(input, fromBase);
		}
			
		#endregion IOpFormat<short>

		#region IOpNumeric<short>
		/// <inheritdoc/>
		public short Zero => 0;

		/// <inheritdoc/>
		public short One => 1;

		/// <inheritdoc/>
		public short SmallestPositiveValue => 1;

		/// <inheritdoc/>
		public short MaxValue => short.MaxValue;

		/// <inheritdoc/>
		public short MinValue => short.MinValue;

		/// <inheritdoc/>
		public int GetLargestIntegralDigitPosition(short value)
		{
			// Digit positions for an integer are worked out by shared code that is common to the
			// integral descriptors.
			return Internal.CommonDescriptorOperations.GetLargestIntegralDigitPosition(value);
		}

		/// <inheritdoc/>
		public int GetLargestFractionalDigitPosition(short value)
		{
			// An integer has no fractional digits, so the position is always 0.
			return 0;
		}
		#endregion IOpNumeric<short>

		#region IOpSigned<short>
		/// <inheritdoc/>
		public short NegativeOne => -1;

		/// <inheritdoc/>
		public short Negate(short value)
		{
			// The operand is widened to int, negated and cast back, so the result wraps to 16
			// bits.
			return (short)-value;
		}

		/// <inheritdoc/>
		public int Sign(short value)
		{
			return Math.Sign(value);
		}
		
		/// <inheritdoc/>
		public short AbsoluteValue(short value)
		{
			// Taken in int, so short.MinValue wraps back to -32768 like Negate.
			return (short)Math.Abs((int)value);
		}
		#endregion IOpSigned<short>

		#region IOpBitwise<short>
		/// <inheritdoc/>
		public int BitCount => BitCountInternal;

		/// <inheritdoc/>
		public short AllBits => AllBitsInternal;

		/// <inheritdoc/>
		public short ShiftLeft(short value, int amount)
		{
			// The short is widened to int before shifting, and C# masks the count to its low 5
			// bits. The cast then keeps the low 16 bits, so ShiftLeft(1, 16) is 65536 in int and 0
			// as a short.
			return (short)(value << amount);
		}

		/// <inheritdoc/>
		public short ShiftRight(short value, int amount)
		{
			// This is an arithmetic shift: the sign bit is copied in, so -8 >> 1 gives -4.
			return (short)(value >> amount);
		}

		/// <inheritdoc/>
		public short Not(short value)
		{
			return (short)~value;
		}

		/// <inheritdoc/>
		public short And(short left, short right)
		{
			return (short)(left & right);
		}

		/// <inheritdoc/>
		public short Or(short left, short right)
		{
			return (short)(left | right);
		}

		/// <inheritdoc/>
		public short Xor(short left, short right)
		{
			return (short)(left ^ right);
		}
		#endregion IOpBitwise<short>

		#region IOpAddition<short, short>
		/// <inheritdoc/>
		public short Add(short value, short offset)
		{
			// The sum is computed in int and then truncated to 16 bits, so it wraps: 32767 + 1
			// gives -32768. Subtract, Difference and Multiply wrap in the same way.
			return (short)(value + offset);
		}
		#endregion IOpAddition<short, short>

		#region IOpSubtraction<short, short>
		/// <inheritdoc/>
		public short Subtract(short value, short offset)
		{
			return (short)(value - offset);
		}
			
		/// <inheritdoc/>
		public short Difference(short left, short right)
		{
			return (short)(left - right);
		}
		#endregion IOpSubtraction<short, short>

		#region IOpMultiplication<short, short>
		/// <inheritdoc/>
		public short Multiply(short value, short factor)
		{
			return (short)(value * factor);
		}
		#endregion IOpMultiplication<short, short>

		#region IOpScalarMultiplication<short>
		/// <inheritdoc/>
		public short Multiply(short value, double factor)
		{
			// The conversion status is dropped here; the caller gets only the clamped or rounded
			// product.
			short result;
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
		///		double double01 = (short)1;
		///		short  short02 = (short)(double01 / 10);
		///		
		///		double double11 = short02 * 10.0;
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
		public ConversionResult TryMultiply(short value, double factor, out short product)
		{
			// The product is formed in double, so it can exceed the short range before clamping.
			// TryConvert then clamps it to the bounds and sorts out NaN and infinity.
			double compute = value * factor;
			var conversion = this.TryConvert(compute, out product);
			// Correct precision problems
			if (conversion == ConversionResult.LossOfPrecision)
			{
				var rounded = Math.Round(compute);
				// The status of this second conversion is discarded, so the returned status is
				// still LossOfPrecision from the first attempt.
				this.TryConvert(rounded, out product);
			}
			return conversion;
		}
		#endregion IOpScalarMultiplication<short>

		#region IOpDivision<short, short>
		/// <inheritdoc/>
		public short Divide(short value, short factor)
		{
			// Integer division truncates toward zero, so -7 / 2 gives -3, and a zero divisor
			// throws DivideByZeroException.
			return (short)(value / factor);
		}

		/// <inheritdoc/>
		public short Remainder(short value, short factor)
		{
			return (short)(value % factor);
		}
		#endregion IOpDivision<short, short>

		#region IOpRatio<short>
		/// <inheritdoc/>
		public double Ratio(short left, short right)
		{
			// The ratio is worked out in double by shared code, not by the integer division below.
			return Internal.CommonDescriptorOperations.Ratio(left, right);
		}
		#endregion IOpRatio<short>

		#region IOpPower<short,double>
		/// <inheritdoc/>
		public double Base2 => 2.0;
		
		/// <inheritdoc/>
		public double BaseE => 2.71828182845904523536;
		
		/// <inheritdoc/>
		public double Base10 => 10.0;
		
		/// <inheritdoc/>
		public double Logarithm(double logBase, short value)
		{
			// Math.Log returns negative infinity for 0 and NaN for a negative value or an invalid
			// base.
			return Math.Log(value, logBase);
		}
		
		/// <inheritdoc/>
		public short Power(double logBase, double power)
		{
			// The result can be fractional, huge, NaN or infinite. It goes through the same
			// clamping conversion and, on loss of precision only, through the same rounding as
			// TryMultiply.
			var result = Math.Pow(logBase, power);
			short convertedResult;
			var conversion = this.TryConvert(result, out convertedResult);
			// Correct precision problems
			if (conversion == ConversionResult.LossOfPrecision)
			{
				var rounded = Math.Round(result);
				this.TryConvert(rounded, out convertedResult);
			}
			return convertedResult;
		}
				
		#endregion IOpPower<short>

		#region IOpConversion<short, string>
		/// <inheritdoc/>
		public ConversionResult TryConvert(short value, out string result)
		{
			// The value is formatted with the general format and the current culture.
			result = this.ToString(value, null, null);
			return ConversionResult.Lossless;
		}

		/// <inheritdoc/>
		public ConversionResult TryConvert(string value, out short result)
		{
			// A null format and provider mean the current culture and NumberStyles.Any. A string
			// that does not parse counts as LossOfIdentity and leaves result at 0.
			bool convertedSuccessfully = this.TryParse(value, null, null, out result);
			if (!convertedSuccessfully)
			{
				return ConversionResult.LossOfIdentity;
			}
			return ConversionResult.Lossless;
		}

		#endregion IOpConversion<short, string>

		#region IOpLosslessConversion<short, short>
		/// <inheritdoc />
		short IOpLosslessConversion<short, short>.Convert(short value)
		{
			return value;
		}
		
		/// <inheritdoc/>
		public ConversionResult TryConvert(short value, out short result)
		{
			result = value;
			return ConversionResult.Lossless;
		}
		#endregion IOpLosslessConversion<short, short>

		#region IOpLosslessConversion<short, double>
		/// <inheritdoc />
		double IOpLosslessConversion<short, double>.Convert(short value)
		{
			return value;
		}
		
		/// <inheritdoc/>
		public ConversionResult TryConvert(short value, out double result)
		{
			result = value;
			return ConversionResult.Lossless;
		}
		#endregion IOpLosslessConversion<short, double>

		#region IOpConversion<double, short>
		/// <inheritdoc />
		public ConversionResult TryConvert(double value, out short result)
		{
			// NaN and the infinities must be handled first. Every comparison with NaN is false, so
			// NaN would otherwise fall through to the unchecked cast. Infinities clamp to the
			// matching bound and NaN gives 0.
			if (value.IsSpecialValue())
			{
				result = double.IsPositiveInfinity(value) ? short.MaxValue : double.IsNegativeInfinity(value) ? short.MinValue : (short)0;
				return ConversionResult.LossOfIdentity;
			}
			else if (value >= short.MaxValue)
			{
				result = short.MaxValue;
				return value == short.MaxValue ? ConversionResult.Lossless : ConversionResult.LossOfRange;
			}
			else if (value <= short.MinValue)
			{
				result = short.MinValue;
				return value == short.MinValue ? ConversionResult.Lossless : ConversionResult.LossOfRange;
			}

			// The cast truncates toward zero, so 3.7 gives 3 with LossOfPrecision and -3.7 gives
			// -3.
			result = (short)value;
			return result == value ? ConversionResult.Lossless : ConversionResult.LossOfPrecision;
		}
		#endregion IOpConversion<double, short>

		#region IOpLosslessConversion<short, float>
		/// <inheritdoc />
		float IOpLosslessConversion<short, float>.Convert(short value)
		{
			return value;
		}
		
		/// <inheritdoc/>
		public ConversionResult TryConvert(short value, out float result)
		{
			result = value;
			return ConversionResult.Lossless;
		}
		#endregion IOpLosslessConversion<short, float>

		#region IOpConversion<float, short>
		/// <inheritdoc />
		public ConversionResult TryConvert(float value, out short result)
		{
			// This is the same order and clamping as the double overload. Every short is exact in
			// float, so the bound comparisons are exact too.
			if (value.IsSpecialValue())
			{
				result = float.IsPositiveInfinity(value) ? short.MaxValue : float.IsNegativeInfinity(value) ? short.MinValue : (short)0;
				return ConversionResult.LossOfIdentity;
			}
			else if (value >= short.MaxValue)
			{
				result = short.MaxValue;
				return value == short.MaxValue ? ConversionResult.Lossless : ConversionResult.LossOfRange;
			}
			else if (value <= short.MinValue)
			{
				result = short.MinValue;
				return value == short.MinValue ? ConversionResult.Lossless : ConversionResult.LossOfRange;
			}

			result = (short)value;
			return result == value ? ConversionResult.Lossless : ConversionResult.LossOfPrecision;
		}
		#endregion IOpConversion<float, short>

		#region IOpLosslessConversion<short, int>
		/// <inheritdoc />
		int IOpLosslessConversion<short, int>.Convert(short value)
		{
			return value;
		}
		
		/// <inheritdoc/>
		public ConversionResult TryConvert(short value, out int result)
		{
			result = value;
			return ConversionResult.Lossless;
		}
		#endregion IOpLosslessConversion<short, int>

		#region IOpConversion<int, short>
		/// <inheritdoc />
		public ConversionResult TryConvert(int value, out short result)
		{
			// Out-of-range ints clamp instead of wrapping, so 70000 gives 32767 with LossOfRange.
			// Anything inside the range converts exactly.
			if (value >= short.MaxValue)
			{
				result = short.MaxValue;
				return value == short.MaxValue ? ConversionResult.Lossless : ConversionResult.LossOfRange;
			}
			else if (value <= short.MinValue)
			{
				result = short.MinValue;
				return value == short.MinValue ? ConversionResult.Lossless : ConversionResult.LossOfRange;
			}

			result = (short)value;
			return ConversionResult.Lossless;
		}
		#endregion IOpConversion<int, short>

		#region IOpLosslessConversion<short, long>
		/// <inheritdoc />
		long IOpLosslessConversion<short, long>.Convert(short value)
		{
			return value;
		}
		
		/// <inheritdoc/>
		public ConversionResult TryConvert(short value, out long result)
		{
			result = value;
			return ConversionResult.Lossless;
		}
		#endregion IOpLosslessConversion<short, long>

		#region IOpConversion<long, short>
		/// <inheritdoc />
		public ConversionResult TryConvert(long value, out short result)
		{
			// Out-of-range longs clamp to the short bounds in the same way as the int overload.
			if (value >= short.MaxValue)
			{
				result = short.MaxValue;
				return value == short.MaxValue ? ConversionResult.Lossless : ConversionResult.LossOfRange;
			}
			else if (value <= short.MinValue)
			{
				result = short.MinValue;
				return value == short.MinValue ? ConversionResult.Lossless : ConversionResult.LossOfRange;
			}

			result = (short)value;
			return ConversionResult.Lossless;
		}
		#endregion IOpConversion<long, short>
	}
}
