using System;
using System.Threading;

#nullable enable

namespace NationalInstruments.SystemsManagementService.WebApi.Core
{
    /// <remarks>
    /// The intention of this class is to add the possibility to generate different
    /// random numbers in the current context, and also calling the random number generation
    /// functions from different threads not causing the same/repeated random numbers (due to the possibility of
    /// calling the random functions at the same time, which causes the same random numbers).
    /// </remarks>
    public static class ThreadLocalRandom
    {
        #region Static Fields

        /// <summary>
        /// Seeded once from the tick count. Each new thread's generator takes the next value via
        /// Interlocked.Increment, so threads started at the same moment still get distinct seeds.
        /// </summary>
        private static int _seed = Environment.TickCount;

        /// <summary>
        /// Each thread gets its own Random instance. No locking is needed, since a single Random
        /// shared across threads is not safe for concurrent calls.
        /// </summary>
        private static readonly ThreadLocal<Random> _randomGenerator =
           new ThreadLocal<Random>(() => new Random(Interlocked.Increment(ref _seed)));

        #endregion

        #region Static Methods

        /// <summary>
        /// Returns a non-negative random integer.
        /// </summary>
        /// <returns> A 32-bit signed integer that is greater than or equal to 0 and less than Int32.MaxValue.</returns>
        public static int NextInteger()
        {
            return _randomGenerator.Value.Next();
        }

        /// <summary>
        /// Returns a non-negative random integer that is less than the specified maximum.
        /// </summary>
        /// <param name="upperBound">
        /// The exclusive upper bound of the random number generated.
        /// The value for maxValue must be greater than or equal to zero.
        /// </param>
        /// <returns>
        /// A 32-bit singed integer that is greater than or equal to zero,
        /// and less than maxValue; that is, the range of return values ordinarily
        /// includes zero but not maxValue.
        /// However, if maxValue equals zero, maxValue is returned.
        /// </returns>
        public static int NextInteger(int upperBound)
        {
            // Throws ArgumentOutOfRangeException when upperBound is negative.
            return _randomGenerator.Value.Next(upperBound);
        }

        /// <summary>
        /// Returns a random integer that is within a specified range.
        /// </summary>
        /// <param name="lowerBound">The inclusive lower bound of the random number returned.</param>
        /// <param name="upperBound">
        /// The exclusive upper bound of the random number returned.
        /// MaxValue must be greater than or equal to minValue.
        /// </param>
        /// <returns>
        /// A 32-bit signed integer greater than or equal to minValue and less than maxValue;
        /// that is, the range of return values includes minValue but not maxValue.
        /// If minValue equals maxValue, minValue is returned.
        /// </returns>
        public static int NextInteger(int lowerBound, int upperBound)
        {
            // Throws ArgumentOutOfRangeException when lowerBound is greater than upperBound.
            return _randomGenerator.Value.Next(lowerBound, upperBound);
        }

        /// <summary>
        /// Returns a random integer that is the mean value calculated with a specified percentage deviation.
        /// </summary>
        /// <param name="mean"> The mean value of the random number returned.</param>
        /// <param name="margin"> The percentage deviation of the number returned from the mean value.</param>
        /// <returns>A 32-bit signed integer within the deviation around the mean value, bounds included.</returns>
        public static int NextInteger(int mean, double margin)
        {
            // The margin is a fraction of the mean, rounded up. For example, mean 100 and margin
            // 0.1 give 10, so the result is drawn from 90 to 110 inclusive.
            int margin_value = (int)Math.Ceiling((mean) * margin);
            // The + 1 makes the upper bound inclusive. A negative mean gives a negative
            // margin_value, which makes the lower bound exceed the upper bound once margin_value
            // is below -1, and Next then throws.
            return (_randomGenerator.Value.Next(-margin_value, margin_value + 1) + mean);
        }
        #endregion
    }
}
