namespace NationalInstruments.Restricted.RemoteNativeTarget.ConnectionManager
{
    /// <summary>
    /// Specifies the state of a connection.
    /// </summary>
    internal enum ConnectionState
    {
        /// <summary>
        /// Lifecycle of a connection, reported to OnConnectionStateChangedDelegate.
        /// </summary>
        Initial,
        ConnectionInProgress,
        Connected,
        Disconnected,
        Dead
    }

    /// <summary>
    /// Specifies what to do after a read has completed.
    /// </summary>
    internal enum ReadCompleteAction
    {
        /// <summary>
        /// Tells the connection what to do once the read callback returns.
        /// </summary>
        DoNothing,
        ScheduleNewRead,
        CloseConnection
    }

    /// <summary>
    /// Handles a change in the state of a connection.
    /// </summary>
    internal delegate void OnConnectionStateChangedDelegate(IConnection conn, ConnectionState newState, object token);

    /// <summary>
    /// Handles the completion of a scheduled read.
    /// </summary>
    internal delegate ReadCompleteResponse OnReadCompleteDelegate(IConnection conn, IMessageDeserializer message, object token);
}
