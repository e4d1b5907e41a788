/*
 * Declares the contract for a scheduler of activities. It exposes the current activities, the
 * deferral, shutdown and UI-thread state, and a DeferringChanged event. Callers can queue, run or
 * fork activities as tasks, raise an activity's priority, flush pending work with or without a
 * cancellation token, and yield either by priority or to user input.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace NationalInstruments.Core
{
    public interface IScheduledActivityManager
    {
        IEnumerable<ScheduledActivity> Activities { get; }

        bool Deferring { get; }

        bool IsShuttingDown { get; }

        bool IsUIThread { get; }

        event EventHandler<DeferringChangedEventArgs> DeferringChanged;

        bool Enqueue(ScheduledActivity activity);

        Task RunActivityAsync(ScheduledActivity activity);

        Task<TResult> RunActivityAsync<TResult>(ScheduledActivity<TResult> activity);

        Task ForkActivityAsync(ScheduledActivity activity);

        Task YieldWithPriorityAsync(AsyncTaskPriority priority, bool alwaysYield);

        Task YieldToUserInputAsync(AsyncTaskPriority priority);

        bool IncreaseActivityPriority(ScheduledActivity activity, AsyncTaskPriority priority);

        void FlushActivities();

        void FlushActivities(CancellationToken token);

        /// <summary>
        /// Shuts down every activity; it returns once none is left.
        /// </summary>
        void Shutdown();
    }
}
