using System;
using System.Globalization;
using System.Numerics;
using NationalInstruments.DataValues;

// Written new (declared in no part of this generation; 133 holds an unrelated converter type of the same short name), in the
// namespace its callers import (351, 309): the
// native form of fixed-point values, which 351's sampling probe unpacks into digital lines and reads back, and the parsing of a
// fixed-point literal, of a given type or with its type inferred from the text (309's literal parsers).
namespace NationalInstruments.DataTypes
{
    /// <summary>
    /// Helpers for fixed-point values: a fixed-point type of word length left + right stores a value as the integer
    /// value * 2^right in that many bits (two's complement when the type is signed).
    /// </summary>
    public static class FixedPoint
    {
        /// <summary>
        /// Gets the native representation of a value of a fixed-point type: the integer value * 2^right (rounded toward
        /// negative infinity), in the type's word length, two's complement when signed, in the low bits of a 64-bit word.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="dataType">Its fixed-point type (at most 64 bits).</param>
        /// <returns>The native bits.</returns>
        public static ulong GetNativeRepresentation(Number value, ValriTor dataType)
        {
            if (value == null)
            {
                throw new ArgumentNullException(nameof(value));
            }
            if (!dataType.IsAnyFixedPoint())
            {
                throw new ArgumentException("The type is not a fixed-point type.", nameof(dataType));
            }
            int wordLength = dataType.GetSizeOfTypeInBits();
            if (wordLength > 64)
            {
                throw new ArgumentException("Only fixed-point types of up to 64 bits have a 64-bit native representation.", nameof(dataType));
            }
            if (value.IsSpecialCase && !value.IsNegativeZero)
            {
                throw new ArgumentException("A fixed-point value is finite.", nameof(value));
            }
            int exponent = value.Exponent + dataType.GetRight();
            BigInteger integer = exponent >= 0 ? value.Significand << exponent : value.Significand >> -exponent;
            BigInteger mask = (BigInteger.One << wordLength) - 1;
            return (ulong)(integer & mask);
        }

        /// <summary>
        /// Gets the value of a native representation of a fixed-point type (the inverse of
        /// <see cref="GetNativeRepresentation"/>): the type's word length of low bits, sign-extended when the type is signed,
        /// scaled by 2^-right.
        /// </summary>
        /// <param name="nativeValue">The native bits.</param>
        /// <param name="dataType">Their fixed-point type (at most 64 bits).</param>
        /// <returns>The value.</returns>
        public static Number GetNumberFromNativeFixedPoint(ulong nativeValue, ValriTor dataType)
        {
            if (!dataType.IsAnyFixedPoint())
            {
                throw new ArgumentException("The type is not a fixed-point type.", nameof(dataType));
            }
            int wordLength = dataType.GetSizeOfTypeInBits();
            if (wordLength > 64)
            {
                throw new ArgumentException("Only fixed-point types of up to 64 bits have a 64-bit native representation.", nameof(dataType));
            }
            bool signed = dataType.IsAnySignedFixedPoint();
            if (wordLength < 64)
            {
                ulong mask = (1UL << wordLength) - 1;
                nativeValue &= mask;
                if (signed && (nativeValue & (1UL << (wordLength - 1))) != 0)
                {
                    nativeValue |= ~mask;
                }
            }
            return Number.Create(nativeValue, signed, dataType.GetRight());
        }

        /// <summary>
        /// Parses text as a value of a fixed-point type: the number is rounded (half to even) to the type's resolution
        /// and saturated at the type's range.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <param name="culture">The culture of the text.</param>
        /// <param name="dataType">The fixed-point type (a complex one gives the type of its parts).</param>
        /// <returns>The value, or null when the text is no finite number.</returns>
        public static Number TryParseSpecifyType(string text, CultureInfo culture, ValriTor dataType)
        {
            Number value = Number.TryParse(text, culture);
            return value == null || value.IsSpecialCase ? null : CoerceToType(value, dataType);
        }

        /// <summary>
        /// Parses text as a fixed-point value and infers its type: signed, of <paramref name="wordLength"/> bits, with the
        /// integer bits the value's magnitude needs (and the sign bit) and the fractional bits that are left.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <param name="culture">The culture of the text.</param>
        /// <param name="wordLength">The word length of the inferred type.</param>
        /// <param name="dataType">The inferred type; unset when the text is no finite number.</param>
        /// <returns>The value in the inferred type, or null when the text is no finite number.</returns>
        public static Number TryParseInferType(string text, CultureInfo culture, uint wordLength, out ValriTor dataType)
        {
            dataType = ValriTor.Unset;
            Number value = Number.TryParse(text, culture);
            if (value == null || value.IsSpecialCase)
            {
                return null;
            }
            dataType = InferType(IntegerBits(value), wordLength, false);
            return CoerceToType(value, dataType);
        }

        /// <summary>Gets the signed fixed-point type of a word length that holds a magnitude of the given integer bits.</summary>
        internal static ValriTor InferType(int magnitudeBits, uint wordLength, bool complex)
        {
            var left = (short)(magnitudeBits + 1);
            var right = (short)(wordLength - left);
            return complex ? SolvaNia.Factory.MakeSignedComplexFixedPoint(left, right) : SolvaNia.Factory.MakeSignedFixedPoint(left, right);
        }

        /// <summary>Gets the number of bits of the integer part of a value's magnitude (none below 1).</summary>
        internal static int IntegerBits(Number value)
        {
            BigInteger magnitude = BigInteger.Abs(value.Significand);
            magnitude = value.Exponent >= 0 ? magnitude << value.Exponent : magnitude >> -value.Exponent;
            int bits = 0;
            for (; !magnitude.IsZero; magnitude >>= 1)
            {
                bits++;
            }
            return bits;
        }

        /// <summary>Rounds a value (half to even) to a fixed-point type's resolution and saturates it at the type's range.</summary>
        internal static Number CoerceToType(Number value, ValriTor dataType)
        {
            int right = dataType.GetRight();
            int shift = -(value.Exponent + right);
            BigInteger scaled;
            if (shift <= 0)
            {
                scaled = value.Significand << -shift;
            }
            else
            {
                scaled = value.Significand >> shift;
                BigInteger remainder = value.Significand - (scaled << shift);
                BigInteger half = BigInteger.One << (shift - 1);
                if (remainder > half || (remainder == half && !scaled.IsEven))
                {
                    scaled += 1;
                }
            }
            Number result = Number.Create(scaled, -right);
            bool signed = dataType.IsAnySignedFixedPoint();
            Number maximum = NumericExtensions.RangeMax(signed, dataType.GetLeft(), right);
            Number minimum = NumericExtensions.RangeMin(signed, dataType.GetLeft(), right);
            return result > maximum ? maximum : result < minimum ? minimum : result;
        }
    }
}
