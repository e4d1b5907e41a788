using System;
using System.IO;

namespace NationalInstruments.Web.RalmeMex.Base
{
    /// <summary>
    /// Indicates a service result stream is getting returned to an
    /// asynchronous delegate.
    /// </summary>
    /// <param name="stream">The result stream if created, <see langword="null"/> if not.</param>
    /// <param name="exception">The exception that that occurred during processing the stream, if any. <see langword="null"/> if
    /// there was no error processing the stream.</param>
    public delegate void GetStreamComplete(Stream stream, Exception exception);

    /// <summary>
    /// Interface which represents a request to a server.
    /// </summary>
    public interface IServiceRequest
    {
        /// <summary>
        /// Gets the request stream asychronously and returns it to the input delegate. The stream will be full by this point,
        /// so the contents can just be read back from the stream, which is guaranteed to be at position zero.
        /// </summary>
        /// <param name="getComplete">Delegate to return the stream in once it has been successfully read asynchronously.</param>
        void GetRequestStreamAsync(GetStreamComplete getComplete);

        /// <summary>
        /// Gets the response to a request and returns it to the input delegate.
        /// </summary>
        /// <param name="getComplete">Delegate to return the stream in once it has been successfully read asynchronously.</param>
        void GetResponseStreamAsync(GetStreamComplete getComplete);
    }
}
