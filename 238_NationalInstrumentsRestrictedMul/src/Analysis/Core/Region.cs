using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Analysis;

namespace NationalInstruments.Restricted.MultirateDiagram.Analysis.Core
{
    /// <summary>
    /// Region of an analysis containing details about a static schedule clump
    /// </summary>
    /// <typeparam name="TActor"></typeparam>
    /// <typeparam name="TChannel"></typeparam>
    public class Region<TActor, TChannel>
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public Region()
            : this(Enumerable.Empty<TActor>(), new Dictionary<TChannel, ChannelHints>(), new ScheduleResult<TActor>())
        {
        }

        /// <summary>
        /// Compares content: actors regardless of order, then hints, then schedule.
        /// </summary>
        internal bool EquivalentTo(Region<TActor, TChannel> other)
        {
            if (other == null)
            {
                return false;
            }
            if (ReferenceEquals(this, other))
            {
                return true;
            }

            var actrs1 = Actors.ToList();
            // Sorts with the default comparer, so TActor must be comparable or List.Sort throws
            // InvalidOperationException.
            actrs1.Sort();
            var actrs2 = other.Actors.ToList();
            actrs2.Sort();
            if (!actrs1.Equals1(actrs2))
            {
                return false;
            }
            if (!ChannelHints.Equals1(other.ChannelHints))
            {
                return false;
            }
            return ScheduleResult.EquivalentTo(other.ScheduleResult);
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="actors">Actors mapped in this region</param>
        /// <param name="channelHints">Hint mapping for this region</param>
        /// <param name="scheduleResult">Schedule of region</param>
        public Region(
            IEnumerable<TActor> actors,
            IDictionary<TChannel, ChannelHints> channelHints,
            IScheduleResult<TActor> scheduleResult)
        {
            // The hint dictionary is kept by reference, not copied.
            ChannelHints = channelHints;
            // ToArray snapshots the actors. The resulting array-backed collection throws
            // NotSupportedException on Add or Remove.
            Actors = actors.ToArray();
            ScheduleResult = scheduleResult;
        }

        /// <summary>
        /// Latency of the schedule
        /// </summary>
        public int ExecutionTime
        {
            get { return ScheduleResult.ScheduleLatency; }
        }

        /// <summary>
        /// Initiation interval of the schedule
        /// </summary>
        public int InitiationInterval
        {
            get { return ScheduleResult.InitiationInterval; }
        }

        /// <summary>
        /// Actors within this region
        /// </summary>
        public ICollection<TActor> Actors { get; private set; }

        /// <summary>
        /// Hints for each channel
        /// </summary>
        public IDictionary<TChannel, ChannelHints> ChannelHints { get; private set; }

        /// <summary>
        /// Schedule computed for all the actors in this region
        /// </summary>
        public IScheduleResult<TActor> ScheduleResult { get; private set; }
    }
}
