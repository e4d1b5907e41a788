using System;
using System.IO;

namespace NationalInstruments.Web.StorageServices.Project
{
    /// <summary>
    /// Class that provides information about the ReadItemAsync method's completion.
    /// </summary>
    public class ReadItemCompletedEventArgs : AsyncStreamCompletedEventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ReadItemCompletedEventArgs"/> class.
        /// </summary>
        /// <param name="stream">the item's contents.</param>
        /// <param name="error">error signaled during the operation, or null if none occurred.</param>
        /// <param name="canceled">true if the operation was canceled.</param>
        /// <param name="userState">user-supplied token which identifies which operation completed.</param>
        public ReadItemCompletedEventArgs(Stream stream, Exception error, bool canceled, object userState): base(stream, error, canceled, userState)
        {
        }
    }
}
