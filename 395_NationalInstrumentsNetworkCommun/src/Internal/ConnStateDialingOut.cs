/*
 * Drives a connection through its dialing-out phase. Entering starts an inactivity timer and asks
 * the peer handler to open the outbound connection; incoming events then decide the next step. A
 * timeout, closed sockets or a peer disconnect tears the connection down, while a successful
 * outbound connect moves on to awaiting the authentication response. Leaving stops and disposes
 * the timer, which OnExit does in place of IDisposable. The CODE_ANALYSIS symbol keeps the
 * conditional SuppressMessage attribute in the build.
 */
#define CODE_ANALYSIS

using System.Diagnostics.CodeAnalysis;
using NationalInstruments;
using NationalInstruments.NetworkCommunication.LogosXT.Tracing;

namespace NationalInstruments.NetworkCommunication.LogosXT.Internal
{
    /// <summary>
    /// Implements specific  functionality depending on the connection state.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable",
                     Justification = "OnExit() replaces IDisposable functionality on state types")]
    internal class ConnStateDialingOut : ConnStateBase
    {
        /// <summary>
        /// Created on each OnEnter and released in OnExit, so OnExit relies on OnEnter having run
        /// first.
        /// </summary>
        private ConnectionTimer _timer;

        internal ConnStateDialingOut(
                Connection conection ) : base( conection, ConnectionStates.DialingOut )
        {
        } // end constructor

        internal override int OnEnter()
        {
            // Raises InactivityTimeout if the dialout runs past the configured limit, and
            // ProcessEvent treats that as failure.
            _timer = new ConnectionTimer( "ConnStateDialingOut.OnEnter",
                                          _connection,
                                          Options.ConnectionDialoutInactivityTimeoutMsecs,
                                          EventTypes.InactivityTimeout,
                                          false, true );
            _connection.PeerHandler.InitiateConnection();
            return 0;
        } // end OnEnter()

        internal override bool OnExit( ConnectionStates newConnState )
        {
            _timer.Stop();
            _timer.Dispose();
            return true;
        } // end OnExit()

        internal override void ProcessEvent( EventTypes eventType, ConnectionEvent evt )
        {
            switch (eventType)
            {
                case EventTypes.InactivityTimeout:      // we will end up here if the dialout is
                case EventTypes.AllSocketsClosed:       // unsuccessful
                case EventTypes.PeerDisconnected:
                    // All three events mean the dialout failed, so the connection is dropped and
                    // then shutdown begins.
                    _connection.Disconnect();
                    _connection.InitiateShutdown();
                    break;

                case EventTypes.OutboundPeerConnected:
                    // The state change is posted before Auth is sent, so it is requested even if
                    // the send throws.
                    _connection.PostEvent( "ConnStateDialingOut.ProcessEvent",
                                        EventTypes.NewStateAwaitAuthResponse );
                    try
                    {
                        LogosXTMessageProcessor.SendAuth( _connection );
                    }
                    catch (LogosXTErrorException lexc)
                    {
                        // A send failure is only logged and the posted state change is not
                        // withdrawn.
                        TraceTags.Log( 35,
                                       "ConnStateDialingOut.ProcessEvent",
                                       "Failure when sending Auth message: {0}", lexc );
                    }
                    break;

                default:
                    // Other events are logged as errors, with no state change.
                    TraceTags.Error( "ConnStateDialingOut.ProcessEvent",
                                     "Unexpected event type {0} received", eventType );
                    break;
            } // end switch
        } // end ProcessEvent()

        public override string ToString()
        {
            return "DIALING_OUT";
        } // end ToString()
    } // end class ConnStateDialingOut
}
