using System;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Extension methods for the float class.
    /// </summary>
    public static class SingleExtensions
    {
        /// <summary>
        /// Writes the value as a file keeps it: the round-trip "R" format in the invariant culture, so the text reads back
        /// to the same value in any locale (341's font and 307's bounds serializers, 351's terminal hotspots).
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>The text.</returns>
        public static string FormatForPersistence(this float value)
        {
            return value.ToString("R", System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Gets a value indicating whether the value is NaN, NegativeInfinity, or PositiveInfinity.
        /// </summary>
        /// <returns>true if the value is NaN, NegativeInfinity, or PositiveInfinity; false otherwise.</returns>
        public static bool IsNanOrInfinity(this float value)
        {
            return Single.IsNaN(value) || Single.IsInfinity(value);
        }

        /// <summary>
        /// Helper method to determine if a float has a value of negative zero.
        /// </summary>
        /// <param name="value">The value to evaluate.</param>
        /// <returns>True if the value is negative zero, otherwise false.</returns>
        public static bool IsNegativeZero(this float value)
        {
            // Compares raw bits because -0.0 == 0.0 is true; the float widens to double exactly,
            // keeping its sign bit.
            return BitConverter.DoubleToInt64Bits(value) == BitConverter.DoubleToInt64Bits(-0.0);
        }
        /// <summary>
        /// Computes the closest multiple relative to the base value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="factor">The factor used to compute the multiples.</param>
        /// <returns>A value that is a closest multiple of the specified value.</returns>
        public static float ToNearestMultiple(this float value, float factor)
        {
            return ToNearestMultiple(value, factor, NearestMultiple.Closest);
        }

        /// <summary>
        /// Computes the nearest multiple value relative to the base value in the direction
        /// specified.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="factor">The factor used to compute the multiples.</param>
        /// <param name="direction">The direction to obtain multiples from.</param>
        /// <returns>A value that is a nearest multiple of the specified value.</returns>
        public static float ToNearestMultiple(this float value, float factor, NearestMultiple direction)
        {
            // Rounding is done in double precision and then narrowed, so the result is the float
            // nearest the double multiple.
            return Convert.ToSingle(((double)value).ToNearestMultiple(factor, direction));
        }
    }
}
