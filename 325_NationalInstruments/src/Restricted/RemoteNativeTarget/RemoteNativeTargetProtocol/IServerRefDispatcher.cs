using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol.Execution;

namespace NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol
{
    /// <summary>
    /// Creates channels that address a known remote server reference.
    /// </summary>
    internal interface IServerRefDispatcher : IChannelTable
    {
        /// <summary>
        /// Creates a channel for the given server reference.
        /// </summary>
        /// <param name="serverRef">The remote server reference.</param>
        /// <param name="builder">The builder creating the messages received on the channel.</param>
        ILogicalSendChannel CreateChannel(ServerRef serverRef, IMethodBuilder builder);
    }
}
