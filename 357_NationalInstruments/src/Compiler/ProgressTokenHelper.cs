using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// A helper to allow waiting on the completion of progress tokens.
    /// </summary>
    public static class ProgressTokenHelper
    {
        /// <summary>
        /// Return a task that is resolved when all the tokens are done.
        /// </summary>
        /// <param name="tokens"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public static async Task WaitForAllTokensAsync(
            this IEnumerable<ProgressToken> tokens, CompileCancellationToken cancellationToken)
        {
            var tokenSource = new CancellationTokenSource();
            System.EventHandler handler = (o, e) => tokenSource.Cancel();
            cancellationToken.Canceled += handler;

            try
            {
                // Completes once every token is finished or canceled, since canceled tokens also
                // complete their completion task.
                var done = Task.WhenAll(tokens.Select(t => t.CompletionTask));
                // Returns either when all tokens are done or when the compile token is canceled;
                // no exception is raised on cancellation, so callers cannot tell the two outcomes
                // apart from this task.
                await Task.WhenAny(done, Task.Delay(-1, tokenSource.Token));
            }
            finally
            {
                cancellationToken.Canceled -= handler;
            }
        }

        /// <summary>
        /// Return a task awaiter for taking the await of the token.
        /// </summary>
        /// <param name="token"></param>
        /// <returns></returns>
        public static TaskAwaiter<bool> GetAwaiter(this ProgressToken token)
        {
            // Lets a ProgressToken be awaited directly; the result is true when finished and false
            // when canceled.
            return token.CompletionTask.GetAwaiter();
        }
    }
}
