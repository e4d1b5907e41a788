using System.Collections.Generic;

namespace NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol
{
    /// <summary>
    /// Provides a commit point and a method for creating a new send channel.
    /// </summary>
    public interface ILogicalSendChannel
    {
        /// <summary>
        /// Sends the method through this channel.
        /// </summary>
        void SendCommit(IMethodDescription method);

        /// <summary>
        /// Sends a batch of methods through this channel.
        /// </summary>
        void SendCommit(IEnumerable<IMethodDescription> methods);

        /// <summary>
        /// Gets the current state of this logical channel.
        /// </summary>
        ChannelState State { get; }
        
        /// <summary>
        /// Adds a new handler method to the list of handlers that will
        /// be called when the channel status changes.
        /// </summary>
        /// <param name="handler"></param>
        void AddStateChangedHandler(ChannelStateChangedHandler handler);
        
        /// <summary>
        /// Removes a handler that receives status change updates from
        /// this channel.
        /// </summary>
        /// <param name="handler"></param>
        void RemoveStateChangedHandler(ChannelStateChangedHandler handler);

    }
}
