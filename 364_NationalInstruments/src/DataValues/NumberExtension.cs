using System;
using System.Numerics;
using NationalInstruments.Core;

namespace NationalInstruments.DataValues
{
    /// <summary>
    /// Extension class for Number.
    /// </summary>
    public static class NumberExtension
    {
        /// <summary>
        /// Extension field HexSpecifier.
        /// </summary>
        public static readonly string HexSpecifier = LocalizationHelpers.NotLocalized("0x");

        /// <summary>
        /// Extension field BinaryExponentSpecifier.
        /// </summary>
        public static readonly string BinaryExponentSpecifier = LocalizationHelpers.NotLocalized("p");

        /// <summary>
        /// Extracts the significand and exponent base 10. Resulting number is <c>significand * 10 ^ exponentBase10</c>.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="significand">The new significand.</param>
        /// <param name="exponentBase10">The new exponent base10.</param>
        public static void ToBase10(this Number value, out BigInteger significand, out int exponentBase10)
        {
            // The value equals significand * 2^Exponent. A negative binary exponent changes to
            // decimal by using 2^-k = 5^k * 10^-k.
            significand = value.Significand;

            int exponent = value.Exponent;
            exponentBase10 = 0;
            if (exponent == 0)
            {
                return;
            }

            if (exponent < 0)
            {
                // For example 3 * 2^-2 becomes 75 * 10^-2, which is 0.75.
                significand = significand.ScaleByPowerOf5((uint)(-exponent));
                exponentBase10 = exponent;
            }
            else if (exponent > 0)
            {
                // A positive exponent needs no decimal exponent; the power of two goes into the
                // significand: 3 * 2^2 becomes 12 * 10^0.
                significand = significand.ScaleByPowerOf2((uint)exponent);
            }
        }

        /// <summary>
        /// Calculates the sine of a number.
        /// </summary>
        /// <param name="value">The number.</param>
        /// <returns>The sine.</returns>
        public static double Sine(this Number value)
        {
            // Goes through double, so a Number with more precision than double, or larger than its
            // range, loses that before the sine.
            return Math.Sin((double)value);
        }

        /// <summary>
        /// Calculates the cosine of a number.
        /// </summary>
        /// <param name="value">The number.</param>
        /// <returns>The cosine.</returns>
        public static double Cosine(this Number value)
        {
            return Math.Cos((double)value);
        }
    }
}
