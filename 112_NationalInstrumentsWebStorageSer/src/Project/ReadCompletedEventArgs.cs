using System;
using System.IO;

namespace NationalInstruments.Web.StorageServices.Project
{
    /// <summary>
    /// Class that provides information about the ReadAsync method's completion.
    /// </summary>
    public class ReadCompletedEventArgs : AsyncStreamCompletedEventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ReadCompletedEventArgs"/> class.
        /// </summary>
        /// <param name="stream">the project's contents.</param>
        /// <param name="error">error signaled during the operation, or null if none occurred.</param>
        /// <param name="canceled">true if the operation was canceled.</param>
        /// <param name="userState">user-supplied token which identifies which operation completed.</param>
        public ReadCompletedEventArgs(Stream stream, Exception error, bool canceled, object userState) : base(stream, error, canceled, userState)
        {
        }
    }
}
