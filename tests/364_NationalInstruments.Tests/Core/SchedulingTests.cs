/*
 * Exercises the scheduling layer by driving each piece directly and checking what comes out. The
 * plain and blocking priority queues are filled and drained. Schedulers are taken from the shared
 * manager, and the thread each runs on is inspected. Completed and faulted tasks are awaited
 * through ContinueOn. The task helpers are given faulted, cancelled and unfinished tasks. Two
 * tests touch process-wide state: the shared scheduler manager and Log.Global.ErrorReported. Each
 * releases what it takes before it returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Threading;
using Xunit;

namespace NationalInstruments.Core.Tests
{
    /// <summary>
    /// The scheduling types: the priority queues the worker threads take their work from, the prioritized task
    /// schedulers, the awaiters that move a continuation onto an activity, and the task helpers.
    /// </summary>
    public class SchedulingTests
    {
        /// <summary>
        /// Runs each activity it is given on the thread pool, as the activity manager runs background work; it
        /// records the activities so that a test can see their affinity and priority.
        /// </summary>
        private sealed class PoolActivityManager : IScheduledActivityManager
        {
            /// <summary>
            /// Locked in RunActivityAsync because activities may be added from pool threads while
            /// the test thread reads the list after an await.
            /// </summary>
            public List<ScheduledActivity> Run { get; } = new List<ScheduledActivity>();

            /// <summary>
            /// The continuation test flips this between checks, which changes whether a UIThread or
            /// a None affinity counts as already being on the right thread.
            /// </summary>
            public bool IsUIThread { get; set; }

            public IEnumerable<ScheduledActivity> Activities => Run;

            /// <summary>
            /// Fixed at false so the manager always reports itself as running and never deferring.
            /// </summary>
            public bool Deferring => false;

            public bool IsShuttingDown => false;

            public event EventHandler<DeferringChangedEventArgs> DeferringChanged;

            /// <summary>
            /// Records the activity before starting it, so a test that awaits the continuation can
            /// read the activity afterwards. Task.Run unwraps the Task from DoWorkAsync, so the
            /// returned task finishes only when the activity's work does.
            /// </summary>
            public Task RunActivityAsync(ScheduledActivity activity)
            {
                lock (Run)
                {
                    Run.Add(activity);
                }
                return Task.Run(() => activity.DoWorkAsync());
            }

            /// <summary>
            /// Each of the remaining members throws NotSupportedException, which fails any test
            /// whose path reaches it.
            /// </summary>
            public bool Enqueue(ScheduledActivity activity) => throw new NotSupportedException();

            public Task<TResult> RunActivityAsync<TResult>(ScheduledActivity<TResult> activity) => throw new NotSupportedException();

            public Task ForkActivityAsync(ScheduledActivity activity) => throw new NotSupportedException();

            public Task YieldWithPriorityAsync(AsyncTaskPriority priority, bool alwaysYield) => throw new NotSupportedException();

            public Task YieldToUserInputAsync(AsyncTaskPriority priority) => throw new NotSupportedException();

            public bool IncreaseActivityPriority(ScheduledActivity activity, AsyncTaskPriority priority) => throw new NotSupportedException();

            public void FlushActivities() => throw new NotSupportedException();

            public void FlushActivities(CancellationToken token) => throw new NotSupportedException();

            public void Shutdown() => throw new NotSupportedException();
        }

        [Fact]
        public void ThePriorityQueueServesTheHighestLevelFirstAndEachLevelInOrder()
        {
            var queue = new AsyncTaskPriorityQueue<string>();
            queue.Enqueue("low", AsyncTaskPriority.WorkerLow);
            queue.Enqueue("normal1", AsyncTaskPriority.WorkerNormal);
            queue.Enqueue("input", AsyncTaskPriority.DispatcherInput);
            queue.Enqueue("normal2", AsyncTaskPriority.WorkerNormal);
            queue.Enqueue("send", AsyncTaskPriority.DispatcherSend);
            queue.Enqueue("high", AsyncTaskPriority.WorkerHigh);

            // Every priority above WorkerHigh shares one level, served in the order it came.
            Assert.Equal("input", queue.Dequeue());
            // Once input is dequeued, send and high are still waiting, and their shared level is
            // reported as Priority8 rather than as either priority they were enqueued with.
            Assert.Equal(AsyncTaskPriority.Priority8, queue.HighestWaitingPriority);
            Assert.Equal(new[] { "send", "high" }, new[] { queue.Dequeue(), queue.Dequeue() });
            // Only the levels above the minimum are served when it is exclusive.
            Assert.Null(queue.Dequeue(AsyncTaskPriority.WorkerNormal, false));
            // With the inclusive flag, WorkerNormal itself qualifies, and normal1 is the older of
            // the two items at that level.
            Assert.Equal("normal1", queue.Dequeue(AsyncTaskPriority.WorkerNormal, true));

            Assert.True(queue.ChangePriority("low", AsyncTaskPriority.WorkerLow, AsyncTaskPriority.WorkerHigh));
            Assert.False(queue.ChangePriority("gone", AsyncTaskPriority.WorkerLow, AsyncTaskPriority.WorkerHigh));
            // At this point normal2 waits at WorkerNormal and low at WorkerHigh, so low is served
            // next even though it was enqueued first.
            Assert.Equal(AsyncTaskPriority.WorkerHigh, queue.HighestWaitingPriority);
            Assert.Equal("low", queue.Dequeue());

            // normal2 is now in the queue twice, at WorkerNormal and at WorkerHigh. Remove takes
            // out one entry, which leaves a count of 1 and the other copy still to be served.
            queue.Enqueue("normal2", AsyncTaskPriority.WorkerHigh);
            Assert.True(queue.Remove("normal2"));
            Assert.Equal(1, queue.Count);
            Assert.Equal("normal2", queue.Dequeue());
            // An empty queue reports Priority0 as its highest waiting priority.
            Assert.Equal(AsyncTaskPriority.Priority0, queue.HighestWaitingPriority);
            Assert.Equal(0, queue.Count);
        }

        [Fact]
        public void AHighPriorityWaiterIgnoresLowPriorityWorkUntilHighPriorityWorkArrives()
        {
            using (var queue = new BlockingAsyncTaskPriorityQueue<string>())
            {
                queue.Enqueue("background", AsyncTaskPriority.WorkerLow);
                // Only a WorkerLow item is queued, so a wait limited to high priority can only end
                // when the 200 ms token cancels it.
                using (var timeout = new CancellationTokenSource(200))
                {
                    Assert.ThrowsAny<OperationCanceledException>(() => queue.BlockingDequeue(true, timeout.Token, null));
                }

                // The waiter may start before or after urgent is enqueued; either way, the
                // WorkerHigh item is what it returns.
                var high = Task.Run(() => queue.BlockingDequeue(true, CancellationToken.None, null));
                queue.Enqueue("urgent", AsyncTaskPriority.WorkerHigh);
                Assert.Equal("urgent", high.Result);
                string taken = null;
                // This wait is not limited to high priority, so it takes the WorkerLow item that
                // both earlier waits left behind. The callback receives that item before
                // BlockingDequeue returns.
                Assert.Equal("background", queue.BlockingDequeue(false, CancellationToken.None, value => taken = value));
                Assert.Equal("background", taken);
            }
        }

        [Fact]
        public async Task SchedulersRunTheirTasksAtTheirPriorityAndShareOneManagerUntilTheLastIsReleased()
        {
            var first = new TaskSchedulerManager();
            var second = new TaskSchedulerManager();
            try
            {
                // Both wrappers hand out the same manager instance.
                Assert.Same(first.Manager, second.Manager);
                var source = new object();
                var pooled = first.Manager.GetTaskScheduler(AsyncTaskPriority.WorkerHigh, source, "pooled");
                // These values are read inside the task, so they describe the pool thread the
                // scheduler picked, not the test thread.
                var seen = await Task.Factory.StartNew(
                    () => (PrioritizedTaskSchedulerManager.CurrentThreadAsyncPriority.Priority, PrioritizedTaskSchedulerManager.IsCurrentThreadAWorkerThread, PrioritizedTaskSchedulerManager.CurrentThreadTaskSource),
                    CancellationToken.None, TaskCreationOptions.None, pooled);
                Assert.Equal((AsyncTaskPriority.WorkerHigh, true, source), seen);
                first.Manager.ReleaseTaskScheduler(pooled);

                // The overload with the extra true argument asks for a thread-consuming scheduler,
                // which runs its work on a dedicated thread named after the given description.
                var consuming = first.Manager.GetTaskScheduler(AsyncTaskPriority.WorkerLow, true, null, "long job");
                Assert.True(consuming.IsThreadConsuming);
                var threadName = await Task.Factory.StartNew(() => Thread.CurrentThread.Name, CancellationToken.None, TaskCreationOptions.None, consuming);
                Assert.Equal("Thread consuming scheduler thread: long job", threadName);
                first.Manager.ReleaseTaskScheduler(consuming);

                // Disposing first while second is still alive keeps that same manager active.
                first.Dispose();
                Assert.Same(second.Manager, PrioritizedTaskSchedulerManager.ActiveManager);
            }
            finally
            {
                // The finally disposes both wrappers on every path. On the normal path this is the
                // second Dispose of first.
                first.Dispose();
                second.Dispose();
            }
            // With both wrappers disposed, no manager is active, and reading ActiveManager throws.
            Assert.Throws<InvalidOperationException>(() => PrioritizedTaskSchedulerManager.ActiveManager);
        }

        [Fact]
        public async Task AContinuationRunsInlineOnlyWhereItsAffinityAndPriorityAllowUnlessItIsForcedToYield()
        {
            var manager = new PoolActivityManager();
            var done = Task.CompletedTask;
            // The test thread's own priority is passed in, so priority alone never forces a move
            // in the checks that follow.
            var current = PrioritizedTaskSchedulerManager.CurrentThreadAsyncPriority;

            Assert.True(done.ContinueOn(manager, ActivityResourceAffinities.None, current, ContinuationOptions.None).GetAwaiter().IsCompleted);
            Assert.False(done.ContinueOn(manager, ActivityResourceAffinities.None, current, ContinuationOptions.ForceYield).GetAwaiter().IsCompleted);
            Assert.False(done.ContinueOn(manager, ActivityResourceAffinities.UIThread, current, ContinuationOptions.None).GetAwaiter().IsCompleted);
            manager.IsUIThread = true;
            Assert.True(done.ContinueOn(manager, ActivityResourceAffinities.UIThread, current, ContinuationOptions.None).GetAwaiter().IsCompleted);
            // With the manager on the UI thread, a None affinity no longer matches, so the
            // continuation must move.
            Assert.False(done.ContinueOn(manager, ActivityResourceAffinities.None, current, ContinuationOptions.None).GetAwaiter().IsCompleted);

            // A yield goes through an activity of the affinity and priority asked for.
            await done.ContinueOn(manager, ActivityResourceAffinities.ThreadConsumingBackground, AsyncTaskPriority.WorkerHigh, ContinuationOptions.ForceYield);
            // Exactly one activity is recorded. Building awaiters and reading IsCompleted started
            // no activities; only the awaited yield did.
            var activity = Assert.Single(manager.Run);
            Assert.Equal(ActivityResourceAffinities.ThreadConsumingBackground, activity.ResourceAffinities);
            Assert.Equal(AsyncTaskPriority.WorkerHigh, activity.Priority.Priority);

            // The fault of the task awaited comes back in its own type after the continuation moved.
            var faulted = Task.FromException(new FormatException("bad"));
            await Assert.ThrowsAsync<FormatException>(async () => await faulted.ContinueOn(manager, ActivityResourceAffinities.None, AsyncTaskPriority.WorkerLow, ContinuationOptions.None));
            Assert.Equal(2, manager.Run.Count);
        }

        [Fact]
        public void TaskHelpersRethrowTheOriginalExceptionAndReportLaterFaultsButNotCancellations()
        {
            // An already faulted task makes IgnoreAwait throw at once, with the original exception
            // type rather than an AggregateException.
            Assert.Throws<FormatException>(() => Task.FromException(new FormatException()).IgnoreAwait());
            Assert.Throws<InvalidOperationException>(() => new TaskCompletionSource<int>().Task.GetImmediateResult());
            Assert.Equal(3, Task.FromResult(3).GetImmediateResult());
            Assert.Throws<FormatException>(() => Task.FromException<int>(new FormatException()).SynchronouslyWait());
            Assert.Throws<FormatException>(() => new AggregateException(new AggregateException(new FormatException())).UnwrapAndThrowException());

            var reported = new List<Exception>();
            // Locked because a report may arrive on whichever thread completes the task.
            EventHandler<ErrorReportedEventArgs> onError = (sender, e) =>
            {
                lock (reported)
                {
                    reported.Add(e.Exception);
                }
            };
            Log.Global.ErrorReported += onError;
            try
            {
                var fault = new TaskCompletionSource<bool>();
                var cancel = new TaskCompletionSource<bool>();
                // Both tasks are still pending, so these calls return without throwing. Their
                // outcomes are handled once the tasks complete.
                fault.Task.IgnoreAwait();
                cancel.Task.IgnoreAwait();
                var failure = new FormatException("later");
                fault.SetException(failure);
                cancel.SetCanceled();
                // No wait separates SetException and SetCanceled from these checks, so the test
                // relies on the report arriving before those calls return.
                lock (reported)
                {
                    Assert.Contains(failure, reported);
                    Assert.DoesNotContain(reported, exception => exception is OperationCanceledException);
                }
            }
            finally
            {
                // Unsubscribing keeps the handler on the global log from outliving the test.
                Log.Global.ErrorReported -= onError;
            }
        }

        [Fact]
        public void EachDispatcherTierConvertsToItsDispatcherPriorityAndBack()
        {
            // The foreach casts each int from 0 to 9 to an AsyncTaskPriority, which covers each of
            // the ten values in turn.
            foreach (AsyncTaskPriority priority in Enumerable.Range(0, 10))
            {
                Assert.Equal(priority, priority.ToDispatcherPriority().ToAsyncTaskPriority());
            }
            Assert.Equal(DispatcherPriority.Input, AsyncTaskPriority.DispatcherInput.ToDispatcherPriority());
            // DispatcherPriority.Inactive has no tier of its own and maps to Priority0.
            Assert.Equal(AsyncTaskPriority.Priority0, DispatcherPriority.Inactive.ToAsyncTaskPriority());
        }
    }
}
