using System;

namespace System.Windows
{
    /// <summary>
    /// An IDisposable class for ignoring CommandManager requery
    /// </summary>
    internal class IgnoreRequeryLock : IDisposable
    {
        private bool _disposed;

        /// <summary>
        /// Constructor.
        /// </summary>
        internal IgnoreRequeryLock()
        {
        }

        /// <summary>
        /// Destructor.
        /// </summary>
        ~IgnoreRequeryLock()
        {
            // Runs only when Dispose was never called; then the counter is still decremented, from
            // the finalizer thread.
            Dispose(false);
        }

        /// <summary>
        /// Dispose of this instance.
        /// </summary>
        public void Dispose()
        {
            // Finalization is suppressed first, so the counter is not decremented a second time by
            // the finalizer.
            GC.SuppressFinalize(this);
            Dispose(true);
        }

        /// <summary>
        /// Dispose of this instance.
        /// </summary>
        /// <param name="disposing">True if disposing, not finalizing.</param>
        private void Dispose(bool disposing)
        {
            // The flag makes repeated Dispose calls decrement the counter only once.
            if (!_disposed)
            {
                _disposed = true;
                CommandManager.IgnoreInvalidateRequeryCount--;
            }
        }
    }
}
