using System;

namespace NationalInstruments.DataValues
{
    /// <summary>
    /// Conversions between date and time values and LabVIEW time stamps expressed as doubles.
    /// </summary>
    public static class DateTimeExtensions
    {
        /// <summary>
        /// Converts a DateTime to a LabVIEW time stamp in seconds.
        /// </summary>
        /// <param name="data">The date and time to convert.</param>
        public static double ToDoubleLabVIEWTime(this DateTime data) => ToDoubleLabVIEWTime(new PrecisionDateTime(data));

        /// <summary>
        /// Converts a PrecisionDateTime to a LabVIEW time stamp in seconds.
        /// </summary>
        /// <param name="data">The date and time to convert.</param>
        public static double ToDoubleLabVIEWTime(this PrecisionDateTime data)
        {
            // The whole-second part comes back as a signed count and the fraction as an unsigned
            // count of 2^-64 second units.
            data.ToLabViewTime(out long seconds, out ulong fractionalSeconds);
            // Scaling by 2^-64 turns the fraction count into seconds, so a count of 2^63 adds 0.5
            // and the result is 0.5 past the whole second.
            return seconds + (fractionalSeconds * _fractionalSecondTicksScalar);
        }

        /// <summary>
        /// Creates a PrecisionDateTime from a LabVIEW time stamp in seconds. NaN maps to the maximum value.
        /// </summary>
        /// <param name="absoluteTime">The LabVIEW time stamp in seconds.</param>
        public static PrecisionDateTime FromLabVIEWTime(double absoluteTime)
        {
            // A NaN time stamp has no meaningful cast to an integer, so it is mapped to a fixed
            // sentinel instead.
            if (double.IsNaN(absoluteTime))
            {
                return PrecisionDateTime.MaxValue;
            }

            // The seconds round down, so for a negative time stamp the remainder stays a plain
            // fraction.
            double wholeSeconds = Math.Floor(absoluteTime);
            return PrecisionDateTime.FromLabViewTime(
                (long)wholeSeconds,
                (ulong)((absoluteTime - wholeSeconds) / _fractionalSecondTicksScalar),
                DateTimeKind.Utc);
        }

        /// <summary>
        /// One unit of the fractional field is 2^-64 seconds; this is the factor between that field
        /// and seconds.
        /// </summary>
        private static readonly double _fractionalSecondTicksScalar = Math.Pow(2d, -64d);
    }
}
