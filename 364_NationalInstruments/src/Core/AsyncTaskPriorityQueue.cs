using System.Threading;

namespace NationalInstruments.Core
{
    internal static class AsyncTaskPriorityQueue
    {
        public static AsyncTaskPriority CoercePriority(AsyncTaskPriority priority)
        {
            // SAR-268800/353281: The async/await concurrency library is a bit confusing.
            // It does not provide an API for regular actions but rather for Tasks and awaiter continuations. What we
            // would like to be able to say is "queue this Action", or "queue this continuation." We approximate that
            // behavior using Tasks. Unfortunately, we can't say "queue this ContinueWith at priority X" to queue the
            // continuation on the scheduler at an appropriate priority. Instead, it uses the
            // TaskScheduler.FromCurrentSynchronizationContext and launches the ContinueWith (whether scheduled
            // explicitly or implicitly through a "constructed awaiter") at a priority which is associated with the
            // thread's state when it begins the await and which cannot be specified (and which does not appear to be
            // inheritable).
            //
            // This mostly works - every observed synchronous launch of a continuation from the CurrentSynchronization-
            // ContextTaskScheduler is at Normal priority, or /worse/ a "Background" priority depending on a number of
            // factors, including whether the startup of the application was initially Normal, PreInit, or Background.
            // Continuations launched this way skip the priority queue and immediately stall any non-Normal priority
            // continuations. Since all continuations were taking this path, most awaiters were explicitly stalling on
            // further progress.
            //
            // In combination with the problem of
            // transferring execution context, this makes it quite hard to make decent use of the priority functions
            // of the AsyncTaskPriority queue. Making good use of the queue (for other than as passthrough to
            // ThreadPool.QueueUserWorkItem and Dispatcher.BeginInvoke) requires careful effort to specify the priority
            // of all tasks involved.
            //
            // In addition, implementing WorkerHighest is problematic. On a machine with a Xilinx ISE-compiled LabVIEW
            // image, using a WorkerHighest priority Task to do an InvokeRequired blind control update caused many
            // deadlocks where the UI thread stalled at priority 15. This is probably the situation described by the
            // paragraph below.
            //
            // On a machine with a Microsoft Visual Studio-compiled LabVIEW image, the ThreadPool has exhibited the
            // habit of creating threads at priority 15, which breaks thread priority inheritence the moment that code
            // get ~BACKED~ into the ThreadPool. The priority of the threads created by the threadpool change to 11, but
            // it is not a general claim that any code which is ~NOT~ run through the ThreadPool (and therefore does not
            // incur those priority promotions) might not be invoked at priority 15 through priority inheritence.
            //
            // To resolve these issues, do not implement WorkerHighest for the short term and translate it to
            // WorkerHigh. 
            if (priority >= AsyncTaskPriority.WorkerHighest)
            {
                // Any priority at or above WorkerHighest becomes WorkerHigh, so nothing is
                // scheduled above WorkerHigh.
                return AsyncTaskPriority.WorkerHigh;
            }
            return priority;
        }

        /// <summary>
        /// Computed on each read from the current thread's inherited priority, then capped as
        /// above.
        /// </summary>
        public static AsyncTaskPriority CurrentThreadCoercedPriority => CoercePriority(AsyncTaskPriorityHelpers.WorkerNormalOrInheritedPriority.Priority);
    }
}
