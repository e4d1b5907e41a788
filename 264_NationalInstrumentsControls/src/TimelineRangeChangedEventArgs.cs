using System;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Contains arguments for signaling that the range of a timeline has changed.
    /// </summary>
    public class TimelineRangeChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Gets or sets the timeline index.
        /// </summary>
        public int TimelineIndex { get; set; }

        /// <summary>
        /// Gets or sets the timeline's old range.
        /// </summary>
        public TimelineData OldRange { get; set; }

        /// <summary>
        /// Gets or sets the timeline's new range.
        /// </summary>
        public TimelineData NewRange { get; set; }
    }
}
