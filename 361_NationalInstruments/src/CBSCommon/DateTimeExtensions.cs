using System;

namespace NationalInstruments.CBSCommon
{
    /// <summary>
    /// Provides a method which will serialize a <see cref="DateTime"/> using
    /// the representation expected by other LabVIEW-based Common Behavior members.
    /// </summary>
    public static class DateTimeExtensions
    {
        /// <summary>
        /// Scale for the unsigned 64-bit fractional part of a LabVIEW time: one unit is 2^-64 of a
        /// second, so 2^63 units make 0.5 s.
        /// </summary>
        private static readonly double FractionalSecondTicksScaler = Math.Pow(2, -64);

        /// <summary>
        /// Converts a <see cref="DateTime"/> to a value that represents the time in LabVIEW Absolute Time format.
        /// </summary>
        /// <param name="data">Any <see cref="DateTime"/> value.</param>
        /// <returns>A <see cref="Double"/> that represents the value, in LabVIEW Absolute Time format, of this instance.</returns>
        public static double ToDoubleLabVIEWTime(this DateTime data)
        {
            return ToDoubleLabVIEWTime(new PrecisionDateTime(data));
        }

        /// <summary>
        /// Converts a <see cref="PrecisionDateTime"/> to a value that represents the time in LabVIEW Absolute Time format.
        /// </summary>
        /// <param name="data">Any <see cref="PrecisionDateTime"/> value.</param>
        /// <returns>A <see cref="Double"/> that represents the value, in LabVIEW Absolute Time format, of this instance.</returns>
        public static double ToDoubleLabVIEWTime(this PrecisionDateTime data)
        {
            data.ToLabViewTime(out long seconds, out ulong fractionalSeconds);
            // Example: 100 seconds with fractional 2^62 gives 100 + 2^62 * 2^-64 = 100.25. A
            // double keeps far fewer bits than 64, so fine fractions are rounded.
            return seconds + (fractionalSeconds * FractionalSecondTicksScaler);
        }

        /// <summary>
        /// Converts the LabVIEW absolute time specified into an equivalent <see cref="PrecisionDateTime"/>.
        /// </summary>
        /// <param name="absoluteTime">A LabVIEW absolute time.</param>
        /// <returns>A <see cref="PrecisionDateTime"/> object equivalent to the time represented by <paramref name="absoluteTime"/>.</returns>
        public static PrecisionDateTime FromLabVIEWTime(double absoluteTime)
        {
            // NaN has no time to map to, so it becomes the maximum value.
            if (double.IsNaN(absoluteTime))
            {
                return PrecisionDateTime.MaxValue;
            }

            // Example: 100.25 splits into 100 seconds and 0.25 / 2^-64 = 2^62 fractional units.
            // For negative input the seconds round down, so the remainder stays a plain fraction.
            double wholeSeconds = Math.Floor(absoluteTime);
            return PrecisionDateTime.FromLabViewTime(
                (long)wholeSeconds,
                (ulong)((absoluteTime - wholeSeconds) / FractionalSecondTicksScaler),
                DateTimeKind.Utc);
        }
    }
}
