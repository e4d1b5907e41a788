using System;
using System.Threading;
using System.Threading.Tasks;

namespace NationalInstruments.Core
{
    /// <summary>
    /// A lock class designed to allow blocking asynchronously and synchronously, and optionally canceling the usage or disposing the
    /// lock while a caller is still blocking to acquire.
    /// </summary>
    public sealed class DisposableAsyncLock : IDisposable
    {
        /// <summary>
        /// Cached instance which releases the lock when Dispose() is called.
        /// We cache the instance so we don't need to allocate memory every time lock is acquired.
        /// </summary>
        private readonly ReleaseLockDisposable _releaseLockDisposable;
        /// <summary>
        /// Cancellation token source which will cancel all waiting lock request when the lock is disposed.
        /// </summary>
        private readonly CancellationTokenSource _disposingCancellationTokenSource = new CancellationTokenSource();
        /// <summary>
        /// Wrapped semaphore slim which provides the async locking mechanism.
        /// </summary>
        private readonly SemaphoreSlim _lock = new SemaphoreSlim(1);

        /// <summary>
        /// Initializes a new instance of the <see cref="DisposableAsyncLock"/> class.
        /// </summary>
        public DisposableAsyncLock()
        {
            // Cache this object in a local so it cannot be accessed while constructed.
            _releaseLockDisposable = new ReleaseLockDisposable(this);
        }

        /// <summary>
        /// Gets a value indicating whether the lock is locked.
        /// This is relatively expensive and should only be used for diagnostic purposes.
        /// </summary>
        public bool IsLocked
        {
            get
            {
                return _lock.CurrentCount == 0;
            }
        }

        /// <summary>
        /// Asynchronously acquires a scoped lock.
        /// </summary>
        /// <returns>The task object representing the scoped lock.
        /// Dispose the object to release the lock.</returns>
        public Task<IDisposable> AcquireLockAsync()
        {
            return AcquireLockAsync(CancellationToken.None);
        }

        /// <summary>
        /// Asynchronously acquires a scoped lock unless the lock is disposed or the cancellation token is signaled.
        /// </summary>
        /// <param name="cancellationToken">The token which can be used to abort the lock acquisition.</param>
        /// <returns>The task object representing the scoped lock.
        /// Dispose the object to release the lock.</returns>
        public async Task<IDisposable> AcquireLockAsync(CancellationToken cancellationToken)
        {
            // GetImmediateResult is a mechanism to avoid the Task allocation if a method can return synchronously.
            // Here we attempt to acquire the lock synchronously, and if that succeeds, we avoid further allocations
            // by returning our cached IDisposable instance.
            if (AsyncHelpers.GetImmediateResult(_lock.WaitAsync(0, cancellationToken)))
            {
                return _releaseLockDisposable;
            }

            // This is an optimization of creating a CancellationTokenSourceand registering the canceled state. This creates fewer objects in general.
            using (var cts = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken, _disposingCancellationTokenSource.Token))
            {
                // Throws OperationCanceledException when either token fires, and the lock is not held
                // in that case.
                await _lock.WaitAsync(cts.Token);
                return _releaseLockDisposable;
            }
        }

        /// <summary>
        /// Disposes of this lock.
        /// If there are any threads waiting on the lock they will be signaled for cancellation.
        /// </summary>
        public void Dispose()
        {
            // Cancel any tasks trying to acquire the lock.
            _disposingCancellationTokenSource.Cancel();
            // The semaphore itself is never disposed here. Only the token source is, so a holder
            // can still call Release after Dispose.
            _disposingCancellationTokenSource.Dispose();

            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Struct implementing IDisposable to release the lock when disposed.
        /// Designed to have no allocations when used with await using or using blocks.
        /// </summary>
        private readonly struct ReleaseLockDisposable : IDisposable
        {
            /// <summary>
            /// The lock object being wrapped by this struct.
            /// </summary>
            private readonly DisposableAsyncLock _wrappedLock;

            public ReleaseLockDisposable(DisposableAsyncLock wrappedLock)
            {
                _wrappedLock = wrappedLock;
            }

            /// <summary>
            /// Releases the lock.
            /// </summary>
            public void Dispose()
            {
                try
                {
                    _wrappedLock._lock.Release();
                }
                // If the lock is disposed while a thread is waiting on it, the release will throw an exception which we can safely ignore.
                catch (ObjectDisposedException) when (_wrappedLock._disposingCancellationTokenSource.IsCancellationRequested)
                {
                }
            }
        }
    }
}
