using System;
using System.IO;
using NationalInstruments.Web.StorageServices;

namespace NationalInstruments.Web.StorageServices.Project
{
    /// <summary>
    /// This class contains the basic parameters passed to <see cref="IProjectProvider.ReadAsync"/>.
    /// </summary>
    public class ReadCompletedEventArgs : AsyncStreamCompletedEventArgs
    {
        /// <summary>
        /// Constructs a new <see cref="ReadCompletedEventArgs"/>.
        /// </summary>
        /// <param name="stream">The <see cref="Stream"/> for the requested item.</param>
        /// <param name="error">Error from async operation.</param>
        /// <param name="canceled">True if the operation was canceled.</param>
        /// <param name="userState">User state object passed to the async operation.</param>
        public ReadCompletedEventArgs(Stream stream, Exception error, bool canceled, object userState) : base(stream, error, canceled, userState)
        {
        }
    }
}
