using System;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.Core
{
    /// <summary>
    /// A work queue shared by prioritized task schedulers.
    /// </summary>
    internal interface IPrioritizedTaskSchedulerWorkQueue
    {
        /// <summary>
        /// Gets the maximum concurrency level.
        /// </summary>
        int MaximumConcurrencyLevel { get; }

        /// <summary>
        /// Determines whether any tasks of higher priority are queued.
        /// </summary>
        bool AnyHigherPriorityTasks(AsyncTaskPriority priority);

        /// <summary>
        /// Enqueues work for a scheduler.
        /// </summary>
        void Enqueue(PrioritizedTaskScheduler scheduler, Action<PrioritizedTaskScheduler> enqueueAction);

        /// <summary>
        /// Changes the priority of a scheduler.
        /// </summary>
        bool ChangePriority(PrioritizedTaskScheduler scheduler, AsyncTaskPriority oldPriority, AsyncTaskPriority newPriority);

        /// <summary>
        /// Releases the work queue for a scheduler.
        /// </summary>
        void ReleaseWorkQueue(PrioritizedTaskScheduler scheduler);
    }
}
