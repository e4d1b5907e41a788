using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Manages a lock internal to a member (e.g. to a generic object's property or field).
    /// </summary>
    public sealed class PrivateMemberLock : IValidatableLock
    {
        private readonly string _lockName;
        private readonly IDisposable _releaseLockAction;

        /// <summary>
        /// Initializes a new instance of the <see cref="PrivateMemberLock" /> class.
        /// </summary>
        /// 
        /// <param name="lockName">
        /// The friendly name of the lock (e.g. "ObjectLock"). This is used in debugging
        ///  information, including exceptions.
        /// </param>
        public PrivateMemberLock(string lockName)
        {
            _lockName = lockName;
            _releaseLockAction = new LockRelease(this);
        }

        /// <summary>
        /// Gets a value indicating whether the lock is held.
        /// </summary>
        /// 
        /// <returns>
        /// Returns <see langword="true"/> if the lock is held, <see langword="false"/> otherwise.
        /// </returns>
        public bool IsHeld
        {
            get
            {
                // The LockRelease token is also the monitor object, so IsHeld reports true only
                // for the thread that owns it.
                return Monitor.IsEntered(_releaseLockAction);
            }
        }
        
        #region Acquire
        /// <summary>
        /// Acquires the lock, returning a disposable token that releases the lock, if necessary.
        /// </summary>
        /// 
        /// <returns>A disposable token that releases the lock, if necessary.</returns>
        /// 
        /// <seealso cref="ReleaseLock"/>
        /// 
        /// <threadsafety static="true" instance="true" />
        public IDisposable Acquire()
        {
            // Reentrant on the same thread; each Acquire needs one Dispose of the returned token.
            Monitor.Enter(_releaseLockAction);
            return _releaseLockAction;
        }
        #endregion

        #region ReleaseLock
        private void ReleaseLock()
        {
            // Throws SynchronizationLockException when the calling thread does not hold the lock.
            Monitor.Exit(_releaseLockAction);
        }
        #endregion

        #region IValidatableLock Members
        
        string IValidatableLock.LockName
        {
            get { return _lockName; }
        }

        void IValidatableLock.ValidateStateOnLockAcquire(IValidatableLock acquiredLock, IReadOnlyCollection<IValidatableLock> heldLocksOnThisThread)
        {
            // Reports an error when another lock is newly taken while this one is held, unless
            // that lock was already held first.
            if (!ReferenceEquals(acquiredLock, this) &&
                heldLocksOnThisThread.Contains(this) &&
                !heldLocksOnThisThread.Contains(acquiredLock))
            {
                Log.ReportErrorInternal(1665489838u, FormattableString.Invariant($"Another lock ({acquiredLock.LockName}) was acquired while holding {_lockName}."));
            }
        }

        void IValidatableLock.ValidateStateOnLockRelease(IValidatableLock releasedLock, IReadOnlyCollection<IValidatableLock> heldLocksOnThisThread)
        {
            // nothing to verify
        }
        #endregion

        #region LockRelease
        private sealed class LockRelease : IDisposable
        {
            private readonly PrivateMemberLock _lock;

            public LockRelease(PrivateMemberLock memberLock)
            {
                _lock = memberLock;
            }

            public void Dispose()
            {
                _lock.ReleaseLock();
            }
        }
        #endregion
    }
}
