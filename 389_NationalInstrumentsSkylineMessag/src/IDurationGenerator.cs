using System;
using System.Collections.Generic;

namespace NationalInstruments.Skyline.MessageBus
{
    /// <summary>
    /// Generates retry wait durations; see <see cref="DurationGenerator"/>.
    /// </summary>
    public interface IDurationGenerator
    {
        IEnumerable<TimeSpan> GetProgressiveIncreasingDurationsWithJitter(TimeSpan totalDuration);
    }
}
