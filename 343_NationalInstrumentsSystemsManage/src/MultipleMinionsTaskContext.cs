/*
 * Task context whose result is a sequence of minions; SetResultFromEnumeration passes the sequence
 * on unchanged, completing the task through the scheduler like SetResult.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace NationalInstruments.SystemsManagement
{
    internal class MultipleMinionsTaskContext : TaskContext<IEnumerable<Minion>>, IMinionTaskContext
    {
        public MultipleMinionsTaskContext(TaskScheduler taskScheduler) : base(taskScheduler)
        { }

        public void SetResultFromEnumeration(IEnumerable<Minion> minions)
        {
            SetResult(minions);
        }
    }
}
