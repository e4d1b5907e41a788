using System;

namespace NationalInstruments.Restricted.RemoteConfiguration
{
    /// <summary>
    /// Base of the disposable models and view models: <see cref="DisposeManagedResources"/> runs once, on the first
    /// <see cref="Dispose()"/>.
    /// </summary>
    public abstract class Disposable : IDisposable
    {
        /// <summary>
        /// Gets whether the object has been disposed.
        /// </summary>
        public bool IsDisposed { get; private set; }

        /// <inheritdoc/>
        public void Dispose()
        {
            if (IsDisposed)
            {
                return;
            }
            IsDisposed = true;
            DisposeManagedResources();
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases the managed resources the object holds; overrides call the base last.
        /// </summary>
        protected virtual void DisposeManagedResources()
        {
        }
    }
}
