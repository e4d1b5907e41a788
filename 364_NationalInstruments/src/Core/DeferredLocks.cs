/*
 * Keeps one process-wide set of integer context ids marked as deferred, guarded by a single
 * monitor, so that reader waiters can be deferred or undeferred from any thread. Callers mark and
 * unmark contexts with DeferContext and ContextUndeferred, or ask DeferContextIfSafe to mark one
 * only when none of a given set of contexts is already deferred. A refused deferral is logged
 * through the core event source together with the waiter that blocked it.
 */
using System;
using System.Collections.Generic;

namespace NationalInstruments.Core
{
    internal sealed class DeferredLocks
    {
        /// <summary>
        /// Shared instance used in place of separate objects, so every caller sees the same
        /// deferred set.
        /// </summary>
        public static DeferredLocks Instance = new DeferredLocks();

        private readonly object _lock = new object();

        /// <summary>
        /// Adding an id that is already present and removing one that is absent both leave the set
        /// unchanged.
        /// </summary>
        private readonly HashSet<int> _deferredContexts = new HashSet<int>();

        public bool AnyDeferredContexts
        {
            get
            {
                lock (_lock)
                {
                    return _deferredContexts.Count > 0;
                }
            }
        }

        public void ClearDeferredContexts()
        {
            lock (_lock)
            {
                _deferredContexts.Clear();
            }
        }

        public void ContextUndeferred(PrioritizedReaderWriterLockWaiterInfo undeferredInfo)
        {
            lock (_lock)
            {
                _deferredContexts.Remove(undeferredInfo.ContextId);
            }
        }

        public void DeferContext(PrioritizedReaderWriterLockWaiterInfo deferredInfo)
        {
            lock (_lock)
            {
                _deferredContexts.Add(deferredInfo.ContextId);
            }
        }

        /// <summary>
        /// Returns true if the reader's context was deferred. When it was not, the waiter that
        /// blocked it is reported as a reader preempted by a higher-priority waiting writer.
        /// </summary>
        public bool DeferContextIfSafe(
            PrioritizedReaderWriterLockWaiterInfo readerWaiterInfo,
            Dictionary<int, PrioritizedReaderWriterLockWaiterInfo> unsafeList)
        {
            var (deferred, blockedByInfo) = DeferContextIfSafe(readerWaiterInfo.ContextId, unsafeList);
            if (!deferred)
            {
                CoreEventSource.Log.ReaderPreemptedHigherPriorityWaitingWriter(readerWaiterInfo, blockedByInfo);
            }
            return deferred;
        }

        private (bool wasDeferred, PrioritizedReaderWriterLockWaiterInfo? blockedBy) DeferContextIfSafe(
            int context,
            Dictionary<int, PrioritizedReaderWriterLockWaiterInfo> unsafeList)
        {
            // The check and the add share one lock, so no other thread can defer a listed context
            // between them. With an empty unsafeList the context is always deferred.
            lock (_lock)
            {
                // Example: unsafeList {7: w7, 9: w9} with 9 already deferred returns (false, w9)
                // and does not add the context.
                foreach (var (knownDeferredContextId, unsafeReadLockWaiter) in unsafeList)
                {
                    if (_deferredContexts.Contains(knownDeferredContextId))
                    {
                        return (false, unsafeReadLockWaiter);
                    }
                }

                _deferredContexts.Add(context);
                return (true, null);
            }
        }
    }
}
