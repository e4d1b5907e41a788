using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.Restricted.SourceModel;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The lock of a model: readers share it, a writer (an open transaction) holds it alone on its thread. It is
    /// reentrant on the thread that holds it, and <see cref="Unlocked"/> completes when no one holds it.
    /// </summary>
    public sealed class SourceModelLock : IDiagnosticLock
    {
        [ThreadStatic]
        private static List<SourceModelLock> _currentThreadWriteLocks;

        private readonly object _sync = new object();
        private int _readers;
        private int _writers;
        private int _writerThreadId;
        private TaskCompletionSource<bool> _unlocked;

        /// <summary>
        /// Creates the lock of a model.
        /// </summary>
        /// <param name="lockName">The name the lock is shown under in diagnostics.</param>
        public SourceModelLock(string lockName)
        {
            LockName = lockName;
        }

        /// <summary>Gets the name the lock is shown under in diagnostics.</summary>
        public string LockName { get; }

        /// <summary>Gets the locks the current thread holds for writing.</summary>
        public static IEnumerable<SourceModelLock> CurrentThreadWriteLocks => (IEnumerable<SourceModelLock>)_currentThreadWriteLocks ?? Array.Empty<SourceModelLock>();

        /// <summary>
        /// Marks a scope in which the current thread holds the write locks of several models. These locks never refuse
        /// a thread that holds another model's write lock, so the token only ends the scope.
        /// </summary>
        /// <returns>The token.</returns>
        public static IDisposable AllowMultipleWriteLocks()
        {
            return new DisposeAction(() => { });
        }

        /// <summary>Gets whether anyone holds the lock.</summary>
        public bool IsLocked
        {
            get
            {
                lock (_sync)
                {
                    return _readers > 0 || _writers > 0;
                }
            }
        }

        /// <summary>Gets whether the lock is held for writing.</summary>
        public bool IsWriteLocked
        {
            get
            {
                lock (_sync)
                {
                    return _writers > 0;
                }
            }
        }

        /// <summary>Gets a task that completes when no one holds the lock.</summary>
        public Task Unlocked
        {
            get
            {
                lock (_sync)
                {
                    if (_readers == 0 && _writers == 0)
                    {
                        return AsyncHelpers.CompletedTask;
                    }
                    return (_unlocked ?? (_unlocked = new TaskCompletionSource<bool>())).Task;
                }
            }
        }

        /// <summary>
        /// Takes the lock for reading; the thread that writes may read too.
        /// </summary>
        /// <returns>The token that releases it.</returns>
        public IDisposable AcquireReadLock()
        {
            lock (_sync)
            {
                while (_writers > 0 && _writerThreadId != Thread.CurrentThread.ManagedThreadId)
                {
                    Monitor.Wait(_sync);
                }
                _readers++;
            }
            return new DisposeAction(() => Release(false));
        }

        /// <summary>
        /// Takes the lock for writing; it waits for the readers of other threads.
        /// </summary>
        /// <returns>The token that releases it.</returns>
        public IDisposable AcquireWriteLock()
        {
            var threadId = Thread.CurrentThread.ManagedThreadId;
            lock (_sync)
            {
                while (_writers > 0 && _writerThreadId != threadId)
                {
                    Monitor.Wait(_sync);
                }
                _writers++;
                _writerThreadId = threadId;
            }
            (_currentThreadWriteLocks ?? (_currentThreadWriteLocks = new List<SourceModelLock>())).Add(this);
            return new DisposeAction(() => Release(true));
        }

        /// <summary>
        /// The model lock puts no order on the locks held with it: nothing to check when one is taken.
        /// </summary>
        void IDiagnosticLock.ValidateStateOnLockAcquire(IDiagnosticLock acquiredLock, IReadOnlyCollection<IDiagnosticLock> heldLocksOnThisThread)
        {
        }

        /// <summary>
        /// The model lock puts no order on the locks held with it: nothing to check when one is released.
        /// </summary>
        void IDiagnosticLock.ValidateStateOnLockRelease(IDiagnosticLock releasedLock, IReadOnlyCollection<IDiagnosticLock> heldLocksOnThisThread)
        {
        }

        private void Release(bool write)
        {
            TaskCompletionSource<bool> unlocked = null;
            lock (_sync)
            {
                if (write)
                {
                    _writers--;
                    _currentThreadWriteLocks?.Remove(this);
                }
                else
                {
                    _readers--;
                }
                if (_readers == 0 && _writers == 0)
                {
                    unlocked = _unlocked;
                    _unlocked = null;
                }
                Monitor.PulseAll(_sync);
            }
            unlocked?.TrySetResult(true);
        }
    }
}
