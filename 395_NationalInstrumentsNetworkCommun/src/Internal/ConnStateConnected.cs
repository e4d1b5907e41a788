/*
 * Runs the connected phase of a connection: it marks the connection as connected to its peer,
 * agrees heartbeat timing with the peer, sends heartbeats and shuts the connection down when the
 * peer goes quiet for too long. OnEnter creates the heartbeat timer and installs the first
 * parameters, and each timer firing goes through HandleConnectionHeartbeat, which re-arms the
 * timer. Heartbeat parameters move through two stages: values proposed to or from the peer are
 * held as pending and become active only in AcceptPendingHeartbeatParameters. ProcessEvent sends
 * service connect and disconnect traffic to the socket manager, and OnExit sets a flag that makes
 * later events be ignored.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.NetworkCommunication.LogosXT.DSC.OSDependencies;

namespace NationalInstruments.NetworkCommunication.LogosXT.Internal
{
    [SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable", Justification = "OnExit() replaces IDisposable functionality on state types")]
    class ConnStateConnected : ConnStateBase
    {
        #region Private Data
        /// <summary>
        /// Created in OnEnter and disposed in OnExit; every heartbeat helper assumes OnEnter has
        /// already run.
        /// </summary>
        ConnectionTimer _heartbeatTimer;
        /// <summary>
        /// Counts timer firings since the last parameter change, so the peer-absence check runs
        /// only on every third firing.
        /// </summary>
        uint _heartbeatIterations;

        /// <summary>
        /// Heartbeats are sent only when nothing has gone out for longer than this, so other
        /// outgoing traffic stands in for heartbeats.
        /// </summary>
        TimeSpan _heartbeatTimeout;
        /// <summary>
        /// Maximum allowed gap since the last data was received from the peer. It starts at
        /// TimeSpan.MaxValue, so the first GetHeartbeatParameters call always takes the local
        /// values as pending.
        /// </summary>
        TimeSpan _heartbeatAbsceneDetectTime;

        bool _shutdown = false;

        // the timeout/abscene time that we've told the peer (but not received an ack for or switched to locally yet)
        uint _pendingHeartbeatTimeoutMSecs;
        uint _pendingHeartbeatAbscenceDetectSecs;
        #endregion

        #region Constructors

        internal ConnStateConnected(Connection connection)
            : base(connection, ConnectionStates.Connected)
        {
            _heartbeatTimer = null;
            _heartbeatIterations = 0u;
            // MaxValue means no limit until OnEnter accepts real parameters.
            _heartbeatTimeout = TimeSpan.MaxValue;
            _heartbeatAbsceneDetectTime = TimeSpan.MaxValue;

            _pendingHeartbeatTimeoutMSecs = 0;
            _pendingHeartbeatAbscenceDetectSecs = 0;
        }

        #endregion

        #region ConnStateBase Implementation

        internal override int OnEnter()
        {
            // The ping time is refreshed here so that the absence check measures from entry into
            // this state rather than from some earlier receipt.
            using (new CriticalSection.Guard(_connection.TransmitMutex))
            {
                _connection.IsConnectedToPeer = true;
                _connection.UpdatePingTime();
            }

            // The timer must exist before AcceptPendingHeartbeatParameters below, which stops,
            // re-intervals and restarts it.
            _heartbeatTimer = new ConnectionTimer("ConnStateConnected.OnEnter", _connection, Options.HeartbeatSendTimeoutSecs * 1000,
                EventTypes.ConnectionHeartbeatTimeout, false, false);

            // Disable heartbeats for localhost connections.
            System.Net.IPAddress peerAddress;
            int peerPort;
            // Only when the option is off and the peer address resolves to loopback;
            // ScheduleHeartbeatTimer then never starts the timer, so neither heartbeats nor
            // absence checks happen on such a connection.
            if (!Options.HeartbeatEnableForLocalhost &&
                _connection.PeerAddress(out peerAddress, out peerPort) &&
                System.Net.IPAddress.IsLoopback(peerAddress))
            {
                _connection.ShouldSendHeartbeatMessages = false;
            }

            // Only an outbound connection sends its initial parameters to the peer; both sides
            // then apply their local values at once.
            GetHeartbeatParameters(Connection.Direction.Outbound == _connection.ConnectionDirection);
            AcceptPendingHeartbeatParameters();
            return 0;
        }

        internal override bool OnExit(ConnectionStates newConnState)
        {
            // Stop things from happening
            _shutdown = true;

            // Cleared under the same mutex that OnEnter uses to set it.
            using (new CriticalSection.Guard(_connection.TransmitMutex))
            {
                _connection.IsConnectedToPeer = false;
            }
            // The timer is stopped before it is disposed.
            CancelHeartbeatTimer();
            _heartbeatTimer.Dispose();
            // Transmit queue is cleared in the base code for connection
            return true;
        }

        internal override void ProcessEvent(EventTypes eventType, ConnectionEvent evt)
        {
            // Set in OnExit, so events still queued after leaving this state have no effect.
            if (_shutdown) //then ignore all events
                return;

            switch (eventType)
            {
                case EventTypes.ReceivedServiceConnectRequest:
                    HandleServiceConnectRequest(evt);
                    break;

                case EventTypes.ReceivedServiceConnectResponse:
                    HandleServiceConnectResponse(evt);
                    break;

                case EventTypes.ReceivedServiceDisconnectRequest:
                    HandleServiceDisconnectRequest(evt);
                    break;

                case EventTypes.ConnectionHeartbeatTimeout:
                    HandleConnectionHeartbeat();
                    break;

                case EventTypes.HeartbeatParametersChanged:
                    // A local change is only proposed to the peer here; it takes effect when a
                    // matching ack arrives.
                    GetHeartbeatParameters(true);
                    break;

                case EventTypes.HeartbeatParametersReceivedFromPeer:
                    HandleHeartbeatParametersFromPeer(evt);
                    break;

                case EventTypes.AllSocketsClosed:
                case EventTypes.PeerDisconnected:
                    // Either event ends the connection: the socket is disconnected, then shutdown
                    // is started.
                    _connection.Disconnect();
                    _connection.InitiateShutdown();
                    break;

                default:
                    TraceTags.Error("ConnStateConnected.ProcessEvent", "Unexpected event type {0} received", eventType);
                    break;
            }
        }

        public override string ToString()
        {
            return "CONNECTED";
        }

        #endregion

        #region ConnectionStateConnected methods

        /// <summary>
        /// Returns false, after starting shutdown, when the gap since the last receipt exceeds the
        /// absence limit. Example: with a 10 s limit and the last data 12 s ago, it logs, calls
        /// InitiateShutdown and returns false; with the data 8 s ago it returns true.
        /// </summary>
        bool CheckReceiptOfPeerHeartbeat(DateTime now, DateTime lastPingTime)
        {
            if (now < lastPingTime)
            {
                //The clock has gone backwards!?!  This can happen due to restoring time to the correct
                //value or because the system is correcting its clock speed.  Disable heartbeats until
                //the time relationship is restored.
                TraceTags.Log(TraceTags.HeartbeatLogging, "ConnStateConnected.CheckReceiptOfPeerHeartbeat",
                    "System clock has gone backwards. Heartbeat timeouts temporarily disabled.");
                // Reporting the peer as present here also keeps the heartbeat timer running.
                return true;
            }
                
            TimeSpan timeSinceLastReceive = now - lastPingTime;
            bool peerStillThere = timeSinceLastReceive <= _heartbeatAbsceneDetectTime;

            if (!peerStillThere)
            {
                TraceTags.Log(TraceTags.HeartbeatLogging, "ConnStateConnected.CheckReceiptOfPeerHeartbeat",
                    "Peer hearbeat (or other data) not seen for too long (waited {0} seconds, limit was {1} seconds).  Assuming peer has died, disconnecting socket.",
                    timeSinceLastReceive.TotalSeconds,
                    _heartbeatAbsceneDetectTime.TotalSeconds);

                _connection.InitiateShutdown();
            }
            else if (TraceTags.IsEnabled(TraceTags.HeartbeatLogging))
            {
                TraceTags.Log(TraceTags.HeartbeatLogging, "ConnStateConnected.CheckReceiptOfPeerHeartbeat",
                    "Normal receipt of peer heartbeat (or other data now={0}, lastPingTime={1}, timeout={2})",
                    now, lastPingTime, _heartbeatAbsceneDetectTime.TotalSeconds);
            }
            return peerStillThere;
        }

        /// <summary>
        /// Called on each firing of the heartbeat timer. It reads the flow-control state and the
        /// last receive and send times under TransmitMutex, checks for the peer's absence, sends a
        /// heartbeat if the link has been idle, and re-arms the timer.
        /// </summary>
        void HandleConnectionHeartbeat()
        {
            TraceTags.Log(TraceTags.HeartbeatLogging, "ConnStateConnected.HandleConnectionHeartbeat", "Heartbeat timer fired");

            bool needHeartbeat = _connection.ShouldSendHeartbeatMessages;

            // Returns without restarting the timer, so firings stop on this connection.
            if (!needHeartbeat)
                return; //bail out - connection has disabled heartbeat sending

            bool peerCheckPassed = true;
            DateTime now = DateTime.UtcNow;
            DateTime lastPingTime = DateTime.MinValue;
            DateTime lastSendTime = DateTime.MinValue;

            using (new CriticalSection.Guard(_connection.TransmitMutex))
            {
                // While the connection is flow-controlled no heartbeat is queued, although the
                // absence check still runs.
                needHeartbeat = !_connection.FlowControlled;
                lastPingTime = _connection.LastPingTime;
                lastSendTime = _connection.LastSendTime;
            }

            //only do the check of receipt from the peer every so often
            //allow the peer to adjust its heartbeat values at least once
            _heartbeatIterations++;
            // Since AcceptPendingHeartbeatParameters resets the counter, the check runs on the
            // 3rd, 6th, 9th… firing after each change. With a 500 ms interval that is about every
            // 1.5 s, which gives the peer time to apply new values first.
            if (0 == (_heartbeatIterations % 3))
                peerCheckPassed = CheckReceiptOfPeerHeartbeat(now, lastPingTime);

            if (needHeartbeat && peerCheckPassed != false)
            {
                // Example: with a 500 ms timeout and the last send 300 ms ago, nothing is sent; at
                // 600 ms a heartbeat goes out.
                bool shouldHeartbeat = (now - lastSendTime) > _heartbeatTimeout;

                if (shouldHeartbeat)
                {
                    TraceTags.Log(TraceTags.HeartbeatLogging, "ConnStateConnected.HandleConnectionHeartbeat", "Sending heartbeat message");
                    try
                    {
                        // A send failure is only logged; the timer is still re-armed below.
                        LogosXTMessageProcessor.SendHeartbeatMessage(_connection);
                    }
                    catch (LogosXTErrorException e)
                    {
                        TraceTags.Error("ConnStateConnected.HandleConnectionHeartbeat",
                            "Error sending heartbeat message: {0}", e);
                    }
                }
            }
            else
            {
                TraceTags.Log(TraceTags.HeartbeatLogging, "ConnStateConnected.HandleConnectionHeartbeat", "No need to send heartbeat");
            }

            //Only reschedule the heartbeat if we're not about to close the connection
            if (peerCheckPassed)
                ScheduleHeartbeatTimer();
        }

        /// <summary>
        /// Handles the peer's side of the parameter exchange. An ack is applied only if it echoes
        /// exactly the pending values; a proposal whose absence limit is no longer than the current
        /// one is adopted and acked. Any other proposal is answered with an ack carrying this
        /// side's pending values.
        /// </summary>
        void HandleHeartbeatParametersFromPeer(ConnectionEvent evt)
        {
            HeartbeatParameterData data = (HeartbeatParameterData)evt.Data;
            if (data.IsAck)
            {
                TraceTags.Log(TraceTags.HeartbeatLogging, "ConnStateConnected.HandleHeartbeatParamtersFromPeer",
                    "Heartbeat parameters ack (sendTime={0} msecs, timeout={1} secs)", data.HeartbeatSendTimeMSecs, data.HeartbeatAbsenceDetectSecs);
                // Acks for values that are no longer pending, after a newer proposal, are ignored.
                if (data.HeartbeatSendTimeMSecs == _pendingHeartbeatTimeoutMSecs &&
                    data.HeartbeatAbsenceDetectSecs == _pendingHeartbeatAbscenceDetectSecs)
                {
                    AcceptPendingHeartbeatParameters();
                }
            }
            else if (data.HeartbeatAbsenceDetectSecs <= _heartbeatAbsceneDetectTime.TotalSeconds)
            {
                //Incoming values are more aggressive - respond with an ack, and use these values
                TraceTags.Log(TraceTags.HeartbeatLogging, "ConnStateConnected.HandleHeartbeatParamtersFromPeer",
                    "New heartbeat parameters from peer (sendTime={0} msecs, timeout={1} secs)", data.HeartbeatSendTimeMSecs, data.HeartbeatAbsenceDetectSecs);
                _pendingHeartbeatTimeoutMSecs = data.HeartbeatSendTimeMSecs;
                _pendingHeartbeatAbscenceDetectSecs = data.HeartbeatAbsenceDetectSecs;
                // Applied locally before the ack is sent, so a failed send still leaves the new
                // values in use.
                AcceptPendingHeartbeatParameters();

                try
                {
                    LogosXTMessageProcessor.SendHeartbeatMessage(_connection, true, _pendingHeartbeatTimeoutMSecs, _pendingHeartbeatAbscenceDetectSecs);
                }
                catch (LogosXTErrorException e)
                {
                    TraceTags.Error("ConnStateConnected.HandleHeartbeatParamtersFromPeer",
                        "Error sending heartbeat message: {0}", e);
                }
            }
            else
            {
                try
                {
                    // The pending fields hold the last values accepted or proposed by this side.
                    LogosXTMessageProcessor.SendHeartbeatMessage(_connection, true, _pendingHeartbeatTimeoutMSecs, _pendingHeartbeatAbscenceDetectSecs);
                }
                catch (LogosXTErrorException e)
                {
                    TraceTags.Error("ConnStateConnected.HandleHeartbeatParamtersFromPeer",
                        "Error sending heartbeat message: {0}", e);
                }
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", 
            Justification = "Exceptions are logged; Policy is to not accept exceptions from callbacks and not to leak exceptions into C# worker threads")]
        void HandleServiceConnectRequest(ConnectionEvent evt)
        {
            ServiceConnectRequestData data = (ServiceConnectRequestData)evt.Data;
            ushort socket = 0;
            byte supportedProtocolVersion = 0;
            int labviewErrorCode = 0;

            try
            {
                _connection.ConnectRemotePeerToService(data.ServiceName, data.PeerSocketID, out socket, data.ClientProtocolVersion, out supportedProtocolVersion);
            }
            catch (LogosXTErrorException e)
            {
                // Library errors are turned into their LabVIEW error code for the reply.
                labviewErrorCode = DSC.ExceptionHelpers.GetLabVIEWErrorCode(e);
            }
            catch (Exception e)
            {
                // Other exceptions are logged and replaced by a fixed error code, so the peer
                // still gets a response.
                TraceTags.UnhandledException("ConnStateConnected.HandleServiceConnectRequest", e);
                labviewErrorCode = -1967370240; // internal error
            }

            try
            {
                if (labviewErrorCode == 0)
                {
                    LogosXTMessageProcessor.SendServiceConnectResponse(_connection, 0, socket, data.PeerSocketID, supportedProtocolVersion);
                }
                else
                {
                    LogosXTMessageProcessor.SendServiceConnectResponse(_connection, labviewErrorCode, 0, data.PeerSocketID, 0);
                }
            }
            catch (LogosXTErrorException e)
            {
                // A reply that cannot be sent is only logged; nothing is retried.
                TraceTags.Log(35,
                    "ConnStateConnected.HandleServiceConnectRequest", "Failed to send service connect response: {0}", e);
            }
        }

        void HandleServiceConnectResponse(ConnectionEvent evt)
        {
            ServiceConnectResponseData responseData = (ServiceConnectResponseData)evt.Data;

            // The lookup returns a lock object whose disposal ends the callback lock; Socket is
            // null when no socket has that ID.
            using (CallbackLock callbackLock = _connection.SocketManager.FindSocketByID(responseData.OurSocketID))
            {
                if (callbackLock.Socket != null)
                {
                    // A ConnectSuccess of zero means success; any other value is passed on to the
                    // socket as the failure code.
                    if (responseData.ConnectSuccess == 0)
                    {
                        callbackLock.Socket.ServiceConnectedSuccessfully(responseData.PeerSocketID,
                            responseData.SupportedProtocolVersion);
                    }
                    else
                    {
                        callbackLock.Socket.ServiceConnectionFailed(responseData.ConnectSuccess);
                    }
                }
                else
                {
                    TraceTags.Log(37, "ConnStateConnected.HandleServiceConnectResponse",
                        "received service connect response for nonexistent socket");
                }
            }
        }

        void HandleServiceDisconnectRequest(ConnectionEvent evt)
        {
            // The event data is a boxed socket ID; an ID with no matching socket is ignored
            // without logging.
            ushort socketID = (ushort)evt.Data;
            using (CallbackLock callbackLock = _connection.SocketManager.FindSocketByID(socketID))
            {
                if (callbackLock.Socket != null)
                {
                    callbackLock.Socket.Shutdown();
                }
            }
        }

        void ScheduleHeartbeatTimer()
        {
            TraceTags.Log(TraceTags.HeartbeatLogging, "ConnStateConnected.ScheduleHeartbeatTimer", "Scheduling heartbeat timer");
            // With heartbeats disabled the timer stays stopped.
            if (_connection.ShouldSendHeartbeatMessages)
                _heartbeatTimer.Start();
        }

        void CancelHeartbeatTimer()
        {
            TraceTags.Log(TraceTags.HeartbeatLogging, "ConnStateConnected.CancelHeartbeatTimer", "Cancelling heartbeat timer");
            _heartbeatTimer.Stop();
        }

        /// <summary>
        /// Reads the locally configured parameters and makes them pending only when their absence
        /// limit is shorter than the active one. The flag decides whether they are also proposed to
        /// the peer as a non-ack message.
        /// </summary>
        void GetHeartbeatParameters(bool sendHeartbeatIfParametersHaveChanged)
        {
            uint newSendTimeMSecs, newAbsenceSecs;
            _connection.GetHeartbeatParameters(out newSendTimeMSecs, out newAbsenceSecs);

            //if they request dumber parameters, ignore that request by informing the peer of our locally-acceptable timeouts
            bool localHeartbeatsAreDumber = (newAbsenceSecs < _heartbeatAbsceneDetectTime.TotalSeconds);

            if (localHeartbeatsAreDumber)
            {
                TraceTags.Log(TraceTags.HeartbeatLogging, "ConnStateConnected.GetHeartbeatParameters",
                    "Heartbeat parameters changed locally (sendTime={0} secs, timeout={1} secs)", newSendTimeMSecs, newAbsenceSecs);
                _pendingHeartbeatTimeoutMSecs = newSendTimeMSecs;
                _pendingHeartbeatAbscenceDetectSecs = newAbsenceSecs;

                if (sendHeartbeatIfParametersHaveChanged)
                {
                    try
                    {
                        LogosXTMessageProcessor.SendHeartbeatMessage(_connection, false, _pendingHeartbeatTimeoutMSecs, _pendingHeartbeatAbscenceDetectSecs);
                    }
                    catch (LogosXTErrorException e)
                    {
                        TraceTags.Error("ConnStateConnected.GetHeartbeatParameters",
                            "Error sending heartbeat message: {0}", e);
                    }
                }
            }
        }

        /// <summary>
        /// Makes the pending values active: milliseconds become the send timeout and seconds become
        /// the absence limit. Example: 500 ms and 10 s give a 0.5 s timeout, a 10 s limit and a 500
        /// ms timer interval.
        /// </summary>
        void AcceptPendingHeartbeatParameters()
        {
            _heartbeatTimeout = new TimeSpan(0, 0, 0, 0, (int)_pendingHeartbeatTimeoutMSecs);
            _heartbeatAbsceneDetectTime = new TimeSpan(0, 0, 0, (int)_pendingHeartbeatAbscenceDetectSecs);

            // Restarts the every-third-firing absence check so that the new limit is not applied
            // at once.
            _heartbeatIterations = 0u;

            // The timer is stopped before the interval changes and restarted afterwards, so the
            // next firing uses the new interval.
            CancelHeartbeatTimer();
            _heartbeatTimer.ModifyInterval(_heartbeatTimeout.TotalSeconds * 1000.0);
            ScheduleHeartbeatTimer();
        }

        #endregion
    }
}
