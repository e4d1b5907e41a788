using System;
using System.Collections.Generic;
using System.Threading;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.SourceModel
{
    /// <summary>
    /// Provides mechanisms for validating the state of the <see cref="IDiagnosticLock"/>.
    /// </summary>
    internal static class LockDiagnostics
    {
        /// <summary>
        /// Each thread gets its own PerThreadLockInfo, so held-lock bookkeeping needs no locking
        /// but only reflects locks taken on the calling thread.
        /// </summary>
        private static readonly ThreadLocal<PerThreadLockInfo> _diagnosticInfo =
            new ThreadLocal<PerThreadLockInfo>(() => new PerThreadLockInfo());

        private static readonly object _enableLock = new object();
        /// <summary>
        /// A counter rather than a flag, so independent subscribers can each turn verbose mode on
        /// and off; it stays on while any of them has it enabled.
        /// </summary>
        private static int _enabledVerboseCount = 0;

        /// <summary>
        /// Gets and sets whether this diagnostics infrastructure operates in verbose mode.
        /// </summary>
        public static bool EnableVerbose
        {
            get
            {
                lock (_enableLock)
                {
                    return _enabledVerboseCount > 0;
                }
            }

            set
            {
                lock (_enableLock)
                {
                    // Since the verbose diagnostics tooling has to work with the lockdiagnostics package, which has
                    // a similar purpose, we need to keep a count of how many subscribers have opted into verbose
                    // tooling. Since all subscribers currently just set this to TRUE when enabling and FALSE when
                    // disabling, incrementing or decrementing respectively will be sufficient.
                    _enabledVerboseCount += value ? 1 : -1;

                    // An unmatched disable would otherwise push the count negative and force later
                    // enables to be cancelled out first.
                    if (_enabledVerboseCount < 0)
                    {
                        _enabledVerboseCount = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Notify the diagnostics infrastructure that a lock has been aquired.
        /// </summary>
        /// <param name="diagnosticLock">The lock that was acquired.</param>
        /// <param name="pushAcquireHistory">If true, record the current stack trace as the acquire stack trace.</param>
        public static void OnLockAcquired(IDiagnosticLock diagnosticLock, bool pushAcquireHistory)
        {
            _diagnosticInfo.Value.OnLockAcquired(diagnosticLock, pushAcquireHistory);
        }

        /// <summary>
        /// Notify the diagnostics infrastructure that a lock has been released.
        /// </summary>
        /// <param name="diagnosticLock">The lock that was released.</param>
        /// <param name="popAcquireHistory">If true, pop the acquire history stack.</param>
        public static void OnLockReleased(IDiagnosticLock diagnosticLock, bool popAcquireHistory)
        {
            _diagnosticInfo.Value.OnLockReleased(diagnosticLock, popAcquireHistory);
        }

        /// <summary>
        /// Get the acquire history (a stack) recorded for the specified lock, if recorded. This data is stored in
        /// thread-local storage; only data for the current thread will be returned.
        /// </summary>
        /// <param name="diagnosticLock">The lock for which to retrieve write acquire history.</param>
        /// <returns>The acquire history (a stack) recorded for the specified lock.</returns>
        public static Stack<LockAcquireHistoryEntry> GetCurrentThreadWriteLockAcquireHistory(IDiagnosticLock diagnosticLock)
        {
            return _diagnosticInfo.Value.GetWriteLockAcquireHistory(diagnosticLock);
        }

        /// <summary>
        /// Exposes the held locks as a read-only collection so each lock's validation can inspect
        /// the others held on this thread without modifying them.
        /// </summary>
        private sealed class PerThreadLockInfo : ICollection<IDiagnosticLock>, IReadOnlyCollection<IDiagnosticLock>
        {
            private readonly Dictionary<IDiagnosticLock, AcquireInfo> _heldLocks =
                new Dictionary<IDiagnosticLock, AcquireInfo>();

            public Stack<LockAcquireHistoryEntry> GetWriteLockAcquireHistory(IDiagnosticLock diagnosticLock)
            {
                // Throws KeyNotFoundException if the lock is not currently held on this thread.
                return _heldLocks[diagnosticLock].AcquireHistory;
            }

            public void OnLockAcquired(IDiagnosticLock diagnosticLock, bool pushAcquireHistory)
            {
                // Grab this if it is available when the finally block runs.
                AcquireInfo info = null;
                try
                {
                    // The acquired lock validates first, then every lock already held gets to
                    // validate the new acquisition against itself.
                    diagnosticLock.ValidateStateOnLockAcquire(diagnosticLock, this);

                    foreach (var i in _heldLocks.Keys)
                    {
                        i.ValidateStateOnLockAcquire(diagnosticLock, this);
                    }
                }
                finally
                {
                    // Runs in finally so the acquisition is recorded even when validation throws;
                    // the lock is taken either way, and skipping this would make the later release
                    // report an unheld lock.
                    if (!_heldLocks.ContainsKey(diagnosticLock))
                    {
                        _heldLocks.Add(diagnosticLock, new AcquireInfo());
                    }

                    info = _heldLocks[diagnosticLock];

                    // Re-entrant acquires share one entry, so 3 acquires need 3 releases before
                    // the entry is removed.
                    info.RecursionCount = info.RecursionCount + 1;

                    if (pushAcquireHistory)
                    {
                        info.AcquireHistory.Push(new LockAcquireHistoryEntry(diagnosticLock));
                    }
                }
            }

            public void OnLockReleased(IDiagnosticLock diagnosticLock, bool popAcquireHistory)
            {
                // A release with no matching acquire is logged and ignored rather than thrown,
                // leaving the bookkeeping unchanged.
                if (!_heldLocks.TryGetValue(diagnosticLock, out AcquireInfo info))
                {
                    Log.ReportError(2982761932u, FormattableString.Invariant($"Released lock that was not held: {diagnosticLock.LockName}"));
                    return;
                }

                try
                {
                    // Validation sees the lock still in the held set; it is removed only
                    // afterwards in finally.
                    diagnosticLock.ValidateStateOnLockRelease(diagnosticLock, this);

                    foreach (var i in _heldLocks.Keys)
                    {
                        i.ValidateStateOnLockRelease(diagnosticLock, this);
                    }
                }
                finally
                {
                    if (info != null)
                    {
                        if (popAcquireHistory)
                        {
                            // The pop must pair with a push on acquire; popping when nothing was
                            // pushed throws InvalidOperationException from the empty stack.
                            info.AcquireHistory.Pop();
                        }

                        info.RecursionCount = info.RecursionCount - 1;

                        // Removing the entry at zero keeps Count and enumeration limited to locks
                        // actually held.
                        if (info.RecursionCount == 0)
                        {
                            _heldLocks.Remove(diagnosticLock);
                        }
                    }
                }
            }

            public int Count => _heldLocks.Count;

            private sealed class AcquireInfo
            {
                public Stack<LockAcquireHistoryEntry> AcquireHistory { get; } = new Stack<LockAcquireHistoryEntry>();

                public int RecursionCount { get; set; }
            }

            #region Read only ICollection stuff

            bool ICollection<IDiagnosticLock>.IsReadOnly => true;

            void ICollection<IDiagnosticLock>.Add(IDiagnosticLock item)
            {
                throw new NotSupportedException("This is a read-only collection");
            }

            void ICollection<IDiagnosticLock>.Clear()
            {
                throw new NotSupportedException("This is a read-only collection");
            }

            public bool Contains(IDiagnosticLock item)
            {
                return _heldLocks.ContainsKey(item);
            }

            void ICollection<IDiagnosticLock>.CopyTo(IDiagnosticLock[] array, int arrayIndex)
            {
                _heldLocks.Keys.CopyTo(array, arrayIndex);
            }

            public IEnumerator<IDiagnosticLock> GetEnumerator()
            {
                return _heldLocks.Keys.GetEnumerator();
            }

            bool ICollection<IDiagnosticLock>.Remove(IDiagnosticLock item)
            {
                throw new NotSupportedException("This is a read-only collection");
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }

            #endregion
        }
    }
}
