using NationalInstruments.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Analysis;
using System.Collections.Generic;

namespace NationalInstruments.Restricted.MultirateDiagram.Analysis.Core
{
    internal static class ScheduleResultHelpers
    {
        /// <summary>
        /// Clones the copyInfo's target for the scheduleResult.
        /// </summary>
        /// <param name="copyInfo">Mapping from original nodes to copied nodes</param>
        /// <param name="scheduleResult">Schedule of the original nodes</param>
        /// <returns>Schedule of the copied nodes</returns>
        public static IScheduleResult<Node> CloneSchedule(NodeCopyInfo copyInfo, IScheduleResult<Node> scheduleResult)
        {
            var actorStartTimes = new Dictionary<Node, IList<int>>();
            foreach (var kvp in scheduleResult.ActorStartTimes)
            {
                var actor = kvp.Key;
                var startTimes = kvp.Value;
                // The new map is keyed by the copied node, but the start-time list is the same
                // instance as the original's. Two actors mapped to one copy keep only the last
                // list.
                actorStartTimes[copyInfo.GetMappingFor(actor)] = startTimes;
            }
            // All scalar schedule values carry over unchanged.
            return new ScheduleResult<Node>(scheduleResult.ScheduleLatency, scheduleResult.RPeriodicity, 
                                                       scheduleResult.TPeriod, actorStartTimes, 
                                                       scheduleResult.NumberOfIterationsAnalyzed,
                                                       scheduleResult.ReachedSteadyState);
        }
    }
}
