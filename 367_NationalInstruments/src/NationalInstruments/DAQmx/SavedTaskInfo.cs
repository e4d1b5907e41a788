using System; 
using System.Runtime.ExceptionServices; 
using System.Diagnostics;
using NationalInstruments.DAQmx.Api.Internal; 

 
namespace NationalInstruments.DAQmx
{
    /// <summary> 
    /// Represents information about a single persisted Task.
    /// </summary>
    [DebuggerDisplay("\\{Name={Name}}")]
    public class SavedTaskInfo : System.MarshalByRefObject,
        System.IDisposable 
    { 
        /// <summary>
        /// Returns the name of this object. 
        /// </summary>
        public override string ToString()
        {
            // Returns only the type name, not the task name, and throws once disposed.
            ThrowIfDisposed(); 
            return this.GetType().Name;
        } 
 
        /// <summary>
        /// Gets the name of this persisted Task. 
        /// </summary>
        public string Name
        {
            get 
            {
                ThrowIfDisposed(); 
                // Stored at construction and never changed, so this object always refers to the
                // same persisted task.
                return m_taskName; 
            }
        } 

        /// <summary>
        /// Gets the author of the persisted task.
        /// </summary>
        public string Author 
        { 
            get
            { 
                 ThrowIfDisposed();
                string author = null;
                // The author is queried from the driver on every read rather than cached.
                Api.Internal.DaqSystem.GetPersistedTaskAuthor(m_taskName, out author, m_logger);
                return author;
            }
        }
 
        /// <summary> 
        /// Gets if this persisted task can be edited in the MAX Task Editor.
        /// </summary> 
        public bool AllowInteractiveEditing
        { 
            // Marshals the getter's return as a one-byte boolean for callers across interop
            // boundaries.
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            { 
                ThrowIfDisposed();
                int data = default(int); 
                Api.Internal.DaqException.ThrowOnError(Native.DAQmxGetPersistedTaskAllowInteractiveEditing(Utf8.ConvertString(m_taskName), ref data), m_logger); 
                // The driver reports an integer; any non-zero value means allowed.
                return data != 0;
            } 
        }

        /// <summary> 
        /// Gets if this persisted task can be deleted in the MAX Task Editor. 
        /// </summary>
        public bool AllowInteractiveDeletion 
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            { 
                ThrowIfDisposed();
                int data = default(int); 
                Api.Internal.DaqException.ThrowOnError(Native.DAQmxGetPersistedTaskAllowInteractiveDeletion(Utf8.ConvertString(m_taskName), ref data), m_logger); 
                return data != 0;
            } 
        }

        /// <summary>
        /// Only the name and logger are kept; nothing is checked against the driver until a
        /// property is read.
        /// </summary>
        internal SavedTaskInfo(string taskName, ILogger logger)
        { 
            m_disposed = false;
            m_taskName=taskName; 
            m_logger = logger; 
        }
 
        private bool m_disposed = false;
        private string m_taskName;
        private ILogger m_logger;

#region Disposing 

        /// <summary> 
        /// Disposes of managed and unmanaged resources. 
        /// </summary>
        /// <param name="disposing">Whether managed resources are being disposed.</param> 
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            // Both branches only set the disposed flag; this object owns no native resource.
            if (disposing)
            {
                DisposeManaged();
            }
            else
            {
                ReleaseResources();
            }
        }

        /// <summary> 
        /// Disposes of managed and unmanaged resources. 
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void DisposeManaged()
        {
            ReleaseResources(); 
        }

        private void ReleaseResources() 
        {
            // Guarded so that repeated Dispose calls are harmless.
            if(!m_disposed) 
            {
                m_disposed = true;
            }
        }

#endregion
 
#region Helper Functions 

		/// <summary>
		/// Called first in every public member, so nothing reaches the driver after disposal.
		/// </summary>
		private void ThrowIfDisposed()
		{
			if (m_disposed)
			{
				throw new System.ObjectDisposedException("SavedTaskInfo");
			}
		} 

#endregion 
    }
}
