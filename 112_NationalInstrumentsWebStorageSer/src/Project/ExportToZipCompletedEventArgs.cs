using System;
using System.ComponentModel;

namespace NationalInstruments.Web.StorageServices.Project
{
    /// <summary>
    /// Class that provides information about the ExportToZipAsync method's completion.
    /// </summary>
    public class ExportToZipCompletedEventArgs : AsyncCompletedEventArgs
    {
        /// <summary>
        /// Holds the raw archive bytes. GetZip returns this same array without checking Error.
        /// </summary>
        private byte[] _zip;
        /// <summary>
        /// Initializes a new instance of the <see cref="ExportToZipCompletedEventArgs"/> class.
        /// </summary>
        /// <param name="zip">Project contents in zip format.</param>
        /// <param name="error">error signaled during the operation, or null if none occurred.</param>
        /// <param name="canceled">true if the operation was canceled.</param>
        /// <param name="userState">user-supplied token which identifies which operation completed.</param>
        public ExportToZipCompletedEventArgs(byte[] zip, Exception error, bool canceled, object userState): base(error, canceled, userState)
        {
            _zip = zip;
        }

        /// <summary>
        /// Gets project contents in zip format.
        /// </summary>
        /// <returns>Zip byte stream.</returns>
        public byte[] GetZip()
        {
            // Unlike the other result accessors, this does not call RaiseExceptionIfNecessary, so
            // it can be read even when the operation failed.
            return _zip;
        }
    }
}
