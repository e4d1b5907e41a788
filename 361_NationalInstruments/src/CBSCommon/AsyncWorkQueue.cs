using System;
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Core;

namespace NationalInstruments.CBSCommon
{
    /// <summary>
    /// Args for the <see cref="AsyncWorkQueue.BusyChanged"/> event.
    /// </summary>
    public class BusyChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BusyChangedEventArgs"/> class.
        /// </summary>
        /// <param name="busy">A value indicating whether the queue is busy.</param>
        public BusyChangedEventArgs(bool busy)
        {
            Busy = busy;
        }

        /// <summary>
        /// Gets a value indicating whether the queue is busy.
        /// </summary>
        public bool Busy { get; }
    }

    /// <summary>
    /// Queues tasks to be run asynchronously.
    /// </summary>
    public class AsyncWorkQueue
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AsyncWorkQueue"/> class.
        /// </summary>
        /// <param name="host">The composition host.</param>
        /// <param name="shutdownToken">Token to cancel pending work during shutdown.</param>
        public AsyncWorkQueue(ICompositionHost host, CancellationToken shutdownToken)
        {
            _host = host;
            _scheduledActivityManager = _host.GetSharedExportedValue<IScheduledActivityManager>();
            _shutdownToken = shutdownToken;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AsyncWorkQueue"/> class.
        /// </summary>
        /// <param name="host">The composition host.</param>
        public AsyncWorkQueue(ICompositionHost host)
            : this(host, CancellationToken.None)
        {
        }

        /// <summary>
        /// Enqueues work to be run asynchronously.
        /// </summary>
        /// <param name="workItem">The work to be run.</param>
        /// <param name="description">An optional description.</param>
        /// <returns>A <see cref="Task"/> which completes when the work item has completed, or cancelled if this
        /// <see cref="AsyncWorkQueue"/> is shut down.</returns>
        public async Task EnqueueWorkItemAsync(Func<Task> workItem,
                                               [CallerMemberName] string description = null)
        {
            var completionSource = new TaskCompletionSource<bool>();
            var toEnqueue = new AsyncWorkItem(workItem, completionSource, description);

            var runWork = false;
            var notifyChange = false;

            LogIfEnabled("Enqueue work item: " + description);
            // The lock makes the Busy check and the enqueue one step with the dequeue-or-go-idle
            // step in ExecuteWorkItemAsync. Without it, an item could be queued just after the
            // running item found the queue empty, and nothing would ever start it.
            lock (_workQueueLock)
            {
                if (Busy)
                {
                    _workQueue.Enqueue(toEnqueue);
                }
                else
                {
                    // When idle, the caller runs its own item directly instead of queuing it.
                    // Items arriving while busy wait in _workQueue, and each finishing item starts
                    // the next.
                    SetBusy(true, out notifyChange);
                    runWork = true;
                }
            }

            // The event is raised outside the lock, so a handler that calls back into the queue
            // does not run while the lock is held.
            if (notifyChange)
            {
                NotifyBusyChanged(true);
            }

            if (runWork)
            {
                try
                {
                    await _scheduledActivityManager.RunActivityAsync(ActivityResourceAffinities.None,
                        AsyncTaskPriorityToken.WorkerNormal,
                        _shutdownToken,
                        $"Execute work: {description}",
                        token => ExecuteWorkItemAsync(toEnqueue, token));
                }
                catch (OperationCanceledException)
                {
                    // Cancellation drops every queued item and clears busy. Awaiting callers get
                    // their tasks completed with false, not put in a cancelled state.
                    CleanUp();

                    // TrySetResult since the exception could have been thrown during execute, in which case this
                    // CompletionSource has already been set.
                    completionSource.TrySetResult(false);
                }
            }

            // For a queued item, this task is completed later by whichever earlier item dequeues
            // it.
            await completionSource.Task;
        }

        /// <summary>
        /// Runs one item, then either starts the next queued item as a new activity or marks the
        /// queue idle.
        /// </summary>
        private async Task ExecuteWorkItemAsync(AsyncWorkItem item, CancellationToken cancellationToken)
        {
            LogIfEnabled($"Started executing work item: {item}");

            Exception exception = null;
            try
            {
                // Note that the CancellationToken, by itself, will not abort the underlying work once it's started
                // running. Tasks passed to this method may abort cleanly themselves by checking this token, but
                // if they do not pass the token to any of its operations, then that token will NOT be cancelled;
                // the outer continuation will completely canceled though to allow the Task to move to the shutdown
                // -- but the inner task will continue to run on in the background.
                await item.Work().WithCancellationAsync(cancellationToken);
            }
            catch (OperationCanceledException)
            {
                LogIfEnabled($"Execute work item failed with OperationCanceledException (this is expected during shut down): {item}");
            }
            catch (Exception e) when (e.ShouldExceptionBeCaught())
            {
                exception = e;
                LogIfEnabled($"Execute work item failed with exception of type {e.GetType()} -- {item}");
            }
            LogIfEnabled($"Finished executing work item: {item}, is cancellation requested: " +
                $"{cancellationToken.IsCancellationRequested}");

            // The dequeue and the clearing of busy share one lock step, so busy stays true while a
            // next item exists. An item enqueued concurrently is either dequeued here or sees Busy
            // false and starts itself.
            var busyNotificationRequired = false;

            AsyncWorkItem nextWorkItem = null;
            lock (_workQueueLock)
            {
                if (!_workQueue.TryDequeue(out nextWorkItem))
                {
                    SetBusy(false, out busyNotificationRequired);
                }

            }
            if (busyNotificationRequired)
            {
                NotifyBusyChanged(false);
            }


            // The caller's task completes only after the busy state is updated, so its
            // continuation sees the queue idle when nothing was left. A work item ending in
            // OperationCanceledException leaves exception null, so its caller sees success.
            if (exception == null)
            {
                item.NotificationSource.SetResult(true);
            }
            else
            {
                // The work item's exception is surfaced to whoever awaits EnqueueWorkItemAsync.
                item.NotificationSource.SetException(exception);
            }

            if (nextWorkItem != null)
            {
                // Once cancelled, the dequeued item and everything still queued are completed with
                // false instead of run.
                if (cancellationToken.IsCancellationRequested)
                {
                    // We don't want to run any longer if we've been cancelled, so there's no point spinning up
                    // another task to execute it. Just clear it
                    LogIfEnabled("Clean up for cancellation.");
                    HandleCancellation(nextWorkItem);
                    return;
                }

                LogIfEnabled($"Dequeued next work item: {nextWorkItem}");

                // Note that we are using the recursive _scheduledActivityManager.RunActivityAsync call here as an
                // optimization. Instead of a continuing the same "activity" with a single thread for all of its executions,
                // we're creating new "activities" for each execution. This is potentially beneficial when one work item
                // continues in the background when it exits.
                try
                {
                    // It's okay if this ScheduledActivity aborts for shutdown here, since it's submitting work that it
                    // "guarantees" will be canceled at shutdown anyway.
                    _scheduledActivityManager.RunActivityAsync(ActivityResourceAffinities.None,
                                                                AsyncTaskPriorityToken.WorkerNormal,
                                                                _shutdownToken,
                                                                $"run condensed work: {nextWorkItem}",
                                                                token => ExecuteWorkItemAsync(nextWorkItem, token)).IgnoreAwait();
                }
                catch (OperationCanceledException)
                {
                    // Only a synchronous throw from RunActivityAsync lands here, because the call
                    // is not awaited.
                    HandleCancellation(nextWorkItem);
                }
            }
        }

        /// <summary>
        /// The item was already dequeued, so CleanUp cannot reach it, and it is completed
        /// separately.
        /// </summary>
        private void HandleCancellation(AsyncWorkItem nextWorkItem)
        {
            CleanUp();
            nextWorkItem.NotificationSource.TrySetResult(false);
        }

        private void LogIfEnabled(string lineToLog)
        {
            if (_asyncWorkQueueLoggingEnabled)
            {
            }
        }

        /// <summary>
        /// Sets whether logging of the async work queue is enabled.
        /// </summary>
        /// <param name="enabled"></param>
        /// <param name="logPrefix"></param>
        public void SetWorkQueueLoggingEnabled(bool enabled, string logPrefix = null)
        {
            _asyncWorkQueueLoggingEnabled = enabled;
            _asyncWorkQueueLoggingPrefix = logPrefix;
        }

        /// <summary>
        /// Occurs when the busy state changes.
        /// </summary>
        public event EventHandler<BusyChangedEventArgs> BusyChanged;

        /// <summary>
        /// busyChanged is true only on a real transition, so repeated SetBusy(true) raises no
        /// duplicate event. Callers hold _workQueueLock.
        /// </summary>
        private void SetBusy(bool busy, out bool busyChanged)
        {
            busyChanged = _busy != busy;
            _busy = busy;
        }

        private bool Busy => _busy;

        private void NotifyBusyChanged(bool busy)
        {
            LogIfEnabled($"Busy changed: {busy}");

            BusyChanged?.Invoke(this, new BusyChangedEventArgs(busy));
        }

        /// <summary>
        /// Convenience method which returns whether the AsyncWorkQueue is currently empty.
        /// </summary>
        public bool IsEmpty()
        {
            lock (_workQueueLock)
            {
                return _workQueue.IsEmpty;
            }
        }

        private void CleanUp()
        {
            lock (_workQueueLock)
            {
                LogIfEnabled($"Cleaning up {_workQueue?.Count} work items");
 
                while (_workQueue.TryDequeue(out var itemToClear))
                {
                    itemToClear.NotificationSource.TrySetResult(false);
                }

                // The change flag is discarded, so cleanup raises no BusyChanged.
                SetBusy(false, out _);
            }
        }
        private readonly ConcurrentQueue<AsyncWorkItem> _workQueue = new ConcurrentQueue<AsyncWorkItem>();
        private readonly object _workQueueLock = new object();
        private readonly ICompositionHost _host;
        private bool _busy;
        private readonly IScheduledActivityManager _scheduledActivityManager;
        private bool _asyncWorkQueueLoggingEnabled;
        private string _asyncWorkQueueLoggingPrefix;
        private CancellationToken _shutdownToken;
        private static readonly Lazy<CoreEventLog> _asyncWorkQueueLog = new Lazy<CoreEventLog>(() =>
            Log.Global.AddChildLog("AsyncWorkQueue"));

        /// <summary>
        /// Pairs the work delegate with the completion source its caller awaits.
        /// </summary>
        private class AsyncWorkItem
        {
            public AsyncWorkItem(Func<Task> work, TaskCompletionSource<bool> notificationSource, string description)
            {
                Work = work;
                NotificationSource = notificationSource;
                Description = description;
            }

            public Func<Task> Work { get; }

            public TaskCompletionSource<bool> NotificationSource { get; }

            private string Description { get; }

            public override string ToString()
            {
                // Used in log lines. When no description was passed, the delegate's own ToString
                // is used.
                return Description ?? Work.ToString();
            }
        }
    }
}
