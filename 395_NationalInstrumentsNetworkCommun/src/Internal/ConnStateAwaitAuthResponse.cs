namespace NationalInstruments.NetworkCommunication.LogosXT.Internal
{
    #pragma warning disable 1591

    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Backing class for connection state.
    /// </summary>
    /// <remarks>
    /// The Logos XT library uses state machines (not the development pattern) to manage state.  This class
    /// is used internally to the node service to manage connection establishment in response to an outgoing
    /// connection establishment request.  As these algorithms are slightly different between the modes, the
    /// state machine is used to keep the code maintainable as we add new features.
    /// 
    /// <seealso cref="ConnStateAwaitAuthMessage"/>
    /// </remarks>
    [SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable", Justification = "OnExit() replaces IDisposable functionality on state types")]
    internal class ConnStateAwaitAuthResponse : ConnStateBase
    {
        internal ConnStateAwaitAuthResponse(Connection connection)
            : base(connection, ConnectionStates.AwaitAuthResponse)
        {
            // Call to base constructor does all real work.
            _timer = null;
        }

        internal override int OnEnter()
        {
            // Uses the same timeout option as the incoming side, which bounds how long to wait for
            // the peer's response.
            _timer = new ConnectionTimer("ConnStateAwaitAuthResponse.OnEnter", _connection, Options.ConnectionAuthMessageInactivityTimeoutMsecs, 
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
                    TraceTags.Error("ConnStateAwaitAuthResponse.ProcessEvent", "INACTIVITY_TIMEOUT in ConnStateAwaitAuthResponse");
                    _connection.InitiateShutdown();
                    break;
                }

                case EventTypes.ReceivedAuthResponse: 
                {
                    // The event data carries the peer's node ID as a ushort. The response
                    // completes the handshake, and nothing further is sent.
                    ushort nodeID   = (ushort)evt.Data;
                    _connection.PeerID = nodeID;


                    _connection.PostEvent("ConnStateAwaitAuthResponse.ProcessEvent", EventTypes.NewStateConnected);

                    break;
                }

                default: 
                {
                    TraceTags.Error("ConnStateAwaitAuthResponse.ProcessEvent", "Unexpected event type {0} received", eventType);
                    break;
                }
            }
        }

        public override string ToString()
        {
            return "AWAIT_AUTH_RESPONSE";
        }

        private ConnectionTimer _timer;
    }

    #pragma warning restore 1591
}
