/*
 * Waits for a task until it finishes, a timeout passes or a token is cancelled, and returns
 * whichever task completed first. Neither helper cancels or observes the work itself; callers
 * compare the returned task with the work to learn which case happened.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace NationalInstruments.CBSCommon
{
    public static class TaskTimeoutExtensions
    {
        public static async Task<Task> WithTimeoutAsync(this Task work, int timeout, CancellationToken cancellationToken)
        {
            var taskCompletionSource = new TaskCompletionSource<bool>();
            // The timeout is in milliseconds; -1 means no timeout, as with
            // CancellationTokenSource.
            using (var actionCancellationSource = new CancellationTokenSource(timeout))
            using (actionCancellationSource.Token.Register(() => taskCompletionSource.TrySetCanceled()))
            using (cancellationToken.Register(() => taskCompletionSource.TrySetCanceled()))
            {
                var completedTask = await Task.WhenAny(work, taskCompletionSource.Task);
                // Stops the timer and fires the registration, so the auxiliary task ends before
                // the registrations are disposed.
                actionCancellationSource.Cancel();
                return completedTask;
            }
        }

        public static Task<Task> WithCancellationAsync(this Task work, CancellationToken cancellationToken)
        {
            // int.MaxValue milliseconds, about 24.8 days, serves as an effectively unlimited
            // timeout, so only the token can end the wait early.
            return work.WithTimeoutAsync(int.MaxValue, cancellationToken);
        }
    }
}
