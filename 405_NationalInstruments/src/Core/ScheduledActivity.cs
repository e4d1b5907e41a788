using System;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.Restricted.Core;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Base class for scheduled activities that return a result
    /// </summary>
    /// <typeparam name="TResult">The type of result returned by the activity</typeparam>
    /// <remarks>When not checked out by the activity manager result completion sources are idle activities that
    /// do no work with affinities of none. When checked out the activity then becomes whatever the client wanted.</remarks>
    public abstract class ScheduledActivity<TResult> : ScheduledActivity
    {
        /// <summary>
        /// Holds the value from the last pass that reported completion; the completion source reads
        /// it once the activity finishes, so it stays default if no pass completed.
        /// </summary>
        private TResult _result;

        /// <summary>
        /// Use <see cref="ScheduledActivity"/>()
        /// </summary>
        protected ScheduledActivity(
            ActivityResourceAffinities affinities, 
            AsyncTaskPriorityToken priority, 
            string description) 
            : base(affinities, priority, description)
        {
        }

        /// <summary>
        /// Use <see cref="ScheduledActivity"/>()
        /// </summary>
        protected ScheduledActivity(
            ActivityResourceAffinities affinities, 
            AsyncTaskPriorityToken priority, 
            CancellationToken cancellationToken, 
            string description) 
            : base(affinities, priority, cancellationToken, description)
        {
        }

        /// <summary>
        /// Override for async implementation. See <see cref="ScheduledActivity.OnDoWorkAsync"/>. One of OnGetResult or OnGetResultAsync must be overriden
        /// </summary>
        /// <returns>A task representing the activity. When complete the <see cref="ActivityResult{TResult}"/> indicates wether the activity is complete and its result.</returns>
        /// <remarks>If reverting the activity to sync context after calling an async method, pass false to task.ConfigureAwait()</remarks>
        protected virtual Task<ActivityResult<TResult>> OnGetResultAsync()
        {
            // The sync override runs inline here, so any exception it throws comes out of this
            // call rather than a faulted task, and DoWorkAsync catches it the same way.
            return Task.FromResult(OnGetResult());
        }

        /// <summary>
        /// Override for sync implementation. See <see cref="ScheduledActivity.OnDoWork"/>. One of OnGetResult or OnGetResultAsync must be overriden
        /// </summary>
        /// <returns>activity result indicating wether the activity is complete, its result and its side effects</returns>
        protected virtual ActivityResult<TResult> OnGetResult()
        {
            // Reached only when neither result override is supplied; DoWorkAsync records it as the
            // fault of the activity.
            throw new InvalidOperationException("Must override OnGetResult or OnGetResultAsync");
        }
        
        /// <summary>
        /// Forwards to <see cref="OnGetResultAsync"/> and caches the result. See <see cref="ScheduledActivity.OnDoWorkAsync"/> for more info.
        /// </summary>
        /// <returns>True if the OnGetResultAsync indicates the activity is complete.</returns>
        protected sealed override async Task<bool> OnDoWorkAsync()
        {
            // An incomplete result is discarded rather than cached, so only a completing pass can
            // change the stored value.
            ActivityResult<TResult> activityResult = await OnGetResultAsync();
            if (activityResult.IsComplete)
            {
                _result = activityResult.Value;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Forwards to <see cref="OnGetResult"/> and caches the result. See <see cref="ScheduledActivity.OnDoWork"/> for more info.
        /// </summary>
        /// <returns>True if the OnGetResult indicates the activity is complete</returns>
        protected sealed override bool OnDoWork()
        {
            // This path is used only when the base OnDoWorkAsync forwards to OnDoWork, which
            // happens only if a subclass overrides OnGetResultAsync without sealing the chain;
            // normally the async override above runs.
            ActivityResult<TResult> activityResult = OnGetResult();
            if (activityResult.IsComplete)
            {
                _result = activityResult.Value;
                return true;
            }
            return false;
        }

        /// <summary>
        /// In order to retrieve the result, this method will always return true.
        /// </summary>
        public sealed override bool IsValid()
        {
            // Always valid, so DoWorkAsync never short-circuits a result activity and the awaiter
            // always gets a value, a fault or a cancellation.
            return true;
        }

        /// <summary>
        /// See overridden member in <see cref="ScheduledActivity"/> for more information about implementing this class.
        /// </summary>
        internal override IActivityTaskSource CreateCompletionSource()
        {
            // Called on each OnActivityBegin, so every run gets a fresh task that completes with
            // that run's cached result.
            return new CompletionSourceWithResult(this);
        }

        /// <summary>
        /// Completion source that keeps a back reference to the activity so the result can be read
        /// when the activity completes, not when the source is created.
        /// </summary>
        private sealed class CompletionSourceWithResult : TaskCompletionSource<TResult>, IActivityTaskSource
        {
            private readonly ScheduledActivity<TResult> _activity;

            public CompletionSourceWithResult(ScheduledActivity<TResult> activity)
            {
                _activity = activity;
            }

            Task IActivityTaskSource.Task => Task;

            /// <summary>
            /// Uses the stored result to set the result of this completion source
            /// </summary>
            public void SetComplete()
            {
                // Reads the field at completion time; a pass that never completed leaves
                // default(TResult).
                SetResult(_activity._result);
            }

            void IActivityTaskSource.SetCanceled()
            {
                SetCanceled();
            }

            void IActivityTaskSource.SetException(Exception exception)
            {
                SetException(exception);
            }
        }
    }
}
