using System.Collections.Generic;
using System.Threading.Tasks;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Class to contain activity manager helpers
    /// </summary>
    public static class ScheduledActivityManagerHelpers
    {
        /// <summary>
        /// Asynchronously await all the activities, executing any not yet executed NonBlockingActivities
        /// </summary>
        public static Task WaitForAllAsync(ScheduledActivityManager manager, IEnumerable<ScheduledActivity> activities)
        {
            // Activities that are already complete are skipped, so an empty or fully complete
            // input yields an already-completed task.
            var tasks = new List<Task>();
            foreach (var activity in activities)
            {
                if (activity.IsComplete) { continue; }
                // Activities owned by the manager are awaited on their existing task rather than
                // run again; only unowned ones are started here.
                if (activity.IsOwnedByActivityManager)
                {
                    tasks.Add(activity.ScheduledTask);
                }
                else
                {
                    var task = manager.RunActivityAsync(activity);
                    tasks.Add(task);
                }
            }
            // A fault in any one activity surfaces as the fault of the combined task, after all of
            // them have finished.
            return Task.WhenAll(tasks);
        }
    }
}
