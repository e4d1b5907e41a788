namespace NationalInstruments.X3.ServerInterfaces
{
    using System;
    using NationalInstruments.X3.ClientInterfaces;

    /// <summary>
    /// Provides the callback signature.
    /// </summary>
    /// <param name="request">The request being processed.</param>
    /// <returns>The response to the request.</returns>
    public delegate ClientResponse RequestCallback(ClientRequest request);

    /// <summary>
    /// Provides the interface for a request processor.
    /// </summary>
    public interface IRequestProcessing : IDisposable
    {
        /// <summary>
        /// Registers the callback with the given request type.
        /// </summary>
        /// <param name="type">The type of client request to register.</param>
        /// <param name="callback">The callback invoked when a request is received.</param>
        void RegisterCallback(Type type, RequestCallback callback);

        /// <summary>
        /// Unregisters all callbacks.
        /// </summary>
        void UnregisterCallbacks();

        /// <summary>
        /// Executes a ClientRequest.
        /// </summary>
        /// <param name="request">The request to execute.</param>
        /// <returns>A response to the client request.</returns>
        ClientResponse Execute(ClientRequest request);

        /// <summary>
        /// Checks whether a registered callback processes a given request.
        /// </summary>
        /// <param name="request">The <see cref="ClientRequest"/> that is checked.</param>
        /// <returns>True if the request is registered.</returns>
        bool CanExecute(ClientRequest request);
    }
}
