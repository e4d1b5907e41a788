using System;
using System.Globalization;
using System.Runtime.CompilerServices;
using JetBrains.Annotations;

namespace NationalInstruments.Core
{
	/// <summary>
	/// Some basic operations on floating point numbers
	/// </summary>
	public static class DoubleHelper
	{
		/// <summary>
		/// Stored exponents are offset by 1023, so 2^0 is stored as 1023.
		/// </summary>
		internal const int ExponentBias = 1023;
		/// <summary>
		/// A subnormal with its single set bit at position k equals 2^(k - 1074), so k = exponent +
		/// 1022 + 52.
		/// </summary>
		internal const int SubNormalBias = 1022;
		internal const int MaximumExponent = 1023;
		/// <summary>
		/// -1074 is the smallest subnormal, the lowest significand bit with a zero exponent field.
		/// </summary>
		internal const int MinimumExponent = -1074;
		internal const int MinimumNormalExponent = -1022;
		internal const int SignificandStorageWidth = 52;

		/// <summary>
		/// Used to get mathematical precesion, specifically this holds the number of bits used to represent a double precision number.
		/// </summary>
		public const int SignificantBits = 53;

		/// <summary>
		/// Used to store/extract bits that are in just the exponent.
		/// </summary>
		public const int ExponentWidth = 11;

		/// <summary>
		/// Used to store/extract bits that are in just the significand.
		/// </summary>
		public const long SignificandMask = 0x000FFFFF_FFFFFFFFL;

		/// <summary>
		/// Used to store/extract bits that are in just the exponent.
		/// </summary>
		public const long ExponentMask = 0x7FF00000_00000000L;

		/// <summary>
		/// Used to store/extract bits that are in just the sign.
		/// </summary>
		public const long SignMask = unchecked((long)0x80000000_00000000L);

		/// <summary>
		/// Used to test for signaled or quiet NaNs
		/// </summary>
		public const long SignalingNaNMask = 0x00080000_00000000L;

		internal static readonly string PositiveInfinityString;
		internal static readonly string NegativeInfinityString;
		internal static readonly string NaNString;
		internal static readonly string NegativeZeroString;

#pragma warning disable MEF036 // Asset No Loaders.
		/// <summary>The smallest double representable in normalized IEEE 754 double precision</summary>
		public static readonly double MinimumNormalValue;

		/// <summary> The NaN value used internally as part of the IArrayFormattable</summary>
		public static readonly double NaNBitPattern;
		#pragma warning restore MEF036 // Asset No Loaders.

		static DoubleHelper()
		{
			PositiveInfinityString = NumberFormatInfo.InvariantInfo.PositiveInfinitySymbol;
			NegativeInfinityString = NumberFormatInfo.InvariantInfo.NegativeInfinitySymbol;
			NaNString = NumberFormatInfo.InvariantInfo.NaNSymbol;
			// A fixed string, because formatting -0.0 drops the sign.
			NegativeZeroString = "-0.0".NotLocalized();
			MinimumNormalValue = PowerOf2(MinimumNormalExponent);
			// All bits set except the sign: the exponent is all ones and the significand is
			// nonzero, so this is a NaN with a known bit pattern.
			NaNBitPattern = BitConverter.Int64BitsToDouble(0x7fffffffffffffff);
		}

		/// <summary>
		/// Creates a double representing 2^exponent
		/// </summary>
		/// <returns> A floating point representation of two to the power of the provide exponent.</returns>
		public static double PowerOf2(int exponent)
		{
			// Below the smallest subnormal the result underflows to 0, and above 1023 it overflows
			// to infinity.
			if (exponent < MinimumExponent)
			{
				return 0;
			}

			if (exponent > MaximumExponent)
			{
				return double.PositiveInfinity;
			}

			unchecked
			{
				ulong bits;
				if (exponent >= MinimumNormalExponent)
				{
					// For example, an exponent of 0 gives a stored field of 1023 and a zero
					// significand, which is exactly 1.0.
					bits = ((ulong)(exponent + ExponentBias)) << SignificandStorageWidth;
				}
				else
				{
					// For example, -1074 shifts by 0 and sets only the lowest bit, the smallest
					// positive subnormal.
					bits = 1UL << (exponent + SubNormalBias + SignificandStorageWidth);
				}
				return BitConverter.Int64BitsToDouble((long) bits);
			}
		}

		/// <summary>
		/// Provides a consistent custom conversion to a string value due to how the framework flattens negative zero.
		/// </summary>
		[PublicAPI]
		public static string ToString(double value, string format, IFormatProvider provider)
		{
			// Negative zero gives the same text whatever the format and provider, so that TryParse
			// can read it back.
			return value.IsNegativeZero() ? NegativeZeroString : value.ToString(format, provider);
		}

		/// <summary>
		/// Provides a consistent custom conversion from a string value because negative zero is flattened by the framework.
		/// </summary>
		[PublicAPI]
		public static bool TryParse(string doubleValue, NumberStyles style, IFormatProvider provider, out double result)
		{
			// Only the exact ordinal text "-0.0" maps back to negative zero; other spellings go to
			// double.TryParse and lose the sign.
			if (string.Equals(doubleValue, NegativeZeroString))
			{
				result = -0.0;
				return true;
			}

			return double.TryParse(doubleValue, style, provider, out result);
		}

		/// <summary>
		/// Performs any special case conversions if we have them.
		/// 
		/// Returns null if the text is not one of the special cases.
		/// </summary>
		internal static double? TryParseFloatSpecialCases(ref string text, IFormatProvider cultureInfo, out bool isNegative)
		{
			// Set before the empty check, so out stays false when the text is null or blank.
			isNegative = false;

			if (string.IsNullOrWhiteSpace(text))
			{
				return null;
			}

			// The caller's string is replaced with its whitespace-stripped form even when no
			// special case matches.
			text = text.RemoveAllWhiteSpace();

			// See if we are negative
			isNegative = text.Length > 0 && text[0] == '-';

			// get rid of any explicit sign character.
			var isPositive = text.Length > 0 && text[0] == '+';

			// At most one leading sign is removed, so "+-inf" does not match.
			var restOfString = (isNegative || isPositive) ? text.Substring(1) : text;

			// Inf
			if (String.Equals(restOfString, "inf", StringComparison.OrdinalIgnoreCase) ||
			   string.Equals(restOfString, "infinity", StringComparison.OrdinalIgnoreCase))
			{
				return isNegative ? Double.NegativeInfinity : Double.PositiveInfinity;
			}

			// NaN
			if (string.Equals(restOfString, "nan", StringComparison.OrdinalIgnoreCase))
			{
				// Every NaN text maps to the fixed NaNBitPattern, not to double.NaN, so parsed
				// NaNs share one bit pattern.
				return NaNBitPattern;
			}

			// see if it uses the culture's NaN and Infinity strings.
			{
				// Checked after the fixed spellings, so the invariant names win when they overlap.
				var NaNString = Double.NaN.ToString(cultureInfo).RemoveAllWhiteSpace();
				if (String.Equals(restOfString, NaNString, StringComparison.OrdinalIgnoreCase))
				{
					return NaNBitPattern;
				}

				var posInfinity = Double.PositiveInfinity.ToString(cultureInfo).RemoveAllWhiteSpace();
				// Some cultures put a '+' in the infinity symbol, which would not match once the
				// sign was removed from the input; the check assumes the symbol is not empty.
				if (posInfinity[0] == '+')
				{
					posInfinity = posInfinity.Substring(1);
				}

				if (String.Equals(restOfString, posInfinity, StringComparison.OrdinalIgnoreCase))
				{
					// The negative infinity symbol is not checked; a '-' before the positive
					// symbol covers that case.
					return isNegative ? Double.NegativeInfinity : Double.PositiveInfinity;
				} 

			}

			// Null tells the caller to go on with normal numeric parsing.
			return null;
		}
	}
}
