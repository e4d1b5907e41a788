using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Manages resource access in situations where ownership of a resource depends upon the priority of the
    /// requester and the availability of the resource.
    /// </summary>
    /// <remarks>Similar to <see cref="AsyncReaderWriterLock"/>, but the priority at which a context requests access
    /// to either the read lock or write lock determines whether or not the resource is available for that context.
    /// That is, a lower priority requester will wait on the resource until all requesters with higher or equal
    /// priority have acquired and subsequently released the lock, even if there are no other readers currently
    /// holding the lock.</remarks>
    [SuppressMessage("Microsoft.Concurrency", "CA8001:AvoidReaderWriterLockWithInProcessWait",
        Justification = "We will be making the code efficient, but will be doing more testing")]
    public sealed class PrioritizedReaderWriterLock
    {
        /// <summary>
        /// Returned by the enter paths that succeed at once; its null result tells the synchronous
        /// callers there is no waiter whose context id must be moved into the owner table.
        /// </summary>
        private static readonly Task<PrioritizedReaderWriterLockWaiterInfo> _nonContendedLockResult
            = Task.FromResult<PrioritizedReaderWriterLockWaiterInfo>(null);

        private readonly bool _perExecutionContext;
        private readonly object _lock = new object();

        /// <summary>
        /// Waiters that were granted the lock by a release but have not yet resumed and registered
        /// under their own context id; they count as holders when the owner kind is recomputed and
        /// when a write lock is requested.
        /// </summary>
        private readonly List<PrioritizedReaderWriterLockWaiterInfo>
            _limboLockOwners = new List<PrioritizedReaderWriterLockWaiterInfo>();

        /// <summary>
        /// Keyed by context id, so one entry per context; reentry by the same context only bumps
        /// the recursion counts on the existing entry.
        /// </summary>
        private Dictionary<int, PrioritizedReaderWriterLockWaiterInfo> _lockOwners
            = new Dictionary<int, PrioritizedReaderWriterLockWaiterInfo>();

        private AsyncTaskPriorityQueue<PrioritizedReaderWriterLockWaiterInfo>
            _waitingReaders
            = new AsyncTaskPriorityQueue<PrioritizedReaderWriterLockWaiterInfo>();

        private AsyncTaskPriorityQueue<PrioritizedReaderWriterLockWaiterInfo>
            _waitingUpgreadeableReaders
            = new AsyncTaskPriorityQueue<PrioritizedReaderWriterLockWaiterInfo>();

        private AsyncTaskPriorityQueue<PrioritizedReaderWriterLockWaiterInfo>
            _waitingWriters
            = new AsyncTaskPriorityQueue<PrioritizedReaderWriterLockWaiterInfo>();

        /// <summary>
        /// Ordered so that MaxWaiterKind can pick the strongest kind held; recomputed from every
        /// owner and limbo owner on each release.
        /// </summary>
        private PrioritizedReaderWriterLockWaiterKind _currentOwnerKind;

        /// <summary>Initializes a new instance of the <see cref="PrioritizedReaderWriterLock"/> class.</summary>
        public PrioritizedReaderWriterLock()
            : this(true)
        {
        }

        /// <summary>Initializes a new instance of the <see cref="PrioritizedReaderWriterLock"/> class.</summary>
        /// <param name="perExecutionContext">Indicates whether the lock per execution context or per worker thread.</param>
        public PrioritizedReaderWriterLock(bool perExecutionContext)
        {
            _perExecutionContext = perExecutionContext;
        }

        internal int CurrentContextId
        {
            get
            {
                // With per-execution-context locking, code running on a prioritized scheduler is
                // identified by that scheduler, so async continuations that resume on other
                // threads still match their entry.
                if (_perExecutionContext)
                {
                    // If we are in a prioritized scheduler. Use it to get the unique ID
                    if (TaskScheduler.Current is PrioritizedTaskScheduler prioritizedScheduler)
                    {
                        // The offset keeps scheduler ids apart from managed thread ids, as long as
                        // thread ids stay below it; a scheduler with id 3 maps to 1048579.
                        return prioritizedScheduler.Id + 1048576;
                    }
                }

                // Without a prioritized scheduler, or when per-execution-context locking is off,
                // the owner is the current managed thread.
                return Thread.CurrentThread.ManagedThreadId;
            }
        }


        internal string EtwOwnerContext
        {
            get
            {
                lock (_lock)
                {
                    // A single owner can be named; with several owners, or with none, only the
                    // count is reported.
                    if (_lockOwners.Count == 1)
                    {
                        return FormattableString.Invariant($"{CurrentOwnerKind} by {_lockOwners.First().Value.EtwContextName}");
                    }

                    return FormattableString.Invariant($"Currently {CurrentOwnerKind} locked, {_lockOwners.Count} owners");
                }
            }
        }

        internal PrioritizedReaderWriterLockWaiterKind CurrentOwnerKind
        {
            get => _currentOwnerKind;
            private set => _currentOwnerKind = value;
        }

        /// <summary>
        /// Gets the current read lock count.
        /// </summary>
        /// <value>
        /// The current read lock count.
        /// </value>
        public int CurrentReadCount
        {
            get
            {
                lock (_lock)
                {
                    // Limbo owners are included because they already hold the read lock even
                    // though their waiting context has not resumed yet.
                    return CurrentOwnerKind == PrioritizedReaderWriterLockWaiterKind.Reader
                        ? _lockOwners.Count + _limboLockOwners.Count
                        : 0;
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether a read lock is held in the current context.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if a read lock is held; otherwise, <c>false</c>.
        /// </value>
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames",
            MessageId = "bool", Justification = "Make naming consistent with other framework classes")]
        public bool IsReadLockHeld
        {
            get
            {
                lock (_lock)
                {
                    // These queries only look at registered owners, so a context whose grant is
                    // still in limbo reads as not holding the lock.
                    if (_lockOwners.TryGetValue(CurrentContextId, out var waiterInfo))
                    {
                        return waiterInfo.ReadRecursionCount != 0;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Gets the current read recursion count.
        /// </summary>
        /// <value>
        /// The current read recursion count.
        /// </value>
        public int RecursiveReadCount
        {
            get
            {
                lock (_lock)
                {
                    if (_lockOwners.TryGetValue(CurrentContextId, out var waiterInfo))
                    {
                        return waiterInfo.ReadRecursionCount;
                    }
                }

                return 0;
            }
        }

        /// <summary>
        /// Gets the current upgradeable recursion count.
        /// </summary>
        /// <value>
        /// The current upgradeable recursion count.
        /// </value>
        public int RecursiveUpgradeCount
        {
            get
            {
                lock (_lock)
                {
                    if (_lockOwners.TryGetValue(CurrentContextId, out var waiterInfo))
                    {
                        return waiterInfo.UpgradeableReadRecursionCount;
                    }
                }

                return 0;
            }
        }

        /// <summary>
        /// Gets a value indicating whether if an upgradeable read lock is held in the current thread.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if an upgradeable read lock is held; otherwise, <c>false</c>.
        /// </value>
        public bool IsUpgradeableReadLockHeld
        {
            get
            {
                lock (_lock)
                {
                    if (_lockOwners.TryGetValue(CurrentContextId, out var waiterInfo))
                    {
                        return waiterInfo.UpgradeableReadRecursionCount != 0;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Gets the current write lock recursion count.
        /// </summary>
        /// <value>
        /// The current write lock recursion count.
        /// </value>
        public int RecursiveWriteCount
        {
            get
            {
                lock (_lock)
                {
                    if (_lockOwners.TryGetValue(CurrentContextId, out var waiterInfo))
                    {
                        return waiterInfo.WriteRecursionCount;
                    }
                }

                return 0;
            }
        }

        /// <summary>
        /// Gets a value indicating whether if a write lock is held in the current thread.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if a write lock is held; otherwise, <c>false</c>.
        /// </value>
        public bool IsWriteLockHeld
        {
            get
            {
                lock (_lock)
                {
                    if (_lockOwners.TryGetValue(CurrentContextId, out var waiterInfo))
                    {
                        return waiterInfo.WriteRecursionCount != 0;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Gets the total number of outstanding read lock requests.
        /// </summary>
        /// <value>
        /// The waiting read count.
        /// </value>
        public int WaitingReadCount
        {
            get
            {
                lock (_lock)
                {
                    return _waitingReaders.Count;
                }
            }
        }

        /// <summary>
        /// Gets the waiting upgradeable read count.
        /// </summary>
        /// <value>
        /// The waiting upgradeable read count.
        /// </value>
        public int WaitingUpgradeableReadCount
        {
            get
            {
                lock (_lock)
                {
                    return _waitingUpgreadeableReaders.Count;
                }
            }
        }

        /// <summary>
        /// Gets the total number of outstanding write lock requests.
        /// </summary>
        /// <value>
        /// The waiting write count.
        /// </value>
        public int WaitingWriteCount
        {
            get
            {
                lock (_lock)
                {
                    return _waitingWriters.Count;
                }
            }
        }

        /// <summary>
        /// Acquires a reader lock.
        /// </summary>
        /// <exception cref="System.Threading.LockRecursionException">
        /// Thrown if you try to enter a read lock when you're in a write lock.
        /// </exception>
        public void EnterReadLock()
        {
            var enterReadLockAsyncTask = DoEnterReadLockAsync(CancellationToken.None);
            // Blocks the calling thread; a granted waiter is then registered under this context
            // id, while an immediate grant returns null and needs no such step.
            var waiterInfo = AsyncHelpers.SynchronouslyWait(enterReadLockAsyncTask);
            waiterInfo?.UpdateContextId();
        }

        /// <summary>
        /// Acquires a reader lock using timeout
        /// </summary>
        /// <returns>true if the lock has been acquired, false if the lock was not acquired due to a timeout</returns>
        /// <exception cref="LockRecursionException">Thrown if you try to enter a read lock when you're in a write lock</exception>
        public bool TryEnterReadLock(int millisecondsTimeout)
        {
            // The source is disposed once the wait is over, so its timer does not linger.
            using (var cancellationTokenSource = new CancellationTokenSource(millisecondsTimeout))
            {
                return DoTryEnterReadLock(cancellationTokenSource.Token);
            }
        }

        /// <summary>
        /// Acquires a reader lock using timeout
        /// </summary>
        /// <param name="timeout">A TimeSpan specifying how long to wait for the lock</param>
        /// <returns>true if the lock has been acquired, false if the lock was not acquired due to a timeout</returns>
        /// <exception cref="LockRecursionException">Thrown if you try to enter a read lock when you're in a write lock</exception>
        public bool TryEnterReadLock(TimeSpan timeout)
        {
            using (var cancellationTokenSource = new CancellationTokenSource(timeout))
            {
                return DoTryEnterReadLock(cancellationTokenSource.Token);
            }
        }

        /// <summary>
        /// Acquires a reader lock using a cancellation token.
        /// </summary>
        /// <returns>true if the lock has been acquired, false if the lock was not acquired due to a timeout</returns>
        /// <exception cref="LockRecursionException">Thrown if you try to enter a read lock when you're in a write lock</exception>
        public bool TryEnterReadLock(CancellationToken cancellationToken)
        {
            return DoTryEnterReadLock(cancellationToken);
        }

        private bool DoTryEnterReadLock(CancellationToken cancellationToken)
        {
            try
            {
                var enterReadLockAsyncTask = DoEnterReadLockAsync(cancellationToken);
                var waiterInfo = AsyncHelpers.SynchronouslyWait(enterReadLockAsyncTask);
                waiterInfo?.UpdateContextId();
            }
            catch (OperationCanceledException)
            {
                // Only cancellation from this token turns into false; cancellation from any other
                // source is rethrown.
                if (!cancellationToken.IsCancellationRequested)
                {
                    throw;
                }

                return false;
            }

            return true;
        }

        /// <summary>
        /// Acquires an upgradeable reader lock. An upgradeable reader lock is an exclusive lock that
        /// excludes other write locks and other upgradeable reader locks but allows read locks. The
        /// owner of an upgradeable reader lock can upgrade to write lock without losing control of the
        /// lock. The lock is exited in the same way as a write lock is exited.
        /// </summary>
        /// <exception cref="System.Threading.LockRecursionException">
        /// Thrown if you try to enter an upgradeable lock when you're in a read lock.
        /// </exception>
        public void EnterUpgradeableReadLock()
        {
            var enterUpgradeableReadLockAsyncTask = DoEnterUpgradeableReadLockAsync(CancellationToken.None);
            var waiterInfo = AsyncHelpers.SynchronouslyWait(enterUpgradeableReadLockAsyncTask);
            waiterInfo?.UpdateContextId();
        }

        /// <summary>
        /// Acquires an upgradeable reader lock with a timeout.  An upgradeable reader lock is an exclusive lock that
        /// excludes other write locks and other upgradeable reader locks but allows read locks. The
        /// owner of an upgradeable reader lock can upgrade to write lock without losing control of the
        /// lock. The lock is exited in the same way as a write lock is exited.
        /// </summary>
        /// <returns>
        /// true if the lock has been acquired, false if the lock was not acquired due to a timeout
        /// </returns>
        /// <exception cref="System.Threading.LockRecursionException">
        /// Thrown if you try to enter an upgradeable lock when you're in a read lock.
        /// </exception>
        public bool TryEnterUpgradeableReadLock(int millisecondsTimeout)
        {
            using (var cancellationTokenSource = new CancellationTokenSource(millisecondsTimeout))
            {
                return DoTryEnterUpgradeableReadLock(cancellationTokenSource.Token);
            }
        }

        /// <summary>
        /// Acquires an upgradeable reader lock with a timeout.  An upgradeable reader lock is an exclusive lock that
        /// excludes other write locks and other upgradeable reader locks but allows read locks. The
        /// owner of an upgradeable reader lock can upgrade to write lock without losing control of the
        /// lock. The lock is exited in the same way as a write lock is exited.
        /// </summary>
        /// <returns>
        /// true if the lock has been acquired, false if the lock was not acquired due to a timeout
        /// </returns>
        /// <exception cref="System.Threading.LockRecursionException">
        /// Thrown if you try to enter an upgradeable lock when you're in a read lock.
        /// </exception>
        public bool TryEnterUpgradeableReadLock(TimeSpan timeout)
        {
            using (var cancellationTokenSource = new CancellationTokenSource(timeout))
            {
                return DoTryEnterUpgradeableReadLock(cancellationTokenSource.Token);
            }
        }

        private bool DoTryEnterUpgradeableReadLock(CancellationToken cancellationToken)
        {
            try
            {
                var enterUpgradeableReadLockAsyncTask = DoEnterUpgradeableReadLockAsync(cancellationToken);
                var waiterInfo = AsyncHelpers.SynchronouslyWait(enterUpgradeableReadLockAsyncTask);
                waiterInfo?.UpdateContextId();
            }
            catch (OperationCanceledException)
            {
                if (!cancellationToken.IsCancellationRequested)
                {
                    throw;
                }

                return false;
            }

            return true;
        }

        /// <summary>
        /// Acquires a write lock
        /// </summary>
        /// <exception cref="System.Threading.LockRecursionException">
        /// Thrown if you try to enter a write lock when you're in a read lock.
        /// </exception>
        public void EnterWriteLock()
        {
            var enterWriteLockAsyncTask = DoEnterWriteLockAsync(CancellationToken.None);
            var waiterInfo = AsyncHelpers.SynchronouslyWait(enterWriteLockAsyncTask);
            waiterInfo?.UpdateContextId();
        }

        /// <summary>
        /// Same as EnterWriteLock, but using a timeout
        /// </summary>
        /// <returns>true if the lock has been acquired, false if the lock was not acquired due to a timeout</returns>
        /// <exception cref="LockRecursionException">Thrown if you try to enter a write lock when you're in a read lock</exception>
        public bool TryEnterWriteLock(int millisecondsTimeout)
        {
            using (var cancellationTokenSource = new CancellationTokenSource(millisecondsTimeout))
            {
                return DoTryEnterWriteLock(cancellationTokenSource.Token);
            }
        }

        /// <summary>
        /// Same as EnterWriteLock, but using a timeout
        /// </summary>
        /// <param name="timeout">A TimeSpan specifying how long to wait for the lock</param>
        /// <returns>true if the lock has been acquired, false if the lock was not acquired due to a timeout</returns>
        /// <exception cref="LockRecursionException">Thrown if you try to enter a write lock when you're in a read lock</exception>
        public bool TryEnterWriteLock(TimeSpan timeout)
        {
            using (var cancellationTokenSource = new CancellationTokenSource(timeout))
            {
                return DoTryEnterWriteLock(cancellationTokenSource.Token);
            }
        }

        /// <summary>
        /// Same as EnterWriteLock, but using a cancellation token
        /// </summary>
        /// <returns>true if the lock has been acquired, false if the lock was not acquired due to a timeout</returns>
        /// <exception cref="LockRecursionException">Thrown if you try to enter a write lock when you're in a read lock</exception>
        public bool TryEnterWriteLock(CancellationToken cancellationToken)
        {
            return DoTryEnterWriteLock(cancellationToken);
        }

        private bool DoTryEnterWriteLock(CancellationToken cancellationToken)
        {
            try
            {
                var enterWriteLockAsyncTask = DoEnterWriteLockAsync(cancellationToken);
                var waiterInfo = AsyncHelpers.SynchronouslyWait(enterWriteLockAsyncTask);
                waiterInfo?.UpdateContextId();
            }
            catch (OperationCanceledException)
            {
                if (!cancellationToken.IsCancellationRequested)
                {
                    throw;
                }

                return false;
            }

            return true;
        }
        /// <summary>
        /// Exit a read lock
        /// </summary>
        /// <exception cref="InvalidOperationException">Thrown if the current context doesn't own the read lock</exception>
        public void ExitReadLock()
        {
            var contextId = CurrentContextId;
            lock (_lock)
            {
                PrioritizedReaderWriterLockWaiterInfo waiterInfo = null;
                // Exiting without ownership throws, so the read count never goes below zero.
                if (!_lockOwners.TryGetValue(contextId, out waiterInfo))
                {
                    throw new InvalidOperationException("Current context does not own the read lock");
                }

                if (waiterInfo.ReadRecursionCount == 0)
                {
                    throw new InvalidOperationException("Current context does not own the read lock");
                }

                waiterInfo.ReadRecursionCount--;
                ProcessLockRelease(waiterInfo, contextId);
            }
        }

        /// <summary>
        /// Exit an upgradeable lock
        /// </summary>
        public void ExitUpgradeableReadLock()
        {
            var contextId = CurrentContextId;
            lock (_lock)
            {
                if (!_lockOwners.TryGetValue(contextId, out var waiterInfo))
                {
                    throw new InvalidOperationException("Current context does not own the upgradeable read lock");
                }

                if (waiterInfo.UpgradeableReadRecursionCount == 0)
                {
                    throw new InvalidOperationException("Current context does not own the upgradeable read lock");
                }

                waiterInfo.UpgradeableReadRecursionCount--;
                ProcessLockRelease(waiterInfo, contextId);
            }
        }

        /// <summary>
        /// Exit a write lock
        /// </summary>
        public void ExitWriteLock()
        {
            var contextId = CurrentContextId;
            lock (_lock)
            {
                // A write lock is only held when exactly one context owns the lock, so any other
                // owner count means this context is not the writer.
                if (_lockOwners.Count != 1 || _lockOwners.First().Key != contextId)
                {
                    throw new InvalidOperationException("Current context does not own the write lock");
                }

                var waiterInfo = _lockOwners.First().Value;
                if (waiterInfo.WriteRecursionCount == 0)
                {
                    throw new InvalidOperationException("Current context does not own the write lock");
                }

                waiterInfo.WriteRecursionCount--;
                ProcessLockRelease(waiterInfo, contextId);
            }

        }

        private void ProcessLockRelease(PrioritizedReaderWriterLockWaiterInfo releasedLock, int contextId)
        {
            // The entry is dropped only after every recursion count has reached zero; before that
            // the context keeps its slot.
            if (releasedLock.ActiveLockKind == PrioritizedReaderWriterLockWaiterKind.None)
            {
                _lockOwners.Remove(contextId);
                releasedLock.Dispose();
            }

            // The owner kind is rebuilt from the remaining holders so that releasing a write level
            // inside an upgradeable hold drops back to UpgradeableReader rather than None.
            CurrentOwnerKind = PrioritizedReaderWriterLockWaiterKind.None;
            foreach (var lockOwner in _lockOwners)
            {
                CurrentOwnerKind = MaxWaiterKind(CurrentOwnerKind, lockOwner.Value.ActiveLockKind);
            }

            foreach (var limboOwner in _limboLockOwners)
            {
                CurrentOwnerKind = MaxWaiterKind(CurrentOwnerKind, limboOwner.ActiveLockKind);
            }

            // Runs while _lock is still held, so the grants and the queue removals stay atomic
            // with the release.
            ReleasePendingWaiter();
        }

        /// <summary>Acquires a read lock in an asynchronous manner.</summary>
        /// <returns>The awaitable object that enables asynchronous waiting for the lock.</returns>
        public PrioritizedReaderWriterLockAwaitable EnterReadLockAsync()
        {
            return EnterReadLockAsync(CancellationToken.None);
        }

        /// <summary>Acquires an upgradeable read lock in an asynchronous manner.</summary>
        /// <returns>The awaitable object that enables asynchronous waiting for the lock.</returns>
        public PrioritizedReaderWriterLockAwaitable EnterUpgradeableReadLockAsync()
        {
            return EnterUpgradeableReadLockAsync(CancellationToken.None);
        }

        /// <summary>Acquires a write lock in an asynchronous manner.</summary>
        /// <returns>The awaitable object that enables asynchronous waiting for the lock.</returns>
        public PrioritizedReaderWriterLockAwaitable EnterWriteLockAsync()
        {
            return EnterWriteLockAsync(CancellationToken.None);
        }

        /// <summary>Acquires a read lock in an asynchronous manner.</summary>
        /// <param name="cancellationToken">If the token is signaled while waiting for the lock, a
        /// <see cref="OperationCanceledException"/> is thrown.</param>
        /// <returns>The awaitable object that enables asynchronous waiting for the lock.</returns>
        public PrioritizedReaderWriterLockAwaitable EnterReadLockAsync(CancellationToken cancellationToken)
        {
            return new PrioritizedReaderWriterLockAwaitable(new PrioritizedReaderWriterLockAwaiter(DoEnterReadLockAsync(cancellationToken)));
        }

        /// <summary>Acquires an upgradeable read lock in an asynchronous manner.</summary>
        /// <param name="cancellationToken">If the token is signaled while waiting for the lock, a
        /// <see cref="OperationCanceledException"/> is thrown.</param>
        /// <returns>The awaitable object that enables asynchronous waiting for the lock.</returns>
        public PrioritizedReaderWriterLockAwaitable EnterUpgradeableReadLockAsync(CancellationToken cancellationToken)
        {
            return new PrioritizedReaderWriterLockAwaitable(new PrioritizedReaderWriterLockAwaiter(DoEnterUpgradeableReadLockAsync(cancellationToken)));
        }

        /// <summary>Acquires a write lock in an asynchronous manner.</summary>
        /// <param name="cancellationToken">If the token is signaled while waiting for the lock, a
        /// <see cref="OperationCanceledException"/> is thrown.</param>
        /// <returns>The awaitable object that enables asynchronous waiting for the lock.</returns>
        public PrioritizedReaderWriterLockAwaitable EnterWriteLockAsync(CancellationToken cancellationToken)
        {
            return new PrioritizedReaderWriterLockAwaitable(new PrioritizedReaderWriterLockAwaiter(DoEnterWriteLockAsync(cancellationToken)));
        }

        private Task<PrioritizedReaderWriterLockWaiterInfo> DoEnterReadLockAsync(CancellationToken cancellationToken)
        {
            lock (_lock)
            {
                var syncId = CurrentContextId;
                // Any existing entry, even a writer or an upgradeable holder, may take a nested
                // read without waiting.
                if (_lockOwners.TryGetValue(syncId, out var waiterInfo))
                {
                    waiterInfo.ReadRecursionCount += 1;
                    return _nonContendedLockResult;
                }

                waiterInfo = new PrioritizedReaderWriterLockWaiterInfo(this, cancellationToken);

                // Priority comes from the worker scheduler, or from the priority it inherited, at
                // the time of the request.
                var priority = AsyncTaskPriorityHelpers.WorkerNormalOrInheritedPriority.Priority;

                var isHighestPriorityWriter = true;
                if (_waitingWriters.Count > 0)
                {
                    // A reader bypasses waiting writers only with strictly higher priority; when
                    // priorities tie, the writer goes first.
                    isHighestPriorityWriter = priority > _waitingWriters.HighestWaitingPriority;
                }

                if (isHighestPriorityWriter && CurrentOwnerKind != PrioritizedReaderWriterLockWaiterKind.Writer)
                {
                    // An upgradeable holder stays UpgradeableReader, because readers can run
                    // alongside it.
                    if (CurrentOwnerKind == PrioritizedReaderWriterLockWaiterKind.None)
                    {
                        CurrentOwnerKind = PrioritizedReaderWriterLockWaiterKind.Reader;
                    }

                    waiterInfo.ContextId = syncId; // Ok to ignore this, only needed for asynchronous usage
                    waiterInfo.ReadRecursionCount = 1;
                    AddLockOwner(syncId, waiterInfo);
                    return _nonContendedLockResult;
                }

                waiterInfo.PendingLockKind = PrioritizedReaderWriterLockWaiterKind.Reader;
                CoreEventSource.Log.ReaderWriterLockContendedStart(waiterInfo, this);
                _waitingReaders.Enqueue(waiterInfo, priority);
                return waiterInfo.Task.Task;
            }
        }

        private Task<PrioritizedReaderWriterLockWaiterInfo> DoEnterUpgradeableReadLockAsync(CancellationToken cancellationToken)
        {
            lock (_lock)
            {
                var syncId = CurrentContextId;
                if (_lockOwners.TryGetValue(syncId, out var waiterInfo))
                {
                    // A plain reader cannot become upgradeable, since two readers doing so could
                    // each block the other's upgrade.
                    if (waiterInfo.ActiveLockKind == PrioritizedReaderWriterLockWaiterKind.Reader)
                    {
                        throw new LockRecursionException("Cannot enter a upgradeable lock while holding a read lock");
                    }

                    waiterInfo.UpgradeableReadRecursionCount += 1;
                    return _nonContendedLockResult;
                }

                waiterInfo = new PrioritizedReaderWriterLockWaiterInfo(this, cancellationToken);

                // Only one upgradeable holder is allowed at a time, and it can share the lock only
                // with plain readers.
                if (CurrentOwnerKind == PrioritizedReaderWriterLockWaiterKind.None || CurrentOwnerKind == PrioritizedReaderWriterLockWaiterKind.Reader)
                {
                    waiterInfo.ContextId = syncId; // Ok to ignore this, only needed for asynchronous usage
                    waiterInfo.UpgradeableReadRecursionCount = 1;
                    CurrentOwnerKind = PrioritizedReaderWriterLockWaiterKind.UpgradeableReader;
                    AddLockOwner(syncId, waiterInfo);
                    return _nonContendedLockResult;
                }

                CoreEventSource.Log.ReaderWriterLockContendedStart(waiterInfo, this);
                waiterInfo.PendingLockKind = PrioritizedReaderWriterLockWaiterKind.UpgradeableReader;
                _waitingUpgreadeableReaders.Enqueue(waiterInfo, AsyncTaskPriorityHelpers.WorkerNormalOrInheritedPriority.Priority);
                return waiterInfo.Task.Task;
            }
        }

        private Task<PrioritizedReaderWriterLockWaiterInfo> DoEnterWriteLockAsync(CancellationToken cancellationToken)
        {
            lock (_lock)
            {
                var syncId = CurrentContextId;

                if (_lockOwners.TryGetValue(syncId, out var waiterInfo))
                {
                    // A context that holds only plain reads cannot take the write lock; a write or
                    // upgradeable hold can.
                    if (waiterInfo.WriteRecursionCount == 0 && waiterInfo.UpgradeableReadRecursionCount == 0)
                    {
                        throw new LockRecursionException("Cannot enter a write lock while holding a read lock");
                    }

                    // The upgrade or nested write is immediate only when no other registered or
                    // limbo holder shares the lock; otherwise this context's existing entry is
                    // queued as a writer.
                    if (_lockOwners.Count == 1 && _limboLockOwners.Count == 0)
                    {

                        CurrentOwnerKind = PrioritizedReaderWriterLockWaiterKind.Writer;
                        waiterInfo.WriteRecursionCount += 1;
                        return _nonContendedLockResult;
                    }

                }
                else
                {
                    waiterInfo = new PrioritizedReaderWriterLockWaiterInfo(this, cancellationToken);
                }

                if (CurrentOwnerKind == PrioritizedReaderWriterLockWaiterKind.None)
                {
                    waiterInfo.ContextId = syncId; // Ok to ignore this, only needed for asynchronous usage
                    waiterInfo.WriteRecursionCount = 1;
                    CurrentOwnerKind = PrioritizedReaderWriterLockWaiterKind.Writer;
                    AddLockOwner(syncId, waiterInfo);
                    return _nonContendedLockResult;
                }

                // The waiter info was reused from an earlier wait whose task already completed, so
                // a fresh task is needed before it can be awaited again.
                if (waiterInfo.Task.Task.IsCompleted)
                {
                    waiterInfo.ResetTask();
                }
                CoreEventSource.Log.ReaderWriterLockContendedStart(waiterInfo, this);
                waiterInfo.PendingLockKind = PrioritizedReaderWriterLockWaiterKind.Writer;
                _waitingWriters.Enqueue(waiterInfo, AsyncTaskPriorityHelpers.WorkerNormalOrInheritedPriority.Priority);
                return waiterInfo.Task.Task;
            }
        }

        /// <summary>
        /// This should only be entered when the lock is held, or being released
        /// </summary>
        private void ReleasePendingWaiter()
        {
            // Nothing can share the lock with a writer, so no waiter is released.
            if (CurrentOwnerKind == PrioritizedReaderWriterLockWaiterKind.Writer)
            {
                return;
            }

            var writerPriority = _waitingWriters.HighestWaitingPriority;
            var readerPriority = _waitingReaders.HighestWaitingPriority;
            var upgradeablePriority = _waitingUpgreadeableReaders.HighestWaitingPriority;

            // A waiting reader goes first only if it outranks every waiting writer and every
            // waiting upgradeable reader, or if those queues are empty.
            if (_waitingReaders.Count > 0 && (readerPriority > writerPriority || _waitingWriters.Count == 0))
            {
                if (readerPriority > upgradeablePriority || _waitingUpgreadeableReaders.Count == 0)
                {
                    // Take the lock if there is a reader waiting and
                    // we're at higher priority than the writer
                    CurrentOwnerKind = MaxWaiterKind(CurrentOwnerKind, PrioritizedReaderWriterLockWaiterKind.Reader);
                    ReleaseReaders(writerPriority);
                }
            }

            // This branch is taken only when no upgradeable reader holds the lock, and the waiting
            // upgradeable reader outranks the writers or no writer waits.
            if (CurrentOwnerKind != PrioritizedReaderWriterLockWaiterKind.UpgradeableReader && (upgradeablePriority > writerPriority || _waitingWriters.Count == 0))
            {
                var nextUpgradable = _waitingUpgreadeableReaders.Dequeue();
                if (nextUpgradable != null)
                {
                    CurrentOwnerKind = PrioritizedReaderWriterLockWaiterKind.UpgradeableReader;
                    _limboLockOwners.Add(nextUpgradable);
                    nextUpgradable.UpgradeableReadRecursionCount += 1;
                    ScheduleSetResult(nextUpgradable);
                    ReleaseReaders(writerPriority);
                    return;
                }
            }
            else
            {
                // The sole upgradeable holder may be queued as a writer itself; once every other
                // reader has gone, its pending write is granted in place.
                if (_lockOwners.Count == 1
                    && _limboLockOwners.Count == 0
                    && CurrentOwnerKind == PrioritizedReaderWriterLockWaiterKind.UpgradeableReader)
                {
                    var owner = _lockOwners.First().Value;
                    // Lets see if they belong to the pending writers
                    if (_waitingWriters.Remove(owner))
                    {
                        owner.WriteRecursionCount += 1;
                        CurrentOwnerKind = PrioritizedReaderWriterLockWaiterKind.Writer;
                        CoreEventSource.Log.ReaderWriterLockContendedStop(owner, this);
                        ScheduleSetResult(owner);
                    }

                }

                // When nobody holds the lock, the highest-priority writer takes it and goes into
                // limbo until its context resumes.
                if (CurrentOwnerKind == PrioritizedReaderWriterLockWaiterKind.None)
                {
                    var nextWriter = _waitingWriters.Dequeue();
                    CurrentOwnerKind = PrioritizedReaderWriterLockWaiterKind.Writer;
                    _limboLockOwners.Add(nextWriter);
                    nextWriter.WriteRecursionCount += 1;
                    CoreEventSource.Log.ReaderWriterLockContendedStop(nextWriter, this);
                    ScheduleSetResult(nextWriter);
                }
            }
        }

        private void ReleaseReaders(AsyncTaskPriority writerPriority)
        {
            // Release all remaining readers
            if (_waitingWriters.Count == 0)
            {
                PrioritizedReaderWriterLockWaiterInfo nextReader;
                // With no writers waiting, every queued reader is granted, whatever its priority.
                while ((nextReader = _waitingReaders.Dequeue()) != null)
                {
                    _limboLockOwners.Add(nextReader);
                    nextReader.ReadRecursionCount += 1;
                    CoreEventSource.Log.ReaderWriterLockContendedStop(nextReader, this);
                    ScheduleSetResult(nextReader);
                }
            }
            else
            {
                // Release readers with higher priority than writer
                PrioritizedReaderWriterLockWaiterInfo nextReader = null;
                // Only readers ranked above the highest waiting writer are dequeued, so that
                // writer is not starved.
                while ((nextReader = _waitingReaders.Dequeue(writerPriority, false)) != null)
                {
                    _limboLockOwners.Add(nextReader);
                    nextReader.ReadRecursionCount += 1;
                    CoreEventSource.Log.ReaderWriterLockContendedStop(nextReader, this);
                    ScheduleSetResult(nextReader);
                }
            }
        }

        private static PrioritizedReaderWriterLockWaiterKind MaxWaiterKind(PrioritizedReaderWriterLockWaiterKind kind1, PrioritizedReaderWriterLockWaiterKind kind2)
        {
            return (kind1 > kind2) ? kind1 : kind2;
        }

        private void ScheduleSetResult(PrioritizedReaderWriterLockWaiterInfo waiterInfo)
        {
            // Completion is scheduled rather than run inline, so waiter continuations do not run
            // while _lock is held.
            AsyncHelpers.ScheduleSetResult(waiterInfo.Task, waiterInfo);
        }

        private void AddLockOwner(int contextId, PrioritizedReaderWriterLockWaiterInfo waiterInfo)
        {
            // Reports an error, without throwing, when a second owner is added next to a writer;
            // the add still goes ahead.
            if (_lockOwners.Count == 1)
            {
                if (_lockOwners.First().Value.ActiveLockKind == PrioritizedReaderWriterLockWaiterKind.Writer)
                {
                    Log.ReportError(1534932416u, FormattableString.Invariant($"Only one owner is allowed when writing.  Trying to add {waiterInfo} as owner"));
                }
            }
            _lockOwners.Add(contextId, waiterInfo);
        }

        [Conditional("NONDISTRIBUTION")]
        private void VerifyLockIsHeld()
        {
            Log.Assert(2550822283u, Monitor.IsEntered(_lock), "Lock must be held");
        }

        internal void UpdateContextId(PrioritizedReaderWriterLockWaiterInfo info)
        {
            lock (_lock)
            {
                // The granted waiter leaves limbo and becomes a registered owner of its context;
                // an existing entry for that context absorbs its counts through Merge.
                _limboLockOwners.Remove(info);

                if (_lockOwners.TryGetValue(info.ContextId, out var oldInfo))
                {
                    oldInfo.Merge(info);
                }
                else
                {
                    AddLockOwner(info.ContextId, info);
                }
            }
        }

        internal void CancelLock(PrioritizedReaderWriterLockWaiterInfo info)
        {
            lock (_lock)
            {
                // A waiter that belongs to another lock is ignored.
                if (!ReferenceEquals(info.Owner, this))
                {
                    return;
                }

                // The waiter is removed from the queue matching its pending kind; any kind other
                // than the two reader kinds is treated as a writer.
                if (info.PendingLockKind == PrioritizedReaderWriterLockWaiterKind.Reader)
                {
                    _waitingReaders.Remove(info);
                }
                else if (info.PendingLockKind == PrioritizedReaderWriterLockWaiterKind.UpgradeableReader)
                {
                    _waitingUpgreadeableReaders.Remove(info);
                }
                else
                {
                    _waitingWriters.Remove(info);
                }
            }
        }
    }
}
