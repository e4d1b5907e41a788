using System;
using System.Runtime.CompilerServices;
using System.Security;
using System.Threading.Tasks;

namespace NationalInstruments.Core
{
    /// <summary>
    /// A restricted awaiter that is only to be used in special cases where you need very precise control over 
    /// when continuations are to be scheduled. Continuations are posted to the captured
    /// <see cref="ContinuationContext"/>.
    /// </summary>
    public sealed class ContinueOnContinuationContextActivityAwaiter<T> : ActivityAwaiter<T>
    {
        private readonly ContinuationContext _continuationContext;
        
        internal ContinueOnContinuationContextActivityAwaiter(Task task, ContinuationContext continuationContext,
            [CallerMemberName] string description = "")
            : base(task, null, ActivityResourceAffinities.None, AsyncTaskPriority.Priority2, false, description)
        {
            _continuationContext = continuationContext;
        }

        protected override bool CurrentThreadCanContinue
        {
            get
            {
                if (Task != null && !Task.IsCompleted)
                    return false;
                if (ForceYield)
                    return false;
                // Current builds a new instance on each read, so this reference comparison is
                // always false and continuations are always posted.
                return ReferenceEquals(ContinuationContext.Current, _continuationContext);
            }
        }

        protected override void ScheduleContinuation(Action continuation, string description)
        {
            var didBail = false;
            // Locking on this keeps the post, the exception capture and the fallback call together
            // against concurrent scheduling on the same awaiter.
            lock (this)
            {
                try
                {
                    // Post may throw if the context rejects work; the exception is captured and
                    // then surfaced through the continuation.
                    _continuationContext.Post(continuation);
                }
                catch (Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
                {
                    didBail = true;
                    TaskExceptionInfo = System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e);
                }
                // The continuation task didn't run, so we need to tell it to run so it can handle the
                // exception (it will immediately rethrow it in the continuation).
                if (TaskExceptionInfo != null && didBail)
                    continuation();
            }
        }
    }

    /// <summary>
    /// A restricted awaiter that is only to be used in special cases where you need very precise control over 
    /// when continuations are to be scheduled. Continuations are posted to the captured
    /// <see cref="ContinuationContext"/>.
    /// </summary>
    public sealed class VoidContinueOnContinuationContextActivityAwaiter : VoidActivityAwaiter
    {
        private readonly ContinuationContext _continuationContext;

        internal VoidContinueOnContinuationContextActivityAwaiter(Task task, ContinuationContext continuationContext,
            [CallerMemberName] string description = "")
            : base(task, null, ActivityResourceAffinities.None, AsyncTaskPriority.Priority2, false, description)
        {
            _continuationContext = continuationContext;
        }

        protected override bool CurrentThreadCanContinue
        {
            get
            {
                if (Task != null && !Task.IsCompleted)
                    return false;
                if (ForceYield)
                    return false;
                // Current builds a new instance on each read, so this reference comparison is
                // always false and continuations are always posted.
                return ReferenceEquals(ContinuationContext.Current, _continuationContext);
            }
        }

        protected override void ScheduleContinuation(Action continuation, string description)
        {
            var didBail = false;
            lock (this)
            {
                try
                {
                    _continuationContext.Post(continuation);
                }
                catch (Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
                {
                    didBail = true;
                    TaskExceptionInfo = System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e);
                }

                // The continuation task didn't run, so we need to tell it to run so it can handle the
                // exception (it will immediately rethrow it in the continuation).
                if (TaskExceptionInfo != null && didBail)
                    continuation();
            }
        }
    }
}
