using System;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol;

namespace NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol
{
    /// <summary>
    /// Supports requesting, resolving, and invalidating client/server
    /// channels.
    /// </summary>
    internal interface IChannelRequester
    {
        /// <summary>
        /// Asks for a channel to the given remote object service for the identity; the outcome
        /// arrives through ChannelPublished or Detached rather than as a return value.
        /// </summary>
        void RequestChannel(string identity, RemoteObjectServiceId service);

        /// <summary>
        /// Occurs when the handler detaches itself.
        /// </summary>
        event EventHandler<HandlerDetachedEventArgs> Detached;

        /// <summary>
        /// Occurs when a channel has been published.
        /// </summary>
        event EventHandler<ChannelPublishedEventArgs> ChannelPublished;
    }
}
