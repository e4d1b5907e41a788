using System;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;

namespace NationalInstruments.Core
{
    /// <summary>
    /// This class provides a mechanism for several requesters to ensure that
    /// only one of them at a time has exclusive access to a particular section
    /// of code (or resource). This class uses priorities to ensure requesters
    /// do not stay blocked indefinitely.
    /// </summary>
    public class PriorityCriticalSection
    {
        /// <summary>
        /// Static and shared by every instance, and used only to hand out unique identifiers.
        /// </summary>
        private static readonly object _lock = new object();
        private static int _lastIdentifier;

        /// <summary>
        /// Waiters are served by scheduler priority, and changes to a waiter's priority move it
        /// within this queue.
        /// </summary>
        private readonly AsyncTaskPriorityQueue<WaiterInfo> _waiters = new AsyncTaskPriorityQueue<WaiterInfo>(false);
        private bool _idle = true;

        private WaiterInfo _lockingInfo;

        /// <summary>
        /// Initializes a new instance of the <see cref="PriorityCriticalSection"/> class.
        /// </summary>
        public PriorityCriticalSection()
        {
            lock (_lock)
            {
                UniqueIdentifier = ++_lastIdentifier;
            }
        }

        /// <summary>
        /// Gets a unique number that idenifies this class.
        /// </summary>
        /// <remarks>This is useful for debugging.</remarks>
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "int",
            Justification = "Descriptive name")]
        public int UniqueIdentifier { get; }

        /// <summary>
        /// Wait until we have exclusive access to the section.
        /// </summary>
        public Task<IDisposable> WaitForTurnAsync()
        {
            return WaitForTurnCoreAsync(null);
        }

        /// <summary>
        /// Wait until we have exclusive access to the section; <paramref name="callerName"/> names the waiter for
        /// diagnostics.
        /// </summary>
        public Task<IDisposable> WaitForTurnAsync(string callerName)
        {
            return WaitForTurnCoreAsync(null);
        }

        /// <summary>
        /// Wait until we have exclusive access to the section, queued at <paramref name="priority"/> instead of the
        /// priority of the current scheduler; <paramref name="callerName"/> names the waiter for diagnostics.
        /// </summary>
        public Task<IDisposable> WaitForTurnAsync(AsyncTaskPriorityToken priority, string callerName)
        {
            return WaitForTurnCoreAsync(priority.Priority);
        }

        private Task<IDisposable> WaitForTurnCoreAsync(AsyncTaskPriority? explicitPriority)
        {
            NITaskCompletionSource<IDisposable> taskCompletionSource;
            AsyncTaskPriority priority;
            WaiterInfo oldExclusiveScheduler = null;

            lock (_waiters)
            {
                taskCompletionSource = new NITaskCompletionSource<IDisposable>(nameof(PriorityCriticalSection));

                try
                {
                    // Queue up the request
                    priority = AsyncTaskPriority.Priority0; // Use minimum priority if
                                                            // we are not within a scheduler.
                    var prioritizedTaskScheduler = TaskScheduler.Current as PrioritizedTaskScheduler;
                    if (prioritizedTaskScheduler != null)
                    {
                        priority = prioritizedTaskScheduler.Priority.Priority;
                    }
                    if (explicitPriority.HasValue)
                    {
                        priority = explicitPriority.Value;
                    }
                    var waiterInfo = new WaiterInfo(this, prioritizedTaskScheduler, taskCompletionSource);

                    if (prioritizedTaskScheduler != null)
                    {
                        // While queued, the waiter follows priority changes of its scheduler so
                        // its place in the queue and the holder's boost stay current; the handler
                        // is removed once it is dequeued.
                        prioritizedTaskScheduler.PriorityChanged += waiterInfo.PriorityChanged;
                        if (GlobalTestingState.AllSanityChecksEnabled)
                        {
                            PrioritizedTaskSchedulerManager.DiagnosticSchedulerBlockedOnResource(prioritizedTaskScheduler, this);
                        }

                    }

                    _waiters.Enqueue(waiterInfo, priority);

                    if (_idle)
                    {
                        // Being idle means nobody holds the section, so this waiter is dequeued
                        // and its task completes before it is returned.
                        ReleaseNextInLine(false); // When at the front, the Result completes immediately
                    }
                    else if (_lockingInfo?.Scheduler != null) // If not idle, bump the thread holding the lock
                    {
                        // The current holder is boosted to the new waiter's priority so that an
                        // urgent waiter is not kept waiting behind a low-priority holder.
                        oldExclusiveScheduler = _lockingInfo;
                    }
                }
                catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
                {
                    taskCompletionSource.Task.Dispose();
                    throw;
                }
            }

            // The boost is applied outside the _waiters lock, so no scheduler code runs while that
            // lock is held.
            oldExclusiveScheduler?.Scheduler.BoostPriority(priority, oldExclusiveScheduler.BoostToken);

            return taskCompletionSource.Task;
        }

        /// <summary>
        /// This method is called in case that the priority of any of the schedulers currently waiting on this <see cref="PriorityCriticalSection"/> changes.
        /// </summary>
        private void HandlePriorityChanged(WaiterInfo info, TaskPriorityChangedEventArgs args)
        {
            // If the thread that currently holds the lock was bumped, we also need to bump that thread.
            WaiterInfo oldExclusiveScheduler = null;
            lock (_waiters)
            {
                // The queue is reordered first, then the holder is boosted to the new priority.
                _waiters.ChangePriority(info, args.OldPriority, args.NewPriority);
                if (_lockingInfo?.Scheduler != null)
                {
                    oldExclusiveScheduler = _lockingInfo;
                }
            }

            oldExclusiveScheduler?.Scheduler.BoostPriority(args.NewPriority, oldExclusiveScheduler.BoostToken);
        }

        private void ReleaseNextInLine(bool inDispose)
        {
            WaiterInfo oldSchedulerInfo = null;
            try
            {
                lock (_waiters)
                {
                    IDisposable disposeObject = null;
                    try
                    {
                        // Create a new dispose object that will give up control on dispose.
                        disposeObject = new DisposeAction(() => ReleaseNextInLine(true), "ReleaseNextInLine");

                        // Remember the old scheduler (if any) so its priority can be returned to normal
                        if (_lockingInfo != null)
                        {
                            if (_lockingInfo.Scheduler != null)
                            {
                                oldSchedulerInfo = _lockingInfo;

                                if (GlobalTestingState.AllSanityChecksEnabled)
                                {
                                    oldSchedulerInfo.Scheduler.DiagnosticNoteResourceNoLongerOwned(this);
                                }
                            }

                            // From here on the section has no holder until the next waiter is
                            // assigned below.
                            _lockingInfo = null;
                        }

                        // Dequeue the next request (if any)
                        if (_waiters.Count != 0)
                        {
                            _idle = false;

                            var waiterInfo = _waiters.Dequeue();

                            if (waiterInfo.Scheduler != null)
                            {
                                if (GlobalTestingState.AllSanityChecksEnabled)
                                {
                                    PrioritizedTaskSchedulerManager.DiagnosticSchedulerUnblockedOnResource(waiterInfo.Scheduler, this);
                                    waiterInfo.Scheduler.DiagnosticNoteOwnedResource(this);
                                }
                                waiterInfo.Scheduler.PriorityChanged -= waiterInfo.PriorityChanged;
                            }

                            // We don't want to run the new thread in line, because we are likely in one of its special continuation tasks, that will deadlock if
                            // we run it here, so we just force a no inline run
                            var scheduler = TaskScheduler.Current as PrioritizedTaskScheduler;
                            try
                            {
                                if (scheduler != null && inDispose)
                                {
                                    // Inline execution is disabled only on release through
                                    // dispose, so the new holder's continuation is not run inside
                                    // the releasing one, where it could deadlock.
                                    PrioritizedTaskScheduler.DisableInlineTaskExecution();
                                }

                                waiterInfo.CompletionSource.SetResult(disposeObject);
                            }
                            finally
                            {
                                if (scheduler != null && inDispose)
                                {
                                    PrioritizedTaskScheduler.EnableInlineTaskExecution();
                                }
                            }

                            // The holder is recorded only after SetResult succeeds; on failure the
                            // handle is disposed, which passes the section on.
                            _lockingInfo = waiterInfo;
                        }
                        else
                        {
                            // With no waiter left, the next request completes at once.
                            _idle = true;
                        }
                    }
                    catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
                    {
                        disposeObject?.Dispose();
                        throw;
                    }
                }
            }
            finally
            {
                // The previous holder's boost is undone outside the lock, even when handing over
                // failed.
                oldSchedulerInfo?.Scheduler.ReturnToNormalPriority(oldSchedulerInfo.BoostToken);
            }
        }

        private class WaiterInfo
        {
            private readonly PriorityCriticalSection _owner;

            public WaiterInfo(PriorityCriticalSection owner, PrioritizedTaskScheduler scheduler, NITaskCompletionSource<IDisposable> completionSource)
            {
                _owner = owner;
                Scheduler = scheduler;
                CompletionSource = completionSource;
                // Every boost of one waiter uses its own token, so returning to normal priority
                // undoes only the boosts made for this section.
                BoostToken = scheduler?.CreateBoostToken();
            }

            public PrioritizedTaskScheduler Scheduler { get; }

            internal void PriorityChanged(object sender, TaskPriorityChangedEventArgs e)
            {
                _owner.HandlePriorityChanged(this, e);
            }

            public PrioritizedTaskScheduler.BoostToken BoostToken { get; }
            public NITaskCompletionSource<IDisposable> CompletionSource { get; }
        }
    }
}
