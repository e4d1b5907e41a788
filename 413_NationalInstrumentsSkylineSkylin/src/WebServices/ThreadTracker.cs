using System;
using System.Threading;

namespace NationalInstruments.Skyline.SkylineUtilities.WebServices
{
    /// <summary>
    /// Counts the threads running requests. Once it shuts down no thread is admitted any more
    /// (<see cref="ThreadStarted"/> returns null), and <see cref="ShutDown"/> waits for the
    /// running ones to end.
    /// </summary>
    internal sealed class ThreadTracker : IDisposable
    {
        private readonly object _lock = new object();
        private int _running;
        private bool _shuttingDown;

        /// <summary>
        /// A token to dispose when the thread ends, or null when the tracker is shutting down.
        /// </summary>
        public IDisposable ThreadStarted()
        {
            lock (_lock)
            {
                if (_shuttingDown)
                {
                    return null;
                }

                ++_running;
                return new Token(this);
            }
        }

        public void ShutDown()
        {
            lock (_lock)
            {
                _shuttingDown = true;
                while (_running > 0)
                {
                    Monitor.Wait(_lock);
                }
            }
        }

        public void Dispose()
        {
            lock (_lock)
            {
                _shuttingDown = true;
            }
        }

        private void ThreadEnded()
        {
            lock (_lock)
            {
                --_running;
                Monitor.PulseAll(_lock);
            }
        }

        private sealed class Token : IDisposable
        {
            private ThreadTracker _tracker;

            public Token(ThreadTracker tracker)
            {
                _tracker = tracker;
            }

            public void Dispose()
            {
                Interlocked.Exchange(ref _tracker, null)?.ThreadEnded();
            }
        }
    }
}
