namespace NationalInstruments.Skyline.Salt.Core.Client
{
    using System;
    using System.Collections.Concurrent;
    using System.Threading;
    using System.Threading.Tasks;

    /// <summary>
    /// The semaphore is use for Salt server Api Request. Because the Salt sever support limited http request, this
    /// semaphore makes sure:
    ///   1. Only allows limited number of threads to access Salt Api at the same time.
    ///   2. When next free thread becomes available, the thread that the longest waited first gets executed first.
    /// </summary>
    public sealed class SaltApiSemaphore : IDisposable
    {
        private SemaphoreSlim semaphore;
        private ConcurrentQueue<TaskCompletionSource<bool>> queue = new ConcurrentQueue<TaskCompletionSource<bool>>();

        /// <summary>
        /// Initializes a new instance of the <see cref="SaltApiSemaphore"/> class.
        /// </summary>
        /// <param name="initialCount">Number of request thread that Api can handle initially.</param>
        public SaltApiSemaphore(int initialCount)
        {
            // With no maximum given, Release can raise the count past initialCount without error.
            this.semaphore = new SemaphoreSlim(initialCount);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SaltApiSemaphore"/> class.
        /// </summary>
        /// <param name="initialCount">Number of request thread that Api can handle initially.</param>
        /// <param name="maxCount">Max number of request thread that Api can handle initially.</param>
        public SaltApiSemaphore(int initialCount, int maxCount)
        {
            // Releasing beyond maxCount makes the semaphore throw SemaphoreFullException.
            this.semaphore = new SemaphoreSlim(initialCount, maxCount);
        }

        /// <summary>
        /// Helper function to utilize the semaphore with async. Will wait until the semaphore is free.
        /// </summary>
        /// <returns>Task.</returns>
        public async Task Wait()
        {
            // Every completed Wait holds one semaphore count and must be matched by one Release,
            // or later callers stay queued.
            await this.WaitTask().ConfigureAwait(false);
        }

        /// <summary>
        /// Each waiter enqueues its own completion source before asking the semaphore, and
        /// whichever semaphore wait finishes dequeues the oldest source, so slots go to callers in
        /// arrival order rather than in the order the semaphore grants them.
        /// </summary>
        private Task WaitTask()
        {
            TaskCompletionSource<bool> tcs = new TaskCompletionSource<bool>();

            this.queue.Enqueue(tcs);

            this.semaphore.WaitAsync().ContinueWith(
                t =>
                {
                    // The dequeued source may belong to an earlier caller than the one whose
                    // semaphore wait finished; because every enqueue is matched by exactly one
                    // granted wait, each source is completed exactly once.
                    if (this.queue.TryDequeue(out var tcsToExec))
                    {
                        tcsToExec.SetResult(true);
                    }
                },
                TaskScheduler.Default);

            // The returned task completes only when this caller's queue entry is reached, which is
            // not tied to this call's own semaphore wait.
            return tcs.Task;
        }

        /// <summary>
        /// Release one count.
        /// </summary>
        public void Release()
        {
            this.semaphore.Release();
        }

        /// <summary>
        /// Release count.
        /// </summary>
        /// <param name="count">Release number of count to the semaphore.</param>
        public void Release(int count)
        {
            this.semaphore.Release(count);
        }

        /// <summary>
        /// The dispose function for the semaphore.
        /// </summary>
        public void Dispose()
        {
            this.semaphore.Dispose();
        }
    }
}
