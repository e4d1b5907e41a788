// Stand-in for the IVI Foundation's IVI.NET shared components (Ivi.Driver): the session lock manager and its lock
// types, written from the drivers' calls.
using System;
using System.Collections.Generic;
using System.Threading;

namespace Ivi.Driver
{
    /// <summary>Which sessions share a lock.</summary>
    public enum LockType
    {
        /// <summary>Each session has a lock of its own.</summary>
        None,

        /// <summary>Sessions of one application domain that give the same access key share a lock.</summary>
        AppDomain,
    }

    /// <summary>
    /// Serializes calls on a driver session. A lock is re-entrant on the thread that holds it, so a driver
    /// method that holds it may call another that takes it again.
    /// </summary>
    public sealed class LockManager : IDisposable
    {
        private static readonly Dictionary<string, object> SharedLocks = new Dictionary<string, object>();

        private readonly object _lock;
        private bool _isDisposed;

        public LockManager(object session, LockType lockType, string accessKey)
        {
            if (lockType == LockType.AppDomain && !string.IsNullOrEmpty(accessKey))
            {
                lock (SharedLocks)
                {
                    if (!SharedLocks.TryGetValue(accessKey, out _lock))
                    {
                        _lock = new object();
                        SharedLocks.Add(accessKey, _lock);
                    }
                }
            }
            else
            {
                _lock = new object();
            }
        }

        /// <summary>Waits as long as it takes for the lock.</summary>
        public IIviDriverLock Lock()
        {
            return Lock(Timeout.Infinite);
        }

        /// <summary>Waits at most <paramref name="maxTime"/> for the lock; a negative time waits as long as it takes.</summary>
        public IIviDriverLock Lock(PrecisionTimeSpan maxTime)
        {
            return Lock(maxTime.TotalSeconds < 0 ? Timeout.Infinite : (int)Math.Min(int.MaxValue, maxTime.TotalSeconds * 1000));
        }

        private IIviDriverLock Lock(int milliseconds)
        {
            if (_isDisposed)
            {
                throw new ObjectDisposedException(nameof(LockManager));
            }

            if (!Monitor.TryEnter(_lock, milliseconds))
            {
                throw new MaxTimeExceededException("The session lock was not acquired within the time allowed.", null);
            }

            return new DriverLock(_lock);
        }

        public void Dispose()
        {
            _isDisposed = true;
        }

        private sealed class DriverLock : IIviDriverLock
        {
            private object _lock;

            internal DriverLock(object lockObject)
            {
                _lock = lockObject;
            }

            public void Unlock()
            {
                // Released once, whichever of Unlock and Dispose comes first.
                object lockObject = Interlocked.Exchange(ref _lock, null);
                if (lockObject != null)
                {
                    Monitor.Exit(lockObject);
                }
            }

            public void Dispose()
            {
                Unlock();
            }
        }
    }
}
