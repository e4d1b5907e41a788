namespace NationalInstruments.NetworkCommunication.LogosXT.Internal
{
    #pragma warning disable 1591

    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Backing class for connection state.
    /// </summary>
    /// <remarks>
    /// The Logos XT library uses state machines (not the development pattern) to manage state.  This class
    /// is used internally to the node service to manage connection establishment in response to an incoming
    /// connection establishment request.  As these algorithms are slightly different between the modes, the
    /// state machine is used to keep the code maintainable as we add new features.
    /// 
    /// <seealso cref="ConnStateAwaitAuthResponse"/>
    /// </remarks>
    [SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable", Justification = "OnExit() replaces IDisposable functionality on state types")]
    internal class ConnStateAwaitAuthMessage : ConnStateBase
    {
        internal ConnStateAwaitAuthMessage(Connection connection)
            : base(connection, ConnectionStates.AwaitAuthMessage)
        {
            _timer      = null;
        }

        internal override int OnEnter()
        {
            // The inactivity timer starts on entry. If no authentication message arrives in time,
            // InactivityTimeout is posted and the connection shuts down.
            _timer = new ConnectionTimer("ConnStateAwaitAuthMessage.OnEnter", _connection, Options.ConnectionAuthMessageInactivityTimeoutMsecs, 
                EventTypes.InactivityTimeout, false, true);

            return 0;
        }

        internal override bool OnExit(ConnectionStates newConnState)
        {
             // Stop and delete the timer.
            _timer.Stop();
            _timer.Dispose();
            return true;
        }

        internal override void ProcessEvent(EventTypes eventType, ConnectionEvent evt)
        {
            switch ( eventType )
            {
                // Either losing the sockets or a peer disconnect ends the handshake. The
                // connection is disconnected first, then shutdown begins.
                case EventTypes.AllSocketsClosed:
                {
                    _connection.Disconnect();
                    _connection.InitiateShutdown();
                    break;
                }

                case EventTypes.PeerDisconnected: 
                {
                    _connection.Disconnect();
                    _connection.InitiateShutdown();
                    break;
                }

                case EventTypes.InactivityTimeout: 
                {
                    // An inactivity timer has fired. Initiate shutdown.
                    TraceTags.Error("ConnStateAwaitAuthMessage.ProcessEvent", "INACTIVITY_TIMEOUT in ConnStateAwaitAuthResponse");
                    _connection.InitiateShutdown();
                    break;
                }

                case EventTypes.ReceivedAuthMessage: 
                {
                    // The event data carries the peer's node ID as a ushort.
                    ushort nodeID   = (ushort)evt.Data;
                    _connection.PeerID = nodeID;

                    // The move to the connected state is posted before the response is sent, so a
                    // failed send is only logged and the connection still proceeds.
                    _connection.PostEvent("ConnStateAwaitAuthMessage.ProcessEvent", EventTypes.NewStateConnected);

                    try
                    {
                        LogosXTMessageProcessor.SendAuthResponse(_connection, 0);
                    }
                    catch(LogosXTErrorException e)
                    {
                        TraceTags.Log(TraceTags.ConnectionStatesInfo, "ConnStateAwaitAuthMessage.ProcessEvent", "Failed to send auth response: {0}", e);
                    }

                    break;
                }

                default: 
                {
                    TraceTags.Error("ConnStateAwaitAuthMessage.ProcessEvent", "Unexpected event type {0} received", eventType);
                    break;
                }
            }
        }

        public override string ToString()
        {
            return "AWAIT_AUTH_MESSAGE";
        }

        private ConnectionTimer _timer;
    }

    #pragma warning restore 1591
}
