using System;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Holds one context's lock state: recursion counts per lock kind, the pending kind, the
    /// context id it was granted on, and the task that completes when a request is granted.
    /// ResetTask lets the same instance serve a later request.
    /// </summary>
    internal sealed class PrioritizedReaderWriterLockWaiterInfo
    {
        /// <summary>
        /// Shared by all waiters. Ids start at 1, so zero means no id has been assigned yet.
        /// </summary>
        private static int _nextUniqueId;

        #region Member data
        private NITaskCompletionSource<PrioritizedReaderWriterLockWaiterInfo> _taskCompletion;

        private CancellationToken _cancellationToken;

        private bool _cancellationRegistered;

        private int _uniqueId;

        private string _contextName;
        #endregion

        public PrioritizedReaderWriterLockWaiterInfo(PrioritizedReaderWriterLock owner, CancellationToken cancellationToken)
        {
            Owner = owner;
            _cancellationToken = cancellationToken;
            // The name is captured now only when event logging is on. At construction the current
            // scheduler is the one issuing the request; read later, it would be whichever
            // scheduler runs the reader.
            if (CoreEventSource.Log.IsEnabled())
            {
                CaptureContextName();
            }
        }

        public int EtwUniqueId
        {
            get
            {
                // Assigned lazily on first read, so only waiters that are actually logged consume
                // an id.
                if (_uniqueId == 0)
                {
                    _uniqueId = Interlocked.Increment(ref _nextUniqueId);
                }
                return _uniqueId;
            }
        }

        public string EtwContextName
        {
            get
            {
                if (string.IsNullOrEmpty(_contextName))
                {
                    CaptureContextName();
                }
                return _contextName;
            }
        }

        private void CaptureContextName()
        {
            PrioritizedTaskScheduler scheduler = TaskScheduler.Current as PrioritizedTaskScheduler;
            if (scheduler != null)
            {
                _contextName = scheduler.Description;
            }
            else
            {
                // The quotes are part of the name written to the log.
                _contextName = "\"UnknownContext\"";
            }
        }
        
        private void InitTask()
        {
            // The completion source, the waiting queue and the cancellation registration are set
            // up together on first use. All of them belong to the scheduler that is current at
            // that first Task read.
            if (_taskCompletion != null) return;
            
            WaitingQueue = TaskScheduler.Current as PrioritizedTaskScheduler;
            _taskCompletion = new NITaskCompletionSource<PrioritizedReaderWriterLockWaiterInfo>("PrioritizedReaderWriterLockWaiterInfo");
            // CancellationToken.Register runs the callback at once on an already canceled token.
            // _taskCompletion is assigned first, so the callback's Task read gets this source
            // instead of re-entering setup.
            // The token is registered once per waiter; the callback cancels whichever source is
            // current, so a reused waiter adds no further registrations; a token already canceled
            // is registered again, which cancels the new source at once and registers nothing.
            if (_cancellationToken.CanBeCanceled && (!_cancellationRegistered || _cancellationToken.IsCancellationRequested))
            {
                _cancellationRegistered = true;
                _cancellationToken.Register(() =>
                {
                    var owner = Owner;
                    // Only register if we haven't already been registered. Otherwise we're
                    // no longer in the waiting queue and there's nothing to cancel.
                    if (owner != null && ContextId == 0) owner.CancelLock(this);
                    // The task is canceled even when the owner was already disposed or the request
                    // no longer sits in the waiting queue.
                    Task.TrySetCanceled();
                });
            }
        }

        public void UpdateContextId()
        {
            // The context id is set once. Later calls do nothing until it is cleared back to zero.
            if (ContextId == 0)
            {
                // This flag allows us to properly handle the case where a downgrade from 
                // write to read lock is followed by an upgrade back to a write lock. Since 
                // this happens in a single context, this context would never flip back to 
                // the writers queue because no other writer has yet to come. 
                // NOTE: This has to happen even when PrioritizedReaderWriterLock.CurrentContextId 
                // == 0, because it is possible to exit the write lock and leave
                // an extra read lock. This is common in UI scenarios where the UI has an extra
                // read lock but does a write operation that is performed by a different
                // thread running in the CLR context. When the write has finished, a 
                // continuation runs the original UI task with the original read lock, but
                // this time in the CLR scheduler context (since it's run by the write op
                // and not the UI scheudler op).
                ContextId = Owner.CurrentContextId;
                Owner.UpdateContextId(this);
            }

            Debug.Assert(ContextId != 0 || PendingLockKind != PrioritizedReaderWriterLockWaiterKind.Reader,
                         "Pending kind of a reader should never be done when context is 0");
        }

        /// <summary>
        /// Gets the owner of the waiter.
        /// </summary>
        public PrioritizedReaderWriterLock Owner { get; private set; }

        public void Dispose()
        {
            // After this a cancellation callback skips CancelLock because the owner is null, but
            // it still cancels the task.
            Owner = null;
            WaitingQueue = null;
        }

        /// <summary>
        /// Gets the type of lock already granted to this waiter info.
        /// </summary>
        public PrioritizedReaderWriterLockWaiterKind ActiveLockKind
        {
            get
            {
                // Reports the strongest kind held. With one write and two reads held, the result
                // is Writer.
                if (WriteRecursionCount != 0) return PrioritizedReaderWriterLockWaiterKind.Writer;
                if (UpgradeableReadRecursionCount != 0) return PrioritizedReaderWriterLockWaiterKind.UpgradeableReader;
                if (ReadRecursionCount != 0) return PrioritizedReaderWriterLockWaiterKind.Reader;
                return PrioritizedReaderWriterLockWaiterKind.None;
            }
        }

        /// <summary>
        /// Gets the type of lock that is pending for this waiter info.
        /// </summary>
        /// <remarks>
        /// This property should only be used when trying to determine the lock type of a
        /// pending request. Getting this value when the ActiveLockKind is not equal to 
        /// <see cref="PrioritizedReaderWriterLockWaiterKind.None"/> will return
        /// <see cref="PrioritizedReaderWriterLockWaiterKind.None"/> even if the pending kind is
        /// also another activel lock type. The return result is associated with the active 
        /// lock state this waiter info instance represents.
        /// </remarks>
        public PrioritizedReaderWriterLockWaiterKind PendingLockKind
        { get; set; }

        /// <summary>
        /// Gets the current or last known context id associated with this waiter info.
        /// </summary>
        /// <remarks>
        /// This value is "last known" because the info waiting for a lock may
        /// be alive long before the waiter actually processes it. In the few cases
        /// where the ActiveLockKind is <see cref="PrioritizedReaderWriterLockWaiterKind.None"/>
        /// but the ContextId is not equal to zero, it means that an upgrade lock is pending
        /// and should be processed shortly. By definition, upgradable read locks must be
        /// granted entry on the same context. Therefore, no one else in the waiting queue
        /// is allowed to queue jump us.
        /// </remarks>
        public int ContextId { get; set; }

        /// <summary>
        /// Gets the number of write-lock recursions for this waiter.
        /// </summary>
        public int WriteRecursionCount { get; set; }

        /// <summary>
        /// Gets the number of upgradeable-read-lock recursions for this waiter.
        /// </summary>
        public int UpgradeableReadRecursionCount { get; set; }

        /// <summary>
        /// Gets the number of read-lock recursions for this waiter.
        /// </summary>
        public int ReadRecursionCount { get; set; }

        /// <summary>
        /// Gets the waiting queue associated with this waiter, or null
        /// if it was constructed outside of a scheduler or not through
        /// the waiting queue.
        /// </summary>
        public PrioritizedTaskScheduler WaitingQueue { get; private set; }

        public NITaskCompletionSource<PrioritizedReaderWriterLockWaiterInfo> Task
        {
            get
            {
                InitTask();
                return _taskCompletion;
            }
        }

        internal void ResetTask()
        {
            // The next Task read builds a fresh source and re-captures WaitingQueue from the
            // scheduler current at that time.
            _taskCompletion = null;
        }

        internal void Merge(PrioritizedReaderWriterLockWaiterInfo info)
        {
            // A context holding only read locks cannot take an upgradeable or write lock on top of
            // them. A context whose strongest held kind is stronger accepts any kind.
            if (ActiveLockKind == PrioritizedReaderWriterLockWaiterKind.Reader)
            {
                if ((info.ActiveLockKind == PrioritizedReaderWriterLockWaiterKind.UpgradeableReader) || 
                    (info.ActiveLockKind == PrioritizedReaderWriterLockWaiterKind.Writer))
                {
                    throw new LockRecursionException("Context already holds a read lock.");
                }
            }
            // Counts add up: a waiter holding two reads merged with one holding one read ends with
            // three.
            WriteRecursionCount += info.WriteRecursionCount;
            UpgradeableReadRecursionCount += info.UpgradeableReadRecursionCount;
            ReadRecursionCount += info.ReadRecursionCount;
        }

        public override string ToString()
        {
            // Reading EtwContextName here captures the context name at the time of the call if it
            // was not captured at construction.
            return FormattableString.Invariant(
                $"WaiterInfo: {EtwContextName}, ActiveLockKind: {ActiveLockKind}, PendingLockKind: {PendingLockKind}");
        }
    }
}
