namespace NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol
{
    /// <summary>
    /// Supports registration and deregistration of channels.
    /// </summary>
    public interface IChannelTable
    {
        /// <summary>
        /// Unregisters the channel from this table.
        /// </summary>
        void RemoveChannel(ILogicalSendChannel channel);
    }
}
