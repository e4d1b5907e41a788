namespace NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol
{
    /// <summary>
    /// Broadcasts channel state.
    /// <note>
    /// If a channel was disabled by its client, and then reactiviated, then it might be this state
    /// without ever causing channel verification to fail; the only recourse for clients is to track the
    /// previous state, and check both for previous state and this current state to happen simultaneously.
    /// This is NOT expected to fix the problems caused by mis-balanced subscribes and unsubscribes.
    /// </note>
    /// </summary>
    public enum ChannelState
    {
        /// <summary>
        /// This state alone cannot tell whether a channel was detached and then reattached, so
        /// clients that care must keep track of the previous state themselves.
        /// </summary>
        Detached, Attached
    }

    /// <summary>
    /// Provides a delegate method definition for a channel state change handler, which provides both
    /// the channel handle and new state.
    /// </summary>
    public delegate void ChannelStateChangedHandler(ILogicalSendChannel channel, ChannelState newState, object channelData);
}
