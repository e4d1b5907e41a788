using System;
using System.ComponentModel;

namespace NationalInstruments.Web.StorageServices.Project
{
    /// <summary>
    /// This class contains the basic parameters passed to <see cref="IProjectProvider.ExportToZip"/>.
    /// </summary>
    public class ExportToZipCompletedEventArgs : AsyncCompletedEventArgs
    {
        /// <summary>
        /// The zip bytes are kept as the array reference passed in, and no copy is made.
        /// </summary>
        private byte[] _zip;

        /// <summary>
        /// Constructs a new <see cref="ExportToZipCompletedEventArgs"/>.
        /// </summary>
        /// <param name="zip">Array of bytes of the zipped project that has been returned by the service.</param>
        /// <param name="error">Error from async operation.</param>
        /// <param name="canceled">True if the operation was canceled.</param>
        /// <param name="userState">User state object passed to the async operation.</param>
        public ExportToZipCompletedEventArgs(byte[] zip, Exception error, bool canceled, object userState)
              : base(error, canceled, userState)
        {
            // The array is stored as given, and a null array is kept.
            _zip = zip;
        }

        /// <summary>
        /// Get the array of bytes from the zipped project that has been returned by the service.
        /// </summary>
        /// <returns>Zipped project as an array of bytes.</returns>
        public byte[] GetZip()
        {
            // The bytes are returned directly, with no RaiseExceptionIfNecessary call, so the
            // caller should check Error and Cancelled itself.
            return _zip;
        }
    }
}
