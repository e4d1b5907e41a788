/*
 * Handles a connection that has been created but is not yet connected. OnEnter starts an
 * inactivity timer that posts InactivityTimeout, and OnExit stops and disposes it, so the timeout
 * only matters while the connection stays in this state. A peer disconnect or the closing of all
 * sockets disconnects the socket and starts shutdown, an inactivity timeout starts shutdown only,
 * and any other event is logged as unexpected.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.NetworkCommunication.LogosXT.Internal
{
    [SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable", Justification = "OnExit() replaces IDisposable functionality on state types")]
    class ConnStateNew : ConnStateBase
    {
        #region Private Data
        ConnectionTimer _timer;
        #endregion

        #region Constructors
        internal ConnStateNew(Connection connection)
            : base(connection, ConnectionStates.New)
        {
            _timer = null;
        }
        #endregion

        #region ConnStateBase implementation
        internal override int OnEnter()
        {
            // The timeout is in milliseconds; OnExit relies on this timer having been created
            // here.
            _timer = new ConnectionTimer("ConnStateNew.OnEnter", _connection, Options.ConnectionNewConnectionInactivityTimeoutMsecs,
                EventTypes.InactivityTimeout, false, true);
            return 0;
        }

        internal override bool OnExit(ConnectionStates newConnState)
        {
            _timer.Stop();
            _timer.Dispose();
            return true;
        }

        internal override void ProcessEvent(EventTypes eventType, ConnectionEvent evt)
        {
            switch (eventType)
            {
                case EventTypes.AllSocketsClosed:
                case EventTypes.PeerDisconnected:
                    _connection.Disconnect();
                    _connection.InitiateShutdown();
                    break;
                case EventTypes.InactivityTimeout:
                    TraceTags.Error("ConnStateNew.ProcessEvent", "INACTIVITY_TIMEOUT in ConnStateNew");
                    // Unlike a disconnect, the socket is not explicitly disconnected first.
                    _connection.InitiateShutdown();
                    break;

                default:
                    // We do receive heartbeats early in a connection lifetime; the Logos code does no specific processing for them in this state
                    TraceTags.Error("ConnStateNew.ProcessEvent", "Unexpected event type {0} received", eventType);
                    break;
            }
        }

        public override string ToString()
        {
            return "NEW";
        }
        #endregion
    }
}
