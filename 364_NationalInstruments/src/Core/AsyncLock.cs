using System;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Creates and acquires a lock that can be awaited
    /// The same caller cannot acquire the lock multiple times before
    /// releasing it, so use caution when grabbing a lock in a parent
    /// method that calls child method that also request the lock
    /// </summary>
    [DebuggerStepThrough]
    public sealed class AsyncLock
    {
        /// <summary>
        /// One CriticalSection is shared by every holder; its semaphore allows a single entry and
        /// the same instance is returned to each caller that acquires the lock.
        /// </summary>
        private readonly CriticalSection _criticalSection;

        /// <summary>
        /// Create the <see cref="AsyncLock"/>
        /// </summary>
        public AsyncLock() => _criticalSection = new CriticalSection();

        /// <summary>
        /// True if the lock is locked, false otherwise
        /// </summary>
        public bool Locked => _criticalSection.Semaphore.CurrentCount==0;

        /// <summary>
        /// Create a string that indicates if the lock is locked or not
        /// Useful while debugging
        /// </summary>
        /// <returns>String describing the lock and its status</returns>
        public override string ToString() => Locked ? LocalizationHelpers.NotLocalized("Locked") : LocalizationHelpers.NotLocalized ("Available");

        /// <summary>
        /// Synchronously request the lock. Will block the calling thread until acquired.
        /// </summary>
        /// <returns>A <see cref="CriticalSection"/> which will automatically release the lock when it is disposed</returns>
        public CriticalSection Lock() {
            // The semaphore does not track which caller holds it, so a second Lock from the same
            // caller before Dispose waits forever.
            _criticalSection.Semaphore.Wait();	// this hangs until Release is called
            return _criticalSection;
        }

        /// <summary>
        /// Synchronously request the lock. Will block the calling thread until acquired.
        /// </summary>
        /// <param name="millisecondTimeout">Waiting period in milliseconds. Use -1 for an infinite waiting period.</param>
        /// <returns>A <see cref="CriticalSection"/> which will automatically release the lock when it is disposed</returns>
        /// <exception cref="ArgumentOutOfRangeException">If <em>millisecondTimeout</em> is negative and not -1</exception>
        /// <exception cref="TimeoutException">If <em>millisecondTimeout</em> elapsed before the lock was acquired</exception>
        public CriticalSection Lock(int millisecondTimeout) {
            // Wait returns false on timeout instead of throwing, so the false result is turned
            // into a TimeoutException here; a timeout of 0 only tries once without waiting.
            if (!_criticalSection.Semaphore.Wait(millisecondTimeout)) Timeout();
            return _criticalSection;
        }

        /// <summary>
        /// Synchronously request the lock. Will block the calling thread until acquired.
        /// </summary>
        /// <param name="cancellationToken">The <see cref="CancellationToken"/> to observe.</param>
        /// <returns>A <see cref="CriticalSection"/> which will automatically release the lock when it is disposed</returns>
        /// <exception cref="OperationCanceledException">If the <em>cancellationToken</em> was canceled</exception>
        public CriticalSection Lock(CancellationToken cancellationToken) {
            // When the token is canceled this throws OperationCanceledException and the lock is
            // not taken, so nothing needs releasing.
            _criticalSection.Semaphore.Wait(cancellationToken);
            return _criticalSection;
        }

        /// <summary>
        /// Synchronously request the lock. Will block the calling thread until acquired.
        /// </summary>
        /// <param name="millisecondTimeout">Waiting period in milliseconds. Use -1 for an infinite waiting period.</param>
        /// <param name="cancellationToken">The <see cref="CancellationToken"/> to observe.</param>
        /// <returns>A <see cref="CriticalSection"/> which will automatically release the lock when it is disposed</returns>
        /// <exception cref="ArgumentOutOfRangeException">If <em>millisecondTimeout</em> is negative and not -1</exception>
        /// <exception cref="OperationCanceledException">If the <em>cancellationToken</em> was canceled</exception>
        /// <exception cref="TimeoutException">If <em>millisecondTimeout</em> elapsed before the lock was acquired</exception>
        public CriticalSection Lock(int millisecondTimeout, CancellationToken cancellationToken) {
            // Cancellation throws from Wait itself, while an elapsed timeout comes back as false
            // and is raised as TimeoutException.
            if (!_criticalSection.Semaphore.Wait(millisecondTimeout, cancellationToken)) Timeout();
			return _criticalSection;
        }

        /// <summary>
        /// Asynchronously request the lock.
        /// </summary>
        /// <returns>A <see cref="CriticalSection"/> which will automatically release the lock when it is disposed</returns>
        public Task<CriticalSection> LockAsync() {
            // WaitAsync is started before the call returns, so the lock may already be held by
            // this caller when the returned task is created.
            return LockAsyncCore(_criticalSection.Semaphore.WaitAsync());
        }

        /// <summary>
        /// Asynchronously request the lock.
        /// </summary>
        /// <param name="millisecondTimeout">Waiting period in milliseconds. Use -1 for an infinite waiting period.</param>
        /// <returns>A <see cref="CriticalSection"/> which will automatically release the lock when it is disposed</returns>
        /// <exception cref="ArgumentOutOfRangeException">If <em>millisecondTimeout</em> is negative and not -1</exception>
        /// <exception cref="TimeoutException">If <em>millisecondTimeout</em> elapsed before the lock was acquired</exception>
        public Task<CriticalSection> LockAsync(int millisecondTimeout) {
            // The bool from WaitAsync must be checked; returning the section without it would hand
            // out a lock that was never acquired.
            return LockAsyncCoreWithTimeout(_criticalSection.Semaphore.WaitAsync(millisecondTimeout));
        }

        /// <summary>
        /// Asynchronously request the lock.
        /// </summary>
        /// <param name="cancellationToken">The <see cref="CancellationToken"/> to observe.</param>
        /// <returns>A <see cref="CriticalSection"/> which will automatically release the lock when it is disposed</returns>
        /// <exception cref="OperationCanceledException">If the <em>cancellationToken</em> was canceled</exception>
        public Task<CriticalSection> LockAsync(CancellationToken cancellationToken) {
            // A canceled wait faults the returned task with OperationCanceledException through the
            // await in LockAsyncCore.
            return LockAsyncCore(_criticalSection.Semaphore.WaitAsync(cancellationToken));
        }

        /// <summary>
        /// Asynchronously request the lock.
        /// </summary>
        /// <param name="millisecondTimeout">Waiting period in milliseconds. Use -1 for an infinite waiting period.</param>
        /// <param name="cancellationToken">The <see cref="CancellationToken"/> to observe.</param>
        /// <returns>A <see cref="CriticalSection"/> which will automatically release the lock when it is disposed</returns>
        /// <exception cref="ArgumentOutOfRangeException">If <em>millisecondTimeout</em> is negative and not -1</exception>
        /// <exception cref="OperationCanceledException">If the <em>cancellationToken</em> was canceled</exception>
        /// <exception cref="TimeoutException">If <em>millisecondTimeout</em> elapsed before the lock was acquired</exception>
        public Task<CriticalSection> LockAsync(int millisecondTimeout, CancellationToken cancellationToken) {
            return LockAsyncCoreWithTimeout(_criticalSection.Semaphore.WaitAsync(millisecondTimeout, cancellationToken));
        }

        /// <summary>
        /// Successfully completed acquires skip the await, avoiding the state machine suspension when the lock
        /// was free; a canceled or faulted acquire is awaited so its exception surfaces and the
        /// section is not returned.
        /// </summary>
        private async Task<CriticalSection> LockAsyncCore(Task acquire) {
            if (acquire.Status == TaskStatus.RanToCompletion) return _criticalSection;
            await acquire;
            return _criticalSection;
        }
        /// <summary>
        /// A false result means the timeout elapsed; cancellation instead surfaces as an exception
        /// from the await.
        /// </summary>
        private async Task<CriticalSection> LockAsyncCoreWithTimeout(Task<bool> acquire) {
            if (!await acquire) Timeout();
            return _criticalSection;
        }

        /// <summary>
        /// Declared void so callers can use it in an if statement; it never returns normally.
        /// </summary>
        private static void Timeout() => throw new TimeoutException("Did not acquire the lock.");

        /// <summary>
        /// CriticalSection that can be Disposed to release the held lock
        /// </summary>
        [DebuggerStepThrough]
        public sealed class CriticalSection : IDisposable
        {
            internal readonly SemaphoreSlim Semaphore;

            /// <summary>
            /// Initial and maximum count are both 1, so a Dispose without a held lock throws
            /// SemaphoreFullException instead of letting two callers in.
            /// </summary>
            internal CriticalSection() => Semaphore = new SemaphoreSlim(1, 1);

            /// <summary>
            /// Releases the held lock
            /// </summary>
            public void Dispose() => Semaphore.Release();
        }
    }
}
