namespace NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol
{
    /// <summary>
    /// Protocol client status.
    /// </summary>
    public enum ClientStatus
    {
        /// <summary>
        /// Status values of the protocol client, passed to each ClientStatusChangedHandler when the
        /// status changes.
        /// </summary>
        Uninitialized,
        Disconnected,
        NegotiatingConnection,
        ConnectedAndTransmittingNormally,
        ConnectedButUnresponsive,
        ShuttingDownConnection,
        PeerConnectionClosed,

        /// <summary>
        /// The real-time target's connection states that part 233's RealTimeCommands reads: the
        /// target's dependencies being checked (its connection settings lock on it), and a connection that failed.
        /// </summary>
        DependenciesCheck,
        ConnectFailed
    }

    /// <summary>
    /// Define a delegate for a function that handles a change in the protocol client's status.
    /// </summary>
    public delegate void ClientStatusChangedHandler(ClientStatus newState);
}
