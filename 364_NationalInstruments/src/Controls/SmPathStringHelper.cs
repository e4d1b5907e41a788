using System;
using System.Globalization;
using System.Linq;
using System.Text;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Writes floats as text without the current culture, so the output is the same on every
    /// machine.
    /// </summary>
    internal static class SmPathStringHelper
    {
        internal static StringBuilder AppendPoint(this StringBuilder builder, Core.SMPoint point)
        {
            return builder.AppendFloat(point.X).Append(',').AppendFloat(point.Y);
        }

        internal static StringBuilder AppendFloat(this StringBuilder builder, float floatValue)
        {
            // Zero, infinities and NaN are written as fixed text first; the digit logic below only
            // handles finite non-zero values.
            if (TryAppendSpecialFloatValue(builder, floatValue))
                return builder;

            // After this step the value is positive, which the digit routines need.
            TryAppendMinusSignAndMakePositive(builder, ref floatValue);
            int decimalPoint, exponent;
            uint value = NormalizeToNineIntegerDigits(floatValue, out decimalPoint, out exponent);
            AppendFloatDigits(builder, value, decimalPoint, true);
            TryAppendExponent(builder, exponent);
            return builder;
        }

        private static bool TryAppendSpecialFloatValue(StringBuilder builder, float floatValue)
        {
            // Values smaller in size than float.Epsilon, including negative zero, are written as
            // "0".
            if (floatValue < float.Epsilon && floatValue > -float.Epsilon)
            {
                builder.Append('0');
                return true;
            }
            if (float.IsPositiveInfinity(floatValue))
            {
                builder.Append(CultureInfo.InvariantCulture.NumberFormat.PositiveInfinitySymbol);
                return true;
            }
            if (float.IsNegativeInfinity(floatValue))
            {
                builder.Append(CultureInfo.InvariantCulture.NumberFormat.NegativeInfinitySymbol);
                return true;
            }
            if (Core.PlatformSupport.IsNaN(floatValue))
            {
                builder.Append(CultureInfo.InvariantCulture.NumberFormat.NaNSymbol);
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

        // Creates float value whose integer part is 9 digits long, to print all significant
        // digits of the value. Number of fractional digits of the value is stored in
        // fractionalDigitCount argument. Number of insignificant zeroes which have to be appended
        // after integer value to recreate the original value is stored in exponent argument. If there are
        // more than 8 insignificant zeroes, value and fractionalDigitCount is changed to represent it
        // both consisely and precisely.
        private static uint NormalizeToNineIntegerDigits(double value, out int fractionalDigitCount, out int exponent)
        {
            fractionalDigitCount = 0;
            // Scales up until there are nine integer digits; each step is one more fractional
            // digit. Example: 1.5 becomes 150000000 with 8 fractional digits.
            while (value < 100000000)
            {
                value *= 10;
                ++fractionalDigitCount;
            }

            exponent = 0;
            // Very small values would need more than 14 fractional digits; the extra ones move
            // into a negative exponent so the output stays short.
            if (fractionalDigitCount > 14)
            {
                exponent = 8 - fractionalDigitCount;
                fractionalDigitCount = 8;
            }
            // Large values are scaled down to nine digits and the divisions counted in the
            // exponent. Example: 1234567890 becomes 123456789 with exponent 9, written as
            // 1.23456789E+09.
            if (value >= 1000000000)
            {
                while (value >= 1000000000)
                {
                    value /= 10;
                    ++exponent;
                }
                exponent += 8;
                fractionalDigitCount = 8;
            }

            // Rounding can give 1000000000, ten digits, when the value sits just below the bound.
            return (uint) Math.Round(value);
        }

        // Appends digits of a float value to a string, stopping when either digit count exceeds 9
        // or when all non-zero digits have been appended or when decimal point should be added
        // and last digits are all zeroes. Special case, when decimalPoint is 0, is solved by exiting
        // the method before calling itself, therefore decimalPoint > 0 after any call besides the first one.
        private static void AppendFloatDigits(StringBuilder builder, uint value, int fractionalDigitCount, bool isTrailingZero)
        {
            // Stops once no higher digits are left and the decimal point has been passed, so no
            // leading zeros are written.
            if (value == 0 && fractionalDigitCount < 0)
                return;

            uint digit = value / 10;
            uint remainder = value - digit * 10;
            // A digit that is not zero, or any digit left of the decimal point, ends the run of
            // trailing zeros, so those digits are always written.
            if (remainder != 0 || fractionalDigitCount <= 0)
                isTrailingZero = false;

            // Higher digits are written first through recursion, so digits appear from most to
            // least significant.
            AppendFloatDigits(builder, digit, fractionalDigitCount - 1, isTrailingZero);

            if (!isTrailingZero)
            {
                // The point goes before the first fractional digit, and only when some fractional
                // digit is written.
                if (fractionalDigitCount == 1)
                    builder.Append('.');

                AppendDigit(builder, remainder);
            }
        }

        // Extends float digits exponent representing number with insignificant ending zeroes in a string.
        private static void TryAppendExponent(StringBuilder builder, int exponent)
        {
            if (exponent != 0)
            {
                builder.Append(exponent > 0 ? "E+" : "E-");
                int absExponent = Math.Abs(exponent);
                // The exponent is written as exactly two digits, for example E+09; an exponent of
                // 100 or more would not fit.
                uint digit = (uint) absExponent/10;
                uint remainder = (uint) absExponent - digit*10;
                AppendDigit(AppendDigit(builder, digit), remainder);
            }
        }

        private static StringBuilder AppendDigit(this StringBuilder builder, uint digit)
        {
            builder.Append((char) (digit + '0'));
            return builder;
        }
    }
}
