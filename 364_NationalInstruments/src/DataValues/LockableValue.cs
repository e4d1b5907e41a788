using System;
using System.Threading;

namespace NationalInstruments.DataValues
{
    /// <summary>
    /// A value guarded by a reader/writer lock: any number of readers or a single writer. The lock is
    /// not tied to threads, so a view may be released on another thread than the one that took it.
    /// Every release of the write lock counts as a new version.
    /// </summary>
    public class LockableValue
    {
        private readonly object _gate = new object();
        private int _readers;
        private bool _writer;
        private uint _version;

        /// <summary>
        /// Whether a read lock is held.
        /// </summary>
        public bool IsReadLockHeld
        {
            get { lock (_gate) { return _readers > 0; } }
        }

        /// <summary>
        /// Whether the write lock is held.
        /// </summary>
        public bool IsWriteLockHeld
        {
            get { lock (_gate) { return _writer; } }
        }

        /// <summary>
        /// The number of times the write lock has been released.
        /// </summary>
        public uint Version
        {
            get { lock (_gate) { return _version; } }
        }

        public void EnterReadLock()
        {
            TryEnterReadLock(CancellationToken.None);
        }

        public bool TryEnterReadLock(CancellationToken cancellationToken)
        {
            return TryEnter(cancellationToken, () => !_writer, () => _readers++);
        }

        public void ExitReadLock()
        {
            lock (_gate)
            {
                if (_readers == 0)
                {
                    throw new SynchronizationLockException("The read lock is not held.");
                }
                _readers--;
                Monitor.PulseAll(_gate);
            }
        }

        public void EnterWriteLock()
        {
            TryEnterWriteLock(CancellationToken.None);
        }

        public bool TryEnterWriteLock(CancellationToken cancellationToken)
        {
            return TryEnter(cancellationToken, () => !_writer && _readers == 0, () => _writer = true);
        }

        public void ExitWriteLock()
        {
            lock (_gate)
            {
                if (!_writer)
                {
                    throw new SynchronizationLockException("The write lock is not held.");
                }
                _writer = false;
                _version++;
                Monitor.PulseAll(_gate);
            }
        }

        private bool TryEnter(CancellationToken cancellationToken, Func<bool> canEnter, Action enter)
        {
            using (cancellationToken.Register(() => { lock (_gate) { Monitor.PulseAll(_gate); } }))
            {
                lock (_gate)
                {
                    while (!canEnter())
                    {
                        if (cancellationToken.IsCancellationRequested)
                        {
                            return false;
                        }
                        Monitor.Wait(_gate);
                    }
                    enter();
                    return true;
                }
            }
        }
    }

    /// <summary>
    /// A lockable value of a known type.
    /// </summary>
    public class LockableValue<T> : LockableValue
    {
        public LockableValue(T value)
        {
            Value = value;
        }

        /// <summary>
        /// The guarded value; read or change it only while holding the matching lock.
        /// </summary>
        public T Value { get; set; }
    }
}
