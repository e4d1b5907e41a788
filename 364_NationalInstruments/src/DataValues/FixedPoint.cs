using System;
using System.Numerics;
using NationalInstruments.DataTypes;

// Written new (declared in no part of this generation; 133 holds an unrelated converter type of the same short name): the
// native form of fixed-point values, which 351's sampling probe unpacks into digital lines. 309's literal parsers and
// 381's older probe formatter name more members of the same class; only the one the built code calls is here.
namespace NationalInstruments.DataValues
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
    }
}
