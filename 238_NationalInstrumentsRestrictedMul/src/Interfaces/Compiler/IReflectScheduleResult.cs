/*
 * Declares a hook that receives a DFIR root and its schedule results. Each result is keyed by a
 * dictionary mapping content IDs to integers, so one root can carry several schedules.
 */
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Analysis;


namespace NationalInstruments.Restricted.MultirateDiagram.Interfaces.Compiler
{
    public interface IReflectScheduleResult
    {
        void ReflectScheduleResult( DfirRoot dfirRoot,
                                    IDictionary<IDictionary<ContentId, int>, IScheduleResult<Node>> scheduleResult );
    }
}
