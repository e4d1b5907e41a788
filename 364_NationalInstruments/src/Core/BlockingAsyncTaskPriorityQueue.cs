using System;
using System.Threading;
using System.Collections.Concurrent;

namespace NationalInstruments.Core
{
    /// <summary>
    /// A <see cref="AsyncTaskPriorityQueue{T}"/> that will block the caller when retrieving a value when the queue is empty.
    /// </summary>
    public class BlockingAsyncTaskPriorityQueue<T> : AsyncTaskPriorityQueue<T>, IDisposable
    {
        /// <summary>
        /// This guards the event so that only the first high-priority enqueue sets it and only the
        /// first later low-priority dequeue resets it.
        /// </summary>
        private bool _highPriorityAvailableSignaled;
        /// <summary>
        /// The count equals the number of queued items. Each enqueue releases once, and each
        /// dequeue waits once.
        /// </summary>
        private readonly SemaphoreSlim _blockingSemaphore = new SemaphoreSlim(0);
        private readonly ManualResetEventSlim _highPriortyAvailableEvent = new ManualResetEventSlim(false);

        /// <summary>
        /// Initializes a new instance of <see cref="BlockingAsyncTaskPriorityQueue{T}"/>.
        /// </summary>
        public BlockingAsyncTaskPriorityQueue()
        {
        }

        /// <summary>
        /// Dequeues a value, blocking the caller until an item is available.
        /// </summary>
        /// <param name="waitForHighPriority">Whether or not to wait until any higher priority requests are available.
        /// This value basically determines whether or not priority inversion is allowed.  If true, any higher priority requests will be fulfilled before
        /// dequeueing a low priority item.</param>
        /// <param name="token">A <see cref="CancellationToken"/> to use as a timeout. </param>
        /// <param name="dequeueAction">Optional action to perform under the dequeue lock.  Guaranteed to execute before the lock is released.</param>
        /// <returns>The dequeued item.</returns>
        public T BlockingDequeue(bool waitForHighPriority, CancellationToken token, Action<T> dequeueAction)
        {
            if (waitForHighPriority)
            {
                // This can block until a high-priority item has ever been signalled, even if
                // low-priority items are already waiting.
                _highPriortyAvailableEvent.Wait(token);
            }
            _blockingSemaphore.Wait(token);
            lock (Lock)
            {
                // Cancellation may arrive after the semaphore was acquired. The permit is returned
                // so the item it stands for can still be taken by another caller.
                if (token.IsCancellationRequested)
                {
                    _blockingSemaphore.Release();
                    token.ThrowIfCancellationRequested();
                }
                T value;
                // dequeueAction runs only when an item was actually taken, and still inside the
                // lock. A failed dequeue returns default(T).
                if (DoDequeue(out value, AsyncTaskPriority.Priority0, true) && dequeueAction != null)
                {
                    dequeueAction(value);
                }
                return value;
            }
        }

        /// <summary>
        /// Handles release of the semaphore.
        /// </summary>
        /// <param name="value">The item enqueued.</param>
        /// <param name="priority">The priority of the item enqueued.</param>
        protected override void EnqueueComplete(T value, AsyncTaskPriority priority)
        {
            // This runs under the queue lock when called from the base enqueue, which keeps the
            // flag and the event consistent with each other.
            if (priority > PrioritizedTaskSchedulerManager.MaximumStarvationPriority && !_highPriorityAvailableSignaled)
            {
                _highPriorityAvailableSignaled = true;
                _highPriortyAvailableEvent.Set();
            }
            // The release comes last, after the high-priority signal, so a waiter woken here also
            // sees the event already set.
            _blockingSemaphore.Release();
        }

        /// <inheritdoc/>
        protected override void LowPriorityDequeueOccurred()
        {
            if (_highPriorityAvailableSignaled)
            {
                // After a low-priority item is served, callers waiting for high priority block
                // again until the next high-priority enqueue.
                _highPriortyAvailableEvent.Reset();
                _highPriorityAvailableSignaled = false;
            }
        }

        ///<inheritdoc/>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        ///<inheritdoc/>
        protected virtual void Dispose(bool isDisposing)
        {
            if (isDisposing)
            {
                _blockingSemaphore.Dispose();
                _highPriortyAvailableEvent.Dispose();
            }
        }
    }
}
