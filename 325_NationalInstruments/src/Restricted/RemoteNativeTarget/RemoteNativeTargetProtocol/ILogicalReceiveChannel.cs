using NationalInstruments.Restricted.RemoteNativeTarget.ConnectionManager;

namespace NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol
{
    /// <summary>
    /// Provides the interface for passing an inbound message to the service
    /// representing the <see cref="ILogicalReceiveChannel"/>. When the executing method (the method request, <see cref="IMethodDescription"/>, and any
    /// extended method information) has been read from the message, and the code execution
    /// has completed (including sending the output, and other messages using the same
    /// buffer), then this method exits. Because not all LabVIEW code is reentrant,
    /// this method must be complete before any future message handling occurs for
    /// this thread which supports the application binary interface.
    /// </summary>
    public interface ILogicalReceiveChannel
    {
        /// <summary>
        /// Has to complete before the next message on this thread is handled, because the code it
        /// calls may not be reentrant.
        /// </summary>
        void ReceiveCommit(IMessageDeserializer method);
    }
}
