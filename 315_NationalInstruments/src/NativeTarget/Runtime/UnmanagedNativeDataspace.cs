using System.ComponentModel;

namespace NationalInstruments.NativeTarget.Runtime
{
    /// <summary>
    /// Provides access to the entire memory space of a LabVIEW generated implementation (DLL or other, depending
    /// on the underlying technology).
    /// </summary>
    public class UnmanagedNativeDataspace : INotifyPropertyChanged
    {
        #region Private Fields

        private NativeDataspace _owner;

        #endregion

        #region Constructors

        // Note: the constructor is internal because this class can only be instantiated by the
        // NativeDataspace class.
        internal UnmanagedNativeDataspace(NativeDataspace owner)
        {
            // This class holds no data of its own; every lookup goes through the owner.
            _owner = owner;
        }
        #endregion

        /// <summary>
        /// Get the wrapper around the NativeDataObject with the specified name in unmanaged address space.
        /// </summary>
        /// <param name="propertyName">The name of the unmanaged instance of the NativeDataObject.</param>
        public IUnmanagedBindableData this[string propertyName]
        {
            get
            {
                // The owner's indexer decides what happens for an unknown name; this property adds
                // nothing.
                return _owner[propertyName].UnmanagedData;
            }
        }

        #region INotifyPropertyChanged Members

        /// <summary>
        /// The property changed event that fires when receiving notifications from the connection agent.
        /// </summary>
        public event PropertyChangedEventHandler? PropertyChanged;

        internal void NotifyPropertyChanged(string propertyName)
        {
            // Raised synchronously on the calling thread. With no handlers attached, nothing
            // happens.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }
}
