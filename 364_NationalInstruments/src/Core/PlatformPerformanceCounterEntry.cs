using System.Diagnostics;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Counter entry information
    /// </summary>
    public sealed class PlatformPerformanceCounterEntry
    {
        /// <summary>
        /// Internal so that entries are only created through PlatformPerformanceCounter, which also
        /// records them in the shared list.
        /// </summary>
        internal PlatformPerformanceCounterEntry(string name, bool trackWithEtw, bool isVerbose, PlatformPerformanceCounter owner)
        {
            Name = name;
            Owner = owner;
            TrackWithEtw = trackWithEtw;
            IsVerbose = isVerbose;
        }

        /// <summary>
        /// Gets the counter owner
        /// </summary>
        public PlatformPerformanceCounter Owner { get; private set; }

        /// <summary>
        /// Gets the counter name
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// Gets or sets the counter value
        /// </summary>
        public long Value { get; set; }

        /// <summary>
        /// Gets or sets the counter's performance monitor counter
        /// </summary>
        public PerformanceCounter Counter { get; set; }

        /// <summary>
        /// Fixed when the counter is added; it decides whether set, decrement and max updates
        /// throw.
        /// </summary>
        internal bool TrackWithEtw { get; set; }

        internal bool IsVerbose { get; set; }
    }
}
