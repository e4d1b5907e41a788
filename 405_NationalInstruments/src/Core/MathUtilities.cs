using System;

namespace NationalInstruments.Core
{
    // Written new (declared in no part; 281's MathUtility is internal): the clamp that 406's chassis slot count and
    // 371's DAQmx sensor, scale and timing models call.

    /// <summary>Arithmetic helpers.</summary>
    public static class MathUtilities
    {
        /// <summary>Limits a value to a range.</summary>
        /// <param name="value">The value.</param>
        /// <param name="min">The smallest value of the range.</param>
        /// <param name="max">The largest value of the range.</param>
        /// <returns><paramref name="min"/> when the value is below it, <paramref name="max"/> when the value is above it,
        /// else the value.</returns>
        public static T Clamp<T>(T value, T min, T max) where T : IComparable<T>
        {
            if (value.CompareTo(min) < 0)
            {
                return min;
            }
            return value.CompareTo(max) > 0 ? max : value;
        }
    }
}
