using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Security;
using System.Threading;
using System.Threading.Tasks;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Allows awaiting a task in an async method.  This type should be returned only in very specialized circumstances.
    /// Avoid doing that.
    /// </summary>
    public abstract class ActivityAwaiter : ICriticalNotifyCompletion
    {
        private readonly Task _task;
        private readonly bool _forceYield;
        private readonly IScheduledActivityManager _activityManager;
        private readonly AsyncTaskPriorityToken _priority;
        private readonly string _description;

        /// <summary>
        /// Returns the resource affinity to use for this await.
        /// </summary>
        protected abstract ActivityResourceAffinities ActivityAffinity { get; }

        /// <summary>
        /// Constructs the activity await using the specified task, activity manager, priority and yield flag.
        /// </summary>
        /// <param name="task">A <see cref="Task"/> to await.  This may be <c>null</c>.</param>
        /// <param name="activityManager">The activity manager used to create proper continuations for the current task.</param>
        /// <param name="priority">The priority to use for the backing task.</param>
        /// <param name="forceYield">Whether to force yield at all costs (so the done task actually goes onto the activity managed queue).</param>
        /// <param name="description">Descriptive text for tracing.</param>
        protected ActivityAwaiter(Task task, IScheduledActivityManager activityManager, AsyncTaskPriorityToken priority, bool forceYield, [CallerMemberName]string description = "")
        {
            _task = task;
            _priority = priority;
            _forceYield = forceYield;
            _activityManager = activityManager;
            _description = description;
        }

        /// <summary>
        /// When the base type is called with a faulted task it captures specific exception information
        /// related to the underlying task and passes it here.
        /// </summary>
        protected ExceptionDispatchInfo TaskExceptionInfo { get; set; }

        /// <summary>
        /// Gets the task that is being awaited.
        /// </summary>
        protected Task Task
        {
            get { return _task; }
        }

        /// <summary>
        /// Forces the awaiter to schedule activities for completions even if the
        /// underlying task causing the effect has already executed to completion.
        /// </summary>
        protected bool ForceYield
        {
            get
            {
                return _forceYield;
            }
        }

        /// <summary>
        /// Determines whether the current thread can continue executing based on whatever
        /// condition is enforced in the derivied type.
        /// </summary>
        public bool IsCompleted
        {
            get
            {
                return CurrentThreadCanContinue;
            }
        }

        /// <summary>
        /// Schedules the provided continuation on the appropriate thread (UI or background) based on
        /// the current affinity.
        /// This method does not propagate the call-stack and is user-code compatible.
        /// </summary>
        /// <param name="continuation">The continuation to execute later.</param>
        public void OnCompleted(Action continuation)
        {
            // Only the critical path is supported; the compiler-generated state machine calls
            // UnsafeOnCompleted for an ICriticalNotifyCompletion awaiter, so this is never reached
            // by await.
            throw new InvalidOperationException("Low trust completion is not supported.");
        }

        /// <summary>
        /// Schedules the provided continuation on the appropriate thread (UI or background) based on
        /// the current affinity.
        /// This method propagates the call-stack and is user-code incompatible.
        /// </summary>
        /// <param name="continuation">The continuation to execute later.</param>
        [SecurityCritical]
        public void UnsafeOnCompleted(Action continuation)
        {
            if (_task != null)
            {
                // The fault or cancellation is recorded before scheduling, so GetResult on the
                // resumed thread rethrows it with its original stack instead of reading Result.
                _task.ContinueWith(t =>
                                   {
                                       CaptureExceptionInfoForCancelOrFault(t);
                                       ScheduleContinuation(continuation, _description);
                                   });
            }
            else
            {
                // With no task there is nothing to wait for; the continuation is only moved onto
                // the thread and priority the affinity asks for.
                ScheduleContinuation(continuation, _description);
            }
        }

        /// <summary>
        /// Captures the exception information if the provided task is faulted or canceled without
        /// throwing OperationCanceledException or any other exception.
        /// </summary>
        /// <param name="task"></param>
        protected void CaptureExceptionInfoForCancelOrFault(Task task)
        {
            // A task that ran to completion leaves TaskExceptionInfo untouched, so a cancellation
            // captured earlier by the activity is not overwritten.
            if (task.IsCanceled || task.IsFaulted)
            {
                try
                {
                    var awaiter = task.GetAwaiter();
                    // GetResult unwraps the single inner exception, giving
                    // OperationCanceledException for a canceled task instead of an
                    // AggregateException.
                    awaiter.GetResult();
                }
                catch (Exception e) when (!(e is ThreadAbortException))
                {
                    TaskExceptionInfo = ExceptionDispatchInfo.Capture(e);
                }
            }
        }

        /// <summary>
        /// Schedules the continuation to occur after a <see cref="ScheduledActivity"/> has been completed, always running the continuation.
        /// </summary>
        /// <param name="continuation">The action to execute when the activity is finished.</param>
        /// <param name="description">A description of the typed-away method.</param>
        protected virtual void ScheduleContinuation(Action continuation, string description)
        {
            // Locking on the awaiter serialises scheduling against other calls that write
            // TaskExceptionInfo on the same instance.
            lock (this)
            {
                var wasExceptionThrown = false;
                AsyncContinuationActivity activity = null;
                try
                {
                    activity = new AsyncContinuationActivity(this, continuation, description);
                    AsyncHelpers.IgnoreAwait(_activityManager.RunActivityAsync(activity)); // intentionally bypass the awaitable
                }
                catch (Exception e) when (!(e is ThreadAbortException))
                {
                    wasExceptionThrown = true;
                    TaskExceptionInfo = ExceptionDispatchInfo.Capture(e);
                }
                // The continuation is run inline only when scheduling itself threw, so the
                // awaiting method still resumes and sees that exception rather than hanging
                // forever.
                if ((TaskExceptionInfo != null) && wasExceptionThrown)
                {
                    // Going through the activity keeps its run-once flag, so a later OnDoWorkAsync
                    // or OnCancelling cannot run the continuation a second time.
                    if (activity != null)
                        activity.ExecuteContinuationIfNecessary();
                    else
                        continuation();
                }
            }
        }

        /// <summary>
        /// On get result is called by all await getresult implementations.
        /// </summary>
        protected void OnGetResult()
        {
            // A captured exception wins over the completion check, so a fault or cancellation
            // surfaces even when the task is still pending.
            if (TaskExceptionInfo != null)
            {
                TaskExceptionInfo.Throw();
            }

            if (_task != null)
            {
                // Reaching GetResult before the task finished means the state machine resumed too
                // early; this throws instead of blocking on Result.
                if (!_task.IsCompleted)
                {
                    throw new InvalidOperationException("The task has not yet completed");
                }
            }
        }

        private bool CurrentThreadMatchesPriority
        {
            get
            {
                // Only the Priority values are compared, not the token objects, so distinct tokens
                // with the same level count as a match.
                return _priority.Priority == PrioritizedTaskSchedulerManager.CurrentThreadAsyncPriority.Priority;
            }
        }

        /// <summary>
        /// Determines whether the any work needs to be done after the await given the current thread.
        /// </summary>
        protected virtual bool CurrentThreadCanContinue
        {
            get
            {
                if ((_task != null) && !_task.IsCompleted)
                {
                    return false;
                }
                // Checked after completion so a forced yield still waits for the task, then always
                // goes through the activity queue even on a matching thread.
                if (_forceYield)
                {
                    return false;
                }
                var currentAffinity = ActivityAffinity;
                if (_activityManager.IsUIThread)
                {
                    // On the UI thread only a UI affinity may continue inline; None or background
                    // work is pushed off it.
                    return currentAffinity == ActivityResourceAffinities.UIThread;  
                }
                // Off the UI thread, None and ThreadConsumingBackground continue inline only at
                // the caller's current priority; any other affinity is rescheduled.
                return (currentAffinity == ActivityResourceAffinities.None || currentAffinity == ActivityResourceAffinities.ThreadConsumingBackground) && CurrentThreadMatchesPriority;
            }
        }

        // This class is here because of the need to be able to account for cancellation.
        private class AsyncContinuationActivity : ScheduledActivity
        {
            private readonly Action _continuation;
            private readonly ActivityAwaiter _awaiter;
            private bool _executedContinuation;

            public AsyncContinuationActivity(ActivityAwaiter awaiter, Action continuation, string description)
                : base(awaiter.ActivityAffinity, awaiter._priority, description)
            {
                _awaiter = awaiter;
                _continuation = continuation;
            }

            public void ExecuteContinuationIfNecessary()
            {
                ExecuteContinuationIfNecessary(false);
            }

            public override bool IsValid()
            {
                return true;
            }

            protected override Task<bool> OnDoWorkAsync()
            {
                ExecuteContinuationIfNecessary();
                return AsyncHelpers.TrueCompletedTask;
            }

            protected override void OnCancelling()
            {
                ExecuteContinuationIfNecessary(true);
                base.OnCancelling();
            }

            /// <summary>
            /// Called from both normal execution and cancellation; double-checked locking on the
            /// continuation delegate ensures it runs exactly once whichever happens first.
            /// </summary>
            private void ExecuteContinuationIfNecessary(bool generateCancellationException)
            {
                var started = false;
                if (!_executedContinuation)
                {
                    lock (_continuation)
                    {
                        if (!_executedContinuation)
                        {
                            // Cancellation only fabricates an OperationCanceledException when no
                            // real exception was captured, so an earlier fault keeps precedence.
                            if (generateCancellationException && _awaiter.TaskExceptionInfo == null)
                            {
                                try
                                {
                                    // Thrown and caught so the captured exception carries a stack
                                    // trace when rethrown from GetResult.
                                    throw new OperationCanceledException();
                                }
                                catch (OperationCanceledException ex)
                                {
                                    _awaiter.TaskExceptionInfo = ExceptionDispatchInfo.Capture(ex);
                                }
                            }
                            _executedContinuation = true;
                            started = true;
                        }
                    }
                    // Invoked outside the lock so a long or re-entrant continuation does not hold
                    // it.
                    if (started)
                        _continuation();
                }
            }
        }
    }

    /// <summary>
    /// An awaiter for void methods.  
    /// </summary>
    public class VoidActivityAwaiter : ActivityAwaiter
    {
        private readonly ActivityResourceAffinities _affinities;

        internal VoidActivityAwaiter(Task task, IScheduledActivityManager activityManager, ActivityResourceAffinities affinities, AsyncTaskPriorityToken priority, bool forceYield, [CallerMemberName]string description = "")
            : base(task, activityManager, priority, forceYield, description)
        {
            _affinities = affinities;
        }

        /// <summary>
        /// Gets the result of a void-awaited method that does not return a value.
        /// </summary>
        public void GetResult()
        {
            OnGetResult();
        }

        /// <summary>
        /// Returns the desired activity affinity for this awaiter.  For the base-type this is the resource affinities
        /// </summary>
        protected override ActivityResourceAffinities ActivityAffinity
        {
            get { return _affinities; }
        }
    }

    /// <summary>
    /// An awaiter for a void async methods that supports late affinity selection.  These can only await a Task that returns
    /// a Task&lt;ActivityResourceAffinities&gt; type as their underlying task, and the final affinity is used to determine where the user
    /// code will resume.
    /// </summary>
    public sealed class LateAffinityActivityAwaiter : VoidActivityAwaiter
    {
        internal LateAffinityActivityAwaiter(Task task,
                                           IScheduledActivityManager activityManager,
                                           AsyncTaskPriorityToken priority, bool forceYield,
                                             [CallerMemberName]string description = "")
            : base(task, activityManager, ActivityResourceAffinities.None, priority, forceYield, description)
        {
            // Late affinity needs the task's own result to pick the thread, so any other task
            // type, including null, is rejected up front.
            if (!(task is Task<ActivityResourceAffinities>))
            {
                throw new ArgumentException("Late affinity awaiter API requires non-null task that returns desired continuation affinity.");
            }
        }

        /// <summary>
        /// Returns true if the current thread is UI or MTA as appropriate to the underlying task.
        /// </summary>
        protected override bool CurrentThreadCanContinue
        {
            get
            {
                // A faulted or canceled task has no affinity to read, so the exception is captured
                // and the caller resumes inline, where GetResult rethrows it.
                if (Task.IsCanceled || Task.IsFaulted)
                {
                    CaptureExceptionInfoForCancelOrFault(Task);
                    return true;
                }
                return base.CurrentThreadCanContinue;
            }
        }

        /// <summary>
        /// Gets the activity affinity from the awaited task.
        /// </summary>
        protected override ActivityResourceAffinities ActivityAffinity
        {
            get
            {
                // Rethrows a captured exception or throws if the task is unfinished, so Result
                // below never blocks or wraps a fault in AggregateException.
                OnGetResult();
                return ((Task<ActivityResourceAffinities>)Task).Result;
            }
        }
    }

    /// <summary>
    /// An awaiter for results of a task with a known result type.
    /// </summary>
    /// <typeparam name="T">The type of result from the task.</typeparam>
    public class ActivityAwaiter<T> : ActivityAwaiter
    {
        // The affinity on the awaiter type is different for late affinity which lets us dynamically select
        // the affinity based on the type of object.
        private readonly ActivityResourceAffinities _affinities;

        internal ActivityAwaiter(Task task, IScheduledActivityManager activityManager, ActivityResourceAffinities affinities, AsyncTaskPriorityToken priority, bool forceYield, [CallerMemberName]string description = "")
            : base(task, activityManager, priority, forceYield, description)
        {
            _affinities = affinities;
        }

        /// <summary>
        /// Gets the result from the await.
        /// </summary>
        /// <returns>The result from the underlying task.</returns>
        public virtual T GetResult()
        {
            OnGetResult();
            // The cast requires the task to be a Task<T>; a non-generic task, which the
            // scheduler-specific factory accepts, fails here.
            return ((Task<T>)Task).Result;
        }

        /// <summary>
        /// The base activity affinity is just the declared affinities.
        /// </summary>
        protected override ActivityResourceAffinities ActivityAffinity
        {
            get { return _affinities; }
        }
    }

    /// <summary>
    /// An awaiter for a type with a generic result that captures information on late affinity awaiting.
    /// </summary>
    /// <typeparam name="T">The type of underlying result.</typeparam>
    public sealed class LateAffinityActivityAwaiter<T> : ActivityAwaiter<T>
    {
        internal LateAffinityActivityAwaiter(Task task, IScheduledActivityManager activityManager, AsyncTaskPriorityToken priority, bool forceYield, [CallerMemberName]string description = "")
            : base(task, activityManager, ActivityResourceAffinities.None, priority, forceYield, description)
        {
            // The tuple carries the continuation affinity in Item1 and the awaited value in Item2.
            if (!(task is Task<Tuple<ActivityResourceAffinities, T>>))
            {
                throw new ArgumentException("Late affinity awaiter API requires non-null task that returns desired continuation affinity.");
            }
        }

        /// <summary>
        /// Determines whether the current thread can continue based on the desired affinity (UI/MTA).
        /// </summary>
        protected override bool CurrentThreadCanContinue
        {
            get
            {
                // Same as the void late-affinity form: a failed task has no tuple, so continuation
                // happens inline and GetResult rethrows the captured exception.
                if (Task.IsCanceled || Task.IsFaulted)
                {
                    CaptureExceptionInfoForCancelOrFault(Task);
                    return true;
                }
                return base.CurrentThreadCanContinue;
            }
        }

        /// <summary>
        /// Returns a dynamically detected <see cref="ActivityResourceAffinities"/> affinity for the continuation.
        /// This value is only set (e.g. from activities) after the task is already complete, and throws <see cref="InvalidOperationException"/>
        /// if that's not the case.
        /// </summary>
        protected override ActivityResourceAffinities ActivityAffinity
        {
            get
            {
                OnGetResult();
                // Read only after completion; base CurrentThreadCanContinue checks completion
                // before reading this, so Result does not block there.
                return ((Task<Tuple<ActivityResourceAffinities, T>>)(Task)).Result.Item1;
            }
        }

        /// <summary>
        /// Gets the actual value of the result awaited in the async/await pattern.
        /// </summary>
        /// <returns>The completed task result from the await.</returns>
        public override T GetResult()
        {
            OnGetResult();
            return ((Task<Tuple<ActivityResourceAffinities, T>>)(Task)).Result.Item2;
        }
    }

    /// <summary>
    /// An awaiter that lets you specify a particular underlying scheduler to run continuations
    /// with.
    /// </summary>
    /// <typeparam name="T">The type of the underlying task's result.</typeparam>
    public sealed class ContinueOnSchedulerActivityAwaiter<T> : ActivityAwaiter<T>
    {
        private readonly TaskScheduler _scheduler;

        /// <summary>
        /// A null manager is passed, so this type must override both CurrentThreadCanContinue and
        /// ScheduleContinuation; the base versions dereference the manager.
        /// </summary>
        internal ContinueOnSchedulerActivityAwaiter(Task task, TaskScheduler scheduler, [CallerMemberName]string description = "")
            : base(task, null, ActivityResourceAffinities.None, AsyncTaskPriority.Normal, false, description)
        {
            _scheduler = scheduler;
        }

        /// <summary>
        /// Determine whether the current thread can continue based on whether or not the current scheduler on the thread
        /// is the scheduler associated with the awaited-upon task.
        /// </summary>
        protected override bool CurrentThreadCanContinue
        {
            get
            {
                if ((Task != null) && !Task.IsCompleted)
                {
                    return false;
                }
                if (ForceYield)
                {
                    return false;
                }

                // Compares by reference with the scheduler of the running task; continuation is
                // inline only when already running under that exact scheduler.
                return TaskScheduler.Current == _scheduler;
            }
        }

        /// <summary>
        /// Schedules a continuation on the awaited-upon task's scheduler.
        /// </summary>
        /// <param name="continuation">The action to schedule as a continuation.</param>
        /// <param name="description">Description text used when spawning the continuation.</param>
        protected override void ScheduleContinuation(Action continuation, string description)
        {
            lock (this)
            {
                var wasExceptionThrown = false;
                try
                {
                    // CancellationToken.None keeps the started task from being canceled before it
                    // runs, so the continuation is always attempted.
                    Task.Factory.StartNew(continuation, CancellationToken.None, TaskCreationOptions.None, _scheduler);
                    
                }
                catch (Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
                {
                    wasExceptionThrown = true;
                    TaskExceptionInfo = ExceptionDispatchInfo.Capture(e);
                }
                // If StartNew rejects the work the continuation runs inline so the awaiting method
                // resumes and GetResult rethrows that exception.
                if ((TaskExceptionInfo != null) && wasExceptionThrown)
                {
                    continuation();
                }
            }
        }
    }

    /// <summary>
    /// An void awaiter that lets you specify a particular underlying scheduler to run continuations on.
    /// </summary>
    public sealed class VoidContinueOnSchedulerActivityAwaiter : VoidActivityAwaiter
    {
        private readonly TaskScheduler _scheduler;

        /// <summary>
        /// A null manager is passed, so both members that would use it are overridden here as in
        /// the generic form.
        /// </summary>
        internal VoidContinueOnSchedulerActivityAwaiter(Task task, TaskScheduler scheduler, [CallerMemberName]string description = "")
            : base(task, null, ActivityResourceAffinities.None, AsyncTaskPriority.Normal, false, description)
        {
            _scheduler = scheduler;
        }

        /// <summary>
        /// Determines whether the current thread can continue based on scheduler affinity with the task running on the correct thread.
        /// </summary>
        protected override bool CurrentThreadCanContinue
        {
            get
            {
                if ((Task != null) && !Task.IsCompleted)
                {
                    return false;
                }

                if (ForceYield)
                {
                    return false;
                }

                // Reference equality with TaskScheduler.Current, which is Default when no task is
                // running, so passing TaskScheduler.Default matches plain thread-pool threads.
                return TaskScheduler.Current == _scheduler;
            }
        }

        /// <summary>
        /// Schedules the continuation on the correct underlying task scheduler.
        /// </summary>
        /// <param name="continuation">The action to schedule as a continuation.</param>
        /// <param name="description">Description text used when spawning the continuation.</param>
        protected override void ScheduleContinuation(Action continuation, string description)
        {
            lock (this)
            {
                var wasExceptionThrown = false;
                try
                {
                    Task.Factory.StartNew(continuation, CancellationToken.None, TaskCreationOptions.None, _scheduler);
                }
                catch (Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
                {
                    wasExceptionThrown = true;
                    TaskExceptionInfo = ExceptionDispatchInfo.Capture(e);
                }
                // Inline fallback so a refused schedule still resumes the awaiting method, which
                // then rethrows the captured exception from GetResult.
                if ((TaskExceptionInfo != null) && wasExceptionThrown)
                {
                    continuation();
                }
            }
        }
    }
}
