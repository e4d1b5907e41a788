using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Threading.Tasks;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.Core
{
    /// <summary>
    /// Forces continuations to run in priority order.
    /// </summary>
    public abstract class ActivityPriorityGate : ICriticalNotifyCompletion
    {
        private readonly IScheduledActivityManager _activityManager;
        private readonly string _description;
        /// <summary>
        /// Continuations are ordered by the priority captured when each one is queued.
        /// </summary>
        private readonly AsyncTaskPriorityQueue<ContinuationInfo> _continuations = new AsyncTaskPriorityQueue<ContinuationInfo>();
        private ExceptionDispatchInfo _exceptionDispatchInfo;
        private bool _executedContinuations;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="activityManager">Activity manager continuations will be scheduled using.</param>
        /// <param name="description">Debug description for continuations.</param>
        protected ActivityPriorityGate(IScheduledActivityManager activityManager, string description)
        {
            _activityManager = activityManager;
            _description = description;
        }

        /// <summary>
        /// Always false for gates that do not allow awaiting more than once.
        /// </summary>
        public virtual bool IsCompleted => false;

        /// <summary>
        /// True if the gate allows queued continuations to run once released, false to run in order queued.
        /// </summary>
        protected virtual bool AllowQueuingAfterExecute => false;

        /// <summary>
        /// Returns the update gate as the awaiter.
        /// </summary>
        public ActivityPriorityGate GetAwaiter()
        {
            return this;
        }

        /// <summary>
        /// Schedules a continuation. 
        /// </summary>
        /// <param name="continuation">Continuation to run.</param>
        public void OnCompleted(Action continuation)
        {
            UnsafeOnCompleted(continuation);
        }

        /// <summary>
        /// Schedules a continuation. 
        /// </summary>
        /// <param name="continuation">Continuation to run.</param>
        public void UnsafeOnCompleted(Action continuation)
        {
            // The priority is taken from the awaiting context, so that context decides the order
            // once the gate is released.
            var priority = AsyncTaskPriorityHelpers.WorkerNormalOrInheritedPriority;
            var affinity = PrioritizedTaskSchedulerManager.IsCurrentThreadAWorkerThread ? ActivityResourceAffinities.Background : ActivityResourceAffinities.Internal;
            var continuationInfo = new ContinuationInfo(continuation, this, priority.Priority, affinity);
            lock (_continuations)
            {
                //If allowed to queue execution of continuations, do it immediately, otherwise run the first continuation immediately.
                if (!_executedContinuations || (_executedContinuations && AllowQueuingAfterExecute))
                {
                    // Requeueing sets the gate back to closed, so a later ReleaseGate is needed to
                    // run these continuations.
                    _executedContinuations = false;
                    _continuations.Enqueue(continuationInfo, priority.Priority);
                }
                else if (_executedContinuations && !AllowQueuingAfterExecute)
                {
                    // This runs under the lock, so Execute must only schedule work and must not
                    // wait for the continuation.
                    continuationInfo.Execute();
                }
            }         
        }

        /// <summary>
        /// Called by awaiter to complete.
        /// </summary>
        public void GetResult()
        {
            // A captured fault or cancellation is rethrown to every awaiter with its original
            // stack trace.
            if (_exceptionDispatchInfo != null)
            {
                _exceptionDispatchInfo.Throw();
            }
        }

        /// <summary>
        /// Releases continuations to run in priority order.
        /// </summary>
        protected void ReleaseGate(Exception e)
        {
            lock (_continuations)
            {
                if (e != null)
                {
                    // The exception is stored before the continuations are scheduled, so their
                    // GetResult calls see it.
                    _exceptionDispatchInfo = ExceptionDispatchInfo.Capture(e);
                }
                // Dequeueing in priority order only sets the order of scheduling; the activity
                // manager runs them.
                while (_continuations.Count > 0)
                {
                    // Select a continuation representing a completed task at the head of the queue
                    var continuation = _continuations.Dequeue();

                    // Execute the activity associated with the continuation
                    continuation.Execute();
                }
                //Set _executedContinuation after, but inside the same lock. This ensures the first call (that uses IsCompleted == false upon return) does not trigger direct execution, 
                //but subsequent calls (that would have returned true from IsCompleted) execute inline, without blocking Execute().
                _executedContinuations = true;
            }
        }

        /// <summary>
        /// Captures state for continuation.
        /// </summary>
        private struct ContinuationInfo
        {
            private readonly Action _continuation;
            private readonly AsyncTaskPriority _priority;
            private readonly ActivityPriorityGate _gate;
            private readonly ActivityResourceAffinities _affinity;

            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="continuation">Continuation to run.</param>
            /// <param name="gate">Gate to run continuation on.</param>
            /// <param name="priority">Priority of of the activity scheduled.</param>
            /// <param name="affinity">Affinity of the activity scheduled.</param>
            public ContinuationInfo(Action continuation, ActivityPriorityGate gate, AsyncTaskPriority priority, ActivityResourceAffinities affinity)
            {
                _gate = gate;
                _priority = priority;
                _affinity = affinity;
                _continuation = continuation;
            }

            /// <summary>
            /// Executes the continuation.
            /// </summary>
            public void Execute()
            {
                try
                {
                    // The activity manager's task is not awaited; faults after scheduling are left
                    // to the activity.
                    _gate._activityManager.RunActivityAsync(
                        new AsyncContinuationActivity(_affinity, _priority, _gate._description, _continuation, _gate)).IgnoreAwait();
                }
                catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
                {
                    // Only the first fault is kept; later ones are dropped.
                    if (_gate._exceptionDispatchInfo == null)
                    {
                        _gate._exceptionDispatchInfo = ExceptionDispatchInfo.Capture(ex);
                    }
                    //If we have a fault we still need to run the continuation to release the awaiting code, but it will not be done on priority.
                    _continuation.Invoke();
                }
            }
        }

        /// <summary>
        /// Activity used to run continuations.
        /// </summary>
        private class AsyncContinuationActivity : ScheduledActivity
        {
            private readonly ActivityPriorityGate _gate;
            private readonly Action _continuation;
            private bool _executedContinuation;

            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="affinity">Affinity of activity.</param>
            /// <param name="priority">Priority of activity.</param>
            /// <param name="description">Description of activity.</param>
            /// <param name="continuation">Continuation to run.</param>
            /// <param name="gate">Gate scheduling this activity</param>
            public AsyncContinuationActivity(ActivityResourceAffinities affinity, AsyncTaskPriority priority, string description, Action continuation, ActivityPriorityGate gate)
          : base(affinity, priority, description)
            {
                _gate = gate;
                _continuation = continuation;
            }

            /// <summary>
            /// Runs activity
            /// </summary>
            /// <returns>True if activity completed sucessfully. False if cancelled.</returns>
            protected override Task<bool> OnDoWorkAsync()
            {
                // The continuation delegate itself is the lock, so a deferred rerun and a cancel
                // cannot both invoke it.
                lock (_continuation)
                {
                    // it's possible this OnDoWorkAsync will be called again if deferred
                    // by a high priority update
                    if (!_executedContinuation)
                    {
                        _continuation.Invoke();
                        _executedContinuation = true;
                    }

                    return AsyncHelpers.TrueCompletedTask;
                }
            }

            /// <summary>
            /// Called when activity is cancelled.
            /// </summary>
            protected override void OnCancelling()
            {
                bool ranContinuation = false;
                lock (_continuation)
                {
                    // If the activity is cancelled before it can execute the continuation,
                    // it still needs to run for cleanup
                    if (!_executedContinuation)
                    {
                        if (_gate._exceptionDispatchInfo == null)
                        {
                            try
                            {
                                // The exception is thrown and caught only so that
                                // ExceptionDispatchInfo holds a thrown exception with a stack
                                // trace.
                                throw new OperationCanceledException();
                            }
                            catch (OperationCanceledException f)
                            {
                                _gate._exceptionDispatchInfo = ExceptionDispatchInfo.Capture(f);
                            }
                        }

                        ranContinuation = true;
                        _executedContinuation = true;
                    }
                }

                // The continuation runs outside the lock, so code that resumes here cannot
                // deadlock against OnDoWorkAsync.
                if (ranContinuation)
                {
                    _continuation.Invoke();
                }

                base.OnCancelling();
            }

            /// <summary>
            /// Always valid.
            /// </summary>
            /// <returns>Always true.</returns>
            public override bool IsValid()
            {
                // The activity is never made invalid, so it is never dropped as redundant.
                return true;
            }
        }
    }
}
