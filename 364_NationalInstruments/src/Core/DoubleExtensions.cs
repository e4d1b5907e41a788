using JetBrains.Annotations;
using System;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Extensions for <see cref="System.Double"/>
    /// </summary>
    public static class DoubleExtensions
    {
        /// <summary>
        /// Determines whether a value is NaN or Infinity
        /// </summary>
        /// <param name="value">Double value</param>
        /// <returns>
        /// Returns true if value is NaN or Infinity, otherwise returns false
        /// </returns>
        public static bool IsNanOrInfinity(this double value)
        {
            // True for NaN and for both infinities; finite values, including the largest ones,
            // give false.
            return double.IsNaN(value) || double.IsInfinity(value);
        }

        /// <summary>
        /// Whether the value is greater than <paramref name="value2"/> by more than the tolerance, as
        /// <see cref="MathExtensions.IsGreater"/> tells.
        /// </summary>
        public static bool IsGreater(this double value1, double value2, double tolerance)
        {
            return MathExtensions.IsGreater(value1, value2, tolerance);
        }

        /// <summary>
        /// Checks if <paramref name="value"/> is negative zero.
        /// </summary>
        /// <param name="value">The value to check</param>
        /// <returns><c>true</c> if <paramref name="value"/> is IEEE negative zero, otherwise <c>false</c></returns>
        public static bool IsNegativeZero(this double value)
        {
            // Comparing bits is needed because -0.0 == 0.0 is true under IEEE rules; only the sign
            // bit tells them apart.
            return BitConverter.DoubleToInt64Bits(value) == BitConverter.DoubleToInt64Bits(-0.0);
        }

        /// <summary>
        /// Find the nearest multiple of a number
        /// </summary>
        /// <param name="value">The value to look for a multiple of</param>
        /// <param name="factor">The multiple factor</param>
        /// <remarks>
        /// if <paramref name="factor"/> is
        /// <c>0</c>, then the method returns the <paramref name="value"/>
        /// <c>x.0</c>, where x is any integer, then the method finds the nearest whole number.
        /// <c>x.5</c>, where x is a positive integer, then the method rounds up.
        /// <c>x.5</c>, where x is a negative integer, then the method rounds down.
        /// </remarks>
        /// <exception cref="ArgumentOutOfRangeException">
        /// <paramref name="factor"/> is less than <c>0.0</c>
        /// </exception>
        [Pure]
        public static double ToNearestMultiple(this double value, double factor)
        {
            return ToNearestMultiple(value, factor, NearestMultiple.Closest);
        }

        /// <summary>
        /// Find the nearest multiple of a number
        /// </summary>
        /// <param name="value">The value to look for a multiple of</param>
        /// <param name="factor">The multiple factor</param>
        /// <param name="direction">Determines if we round up, down, or to the closest multiple</param>
        /// <remarks>
        /// This method emulates the multiple calculation
        /// from Microsoft Excel spreadsheet. If <paramref name="factor"/> is
        /// <c>0</c>, then the method returns the <paramref name="value"/>
        /// <c>x.0</c>, where x is any integer, then the method finds the nearest whole number.
        /// <c>x.5</c>, where x is a positive integer, then the method rounds up.
        /// <c>x.5</c>, where x is a negative integer, then the method rounds down.
        /// </remarks>
        /// <exception cref="ArgumentOutOfRangeException">
        /// <paramref name="factor"/> is less than <c>0.0</c>
        /// or <paramref name="direction"/> is not the correct
        /// enumerated value.
        /// </exception>
        [Pure]
        public static double ToNearestMultiple(
            this double value,
           double factor,
            NearestMultiple direction)
        {
            // from the spreadsheet reference
            // Returns number rounded up or down to the nearest multiple of significance you specify.
            // if value is an exact multiple of significance, then no rounding occurs.
            // FLOOR(1.43,.1) returns 1.4
            // FLOOR(1.58,.1) returns 1.5
            // FLOOR(.234,.01) returns .23
            // FLOOR(.234,.05) returns .2
            if (factor == 0.0)
            {
                // A factor of zero has no multiples, so the value is returned unchanged and the %
                // below is never reached, since x % 0 gives NaN.
                return value;
            }

            if (factor < 0.0)
            {
                throw new ArgumentOutOfRangeException("factor", factor, "factor must be greater than 0");
            }

            // C# % keeps the sign of value, for example -7 % 5 is -2, and the direction branches
            // rely on that.
            double remainder = value % factor;
            if (remainder == 0.0)
            {
                return value;
            }

            switch (direction)
            {
                case NearestMultiple.Previous:
                    // Moving toward zero: 7 with factor 5 gives 5, and -7 gives -5.
                    return value - remainder;

                case NearestMultiple.Next:
                    if (value < 0)
                    {
                        // For -7 with factor 5: -7 - (5 + -2) = -10, away from zero.
                        return value - (factor + remainder);
                    }

                    // For 7 with factor 5: 7 + (5 - 2) = 10.
                    return value + (factor - remainder);

                case NearestMultiple.Closest:
                    double halfValue = factor / 2.0;
                    if (value > 0.0)
                    {
                        // Positive halves round up: 7.5 with factor 5 has remainder 2.5, not below
                        // the half of 2.5, so it gives 10.
                        if (remainder < halfValue)
                        {
                            return value - remainder;
                        }

                        return value + (factor - remainder);
                    }

                    // value < 0.0
                    // for negative numbers the remainder is negative, so
                    // remainder + factor is the distance down to the lower multiple
                    if ((remainder + factor) <= halfValue)
                    {
                        // For -7.5 with factor 5: remainder -2.5, plus 5 is 2.5 <= 2.5, so it
                        // rounds down to -10.
                        return value - (factor + remainder);
                    }

                    // otherwise the multiple closer to zero is nearer
                    return value - remainder;

                default:
                    throw new ArgumentOutOfRangeException("direction");
            }
        }
    }
}
