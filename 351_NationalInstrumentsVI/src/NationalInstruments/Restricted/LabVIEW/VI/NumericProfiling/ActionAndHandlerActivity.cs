/*
 * Wraps a cancellable delegate as a background scheduled activity and exposes its completion as a
 * Task. Run builds the activity with a fresh TaskCompletionSource and hands it to the
 * scheduled-activity manager. When the manager calls OnDoWork, it runs the delegate with a token
 * linked to the caller's token and sends failures to the exception handler. It then completes the
 * task and disposes the token source. OnCancelling cancels that linked token, so either the caller
 * or the scheduler can stop the work.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.LabVIEW.VI.NumericProfiling
{
    /// <summary>
    /// Turns a delegate into an <see cref="ScheduledActivity"/>
    /// The delegate may create its own cancellation token.
    /// </summary>
    public class ActionAndHandlerActivity : ScheduledActivity
    {
        public ActionAndHandlerActivity(Action<CancellationToken> work, CancellationToken cancellationToken, Action<Exception> exceptionHandler, 
            TaskCompletionSource<object> completion)
            : base(ActivityResourceAffinities.None, AsyncTaskPriority.Background, "F2F analysis activity")
        {
            _work = work;
            _taskCompletionSource = completion;
            // The work gets this linked token, so either the caller's token or OnCancelling can
            // stop it.
            _cancellationTokenSource = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken);
            _exceptionHandler = exceptionHandler;
        }

        /// <summary>
        /// Returns as soon as the activity is handed off. The returned task completes with null
        /// once OnDoWork finishes, whether the work succeeded, was cancelled or threw.
        /// </summary>
        public static Task Run(IScheduledActivityManager scheduledActivityManager, Action<CancellationToken> work, CancellationToken cancellationToken, Action<Exception> exceptionHandler)
        {
            var taskCompletionSource = new TaskCompletionSource<object>();
            var activity = new ActionAndHandlerActivity(work, cancellationToken, exceptionHandler, taskCompletionSource);
            scheduledActivityManager.RunActivityAsync(activity);
            
            return taskCompletionSource.Task;
        }
        
        protected override bool OnDoWork()
        {
            try
            {
                _work(_cancellationTokenSource.Token);
            }
            catch (OperationCanceledException e)
            {
                // A cancellation raised through the linked token counts as a normal stop and is
                // not reported. One raised through any other token, such as one the delegate made
                // itself, goes to the handler.
                if (e.CancellationToken != _cancellationTokenSource.Token)
                {
                    _exceptionHandler(e);
                }
            }
            catch (Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
            {
                _exceptionHandler(e);
            }
            finally
            {
                // Completing here, in finally, lets awaiting callers resume on every outcome.
                // Errors reach only the handler, so the task never faults. After the dispose, a
                // late OnCancelling gets ObjectDisposedException, which it catches.
                _taskCompletionSource.SetResult(null);
                _cancellationTokenSource.Dispose();
            }

            return true;
        }

        protected override void OnCancelling()
        {
            base.OnCancelling();
            try
            {
                _cancellationTokenSource.Cancel();
            }
            catch (ObjectDisposedException)
            {
                // The work has already ended; nothing is left to cancel.
            }
        }

        public override bool IsValid() => true;

        #region Members
        private readonly Action<CancellationToken> _work;
        private readonly CancellationTokenSource _cancellationTokenSource;
        private readonly Action<Exception> _exceptionHandler;
        private readonly TaskCompletionSource<object> _taskCompletionSource;
        #endregion
    }
}
