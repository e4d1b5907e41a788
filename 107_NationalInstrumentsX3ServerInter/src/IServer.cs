namespace NationalInstruments.X3.ServerInterfaces
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using NationalInstruments.X3.ClientInterfaces;

    /// <summary>
    /// Provides the public interface to a server.
    /// </summary>
    public interface IServer
    {
        /// <summary>
        /// Gets the types of requests the server will handle.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays", Justification = "TODO")]
        Type[] HandledRequestTypes { get; }

        /// <summary>
        /// Gets the response types the server may return.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays", Justification = "TODO")]
        Type[] ReturnedResponseTypes { get; }

        /// <summary>
        /// Proccesses a <see cref="ClientRequest"/> and returns a response.
        /// </summary>
        /// <param name="request">The request to process.</param>
        /// <returns>A <see cref="ClientResponse"/>.</returns>
        ClientResponse ProcessRequest(ClientRequest request);
    }
}
