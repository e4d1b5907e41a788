using System;
using NationalInstruments.Core;
using NationalInstruments.Shell;

namespace NationalInstruments.Restricted.Shell
{
    /// <summary>
    /// A disposable class for throttling UI events, such as command invalidations, MouseOver and KeyDown.
    /// </summary>
    public class ThrottleEventsLock : IDisposable
    {
        /// <summary>
        /// A lock used to disable browser requery as well as disable command invalidations.
        /// </summary>
        private readonly IDisposable _ignoreCommandUpdates;

        /// <summary>
        /// Denotes whether this class's <see cref="Dispose()"/> method has already been called.
        /// </summary>
        private bool _disposed;

        /// <summary>
        /// Initializes a new instance of the <see cref="ThrottleEventsLock"/> class.
        /// </summary>
        public ThrottleEventsLock()
        {
            // Both throttles start in the constructor, so the lock is active as soon as it is
            // created and must be disposed to end it.
            _ignoreCommandUpdates = CommandExtensions.BeginIgnoreInvalidateRequery();
            ShellApplication.StartThrottleInputEvents();
        }

        /// <summary>
        /// Cleans up all unmanaged and managed resources used by the current instance.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Cleans up all unmanaged and managed resources used by the current instance of this class.
        /// </summary>
        /// <param name="disposing">If true, releases all managed and unmanaged resources.</param>
        private void Dispose(bool disposing)
        {
            // The flag makes a second Dispose a no-op, so the throttle and requery counts are
            // released only once.
            if (disposing && !_disposed)
            {
                _disposed = true;
                // Input throttling stops before command updates resume, the reverse of the order
                // they were started in.
                ShellApplication.StopThrottleInputEvents();
                _ignoreCommandUpdates.Dispose();
            }
        }
    }
}
