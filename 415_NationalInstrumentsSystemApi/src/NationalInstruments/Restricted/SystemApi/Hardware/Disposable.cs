namespace NationalInstruments.Restricted.SystemApi.Hardware
{
    using System;
    using System.Security.Permissions;
    using System.Threading;
    
    /// <summary>
    /// An implementation of the dispose pattern for implementors to subclass.
    /// </summary>
    /// <seealso cref="System.IDisposable" />
    [Serializable]
    public class Disposable : IDisposable
    {
         /// <summary>
        /// 0 means "not disposed", 1 means "disposing in progress", 2 means "disposed". 
        /// </summary>
        private int _disposeStatus;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="Disposable"/> class.
        /// </summary>
        protected Disposable()
        {
            _disposeStatus = 0;
        }

        /// <summary>
        /// The Dispose Method will Call the Dispose(bool) Method in Dispose Pattern and Suppress Finalization.
        /// </summary>
        /// <PermissionSet> 
        /// <IPermission 
        /// class="System.Security.Permissions.FileIOPermission, Mscorlib, 
        /// Version=1.0.3300.0, Culture=neutral, 
        /// PublicKeyToken=b77a5c561934e089" 
        /// version="1"
        /// PathDiscovery="*AllFiles*"
        /// />
        /// <IPermission 
        /// class="System.Security.Permissions.SecurityPermission, Mscorlib, Version=1.0.3300.0, 
        /// Culture=neutral, PublicKeyToken=b77a5c561934e089" 
        /// version="1"
        /// Flags="UnmanagedCode"
        /// />
        /// </PermissionSet>
        public void Dispose()
        {
            // Behavior modeled from SafeHandle.
            // This lets us avoid a lock and monitor increment/decrement for each disposal.
            Dispose(true);
            // The base class declares no finalizer, but suppressing finalization still covers
            // subclasses that add one.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only the first caller moves the status from 0 to 1 and runs cleanup. Any caller arriving
        /// during or after that returns at once without waiting for cleanup to finish.
        /// </summary>
        private void Dispose(bool disposing)
        {
            // The CompareExchange prevents two simultaneous disposals.
            if (Interlocked.CompareExchange(ref _disposeStatus, 1, 0) != 0)
            {
                return;
            }

            if (disposing)
            {
                // If this throws, the status stays at 1: IsDisposed stays false, and later Dispose
                // calls return without running cleanup again.
                DisposeManagedResources();
            }

            // Moves the status only from 1 to 2, so it is set only after cleanup has returned
            // normally.
            Interlocked.CompareExchange(ref _disposeStatus, 2, 1);
        }

        /// <summary>
        /// Determins whether the derived instance has been disposed.
        /// </summary>
        public bool IsDisposed
        {
            // False while disposal is in progress (status 1), not just before it starts.
            get { return _disposeStatus == 2; }
        }

        /// <summary>
        /// Override to dispose managed resources. This method is protected virtual.
        /// </summary>
        /// <PermissionSet> 
        /// <IPermission 
        /// class="System.Security.Permissions.FileIOPermission, Mscorlib, 
        /// Version=1.0.3300.0, Culture=neutral, 
        /// PublicKeyToken=b77a5c561934e089" 
        /// version="1"
        /// PathDiscovery="*AllFiles*"
        /// />
        /// <IPermission 
        /// class="System.Security.Permissions.SecurityPermission, Mscorlib, Version=1.0.3300.0, 
        /// Culture=neutral, PublicKeyToken=b77a5c561934e089" 
        /// version="1"
        /// Flags="UnmanagedCode"
        /// />
        /// </PermissionSet>
        protected virtual void DisposeManagedResources()
        {
        }

        /// <summary>
        /// Throws an <see cref="System.ObjectDisposedException"/> if the <see cref="Disposable"/>
        /// is currently disposed.
        /// </summary>
        protected void ThrowIfDisposed()
        {
            // Does not throw while another thread is still disposing, because status 1 does not
            // count as disposed.
            if (IsDisposed)
            {
                throw new ObjectDisposedException(GetType().FullName);
            }
        }
    }
}
