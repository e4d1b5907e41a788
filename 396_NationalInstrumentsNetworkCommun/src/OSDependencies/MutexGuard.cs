namespace NationalInstruments.NetworkCommunication.LogosXT.DSC.OSDependencies
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Threading;

    /// <summary>
    /// Guard object to acquire a mutex within a scoped code block.
    /// </summary>
    [SuppressMessage("Microsoft.Performance", "CA1815:OverrideEqualsAndOperatorEqualsOnValueTypes", Justification = "equality of guard is meaningless")]
    public struct MutexGuard : IDisposable
    {
        private Mutex _mutex;

        /// <summary>
        /// Initializes a new instance of the MutexGuard struct.
        /// </summary>
        /// <param name="mutex">The mutex to lock.</param>
        public MutexGuard(Mutex mutex)
        {
            DSCArgumentValidation.DSCVerifyArgumentIsNotNull(mutex, "mutex");

            _mutex = mutex;
            // Blocks without a timeout. An abandoned mutex throws AbandonedMutexException here,
            // and the mutex is then released before the exception propagates.
            try
            {
                _mutex.WaitOne();
            }
            catch (AbandonedMutexException)
            {
                _mutex.ReleaseMutex();
                throw;
            }
        }

        /// <summary>
        /// Release the mutex.
        /// </summary>
        public void Dispose()
        {
            // The null check makes a second Dispose on the same copy, or one on a default struct,
            // do nothing.
            if (_mutex != null)
            {
                // ReleaseMutex must run on the thread that called WaitOne, so the guard cannot be
                // disposed from another thread.
                _mutex.ReleaseMutex();
                _mutex = null;
            }
        }
    }
}
