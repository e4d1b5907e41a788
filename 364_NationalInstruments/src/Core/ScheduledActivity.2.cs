using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.Restricted.Core;

namespace NationalInstruments.Core
{
    /// <summary>
    /// This represents an activity (scheduled work) that should happen at a resource level.
    /// I.e, a locked more specifically, a read/write locked; or locked more generally, a
    /// in the world sense.
    /// </summary>
    public abstract class ScheduledActivity<TResult> : ScheduledActivity
    {
        /// <summary>
        /// Set only when the work reports completion, and read by the completion source when the
        /// activity finishes.
        /// </summary>
        private TResult _result;

        /// <summary>
        /// ScheduledActivity constructor
        /// </summary>
        protected ScheduledActivity(ActivityResourceAffinities affinities, AsyncTaskPriorityToken priority, string description)
            : base(affinities, priority, description)
        {
        }

        /// <summary>
        /// ScheduledActivity constructor
        /// </summary>
        protected ScheduledActivity(ActivityResourceAffinities affinities, AsyncTaskPriorityToken priority, CancellationToken cancellationToken, string description)
            : base(affinities, priority, cancellationToken, description)
        {
        }

        /// <summary>
        /// Bridges the activity's completion to a typed task so awaiters receive the stored result
        /// rather than a bare completion.
        /// </summary>
        private sealed class CompletionSourceWithResult : TaskCompletionSource<TResult>, IActivityTaskSource
        {
            readonly ScheduledActivity<TResult> _activity;

            public CompletionSourceWithResult(ScheduledActivity<TResult> activity)
            {
                this._activity = activity;
            }

            Task IActivityTaskSource.Task
            {
                get { return Task; }
            }

            public void SetComplete()
            {
                // Publishes whatever was stored last; if the work never reported completion this
                // is the default value of TResult.
                this.SetResult(_activity._result);
            }

            void IActivityTaskSource.SetCanceled()
            {
                this.SetCanceled();
            }

            void IActivityTaskSource.SetException(System.Exception exception)
            {
                this.SetException(exception);
            }
        }

        /// <summary>
        /// OnGetResultAsync
        /// </summary>
        protected virtual Task<ActivityResult<TResult>> OnGetResultAsync()
        {
            // The default async path runs the synchronous override, so a subclass must override at
            // least one of the two.
            return Task.FromResult(OnGetResult());
        }

        /// <summary>
        /// OnGetResult
        /// </summary>
        protected virtual ActivityResult<TResult> OnGetResult()
        {
            // Reached only when neither result method is overridden; it surfaces as a failure of
            // the activity's work.
            throw new System.InvalidOperationException("Must override OnGetResult or OnGetResultAsync");
        }

        /// <summary>
        /// OnDoWorkAsync
        /// </summary>
        protected sealed override async Task<bool> OnDoWorkAsync()
        {
            var result = await OnGetResultAsync();
            // An incomplete result returns false without storing a value, leaving any earlier
            // result untouched.
            if (result.IsComplete)
            {
                _result = result.Value;
                return true;
            }
            return false;
        }

        /// <summary>
        /// OnDoWork
        /// </summary>
        protected sealed override bool OnDoWork()
        {
            var result = OnGetResult();
            if (result.IsComplete)
            {
                _result = result.Value;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Determines whether an activity is valid or not.  Result activities are always valid.
        /// </summary>
        /// <returns>Returns true if the activity is valid</returns>
        public sealed override bool IsValid()
        {
            return true;
        }

        /// <summary>
        /// Overridden so the activity's task carries TResult instead of the untyped completion of
        /// the base class.
        /// </summary>
        internal override IActivityTaskSource CreateCompletionSource()
        {
            return new CompletionSourceWithResult(this);
        }
    }
}
