using System;
using System.Globalization;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.DataInfrastructure.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.DataInfrastructure.Primitives
{
	/// <summary>
	/// Description of the built-in type Byte.
	/// </summary>
	public struct ByteDescriptor : IOpComparison<byte>,
		IOpFormatInBase<byte>,
		IOpNumeric<byte>,
		IOpBounded<byte>,
		IOpDigitPosition<byte>,
		IOpBitwise<byte>,
		IOpAddition<byte,byte>,
		IOpSubtraction<byte,byte>,
		IOpMultiplication<byte,byte>,
		IOpScalarMultiplication<byte>,
		IOpDivision<byte,byte>,
		IOpRatio<byte>,
		IOpPower<byte, double>,
		IOpConversion<byte, string>,
		IOpLosslessConversion<byte, byte>,
		IOpLosslessConversion<byte, double>,
		IOpConversion<double, byte>,
		IOpLosslessConversion<byte, float>,
		IOpConversion<float, byte>,
		IOpConversion<byte, sbyte>,
		IOpConversion<sbyte, byte>,
		IOpLosslessConversion<byte, ushort>,
		IOpConversion<ushort, byte>,
		IOpLosslessConversion<byte, uint>,
		IOpConversion<uint, byte>,
		IOpLosslessConversion<byte, ulong>,
		IOpConversion<ulong, byte>
	{
		/// <summary>
		/// NumberStyles.Any lets parsing accept signs, currency symbols, group separators, a
		/// decimal point and an exponent. The format argument of TryParse and Parse is never used.
		/// </summary>
		private const NumberStyles DefaultNumberStyles = NumberStyles.Any;
		/// <summary>
		/// 8 bits, which is also the shift count at which ShiftLeft and ShiftRight first return 0.
		/// </summary>
		private const int bitCount = sizeof(byte) * 8;
		private const byte allBits = byte.MaxValue;

		public override string ToString()
		{
			return "ByteDescriptor";
		}

		#region IOpComparison<byte> Members

		/// <summary>
		/// Result is &lt; 0 if left &lt; right, 0 if left == right and &gt; 0 if left &gt;
		/// right.
		/// </summary>
		public int Compare(byte left, byte right)
		{
			return left.CompareTo(right);
		}

		#endregion

		#region IOpFormat<byte> Members

		/// <summary>
		/// See IDataTypeDescriptor&lt;byte&gt; for details.
		/// </summary>
		public bool IsDefined(byte value)
		{
			// Every byte pattern is a valid number; byte has no NaN.
			return true;
		}

		/// <summary>
		/// See IDataTypeDescriptor&lt;byte&gt; for details.
		/// </summary>
		public bool IsInfinite(byte value)
		{
			// Byte has no infinity.
			return false;
		}

		/// <summary>
		/// See IDataTypeDescriptor&lt;byte&gt; for details.
		/// </summary>
		public string RoundTripFormat
		{
			get  {   return "g";     }
		}

		/// <summary>
		/// See IDataTypeDescriptor&lt;byte&gt; for details.
		/// </summary>
		public string ToString(byte value, string format, IFormatProvider formatProvider)
		{
			return value.ToString(format, formatProvider);
		}

		/// <summary>
		/// See IDataTypeDescriptor&lt;byte&gt; for details.
		/// </summary>
		public bool TryParse(string input, string format, IFormatProvider formatProvider, out byte result)
		{
			return byte.TryParse(input, DefaultNumberStyles, formatProvider, out result);
		}

		/// <summary>
		/// See IDataTypeDescriptor&lt;byte&gt; for details.
		/// </summary>
		public byte Parse(string input, string format, IFormatProvider formatProvider)
		{
			byte result = byte.Parse(input, DefaultNumberStyles, formatProvider);
			return result;
		}

		#endregion

		#region IOpFormatInBase<byte> Members

		/// <summary>
		/// See IOpFormatInBase&lt;byte&gt; for details.
		/// </summary>
		public string ToString(byte value, int toBase, IFormatProvider formatProvider)
		{
			// Base 10 honours the format provider. Every other base goes through Convert.ToString,
			// which ignores the provider and accepts only bases 2, 8 and 16; any other base throws
			// ArgumentException.
			return toBase == 10 ? value.ToString(formatProvider) : Convert.ToString(value, toBase);
		}

		/// <summary>
		/// See IOpFormatInBase&lt;byte&gt; for details.
		/// </summary>
		public bool TryParse(string input, int fromBase, IFormatProvider formatProvider, out byte result)
		{
			// Only format and overflow failures become false. An unsupported base still throws
			// ArgumentException from Parse.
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

		/// <summary>
		/// See IOpFormatInBase&lt;byte&gt; for details.
		/// </summary>
		public byte Parse(string input, int fromBase, IFormatProvider formatProvider)
		{
			// The provider is not used. For example, "FF" in base 16 gives 255, and "100000000" in
			// base 2 overflows.
			return Convert.ToByte(input, fromBase);
		}

		#endregion

		#region IOpNumeric<byte> Members

		/// <summary>
		/// See IOpNumeric&lt;byte&gt; for details.
		/// </summary>
		public byte Zero
		{
			get { return (0); }
		}

		/// <summary>
		/// See IOpNumeric&lt;byte&gt; for details.
		/// </summary>
		public byte One
		{
			get { return (1); }
		}

		/// <summary>
		/// See IOpNumeric&lt;byte&gt; for details.
		/// </summary>
		public byte SmallestPositiveValue
		{
			get { return (1); }
		}

		#endregion

		#region IOpBounded<byte> Members

		/// <summary>
		/// See IOpBounded&lt;byte&gt; for details.
		/// </summary>
		public byte MaxValue
		{
			get { return (byte.MaxValue); }
		}

		/// <summary>
		/// See IOpBounded&lt;byte&gt; for details.
		/// </summary>
		public byte MinValue
		{
			get { return (byte.MinValue); }
		}

		#endregion

		#region IOpDigitPosition<byte> Members

		/// <summary>
		/// See IOpDigitPosition&lt;byte&gt; for details.
		/// </summary>
		public int GetLargestIntegralDigitPosition(byte value)
		{
			return CommonDescriptorOperations.GetLargestIntegralDigitPosition(value);
		}

		/// <summary>
		/// See IOpDigitPosition&lt;byte&gt; for details.
		/// </summary>
		public int GetLargestFractionalDigitPosition(byte value)
		{
			// Integral values have no fractional digits.
			return 0;
		}

		#endregion

		#region IBitwise<byte> Members

		public int BitCount
		{
			get  {   return bitCount;     }
		}

		public byte AllBits
		{
			get  {   return allBits;     }
		}

		public byte ShiftLeft(byte value, int amount)
		{
			// The byte is widened to int before shifting and the cast keeps the low 8 bits. For
			// example, 0x81 << 1 = 0x102, which gives 0x02. C# masks an int shift count to its low
			// 5 bits, so an amount of 8 to 31 gives 0, while 32 shifts by 0 and returns value
			// unchanged.
			return unchecked((byte)(value << amount));
		}

		public byte ShiftRight(byte value, int amount)
		{
			// The same count masking applies, so an amount of 32 returns value unchanged.
			return unchecked((byte)(value >> amount));
		}

		public byte Not(byte value)
		{
			// ~ works on the widened int and yields a negative number. The cast keeps the low 8
			// bits, so ~0x0F gives 0xF0.
			return unchecked((byte)~value);
		}

		public byte And(byte left, byte right)
		{
			return unchecked((byte)(left & right));
		}

		public byte Or(byte left, byte right)
		{
			return unchecked((byte)(left | right));
		}

		public byte Xor(byte left, byte right)
		{
			return unchecked((byte)(left ^ right));
		}

		#endregion

		#region IOpAddition<byte, byte> Members

		/// <summary>
		/// See IOpAddition&lt;byte&gt; for details.
		/// </summary>
		public byte Add(byte value, byte offset)
		{
			// Overflow wraps modulo 256 instead of throwing: 200 + 100 = 300 gives 44.
			return unchecked((byte)(value + offset));
		}

		#endregion

		#region IOpSubtraction<byte, byte> Members

		/// <summary>
		/// See IOpSubtraction&lt;byte&gt; for details.
		/// </summary>
		public byte Subtract(byte value, byte offset)
		{
			// Underflow wraps: 5 - 10 gives 251.
			return unchecked((byte)(value - offset));
		}

		/// <summary>
		/// See IOpSubtraction&lt;byte&gt; for details.
		/// </summary>
		public byte Difference(byte left, byte right)
		{
			// Same wrapping as Subtract, so the result is not an absolute distance: 5 - 10 gives
			// 251, not 5.
			return unchecked((byte)(left - right));
		}

		#endregion

		#region IOpMultiplication<byte, byte> Members

		public byte Multiply(byte value, byte factor)
		{
			// Overflow wraps: 16 * 16 = 256 gives 0.
			return unchecked((byte)(value * factor));
		}

		#endregion

		#region IOpScalarMultiplication<byte> Members

		/// <summary>
		/// See IOpScalarMultiplication&lt;byte&gt; for details.
		/// </summary>
		public byte Multiply(byte value, double factor)
		{
			// The conversion result is discarded, so clamping and rounding happen silently here.
			byte result;
			TryMultiply(value, factor, out result);
			return result;
		}

		/// <summary>
		/// Multiplies value times factor. The factor used is the double version.
		/// </summary>
		/// <param name="value">The value to be multiplied.</param>
		/// <param name="factor">The value multiplied against the source.</param>
		/// <param name="product">the product of value * factor</param>
		public ConversionResult TryMultiply(byte value, double factor, out byte product)
		{
			// The returned result describes the first, unrounded conversion. When only precision
			// is lost, the product is replaced by the rounded value. Math.Round rounds halves to
			// even: 10 * 0.25 = 2.5 gives 2 with LossOfPrecision, and 10 * 0.35 = 3.5 gives 4. An
			// out-of-range product clamps instead: 100 * 3 = 300 gives 255 with LossOfRange.
			double temp = value * factor;

            ConversionResult result = TryConvert(temp, out product);
            
            if (result == ConversionResult.LossOfPrecision)
            {
                TryConvert(Math.Round(temp), out product);
            }

            return result;
		}

		#endregion

		#region IOpDivision<byte, byte> Members

		public byte Divide(byte value, byte factor)
		{
			// unchecked does not cover integer division, so a zero factor throws
			// DivideByZeroException.
			return unchecked((byte)(value / factor));
		}

		/// <summary>
		/// See IOpDivision&lt;byte&gt; for details.
		/// </summary>
		public byte Remainder(byte value, byte factor)
		{
			// A zero factor also throws DivideByZeroException here.
			return unchecked((byte)(value % factor));
		}

		#endregion

		#region IOpRatio<byte> Members

		/// <summary>
		/// See IOpRatio&lt;byte&gt; for details.
		/// </summary>
		public double Ratio(byte left, byte right)
		{
			return CommonDescriptorOperations.Ratio(left, right);
		}

		/// <summary>
		/// See IOpRatio&lt;byte&gt; for details.
		/// </summary>
		public double Base2
		{
			get { return 2.0; }
		}

		/// <summary>
		/// See IOpRatio&lt;byte&gt; for details.
		/// </summary>
		public double BaseE
		{
			get { return Math.E; }
		}

		/// <summary>
		/// See IOpRatio&lt;byte&gt; for details.
		/// </summary>
		public double Base10
		{
			get { return 10.0; }
		}

		#endregion

		#region IOpPower<byte, double> Members

		/// <summary>
		/// See IOpPower&lt;byte, double&gt; for details.
		/// </summary>
		public double Logarithm(double logBase, byte value)
		{
			// Math.Log returns negative infinity for a value of 0.
			return Math.Log(value, logBase);
		}

		/// <summary>
		/// See IOpPower&lt;byte, double&gt; for details.
		/// </summary>
		public byte Power(double logBase, double power)
		{
			// Same round-then-clamp scheme as TryMultiply, with the result discarded. For example,
			// 2^0.5 ≈ 1.414 gives 1, and 2^10 = 1024 gives 255.
			double temp = Math.Pow(logBase, power);
            byte result;

            ConversionResult conversionResult = TryConvert(temp, out result);

            if (conversionResult == ConversionResult.LossOfPrecision)
            {
                TryConvert(Math.Round(temp), out result);
            }

            return result;

		}

		#endregion

		#region IOpConversion<byte, string> Members

		/// <summary>
		/// See IOpConversion&lt;byte,string&gt; for details.
		/// </summary>
		public ConversionResult TryConvert(byte value, out string result)
		{
			// Null format and provider give the general format in the current culture.
			result = this.ToString(value, null, null);
			return ConversionResult.Lossless;
		}

		/// <summary>
		/// See IOpConversion&lt;byte,string&gt; for details.
		/// </summary>
		public ConversionResult TryConvert(String value, out byte result)
		{
			// Null format and provider mean the current culture is used. A failed parse yields 0
			// and reports LossOfIdentity rather than throwing.
			bool parseResult = this.TryParse(value, null, null, out result);
			if (parseResult == false)
			{
				return ConversionResult.LossOfIdentity;
			}

			return ConversionResult.Lossless;
		}

		#endregion

		#region IOpLosslessConversion<byte, byte> Members

		/// <summary>
		/// See IOpLosslessConversion&lt;byte,byte&gt; for details.
		/// </summary>
		byte IOpLosslessConversion<byte, byte>.Convert(byte value)
		{
			return value;
		}

		/// <summary>
		/// See IOpLosslessConversion&lt;byte,byte&gt; for details.
		/// </summary>
		public ConversionResult TryConvert(byte value, out byte result)
		{
			result = value;
			return ConversionResult.Lossless;
		}

		#endregion

		#region IOpLosslessConversion<byte, double> Members

		/// <summary>
		/// See IOpLosslessConversion&lt;byte, double&gt; for details.
		/// </summary>
		double IOpLosslessConversion<byte, double>.Convert(byte value)
		{
			return value;
		}

		/// <summary>
		/// See IOpLosslessConversion&lt;byte, double&gt; for details.
		/// </summary>
		public ConversionResult TryConvert(byte value, out double result)
		{
			result = value;
			return ConversionResult.Lossless;
		}

		#endregion

		#region IOpConversion<double, byte> Members

		/// <summary>
		/// See IOpConversion&lt;double,byte&gt; for details.
		/// </summary>
		public ConversionResult TryConvert(double value, out byte result)
		{
			ConversionResult conversionResult;
			// Positive infinity saturates to 255 and negative infinity to 0. Any other special
			// value becomes 0. Every special value reports LossOfIdentity, so callers can tell it
			// apart from an ordinary clamp.
			if (value.IsSpecialValue())
			{
				result = double.IsPositiveInfinity(value) ? byte.MaxValue : (double.IsNegativeInfinity(value) ? byte.MinValue : (byte)0);
				conversionResult = ConversionResult.LossOfIdentity;
			}
			else if (value >= byte.MaxValue)
			{
				result = byte.MaxValue;
				conversionResult = value == byte.MaxValue ? ConversionResult.Lossless : ConversionResult.LossOfRange;
			}
			else if (value <= byte.MinValue)
			{
				result = byte.MinValue;
				conversionResult = value == byte.MinValue ? ConversionResult.Lossless : ConversionResult.LossOfRange;
			}
			else
			{
				// The cast truncates toward zero, so 3.7 gives 3 and reports LossOfPrecision.
				// Callers that want rounding have to round first and convert again.
				result = (byte)value;
				conversionResult = result == value ? ConversionResult.Lossless : ConversionResult.LossOfPrecision;
			}
			return conversionResult;
		}

		#endregion

		#region IOpLosslessConversion<byte, float> Members

		/// <summary>
		/// See IOpLosslessConversion&lt;byte, float&gt; for details.
		/// </summary>
		float IOpLosslessConversion<byte, float>.Convert(byte value)
		{
			return value;
		}

		/// <summary>
		/// See IOpLosslessConversion&lt;byte, float&gt; for details.
		/// </summary>
		public ConversionResult TryConvert(byte value, out float result)
		{
			result = value;
			return ConversionResult.Lossless;
		}

		#endregion

		#region IOpConversion<float, byte> Members

		/// <summary>
		/// See IOpConversion&lt;float,byte&gt; for details.
		/// </summary>
		public ConversionResult TryConvert(float value, out byte result)
		{
			ConversionResult conversionResult;
			if (value.IsSpecialValue())
			{
				result = float.IsPositiveInfinity(value) ? byte.MaxValue : (float.IsNegativeInfinity(value) ? byte.MinValue : (byte)0);
				conversionResult = ConversionResult.LossOfIdentity;
			}
			else if (value >= byte.MaxValue)
			{
				result = byte.MaxValue;
				conversionResult = value == byte.MaxValue ? ConversionResult.Lossless : ConversionResult.LossOfRange;
			}
			else if (value <= byte.MinValue)
			{
				result = byte.MinValue;
				conversionResult = value == byte.MinValue ? ConversionResult.Lossless : ConversionResult.LossOfRange;
			}
			else
			{
				result = (byte)value;
				conversionResult = result == value ? ConversionResult.Lossless : ConversionResult.LossOfPrecision;
			}
			return conversionResult;
		}

		#endregion

		#region IOpConversion<byte, sbyte> Members

		/// <summary>
		/// See IOpConversion&lt;byte,sbyte&gt; for details.
		/// </summary>
		[CLSCompliant(false)]
		public ConversionResult TryConvert(byte value, out sbyte result)
		{
			ConversionResult conversionResult;
			// Values above 127 saturate to 127 instead of wrapping to negative numbers.
			if (value > sbyte.MaxValue)
			{
				result = sbyte.MaxValue;
				conversionResult = ConversionResult.LossOfRange;
			}
			else
			{
				result = (sbyte)value;
				conversionResult = ConversionResult.Lossless;
			}

			return conversionResult;
		}

		#endregion

		#region IOpConversion<sbyte, byte> Members

		/// <summary>
		/// See IOpConversion&lt;sbyte,byte&gt; for details.
		/// </summary>
		[CLSCompliant(false)]
		public ConversionResult TryConvert(sbyte value, out byte result)
		{
			ConversionResult conversionResult;
			// Negative values clamp to 0 instead of wrapping.
			if (value < 0)
			{
				result = 0;
				conversionResult = ConversionResult.LossOfRange;
			}
			else
			{
				result = (byte)value;
				conversionResult = ConversionResult.Lossless;
			}

			return conversionResult;
		}

		#endregion

		#region IOpLosslessConversion<byte, ushort> Members

		/// <summary>
		/// See IOpLosslessConversion&lt;byte, ushort&gt; for details.
		/// </summary>
		ushort IOpLosslessConversion<byte, ushort>.Convert(byte value)
		{
			return value;
		}

		/// <summary>
		/// See IOpLosslessConversion&lt;byte, ushort&gt; for details.
		/// </summary>
		[CLSCompliant(false)]
		public ConversionResult TryConvert(byte value, out ushort result)
		{
			result = value;
			return ConversionResult.Lossless;
		}

		#endregion

		#region IOpConversion<ushort, byte> Members

		/// <summary>
		/// See IOpConversion&lt;ushort,byte&gt; for details.
		/// </summary>
		[CLSCompliant(false)]
		public ConversionResult TryConvert(ushort value, out byte result)
		{
			ConversionResult conversionResult;
			// Values above 255 saturate to 255. The <= MinValue branch can only be reached by 0,
			// which is Lossless, so unsigned sources never report loss except for being too large.
			if (value >= byte.MaxValue)
			{
				result = byte.MaxValue;
				conversionResult = value == byte.MaxValue ? ConversionResult.Lossless : ConversionResult.LossOfRange;
			}
			else if (value <= byte.MinValue)
			{
				result = byte.MinValue;
				conversionResult = value == byte.MinValue ? ConversionResult.Lossless : ConversionResult.LossOfRange;
			}
			else
			{
				result = (byte)(value);
				conversionResult = ConversionResult.Lossless;
			}
			return conversionResult;
		}

		#endregion

		#region IOpLosslessConversion<byte, uint> Members

		/// <summary>
		/// See IOpLosslessConversion&lt;byte, uint&gt; for details.
		/// </summary>
		uint IOpLosslessConversion<byte, uint>.Convert(byte value)
		{
			return value;
		}

		/// <summary>
		/// See IOpLosslessConversion&lt;byte, uint&gt; for details.
		/// </summary>
		[CLSCompliant(false)]
		public ConversionResult TryConvert(byte value, out uint result)
		{
			result = value;
			return ConversionResult.Lossless;
		}

		#endregion

		#region IOpConversion<uint, byte> Members

		/// <summary>
		/// See IOpConversion&lt;uint,byte&gt; for details.
		/// </summary>
		[CLSCompliant(false)]
		public ConversionResult TryConvert(uint value, out byte result)
		{
			ConversionResult conversionResult;
			// Same saturation as the ushort overload: 256 gives 255 with LossOfRange.
			if (value >= byte.MaxValue)
			{
				result = byte.MaxValue;
				conversionResult = value == byte.MaxValue ? ConversionResult.Lossless : ConversionResult.LossOfRange;
			}
			else if (value <= byte.MinValue)
			{
				result = byte.MinValue;
				conversionResult = value == byte.MinValue ? ConversionResult.Lossless : ConversionResult.LossOfRange;
			}
			else
			{
				result = (byte)(value);
				conversionResult = ConversionResult.Lossless;
			}
			return conversionResult;
		}

		#endregion

		#region IOpLosslessConversion<byte, ulong> Members

		/// <summary>
		/// See IOpLosslessConversion&lt;byte, ulong&gt; for details.
		/// </summary>
		ulong IOpLosslessConversion<byte, ulong>.Convert(byte value)
		{
			return value;
		}

		/// <summary>
		/// See IOpLosslessConversion&lt;byte, ulong&gt; for details.
		/// </summary>
		[CLSCompliant(false)]
		public ConversionResult TryConvert(byte value, out ulong result)
		{
			result = value;
			return ConversionResult.Lossless;
		}

		#endregion

		#region IOpConversion<ulong, byte> Members

		/// <summary>
		/// See IOpConversion&lt;ulong,byte&gt; for details.
		/// </summary>
		[CLSCompliant(false)]
		public ConversionResult TryConvert(ulong value, out byte result)
		{
			ConversionResult conversionResult;
			// Same saturation as the ushort overload: 256 gives 255 with LossOfRange.
			if (value >= byte.MaxValue)
			{
				result = byte.MaxValue;
				conversionResult = value == byte.MaxValue ? ConversionResult.Lossless : ConversionResult.LossOfRange;
			}
			else if (value <= byte.MinValue)
			{
				result = byte.MinValue;
				conversionResult = value == byte.MinValue ? ConversionResult.Lossless : ConversionResult.LossOfRange;
			}
			else
			{
				result = (byte)(value);
				conversionResult = ConversionResult.Lossless;
			}
			return conversionResult;
		}

		#endregion
	}
}
