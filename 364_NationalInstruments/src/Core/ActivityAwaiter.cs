using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Runtime.ExceptionServices;
using Microsoft.Win32.SafeHandles;
using System.ComponentModel;
using System.Security;
using System.Runtime.CompilerServices;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Awaiter that handles <see cref="AsyncTaskPriority"/> and <see cref="ActivityResourceAffinities"/> when the compiler generates
    /// code for awaited async IO.
    /// </summary>
    /// <typeparam name="T">Type of task value.</typeparam>
    public class ActivityAwaiter<T> : ActivityAwaiter
    {
        readonly ActivityResourceAffinities _affinities;

        internal ActivityAwaiter(Task task, IScheduledActivityManager activityManager,
            ActivityResourceAffinities affinities, AsyncTaskPriorityToken priority, bool forceYield,
            [CallerMemberName] string description = "")
            : base(task, activityManager, priority, forceYield, description)
        {
            _affinities = affinities;
        }

        #region Protected Members

        /// <summary>
        /// Affinity is fixed at construction; the late-affinity subclass overrides this to read it
        /// from the task result.
        /// </summary>
        protected override ActivityResourceAffinities ActivityAffinity => _affinities;
        #endregion

        /// <summary>
        /// Blocks the calling thread until the asynchronous task is complete, then will return
        /// the task's resulting value.
        /// </summary>
        /// <returns>That task's resulting value.</returns>
        public virtual T GetResult()
        {
            // OnGetResult runs first so a captured exception is rethrown with its original stack
            // instead of being wrapped in an AggregateException by Result.
            OnGetResult();
            // The cast throws InvalidCastException if the awaiter was built over a task that is
            // not a Task of T.
            return ((Task<T>)Task).Result;
        }
    }

    /// <summary>
    /// An awaiter class that is used by teh compiler to handle awaiting of Task with affinity specified in the continuation.
    /// <para>When an API is declared as <code>async Task&lt;Tuple&lt;ActivityResourceAffinities, TResult&gt;&gt; APIMethod()</code>
    /// then the compiler will generated code that will compile if you call <code>await APIMethod()</code> but will throw an
    /// exception at run time. To use this code path you must call
    /// <code>await APIMethod().ConfigureContinuation(ConfigureAwaitOptions.LateSetActivityAffinity)</code>.</para>
    /// </summary>
    /// <typeparam name="T">Type of task value.</typeparam>
    public sealed class LateAffinityActivityAwaiter<T> : ActivityAwaiter<T>
    {
        private static readonly ActivityAwaiter.SynchronousTaskScheduler _synchronousScheduler = new ActivityAwaiter.SynchronousTaskScheduler();

        #region Constructors

        internal LateAffinityActivityAwaiter(Task task, IScheduledActivityManager activityManager,
            AsyncTaskPriorityToken priority, bool forceYield, [CallerMemberName] string description = "")
            : base(task, activityManager, ActivityResourceAffinities.None, priority, forceYield, description)
        {
            // A plain Task of T is rejected here even though it would compile when awaited
            // directly.
            if (!(task is Task<Tuple<ActivityResourceAffinities, T>>))
                throw new ArgumentException("Late affinity awaiter API requires non-null task that returns desired continuation affinity.");
        }

        #endregion

        #region Protected Members

        protected override bool CurrentThreadCanContinue
        {
            get
            {
                if (Task.IsCanceled || Task.IsFaulted)
                    return true;
                return base.CurrentThreadCanContinue;
            }
        }

        protected override ActivityResourceAffinities ActivityAffinity
        {
            get
            {
                Log.Assert(3394666434u,
                    Task.IsCompleted, "LateAffinity awaiter cannot access affinity until task is completed.");

                OnGetResult();
                try
                {
                    // Item1 is the affinity; Item2 is the value returned by GetResult.
                    return ((Task<Tuple<ActivityResourceAffinities, T>>)Task).Result.Item1;
                }
                catch (AggregateException)
                {
                    // If the result was an exception we want to report it in the awaiter context. We will rethrow from there.
                    //The base activity awaiter class will handle this.
                    CaptureExceptionInfoForCancelOrFault(Task);
                }
                OnGetResult();

                throw new InvalidOperationException("Should never get here; OnGetResult should have already thrown.");
            }
        }

        #endregion

        #region IAwaiter Members

        /// <summary>
        /// Blocks the calling thread until the asynchronous task that was passed into the awaiter and after that will return
        /// the task's resulting value.
        /// </summary>
        /// <returns>That task's resulting value.</returns>
        public override T GetResult()
        {
            OnGetResult();
            return ((Task<Tuple<ActivityResourceAffinities, T>>)Task).Result.Item2;
        }

        [SecurityCritical]
        public override void UnsafeOnCompleted(Action continuation)
        {
            // Captured now, because inside the continuation the current scheduler is the
            // synchronous one given to ContinueWith.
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
                        new Task(continuation).RunSynchronously(ts);
                    }
                    else
                        ScheduleContinuation(continuation, Description);
                },
                CancellationToken.None,
                TaskContinuationOptions.ExecuteSynchronously,
                _synchronousScheduler);
        }

        #endregion
    }
}
