namespace NationalInstruments.NetworkCommunication.LogosXT.Internal
{
    /// <summary>
    /// The ways an event can be handled: posted to a queue, processed directly, scheduled for
    /// later, or cancelled.
    /// </summary>
    internal enum EventActions
    {
        Post,
        Process,
        Schedule,
        Cancel,
    }

    //These types should roughly, but not exactly, mimic what is found in the LogosXT spec. Some events are not
    //found here because they are lumped inside other state transitions, like processing a Service Connect response
    //needs to cause a bunch of stuff, so it was made a single events instead of split into single, more finite events.
    internal enum EventTypes
    {
        /// <summary>
        /// Left as the default value 0, so an event that was never set is detectable.
        /// </summary>
        Invalid,
        InactivityTimeout,  //posted when my heartbeats check to see if I should send my recipient a heartbeat
        TransmitBufferFlushTimeout, //posted by the con to let the server know whether it can clear its buff and ack
        HeartbeatCheckTimer,
        HeartbeatSendTimer,
        OutboundPeerConnected,
        ReceivedAuthMessage,
        ReceivedAuthResponse,
        NewStateDestructo,
        NewStateDialingOut,
        NewStateAwaitAuthResponse,
        NewStateAwaitAuthMessage,
        NewStateConnected,
        ReceivedServiceConnectRequest,
        ReceivedServiceConnectResponse,
        ReceivedUserChangeNotification,
        ReceivedServiceDisconnectRequest,
        ConnectionHeartbeatTimeout,
        HeartbeatParametersChanged,
        HeartbeatParametersReceivedFromPeer,
        InitiateShutdown,  //tell the socket manager to shutdown everything
        AllSocketsClosed,  //the socket says its closed and the manager says they've all closed
        DestroySelf,    //the logosxt client api has said that sockets are ok to close (only sent to conns/sessions)
        PeerDisconnected
    }
}
