using System;
using System.Collections.Generic;
using NationalInstruments.Skyline.MessageBus.Handler;

namespace NationalInstruments.Skyline.MessageBus
{
    /// <summary>
    ///     This class provides methods to generate durations
    /// </summary>
    public class DurationGenerator : IDurationGenerator
    {
        /// <summary>
        ///     This method generates a series successively higher durations until equal to or greater than
        ///     <paramref name="totalDuration" />
        ///     total duration supplied by client. It will also apply a uniformly distributed random jitter, the amount of which
        ///     increases as the duration increases.
        /// </summary>
        /// <param name="totalDuration"></param>
        /// <returns> series of durations </returns>
        public IEnumerable<TimeSpan> GetProgressiveIncreasingDurationsWithJitter(TimeSpan totalDuration)
        {
            TimeSpan sumOfGeneratedDuration = TimeSpan.Zero;
            int i = 0;

            // Generation stops once the running sum reaches the total, so the last delay can
            // overshoot it. A zero or negative total yields nothing.
            while (sumOfGeneratedDuration < totalDuration)
            {
                TimeSpan generatedDuration = GetNextDuration(i);
                sumOfGeneratedDuration += generatedDuration;
                yield return generatedDuration;
                i++;
            }
        }

        private TimeSpan GetNextDuration(int i)
        {
            // The base delay is 100 ms times 2^i, and the jitter adds up to the base again. For
            // example, i=3 gives 800 ms plus 0 to 800 ms, assuming NextInteger returns a value
            // below its bound.
            TimeSpan generatedDuration = TimeSpan.FromMilliseconds((int) Math.Pow(2, i) * 100);
            TimeSpan jitterDuration =
                TimeSpan.FromMilliseconds(ThreadLocalRandom.NextInteger((int) generatedDuration.TotalMilliseconds));

            return generatedDuration + jitterDuration;
        }
    }
}
