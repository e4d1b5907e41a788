using System;
using System.Collections.Concurrent;
using System.Runtime.ExceptionServices;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Core;

namespace NationalInstruments.CBSCommon
{
    /// <summary>
    /// Provides a an async work queue whose work can be condensed to reduce redundant work
    /// amongst queued work items. Only one work item will run at a time.
    /// </summary>
    public class CondensingAsyncWorkQueue
    {
        private readonly ConcurrentQueue<CondensableAsyncWorkItem> _workQueue = new ConcurrentQueue<CondensableAsyncWorkItem>();
        private readonly object _workQueueLock = new object();
        private readonly ICompositionHost _host;
        /// <summary>
        /// Guarded by _workQueueLock; true from the moment a caller kicks off work until a
        /// finishing item finds the queue empty or CleanUp runs.
        /// </summary>
        private bool _workInProgress;
        private readonly IScheduledActivityManager _scheduledActivityManager;

        private class CondensableAsyncWorkItem
        {
            public CondensableAsyncWorkItem(ICondensableAction work, TaskCompletionSource<bool> notificationSource)
            {
                Work = work;
                NotificationSource = notificationSource;
            }

            public ICondensableAction Work { get; }
            public TaskCompletionSource<bool> NotificationSource { get; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CondensingAsyncWorkQueue"/> class.
        /// </summary>
        /// <param name="host">The composition host to use for scheduling work.</param>
        public CondensingAsyncWorkQueue(ICompositionHost host)
        {
            _host = host;
            _scheduledActivityManager = _host.GetSharedExportedValue<IScheduledActivityManager>();
        }

        /// <summary>
        /// Queues a work item to run.
        /// </summary>
        /// <param name="workItem">The workItem to queue.</param>
        public async Task EnqueueWorkItemAsync(ICondensableAction workItem)
        {
            var completionSource = new TaskCompletionSource<bool>();
            var toEnqueue = new CondensableAsyncWorkItem(workItem, completionSource);
            var kickOffWork = false;

            // If there is already work in progress, attempt to condense the work item 
            // into the item at the front of the queue (most likely to be the item that is currently in progress.
            // Otherwise, just start work

            lock (_workQueueLock)
            {
                if (_workInProgress)
                {
                    // At most one item ever sits in the queue while work runs: every later request
                    // is condensed into it rather than queued behind it.
                    if (_workQueue.TryDequeue(out var firstItem))
                    {
                        // The running item is never in the queue, so new work merges into the
                        // waiting item and runs after the current one finishes.
                        firstItem.Work.Condense(workItem); //Condense new work into queued item.
                        _workQueue.Enqueue(firstItem); //Put item back into quue
                        // The caller then awaits the merged item's task, so its outcome, including
                        // any exception, is shared by all condensed callers.
                        completionSource = firstItem.NotificationSource; //first item will be notified of the outcome.
                    }
                    else
                    {
                        _workQueue.Enqueue(toEnqueue); //Queue work item as usual
                    }
                }
                else
                {
                    // The kicked-off item is not queued, which keeps it from being condensed into
                    // after it has started.
                    _workInProgress = true; // Don't queue item since we're kicking it off immediately.
                    kickOffWork = true;
                }
            }

            if (kickOffWork)
            {
                try
                {
                    await _scheduledActivityManager.RunActivityAsync(ActivityResourceAffinities.None, AsyncTaskPriorityToken.WorkerNormal,
                        "Execute work", () => ExecuteWorkItemAsync(toEnqueue));
                }
                catch (OperationCanceledException)
                {
                    CleanUp();
                    // Cancellation of scheduling completes with false and also cancels everything
                    // still queued.
                    completionSource.TrySetResult(false);
                }
            }

            // Completes true on success, false on cancellation, or throws the work item's
            // exception.
            await completionSource.Task;
        }

        // This private method will only be run one item at a time.  When it completes,
        // if there's work on the queue, it will schedule more running
        private async Task ExecuteWorkItemAsync(CondensableAsyncWorkItem item)
        {
            Exception exception = null;
            try
            {
                // Cancellation inside the work counts as success; other catchable exceptions are
                // passed to waiting callers instead of escaping.
                await item.Work.RunActionAsync();
            }
            catch (OperationCanceledException)
            {
            }
            catch (Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
            {
                exception = e;
            }

            CondensableAsyncWorkItem nextWorkItem = null;
            // The next item is taken under the lock before results are set, so a caller woken by
            // SetResult cannot start a second concurrent run.
            lock (_workQueueLock)
            {
                if (_workQueue.IsEmpty)
                {
                    _workInProgress = false;
                }
                else
                {
                    _workQueue.TryDequeue(out nextWorkItem);
                }
            }

            if (exception == null)
            {
                item.NotificationSource.SetResult(true); //Notify external people that we're done
            }
            else
            {
                item.NotificationSource.SetException(exception);
            }

            if (nextWorkItem != null)
            {
                try
                {
                    // Not awaited so this item's activity finishes; the next item then runs as its
                    // own scheduled activity.
                    _scheduledActivityManager
                        .RunActivityAsync(ActivityResourceAffinities.None, AsyncTaskPriorityToken.WorkerNormal,
                            "run condensed work", () => ExecuteWorkItemAsync(nextWorkItem))
                        .ContinueWith(t =>
                        {
                            if (t.IsCanceled || t.Exception?.InnerException is OperationCanceledException)
                            {
                                CleanUp();
                                nextWorkItem.NotificationSource.TrySetResult(false);
                            }
                            else
                            {
                                t.IgnoreAwait();
                            }
                        }, TaskScheduler.Default).IgnoreAwait();
                }
                catch (OperationCanceledException)
                {
                    CleanUp();
                    nextWorkItem.NotificationSource.TrySetResult(false);
                }
            }
        }

        private void CleanUp()
        {
            lock (_workQueueLock)
            {
                while (_workQueue.TryDequeue(out var itemToCancel))
                {
                    // Queued callers get false, the same outcome as a cancelled scheduling.
                    itemToCancel.NotificationSource.TrySetResult(false);
                }

                _workInProgress = false;
            }
        }
    }
}
