using System;
using System.ComponentModel;
using System.IO;

namespace NationalInstruments.Web.StorageServices
{
    /// <summary>
    /// Base class that provides information about a completion of an async method retrieving a stream.
    /// </summary>
    public abstract class AsyncStreamCompletedEventArgs : AsyncCompletedEventArgs
    {
        /// <summary>
        /// Held as given; the caller decides when to dispose it.
        /// </summary>
        private Stream _stream;

        protected AsyncStreamCompletedEventArgs(Stream stream, Exception error, bool canceled, object userState): base(error, canceled, userState)
        {
            _stream = stream;
        }

        /// <summary>
        /// Gets the retrieved item's stream.
        /// </summary>       
        public Stream Stream
        {
            get
            {
                // Reading the stream of a failed or canceled operation throws instead of returning
                // null.
                RaiseExceptionIfNecessary();
                return _stream;
            }
        }
    }
}
