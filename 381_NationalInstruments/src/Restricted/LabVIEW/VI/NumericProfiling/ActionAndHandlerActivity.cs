using System;
using System.Threading;
using NationalInstruments.Core;
using System.Threading.Tasks;

namespace NationalInstruments.Restricted.LabVIEW.VI.NumericProfiling
{
    /// <summary>
    /// A ScheduledActivity that allows a lambda to do work.
    /// </summary>
    public class ActionAndHandlerActivity : ScheduledActivity
    {
        private readonly Action<CancellationToken> _work;
        private readonly CancellationTokenSource _cancellationTokenSource;
        private readonly Action<Exception> _exceptionHandler;
        private readonly TaskCompletionSource<object> _taskCompletionSource;

        /// <summary>
        /// Initializes a new instance of the <see cref="ActionAndHandlerActivity"/> class.
        /// </summary>
        /// <param name="work">The work.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <param name="exceptionHandler">The exception handler.</param>
        /// <param name="completion">The completion.</param>
        public ActionAndHandlerActivity(
            Action<CancellationToken> work,
            CancellationToken cancellationToken,
            Action<Exception> exceptionHandler,
            TaskCompletionSource<object> completion)
            : base(ActivityResourceAffinities.None, (AsyncTaskPriorityToken)AsyncTaskPriority.WorkerNormal, "F2F analysis activity")
        {
            _work = work;
            _taskCompletionSource = completion;
            // Linking the source means the work's token is cancelled both by the caller's token
            // and by OnCancelling.
            _cancellationTokenSource = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken);
            _exceptionHandler = exceptionHandler;
        }

        /// <summary>
        /// Executes the ActionAndHandler activity.
        /// </summary>
        /// <param name="scheduledActivityManager">The scheduled activity manager.</param>
        /// <param name="work">The work.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <param name="exceptionHandler">The exception handler.</param>
        /// <returns>A task.</returns>
        public static Task Run(
            IScheduledActivityManager scheduledActivityManager,
            Action<CancellationToken> work,
            CancellationToken cancellationToken,
            Action<Exception> exceptionHandler)
        {
            // The returned task only ever completes with a null result. Failures reach
            // exceptionHandler and never the task.
            var tcs = new TaskCompletionSource<object>();
            var activity = new ActionAndHandlerActivity(work, cancellationToken, exceptionHandler, tcs);
            // The activity is not awaited here. Callers wait on tcs.Task, which OnDoWork
            // completes.
            scheduledActivityManager.RunActivityAsync(activity);
            return tcs.Task;
        }

        /// <summary>
        /// Runs the activity.
        /// </summary>
        protected override bool OnDoWork()
        {
            try
            {
                _work(_cancellationTokenSource.Token);
            }
            catch (OperationCanceledException e)
            {
                // Cancellation through this activity's own token is swallowed silently. An
                // OperationCanceledException from any other token is reported like an error.
                if (e.CancellationToken != _cancellationTokenSource.Token)
                {
                    _exceptionHandler(e);
                }
            }
            catch (Exception e)
            when (ExceptionHelper.ShouldExceptionBeCaught(e))
            {
                // Exceptions that ShouldExceptionBeCaught rejects propagate out of OnDoWork. The
                // finally block still completes the task.
                _exceptionHandler(e);
            }
            finally
            {
                // The task is completed on every path, so a waiting caller is released even after
                // a failure.
                _cancellationTokenSource.Dispose();
                _taskCompletionSource.SetResult(null);
            }

            return true;
        }
        
        /// <summary>
        /// Cancels the activity and its linked cancellation token source.
        /// </summary>
        protected override void OnCancelling()
        {
            base.OnCancelling();
            // Cancelling the linked source signals the token that the running work observes.
            try
            {
                _cancellationTokenSource.Cancel();
            }
            catch (ObjectDisposedException)
            {
                // The work has already finished and released the source.
            }
        }

        /// <summary>
        /// Returns a value indicating whether the activity is valid. This method is used for activation when using DoWorkState.
        /// </summary>
        /// <returns><see langword="true"/> if the activity is valid; otherwise, <see langword="false"/>.</returns>
        public override bool IsValid()
        {
            // The activity is always valid, so activation never waits on a condition.
            return true;
        }
    }
}
