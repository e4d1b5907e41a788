/*
 * Disposable scope object whose end calls CommandExtensions.DecrementRequeryCount with the
 * invalidateOnDispose flag, which the parameterless constructor sets to true. The _disposed flag
 * limits each instance to one decrement, whether it comes from Dispose or from the finalizer.
 */
#region Using Directives

using System;
using NationalInstruments.Core;

#endregion

namespace NationalInstruments.Restricted.Core
{
    internal class IgnoreRequeryLock : IDisposable
    {
        private bool _disposed;
        private bool _invalidateOnDispose;

        internal IgnoreRequeryLock()
            : this(true)
        {
        }

        internal IgnoreRequeryLock(bool invalidateOnDispose)
        {
            _invalidateOnDispose = invalidateOnDispose;
        }

        ~IgnoreRequeryLock()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            // Suppressing finalization first means a disposed instance is never decremented again
            // from the finalizer thread.
            GC.SuppressFinalize(this);
            Dispose(true);
        }

        private void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                _disposed = true;
                CommandExtensions.DecrementRequeryCount(_invalidateOnDispose);
            }
        }
    }
}
