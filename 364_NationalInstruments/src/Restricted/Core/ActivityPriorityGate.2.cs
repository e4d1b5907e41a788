using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Threading.Tasks;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.Core
{
    /// <summary>
    /// A thread priority gate that uses <see cref="IScheduledActivityManager"/> to raise continuations as activities.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1715:IdentifiersShouldHaveCorrectPrefix", Justification = "T is used as a valid type argument here.")]
    internal abstract class ActivityPriorityGate : ICriticalNotifyCompletion
    {
        /// <summary>
        /// Not thread-safe.  Must be wrapped in a lock. As an optimization, these are added depending on their async 
        /// priority, which will then allow us to potentially deque in the order that they should be run.
        /// </summary>
        private readonly AsyncTaskPriorityQueue<ContinuationInfo> _continuations = new AsyncTaskPriorityQueue<ContinuationInfo>();
        private readonly IScheduledActivityManager _activityManager;
        private readonly string _description;
        private ExceptionDispatchInfo _exceptionDispatchInfo;
        private bool _executedContinuations;

        /// <summary>
        /// Initializes a new instance of the <see cref="ActivityPriorityGate"/> class.
        /// </summary>
        /// <param name="activityManager">The activity manager to use.</param>
        /// <param name="description">The async description.</param>
        [SuppressMessage(FxCop.RuleCategories.Naming, FxCop.RuleIdentifiers.HungarianNotationForLongIdentifiersShouldNotBeFlagged, Justification = NIRoslynSuppressions.FxCopUnderstoodWorkAround)]
        [SuppressMessage(FxCop.RuleCategories.Naming, FxCop.RuleIdentifiers.IdentifiersContainingTypeNames, MessageId = "manager", Justification = "Confirmed")]
        protected ActivityPriorityGate(IScheduledActivityManager activityManager, string description)
        {
            _activityManager = activityManager;
            _description = description;
        }

        /// <summary>
        /// Gets a value indicating whether the gate has completed.
        /// </summary>
        public virtual bool IsCompleted => false;

        /// <summary>
        /// Gets a value indicating whether to allow queuing continuations after executing.
        /// </summary>
        protected virtual bool AllowQueuingAfterExecute => false;

        /// <summary>
        /// Gets the awaiter for the task.
        /// </summary>
        /// <returns>The awaiter for the task.</returns>
        public ActivityPriorityGate GetAwaiter()
        {
            return this;
        }

        /// <summary>
        /// Sets the action to perform when the gate releases.
        /// </summary>
        /// <param name="continuation">The action to perform when the task completes.</param>
        public void OnCompleted(Action continuation)
        {
            UnsafeOnCompleted(continuation);
        }

        /// <summary>
        /// Sets the action to perform when the gate releases.
        /// </summary>
        /// <param name="continuation">The action to perform when the task completes.</param>
        public void UnsafeOnCompleted(Action continuation)
        {
            // Priority and thread affinity are captured at await time so the continuation later
            // resumes on the same kind of thread.
            var asyncContextPriorityToken = PrioritizedTaskSchedulerManager.CurrentThreadAsyncPriority;
            var affinity = PrioritizedTaskSchedulerManager.IsCurrentThreadAWorkerThread
                ? ActivityResourceAffinities.None
                : ActivityResourceAffinities.UIThread;

            var continuationInfo = new ContinuationInfo(continuation, this, asyncContextPriorityToken.Priority, affinity);
            lock (_continuations)
            {
                // When queuing after execution is allowed, the flag is reset so the gate acts
                // unreleased again until the next ReleaseGate.
                if (!_executedContinuations || (_executedContinuations && AllowQueuingAfterExecute))
                {
                    // If we haven't executed yet, then add these
                    // to the list of continuations that get executed once we release the gate
                    _executedContinuations = false;
                    _continuations.Enqueue(continuationInfo, asyncContextPriorityToken.Priority);
                }
                else if (_executedContinuations && !AllowQueuingAfterExecute)
                {
                    // If we have already released the gate, and we do not allow queuing after execution,
                    // then we should immediately execute the continuation.
                    continuationInfo.Execute();
                }
            }
        }

        /// <summary>
        /// Gets the result of the gate.
        /// </summary>
        public void GetResult()
        {
            // GetResult rethrows the captured failure with its original stack, whether from
            // ReleaseGate, a schedule error or a cancellation.
            if (_exceptionDispatchInfo != null)
            {
                _exceptionDispatchInfo.Throw();
            }
        }

        protected void ReleaseGate(Exception e)
        {
            lock (_continuations)
            {
                if (e != null)
                {
                    // The exception is recorded before continuations run so every awaiter sees it
                    // from GetResult.
                    _exceptionDispatchInfo = ExceptionDispatchInfo.Capture(e);
                }

                // Continuations come out in priority order from the queue; each one is only
                // scheduled as an activity here, not run inline.
                while (_continuations.Count > 0)
                {
                    var continuationInfo = _continuations.Dequeue();
                    continuationInfo.Execute();
                }

                // Set after draining, under the same lock, so an await arriving meanwhile is
                // either queued and drained or runs immediately.
                _executedContinuations = true;
            }
        }

        /// <summary>
        /// Async continuation activity.
        /// </summary>
        private class AsyncContinuationActivity : ScheduledActivity
        {
            private readonly ActivityPriorityGate _gate;
            private readonly Action _continuation;
            private bool _executedContinuation;

            public AsyncContinuationActivity(ActivityResourceAffinities affinity, AsyncTaskPriority priority, string description, Action continuation, ActivityPriorityGate gate)
                : base(affinity, priority, description)
            {
                _gate = gate;
                _continuation = continuation;
            }

            protected override Task<bool> OnDoWorkAsync()
            {
                // Locking on the delegate makes run and cancel exclusive, so the continuation is
                // invoked at most once between them.
                lock (_continuation)
                {
                    if (!_executedContinuation)
                    {
                        _continuation.Invoke();
                        _executedContinuation = true;
                    }
                    return AsyncHelpers.TrueCompletedTask;
                }
            }

            protected override void OnCancelling()
            {
                var cancelled = false;

                lock (_continuation)
                {
                    if (!_executedContinuation)
                    {
                        // Perform a task scheduler consistent cancel
                        if (_gate._exceptionDispatchInfo == null)
                        {
                            try
                            {
                                // We need to throw immediately so the stack state is available for us.
                                throw new OperationCanceledException();
                            }
                            catch (OperationCanceledException oce)
                            {
                                _gate._exceptionDispatchInfo = ExceptionDispatchInfo.Capture(oce);
                            }
                        }

                        cancelled = true;
                        
                        // So our queue doesn't execute us again, mark this activity as executed.
                        _executedContinuation = true;
                    }
                }

                // So our continuation does not hold the queue thread for some non-trivial work,
                // do our execution outside the queue lock.
                if (cancelled)
                {
                    // The continuation still runs on cancel so the awaiter resumes and observes
                    // OperationCanceledException from GetResult.
                    _continuation.Invoke();
                }
                
                base.OnCancelling();
            }

            [SuppressMessage(FxCop.RuleCategories.Performance, "CA1822:MarkMembersAsStatic", Justification = "This should remain an instance method for consistency with the IScheduledActivity interface.")]
            public override bool IsValid()
            {
                return true;
            }
        }

        /// <summary>
        /// Object to store the awaiter related information which will be run as an async continuation.
        /// </summary>
        private struct ContinuationInfo
        {
            private readonly Action _continuation;
            private readonly AsyncTaskPriority _priority;
            private readonly ActivityPriorityGate _gate;
            private readonly ActivityResourceAffinities _affinity;

            public ContinuationInfo(Action continuation, ActivityPriorityGate gate, AsyncTaskPriority priority, ActivityResourceAffinities affinity)
            {
                _gate = gate;
                _priority = priority;
                _affinity = affinity;
                _continuation = continuation;
            }

            public void Execute()
            {
                try
                {
                    // Scheduling is fire-and-forget; the activity itself invokes the continuation
                    // when the manager runs it.
                    _gate._activityManager.RunActivityAsync(
                        new AsyncContinuationActivity(_affinity, _priority, _gate._description, _continuation, _gate)).IgnoreAwait();
                }
                catch (Exception unhandledScheduleException) when (ExceptionHelper.ShouldExceptionBeCaught(unhandledScheduleException))
                {
                    // Only the first scheduling failure is kept; later ones are dropped, though
                    // their continuations still run.
                    if (_gate._exceptionDispatchInfo == null)
                    {
                        _gate._exceptionDispatchInfo = ExceptionDispatchInfo.Capture(unhandledScheduleException);
                    }

                    // The activity will never run, so make sure we execute the continuation.
                    _continuation.Invoke();
                }
            }
        }
    }
}
