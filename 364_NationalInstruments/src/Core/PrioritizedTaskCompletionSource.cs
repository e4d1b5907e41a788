using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Provides a way to wait validly with a prioritized task scheduler.
    /// </summary>
    public class PrioritizedTaskCompletionSource
    {
        // used to track unique identifier.
        private static int _lastIdentifier;
        private static readonly object _lock = new object();

        // The current priority of the wrapped task. Protected by locking _waiters
        private AsyncTaskPriority _currentPriority;


        /// <summary>
        /// Gets the unique identifier for this completion source.
        /// </summary>
        public int UniqueIdentifier { get; private set; }

        /// <summary>
        /// Initializes a new instance of Prioritized Task Completion Source
        /// </summary>
        public PrioritizedTaskCompletionSource()
        {
            // A static lock makes the increment atomic across instances, so identifiers are unique
            // per process and start at 1.
            lock (_lock)
            {
                UniqueIdentifier = _lastIdentifier = _lastIdentifier + 1;
            }
        }

        /// <summary>
        /// The current task consumer priority of this completion source has changed.
        /// </summary>
        public event EventHandler<TaskPriorityChangedEventArgs> ConsumerPriorityChanged;

        /// <summary>
        /// Waits for the _wrapped task to complete, and updates the priority of anyone waiting.
        /// </summary>
        public Task WaitForComplete()
        {
            // The default priorities.
            var newWaiterPriority = AsyncTaskPriority.DoNotCare;
            var oldTaskPriority = AsyncTaskPriority.DoNotCare;

            // Lock any modification of the waiters collection
            lock (_waiters)
            {
                // Try to cast the task scheduler object to a prioritized task scheduler.
                var scheduler = TaskScheduler.Current as PrioritizedTaskScheduler;

                // The waiter subscribes to the scheduler's priority changed event.
                var waiter = new WaiterInfo(this, scheduler);

                // If the scheduler is a PrioritizedTaskScheduler
                if (scheduler != null)
                {
                    // Update the current priority.
                    newWaiterPriority = scheduler.Priority.Priority;
                    if (GlobalTestingState.AllSanityChecksEnabled)
                    {
                        PrioritizedTaskSchedulerManager.DiagnosticSchedulerBlockedOnResource(scheduler, this);
                    }
                }
                else
                {
                    // With no prioritized scheduler, the waiter's priority comes from the calling
                    // thread instead, and no diagnostic block is recorded, matching ClearWaiters
                    // which only reports unblocks for non-null schedulers.
                    newWaiterPriority = PrioritizedTaskSchedulerManager.CurrentThreadAsyncPriority.Priority;
                }

                var updatePriority = newWaiterPriority;

                // Update the current priority
                oldTaskPriority = _currentPriority;
                // The priority only ever rises: a lower-priority waiter never lowers what
                // higher-priority waiters already requested. For example, if the current value is
                // High and a Low waiter arrives, it stays High.
                _currentPriority = AsyncTaskPriorityHelpers.MaxPriority(_currentPriority, updatePriority);

                // Add current scheduler to list of waiters   
                _waiters.Add(waiter);
            }

            // If the task is complete, there will never be another time to clean up the waiter, so go do that.
            if (_wrapped.Task.IsCompleted || _wrapped.Task.IsCanceled || _wrapped.Task.IsFaulted)
            {
                // The task may have completed after the waiter was added under the first lock;
                // SetCompleted or SetCancelled may already have run ClearWaiters, so this waiter
                // would stay subscribed to its scheduler forever unless it is removed here.
                lock (_waiters)
                {
                    ClearWaiters();
                    // Making the new priority equal the old one suppresses the change event, since
                    // nobody can be sped up by a task that is already done.
                    newWaiterPriority = oldTaskPriority;
                }
            }

            // if the priority increased, notify folks.
            if (newWaiterPriority > oldTaskPriority)
            {
                // Update anyone that needs to be updated.
                ConsumerPriorityChanged?.Invoke(this,
                    new TaskPriorityChangedEventArgs(_currentPriority, newWaiterPriority));
            }
            // Return the task for waiting!
            return _wrapped.Task;
        }

        private void HandlePriorityChanged(WaiterInfo info, TaskPriorityChangedEventArgs args)
        {
            var updatePriority = AsyncTaskPriority.DoNotCare;
            AsyncTaskPriority oldTaskPriority;
            // _waiters is the lock object for _currentPriority as well as the list.
            lock (_waiters)
            {
                updatePriority = args.NewPriority;
                oldTaskPriority = _currentPriority;
                _currentPriority = AsyncTaskPriorityHelpers.MaxPriority(_currentPriority, updatePriority);
            }

            // Only raises are reported; a scheduler dropping its priority leaves _currentPriority
            // unchanged and fires nothing.
            if (updatePriority > oldTaskPriority)
            {
                // The event is raised outside the lock so handlers cannot deadlock by calling back
                // into this instance.
                ConsumerPriorityChanged?.Invoke(this, new TaskPriorityChangedEventArgs(_currentPriority, updatePriority));
            }
        }

        /// <summary>
        /// One entry per WaitForComplete call; the same scheduler waiting twice is added twice and
        /// subscribed twice.
        /// </summary>
        private class WaiterInfo
        {
            private readonly PrioritizedTaskCompletionSource _owner;

            public WaiterInfo(PrioritizedTaskCompletionSource owner, PrioritizedTaskScheduler scheduler)
            {
                _owner = owner;
                Scheduler = scheduler;
                if (scheduler != null)
                {
                    // This subscription keeps the owner reachable from the scheduler until
                    // ClearWaiters removes it.
                    scheduler.PriorityChanged += PriorityChanged;
                }
            }
            public PrioritizedTaskScheduler Scheduler { get; }

            internal void PriorityChanged(object sender, TaskPriorityChangedEventArgs e)
            {
                _owner.HandlePriorityChanged(this, e);
            }
        }

        /// <summary>
        /// Sets the completion blocker's task to completed.
        /// </summary>
        public void SetCompleted()
        {
            try
            {
                lock (_waiters)
                {
                    ClearWaiters();
                }
                // Inlining is suspended while the result is set, so continuations of waiters are
                // not run synchronously on this thread, possibly while this thread still holds
                // state they depend on.
                PrioritizedTaskScheduler.DisableInlineTaskExecution();
                _wrapped.TrySetResult(true);
                lock (_waiters)
                {
                    ClearWaiters();
                }
            }
            finally
            {
                // Re-enabled in finally so a throw from TrySetResult cannot leave inline execution
                // disabled for this thread.
                PrioritizedTaskScheduler.EnableInlineTaskExecution();
            }
        }

        /// <summary>
        /// Sets the completion blocker's task to cancelled.
        /// </summary>
        public void SetCancelled()
        {
            try
            {
                lock (_waiters)
                {
                    ClearWaiters();
                }
                PrioritizedTaskScheduler.DisableInlineTaskExecution();
                _wrapped.TrySetCanceled();
                lock (_waiters)
                {
                    ClearWaiters();
                }
            }
            finally
            {
                PrioritizedTaskScheduler.EnableInlineTaskExecution();
            }
        }

        /// <summary>
        /// Callers must hold the lock on _waiters.
        /// </summary>
        private void ClearWaiters()
        {
            foreach (var waiter in _waiters)
            {
                if (GlobalTestingState.AllSanityChecksEnabled && waiter.Scheduler != null)
                {
                    PrioritizedTaskSchedulerManager.DiagnosticSchedulerUnblockedOnResource(waiter.Scheduler, this);
                }
                if (waiter.Scheduler != null)
                {
                    waiter.Scheduler.PriorityChanged -= waiter.PriorityChanged;
                }
            }
            _waiters.Clear();
        }
        NITaskCompletionSource<bool> _wrapped = new NITaskCompletionSource<bool>(nameof(PrioritizedTaskCompletionSource));

        readonly List<WaiterInfo> _waiters = new List<WaiterInfo>();

    }
}
