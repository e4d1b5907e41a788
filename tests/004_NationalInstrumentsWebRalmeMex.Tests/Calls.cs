using System;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.Web.RalmeMex;
using Xunit;

namespace NationalInstruments.Web.Tests
{
    /// <summary>
    /// Waits for the client's completion callbacks, which run on the threads that finish the requests.
    /// </summary>
    internal static class Calls
    {
        public static Tuple<T, Exception> Complete<T>(Action<ServiceComplete<T>> start)
        {
            var done = new TaskCompletionSource<Tuple<T, Exception>>();
            start((result, error) => done.TrySetResult(Tuple.Create(result, error)));
            Assert.True(done.Task.Wait(20000), "the call did not complete");
            return done.Task.Result;
        }

        /// <summary>
        /// The storage clients hand their completions to the caller's context through AsyncOperationManager. The test
        /// runner's context waits for every operation started on it, and the clients never complete some of theirs,
        /// so the calls start with no context, as on a thread without a dispatcher.
        /// </summary>
        public static T Args<T>(Action<Action<T>> start)
        {
            var done = new TaskCompletionSource<T>();
            var context = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(null);
            try
            {
                start(args => done.TrySetResult(args));
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(context);
            }
            Assert.True(done.Task.Wait(20000), "the call did not complete");
            return done.Task.Result;
        }

        public static ErrorCode Code(Exception error)
        {
            return Assert.IsType<ServiceException>(error).ErrorCode;
        }
    }
}
