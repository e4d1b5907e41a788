using System;
using System.Runtime.CompilerServices;
using System.Security;
using System.Threading;
using System.Threading.Tasks;

namespace NationalInstruments.Core
{
    /// <summary>
    /// This awaiter class is used by the compiler to handle the awaiting of Task with affinity specified in the contineuation.
    /// </summary>
    public sealed class LateAffinityActivityAwaiter : VoidActivityAwaiter
    {
        private static readonly ActivityAwaiter.SynchronousTaskScheduler _synchronousScheduler = new ActivityAwaiter.SynchronousTaskScheduler();

        internal LateAffinityActivityAwaiter(Task task, IScheduledActivityManager activityManager,
            AsyncTaskPriorityToken priority, bool forceYield, [CallerMemberName] string description = "") :
            base(task, activityManager, ActivityResourceAffinities.None, priority, forceYield, description)
        {
            // This type check also rejects a null task, since null is never an instance of the
            // type.
            if (!(task is Task<ActivityResourceAffinities>))
                throw new ArgumentException("Late affinity awaiter API requires non-null task that returns desired continuation affinity.");
        }

        protected override bool CurrentThreadCanContinue
        {
            get
            {
                // A canceled or faulted task has no affinity to read, so the continuation runs
                // here and rethrows the captured exception.
                if (Task.IsCanceled || Task.IsFaulted)
                    return true;
                return base.CurrentThreadCanContinue;
            }
        }

        protected override ActivityResourceAffinities ActivityAffinity
        {
            get
            {
                Log.Assert(2600822585u,
                    Task.IsCompleted, "LateAffinity awaiter cannot access affinity until task is completed.");

                // Reading affinity first lets OnGetResult throw any exception already captured,
                // before Result is touched.
                OnGetResult();
                try
                {
                    // Result blocks only if the task is incomplete, which the assert above rules
                    // out.
                    return ((Task<ActivityResourceAffinities>)Task).Result;
                }
                catch (AggregateException)
                {
                    // If the result was an exception we want to report it in the awaiter context. We will rethrow from there.
                    //The base activity awaiter class will handle this.
                    CaptureExceptionInfoForCancelOrFault(Task);
                }
                // The exception captured in the catch is rethrown by this call, so the throw below
                // is not expected to be reached.
                OnGetResult();

                throw new InvalidOperationException("Should never get here; OnGetResult should have already thrown.");
            }
        }

        [SecurityCritical]
        public override void UnsafeOnCompleted(Action continuation)
        {
            // The scheduler is captured before ContinueWith because TaskScheduler.Current inside
            // the continuation would be the synchronous scheduler.
            var scheduler = TaskScheduler.Current;
            Task.ContinueWith(
                (t) =>
                {
                    CaptureExceptionInfoForCancelOrFault(t);

                    if (CurrentThreadCanContinue)
                    {
                        // if the task completed asynchronously, first check the affinity of the code being awaited. If
                        // it doesn't already have an affinity of the UI thread, it shouldn't start running on the UI thread.
                        var ts = SafeGetActivityAffinity() != ActivityResourceAffinities.UIThread
                            ? TaskScheduler.Default
                            : scheduler;
                        // RunSynchronously on the chosen scheduler keeps the continuation on this
                        // thread while making that scheduler current for the code it runs.
                        new Task(continuation).RunSynchronously(ts);
                    }
                    else
                        ScheduleContinuation(continuation, Description);
                },
                CancellationToken.None,
                TaskContinuationOptions.ExecuteSynchronously,
                _synchronousScheduler);
        }
    }
}
