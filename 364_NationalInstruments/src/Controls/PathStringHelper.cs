using NationalInstruments.Core;
using System;
using System.Text;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Contains helpers to append float and point data to strings exactly rather than using the string's
    /// formatting functionality which introduces approximations at times. This way, graphics systems 
    /// can guarantee that return values that they provide, possibly through string serialization, as in
    /// native value systems that return a null-terminated string as the output format, will return 
    /// precisely the correct/expected values.
    /// </summary>
    internal static class PathStringHelper
    {
        /// <summary>
        /// Appends a point to a string builder.
        /// </summary>
        /// <param name="builder">Input string builder. The current instance.</param>
        /// <param name="point">Point to append to the string builder.</param>
        /// <returns>The same string builder but with the point appended to it.</returns>
        internal static StringBuilder AppendPoint(this StringBuilder builder, SMPoint point)
        {
            // Points are narrowed to float before output, so double precision beyond float is
            // dropped.
            return builder.AppendFloat((float)point.X).Append(',').AppendFloat((float)point.Y);
        }

        /// <summary>
        /// Appends a float to a string builder.
        /// </summary>
        /// <param name="builder">Input string builder. The current instance.</param>
        /// <param name="floatValue">Float to append to the string builder.</param>
        /// <returns>The same string builder but with the float appended to it.</returns>
        internal static StringBuilder AppendFloat(this StringBuilder builder, float floatValue)
        {
            // Zero, infinities and NaN have fixed text and skip the digit logic, which could not
            // terminate on them.
            if (TryAppendSpecialFloatValue(builder, floatValue))
            {
                return builder;
            }
            // Normalization below assumes a positive value.
            TryAppendMinusSignAndMakePositive(builder, ref floatValue);

            int fractionalDigitCount;
            int exponent;
            uint normalizedValue = NormalizeToNineIntegerDigits(floatValue, out fractionalDigitCount, out exponent);
            AppendFloatDigits(builder, normalizedValue, fractionalDigitCount, true);
            TryAppendExponent(builder, exponent);
            return builder;
        }

        private static bool TryAppendSpecialFloatValue(StringBuilder builder, float floatValue)
        {
            // Values closer to zero than float.Epsilon, including negative zero, print as "0".
            if (floatValue < float.Epsilon && floatValue > -float.Epsilon)
            {
                builder.Append('0');
                return true;
            }

            if (float.IsPositiveInfinity(floatValue))
            {
                builder.Append("Infinity");
                return true;
            }

            if (float.IsNegativeInfinity(floatValue))
            {
                builder.Append("-Infinity");
                return true;
            }

            if (PlatformSupport.IsNaN(floatValue))
            {
                builder.Append("NaN");
                return true;
            }

            return false;
        }

        private static void TryAppendMinusSignAndMakePositive(StringBuilder builder, ref float value)
        {
            if (value < 0)
            {
                value = -value;
                builder.Append('-');
            }
        }

        /// <summary>
        /// Normalize a value to have approximately nine places of fixed precision and
        /// an optional exponent, rather than using a floating exponent for two
        /// reasons:
        /// 1) MSDN's "The ToString Method" provides a few different format strings, one of which supports
        /// fixed point with a precision of nine (the "F9" format), which would lead to
        /// unecessary digits (".123456789" becomes ".123456789000"), but that's a minor
        /// nit and the other is that the other methods introduce rounding (also documented
        /// there).  We have evidence of float.ToString() introducing rounding when you
        /// go from double to float (as implemented on .NET Framework 4.0).
        /// 2)  It's less work to manage normalization than the generation that float.ToString()
        /// provides.
        /// </summary>
        /// <remarks>
        /// We should also consider whether we should do anything about denormals (numbers that
        /// have the smallest exponent and a non-zero fraction, which means negative exponents 
        /// smaller than anything we could write, and filled fractions).  Currently this
        /// method already had negative exponents, and ignores denormal issues.
        /// </remarks>
        private static uint NormalizeToNineIntegerDigits(double value, out int fractionalDigitCount, out int exponent)
        {
            fractionalDigitCount = 0;
            // Scales up until there are nine integer digits, counting how many of them are
            // fractional; 1.5 becomes 150000000 with 8 fractional digits.
            while (value < 100000000)
            {
                value *= 10;
                fractionalDigitCount++;
            }

            // creating the base exponent of ten (eg. a float of 0.001235 will have an 
            // exponent of 8 - 13 /* 1 logged(0.001235) */ == -5)
            exponent = 0;

            // If the number is really small, we adust to an exponent so it still
            // falls within our 10 digit limit
            if (fractionalDigitCount > 14)
            {
                // More than 14 fractional digits switches to exponent form with eight fractional
                // digits; 0.0000001 scaled by 10^15 gives exponent 8 - 15 = -7.
                exponent = 8 - fractionalDigitCount;
                fractionalDigitCount = 8;
            }

            // here we have the odd case of dealing with the number 1.0 and it's negative counterpart
            // in which case we need to back it down to 9 integer digits (0.999999999) by dividing by 10 
            // and increment the exponent
            if (value >= 1000000000)
            {
                // Values already at 10^9 or more are scaled down instead; 1234567890 ends as
                // 123456789 with exponent 1 + 8 = 9.
                while (value >= 1000000000)
                {
                    value /= 10;
                    exponent++;
                }
                exponent += 8;
                fractionalDigitCount = 8;
            }

            // this will take the digits we've generated and turn it into an 
            // integer - 1230000000::exponent=-5:fractionalDigits=8
            return (uint)Math.Round(value);
        }

        /// <summary>
        /// Takes an integer value with no fraction, along with a number of spaces after
        /// the decimal point and produce a string.
        /// </summary>
        /// <param name="value">The number to format into a string.</param>
        /// <param name="fractionalDigitCount"> The number of digits after the decimal place
        /// to append (".1" has fractionalDigitCount == 1). Puts a decimal point (".") on 0.</param>
        /// <param name="isTrailingZero">Whether the digits appended so far are trailing zeros that are left out.</param>
        private static void AppendFloatDigits(StringBuilder builder, uint value, int fractionalDigitCount, bool isTrailingZero)
        {
            // Recursion stops once all digits are emitted and the decimal point position has been
            // passed.
            if (value == 0 && fractionalDigitCount < 0)
            {
                return;
            }

            // by dividing by the Base 10 we are effectively dropping the low order
            // digit off of our _value_
            var halfValue = value / 10;
            // by multiplying by the Base 10 and the taking the difference we determine
            // what value was just dropped off
            var appendValue = value - halfValue * 10;

            // we will try to display only so many digits (by default only 8). by
            // tracking the number of desired fractionalDigits and appending a 
            // decimal point when we are down to the last digit we achieve the 
            // desired appearance ("1.12345678")
            if (appendValue != 0 || fractionalDigitCount <= 0)
            {
                // Once a nonzero digit or the integer part is reached, everything to its left is
                // printed; zeros to the right of the last nonzero fractional digit are skipped.
                isTrailingZero = false;
            }
            // Recursing before appending prints the most significant digit first.
            AppendFloatDigits(builder, halfValue, fractionalDigitCount - 1, isTrailingZero);
            if (!isTrailingZero)
            {
                // The point goes before the first fractional digit, so a zero integer part prints
                // as ".5" with no leading zero.
                if (fractionalDigitCount == 1)
                {
                    builder.Append('.');
                }
                builder.AppendDigit(appendValue);
            }
        }

        private static void TryAppendExponent(StringBuilder builder, int exponent)
        {
            if (exponent != 0)
            {
                // always printing both signs
                builder.Append(exponent > 0 ? "E+" : "E-");
                // Always two exponent digits; exponents of 100 or more would produce a non-digit
                // character.
                int finalExponent = Math.Abs(exponent);
                var halfExponent = (uint)finalExponent / 10;
                var appendExponent = (uint)finalExponent - halfExponent * 10;
                builder.AppendDigit(halfExponent).AppendDigit(appendExponent);
            }
        }

        private static StringBuilder AppendDigit(this StringBuilder builder, uint digit)
        {
            // Valid only for 0 to 9; larger values map past '9'.
            builder.Append((char)(digit + '0'));
            return builder;
        }
    }
}
