/*
 * Task context for one minion: SetResultFromEnumeration takes the first minion on the calling
 * thread, or null when the sequence is empty, and ignores the rest.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace NationalInstruments.SystemsManagement
{
    internal class SingleMinionTaskContext : TaskContext<Minion>, IMinionTaskContext
    {
        public SingleMinionTaskContext(TaskScheduler taskScheduler) : base(taskScheduler)
        { }

        public void SetResultFromEnumeration(IEnumerable<Minion> minions)
        {
            SetResult(minions.FirstOrDefault());
        }
    }
}
