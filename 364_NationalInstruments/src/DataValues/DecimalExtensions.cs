using System;
using System.Numerics;
using NationalInstruments.Core;

namespace NationalInstruments.DataValues
{
    /// <summary>
    /// Extension methods for the <see cref="decimal"/> type.
    /// </summary>
    internal static class DecimalExtensions
    {
        /// <summary>
        /// Tries to create a <see cref="decimal"/>.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>
        /// The converted <see cref="decimal"/> or <see langword="null" /> if the value doesn't fit to a <see cref="decimal"/>.
        /// </returns>
        public static decimal? TryCreate(DecimalNumber value)
        {
            int exponentBase10;
            BigInteger significand;
            value.ToBase10(out significand, out exponentBase10);

            return TryCreate(significand, exponentBase10);
        }

        /// <summary>
        /// Tries to create a <see cref="decimal"/> from the value significand * 10 ^ exponentBase10
        /// </summary>
        /// <param name="significand">The significand part of the decimal</param>
        /// <param name="exponentBase10">the number of powers of 10 of the number</param>
        /// <returns>
        /// The converted <see cref="decimal"/> or <see langword="null" /> if the value doesn't fit to a <see cref="decimal"/>.
        /// </returns>
        public static decimal? TryCreate(BigInteger significand, int exponentBase10)
        {
            if (significand.IsZero)
            {
                return default(decimal);
            }

            // exponentBase10 indicates how many zeros are after the decimal point of significand 
            // (+1 for every digit after the decimal point and -1 for every zero preceding the decimal point).
            // Depending on the size of significand, .NET Decimal constructor can represent as most decimal places
            // after the decimal point as shown below:
            //for precision values of -28 and lower, value is too large to be represented by a decimal once those trailing zeros are added back to the input
            //for precision values between -27 and 0, BigInteger magnitude is less than Decimal max value, value is potentially representable
            //for precision values between 0 and 28, BigInteger magnitude is less than Decimal max value, DecimalNumber instance will not be created unless value is representable
            //(since unnecessary trailing zeroes are truncated)
            //for Precision values of +29 and higher, value is too small to be represented by a decimal
            var precision = -exponentBase10;
            // A decimal scale cannot exceed 28, so smaller exponents cannot be represented.
            if (precision > 28)
            {
                return null;
            }

            if (precision < 0)
            {
                //shift the decimal point in significand up precision number of spaces
                significand *= BigInteger.Pow(10, exponentBase10);
                precision = 0;
            }

            // Values outside the 96-bit decimal range return null rather than throwing.
            if (significand > (BigInteger)decimal.MaxValue || significand < (BigInteger)decimal.MinValue)
            {
                return null;
            }

            var cast = (decimal)significand;
            var bits = decimal.GetBits(cast);
            // The integer bits are reused with the scale set to the precision, giving significand
            // / 10^precision with its sign kept.
            return new decimal(
                bits[0],
                bits[1],
                bits[2],
                cast.IsNegative(),
                (byte)precision);
        }

        public static BigInteger Significand(this decimal value)
        {
            var bits = decimal.GetBits(value);
            // The top bit of the flags word holds the sign.
            var isNeg = (bits[3] & 0x80000000L) != 0;

            var bigInteger = (BigInteger)new decimal(bits[0], bits[1], bits[2], isNeg, 0);
            return bigInteger;
        }

        public static byte Exponent(this decimal value)
        {
            // Bits 16 to 23 of the flags word hold the scale, in the range 0 to 28.
            return ((byte) ((decimal.GetBits(value)[3] & 0xFF0000L) >> 16));
        }

        public static bool IsNegative(this decimal value)
        {
            return (decimal.GetBits(value)[3] & 0x80000000L) != 0;
        }
    }
}
