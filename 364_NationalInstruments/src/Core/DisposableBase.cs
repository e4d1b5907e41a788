using System;
using System.Threading;

namespace NationalInstruments.Core
{
    /// <summary>
    /// This is an abstract class used to implement the base dispose pattern. When inheriting from this class you are to
    /// override only the two abstract methods defined, and implement no public members. Using this implementation will
    /// ensure that unmanaged resources are freed properly and managed resources are freed in the proper order.
    /// </summary>
    [Serializable]
    public class Disposable : IDisposable
    {
        /// <summary>
        /// Zero means live and 1 means disposed. It is an int so that Interlocked can switch it
        /// atomically.
        /// </summary>
        private int _disposed;

        /// <summary>
        /// Constructs an instance.
        /// </summary>
        protected Disposable()
        {
            _disposed = 0;
        }


        /// <summary>
        /// Frees resources as a last ditch effort before the system garbage collects this type.
        /// </summary>
        ~Disposable()
        {
            // Dispose of other managed resources, this will take place only if there are running finalizers
            // the run-time will not try and free system resources as it may clean up managed types (such as streams)
            // that have their finalizers called BEFORE the finalizers for this type.
            Dispose(false);
        }


        /// <summary>
        /// Gets a value indicating whether this type has been disposed.
        /// </summary>
        public bool IsDisposed
        {
            get { return _disposed == 1; }
        }


        /// <summary>
        /// Disposes of resources related to this instance. This type is thread safe and only dispose of the resources 1 time.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);

            // we don't need the finalizer to run since our resources have been disposed.
            GC.SuppressFinalize(this);
        }


        private void Dispose(bool disposing)
        {
            // Only the first caller, from any thread or from the finalizer, gets past this point.
            // Every later call returns without doing anything.
            if (Interlocked.CompareExchange(ref _disposed, 1, 0) != 0)
            {
                return;
            }

            // When called from the finalizer, other managed objects may already have been
            // finalized, so only unmanaged cleanup runs.
            if (disposing)
            {
                // free the managed resources 
                DisposeManagedResources();
            }

            // free the unmanaged resources
            DisposeUnmanagedResources();
        }



        /// <summary>
        /// Throws an <see cref="ObjectDisposedException"/> if this instance has been disposed.
        /// </summary>
        protected void ThrowIfDisposed()
        {
            if (IsDisposed)
            {
                // The message uses the runtime type name, so derived classes report their own
                // type.
                throw new ObjectDisposedException(GetType().FullName);
            }
        }
        /// <summary>
        /// Add managed code in derived classes to be called when Dispose is called in client code.
        /// </summary>
        protected virtual void DisposeManagedResources()
        {
        }


        /// <summary>
        /// Add native code in derived classes
        /// </summary>
        protected virtual void DisposeUnmanagedResources()
        {
        }
    }

    /// <summary>
    /// Extensions for disposable.
    /// </summary>
    public static class DisposableHelpers
    {
        /// <summary>
        /// Disposes the disposable if not null.
        /// </summary>
        /// <param name="disposable">The disposable.</param>
        [Obsolete("2017-06-23: Use the C#6 ?.Dispose language feature instead.")]
        public static void DisposeIfNotNull(this IDisposable disposable)
        {
            if (disposable != null)
            {
                disposable.Dispose();
            }
        }
    }
}
