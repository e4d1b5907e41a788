/*
 * Base class for the dispose pattern in which Dispose and the finalizer both lead into one private
 * Dispose(bool) that runs at most once. It releases managed resources only on an explicit Dispose,
 * and unmanaged resources on either path. Subclasses override the two virtual hooks and call
 * CheckDisposedAndThrow to guard their members.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Threading;

// ReSharper disable CheckNamespace
namespace NationalInstruments.Visa.Internal
// ReSharper restore CheckNamespace
{
    [Serializable]
    [SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly", Justification = "Views/doc/Object_Lifetime.xml Disposable")]
    public class Disposable
        : IDisposable
    {
        protected Disposable()
        {
            _disposed = 0;
        }

        ~Disposable()
        {
            Dispose(false);
        }

        public bool IsDisposed
        {
            get { return (_disposed == 1); }
        }

        public void Dispose()
        {
            Dispose(true);
            // Finalization is skipped after an explicit dispose because cleanup has already run.
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            // CompareExchange atomically changes the flag from 0 to 1, so a repeated or concurrent
            // call sees a nonzero old value and returns without releasing anything twice.
            if (Interlocked.CompareExchange(ref _disposed, 1, 0) != 0)
            {
                return;
            }

            if (disposing)
            {
                DisposeManagedResources();
            }

            DisposeUnmanagedResources();
        }

        internal void CheckDisposedAndThrow()
        {
            if (IsDisposed)
            {
                throw new ObjectDisposedException(GetType().FullName);
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly", Justification = "Views/doc/Object_Lifetime.xml Disposable")]
        protected virtual void DisposeManagedResources()
        {
        }

        [SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly", Justification = "Views/doc/Object_Lifetime.xml Disposable")]
        protected virtual void DisposeUnmanagedResources()
        {
        }

        private int _disposed;
    }
}
