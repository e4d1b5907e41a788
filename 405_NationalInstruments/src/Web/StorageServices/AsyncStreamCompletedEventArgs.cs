using System;
using System.ComponentModel;
using System.IO;

namespace NationalInstruments.Web.StorageServices
{
    /// <summary>
    /// This class contains the basic parameters passed to the completion handler
    /// </summary>
    public abstract class AsyncStreamCompletedEventArgs : AsyncCompletedEventArgs
    {
        /// <summary>
        /// Kept apart from the base class state so that the getter can check for an error or
        /// cancellation before handing the stream out.
        /// </summary>
        private Stream _stream;

        /// <summary>
        /// Constructs a new <see cref="AsyncStreamCompletedEventArgs"/>.
        /// </summary>
        /// <param name="stream">The <see cref="Stream"/> to return from the operation..</param>
        /// <param name="error">Error from async operation.</param>
        /// <param name="canceled">True if the operation was canceled.</param>
        /// <param name="userState">User state object passed to the async operation.</param>
        protected AsyncStreamCompletedEventArgs(Stream stream, Exception error, bool canceled, object userState)
            : base(error, canceled, userState)
        {
            // The stream is stored as given. A null stream is kept, and nothing here opens, copies
            // or disposes it.
            _stream = stream;
        }

        /// <summary>
        /// The requested <see cref="Stream"/>. Accessing this property may raise an exception if an error occurred or the operation was canceled.
        /// </summary>
        public Stream Stream
        {
            get
            {
                // This throws the stored error, or an exception for cancellation, so a failed or
                // canceled read never yields a stream.
                RaiseExceptionIfNecessary();
                return _stream;
            }
        }
    }
}
