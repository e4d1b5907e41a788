#define CODE_ANALYSIS

using System;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Threading;
using NationalInstruments.NetworkCommunication.LogosXT.DSC;
using NationalInstruments.NetworkCommunication.LogosXT.DSC.OSDependencies;

namespace NationalInstruments.NetworkCommunication.LogosXT.Internal
{
    internal class Connection : IDisposable
    {
        /// <summary>
        /// Connection IDs start here and go up by one for each connection created in the process.
        /// </summary>
        private static int _nextConnectionID = 1001;
        /// <summary>
        /// Returns the next connection ID. The cast wraps without error, so a counter value of
        /// 65537 becomes ID 1 and IDs can repeat after 65536 connections.
        /// </summary>
        private static UInt16 GetConnectionID()
        {
            int id = Interlocked.Increment(ref _nextConnectionID) - 1;
            return unchecked((UInt16)id);
        }

        /// <summary>
        /// The object through which all direct, externally visible behavior is orchastrated
        /// </summary>
        private ConnectionManager _manager;
        private readonly UInt16 _id;
        private UInt16 _peerID;

        private ConnStateBase _currentState;

        public enum Direction
        {
            NotSet = 0,
            Inbound,
            Outbound
        }
        private Direction _direction;

        private readonly DateTime _createTime;

        private DateTime _currentStateStartTime;
        
        private DateTime _peerConnectionTime;
        /// <summary>
        /// Received data or a ping updates this. Heartbeat absence detection compares against it.
        /// </summary>
        private DateTime _lastPingTime; // The time at which we have received data from the peer (this must be based on ticks and not msecs)
        private DateTime _lastSendTime; // The last time we have sent data (also must be ticks and not msecs)

        private SocketManager _socketManager;

        private Receiver _receiver;

        private string _dialoutDNS;
        private IPAddress _dialoutAddr;
        private int _dialoutPort ;

        /// <summary>
        /// Used to serialize transmit-related operations. It must be possible to release this while
        /// waiting for SEND_COMPLETED so that data can be received concurrently.
        /// </summary>
        private CriticalSection _transmitMutex;
        /// <summary>
        /// Mutex which must be acquired to read or write any of dial-related variables, or
        /// to change state in connection's public methods.
        /// </summary>
        private CriticalSection _stateMutex;

        private PeerHandler _peerHandler;

        private XmitBuffer _xmitBuffer;
        /// <summary>
        /// Once the buffer holds at least this many bytes, TrySendXmitBlock sends it even when the
        /// mode does not ask for an immediate send.
        /// </summary>
        private int _thresholdBytesToSendBuffer;
        private XmitBufferFactory _xmitBufferFactory;

        /// <summary>
        /// Timer which will cause the platform to flush the _buffer (sending data to the
        /// peer) if we do not fill fast enough.
        /// </summary>
        private ConnectionTimer _xmitTimer;

        /// <summary>
        /// Interval between heartbeats sent to the peer, in milliseconds.
        /// </summary>
        private UInt32 heartbeatSendTimeoutMSecs;
        /// <summary>
        /// How long the peer may stay silent before it is counted as absent, in seconds.
        /// TryAdjustHeartbeatParamaters can only lower it.
        /// </summary>
        private UInt32 heartbeatAbsenceDetectSecs;

        private bool _isConnectedToPeer;

        private Boolean _shouldSendHeartbeatMessages;

        private bool _disconnectEventAlreadyPosted;

        /// <summary>
        /// Cache the option that defines whether or not we will reset the ping time on send. This is
        /// set at construction and will not change per connection.
        /// </summary>
        private bool _resetPingTimeOnSend;
        private bool _selfDestroyEventAlreadyPosted;
        private bool _shuttingDown;

        /// <summary>
        /// Pass a null peer handler to get a new one that is bound to this connection. The manager
        /// must not be null, because its buffer factory is read here.
        /// </summary>
        internal Connection(PeerHandler existingPeerHandler, ConnectionManager manager)
        {
            this._manager = manager;
            this._id = GetConnectionID();
            this._peerID = 0;

            this._currentState = null;
            this._direction = Direction.NotSet;

            this._createTime = DateTime.UtcNow;

            this._currentStateStartTime = DateTime.MinValue;

            this._peerConnectionTime = DateTime.MinValue;
            this._lastPingTime = DateTime.MinValue;
            this._lastSendTime = DateTime.MinValue;

            // The socket manager and receiver are built before the first state is entered.
            // SetNewState reports every state change to the socket manager.
            _socketManager = new SocketManager(this);

            this._receiver = new Receiver(this);

            this._dialoutDNS = String.Empty;
            this._dialoutAddr = IPAddress.None;
            this._dialoutPort = 0;

            this._transmitMutex = new CriticalSection();
            this._stateMutex = new CriticalSection();

            this._peerHandler = (existingPeerHandler != null) ? existingPeerHandler : new PeerHandler(this);

            this._xmitBufferFactory = manager.XmitBufferFactory;
            // This connection holds the buffer until Dispose returns it to the factory. Each send
            // that goes out swaps in a new buffer from the factory.
            this._xmitBuffer = _xmitBufferFactory.GetBuffer();

            this._xmitTimer = new ConnectionTimer("Connection.Connection", this, Options.XmitterFlushTimerMSecs, EventTypes.TransmitBufferFlushTimeout, false, false);

            // With HeartbeatSendTimeoutSecs = 5 and HeartbeatAbsenceDetectCount = 3, this gives
            // 5000 ms between heartbeats and 15 s before the peer counts as absent.
            this.heartbeatSendTimeoutMSecs = (uint)(Options.HeartbeatSendTimeoutSecs * 1000);
            this.heartbeatAbsenceDetectSecs = (uint)(Options.HeartbeatSendTimeoutSecs * Options.HeartbeatAbsenceDetectCount);

            this._isConnectedToPeer = false;
            this._shouldSendHeartbeatMessages = true;
            this._disconnectEventAlreadyPosted = false;
            this._selfDestroyEventAlreadyPosted = false;
            this._resetPingTimeOnSend = Options.HeartbeatResetPingTimeOnSend; // Cache the option value

            this._shuttingDown = false;

            // Every connection starts in the New state, so _currentState is not null once the
            // constructor returns.
            this.SetNewState(ConnectionStates.New);

            if (null == _xmitBufferFactory)
            {
                TraceTags.Error("Connection.Connection", "XmitBufferFactory failed to return buffer");
            }
            else
            {
                // Let transmitBlock grow to at most _thresholdBytesToSendBuffer, and that still leaves 14 bytes of space in the buffer
                this._thresholdBytesToSendBuffer = _xmitBuffer.Capacity - 14;
            }

            // Dispose undoes this count with DecrementNumConnections. The two calls must stay
            // paired.
            this._manager.BumpNumConnections();
        }

        #region IDisposable implementation
        /// <summary>
        /// The timer is stopped before the final flush so that a flush timeout cannot run at the
        /// same time. The buffer goes back to the factory only after that flush has used it.
        /// </summary>
        public void Dispose()
        {
            // Remove ourselves from the connection manager
            _manager.DestroyConnectionByID(_id);

            if (_xmitTimer != null)
            {
                // Cancel any timer if it is active.
                _xmitTimer.Stop();
            }

            _peerHandler.Dispose();

            // Try to send any buffered transmits. Do not send empty xmit buffers.
            // It is also likely that the send will fail if the connection is already closed, so just suppress the 
            // exception
            try
            {
                // Int32.MaxValue makes the flush wait as long as it can for the data to go out
                // before the socket manager is torn down.
                FlushXmitBuffer(Int32.MaxValue);
            }
            catch (LogosXTErrorException)
            {}
            
            if (_xmitTimer != null)
            {
                _xmitTimer.Dispose();
                _xmitTimer = null;
            }
    
            // After this the connection holds no transmit buffer, so no send may run once Dispose
            // has started.
            this._xmitBufferFactory.ReturnBuffer(_xmitBuffer);
            
            // BumpNumConnections is used to prevent termination of the Mapper if there are existent connections to
            // services that are running within this code domain.
            this._manager.DecrementNumConnections();

            _socketManager.Dispose();

            _receiver.Dispose();

            GC.SuppressFinalize(this);
        }
        #endregion IDisposable implementation

        internal UInt16 ID
        {
            get { return _id; }
        }

        internal UInt16 PeerID
        {
            get { return _peerID; }
            set { _peerID = value; }
        }

        internal Direction ConnectionDirection
        {
            get { return _direction; }
            set { _direction = value; }
        }

        internal string DialoutDnsName
        {
            get { return _dialoutDNS; }
        }

        internal IPAddress DialoutAddr
        {
            get { return _dialoutAddr; }
        }

        internal int DialoutPort
        {
            get { return _dialoutPort; }
        }

        /// <summary>Return a string for displaying the current state</summary>
        internal string StateDisplayString
        {
            // Throws if there is no current state object. SetNewState clears the state object
            // after entering Destructo.
            get { return _currentState.ToString(); }
        }

        internal bool IsConnectedToPeer
        {
            get { return _isConnectedToPeer; }
            set { _isConnectedToPeer = value; }
        }

        internal ConnectionManager Manager
        {
            get { return _manager; }
        }

        internal SocketManager SocketManager
        {
            get { return _socketManager; }
        }

        internal PeerHandler PeerHandler
        {
            get { return _peerHandler; }
        }

        internal XmitBufferFactory XmitBufferFactory
        {
            get { return _xmitBufferFactory; }
        }

        internal CriticalSection TransmitMutex
        {
            get { return _transmitMutex; }
        }

        /// <summary>
        /// Called to mark the time at which we became connected to the peer
        /// </summary>
        internal void NotifyConnected()
        {
            this._peerConnectionTime = DateTime.UtcNow;
        }

        /// <summary>
        /// Used for debug only - Dumps state of connection to the log
        /// </summary>
        internal void DumpState()
        {
            if (TraceTags.IsEnabled(TraceTags.ConnectionDump))
            {
                TraceTags.Log(TraceTags.ConnectionDump, "Connection::dumpState", "Connection..............{0}", this);
                TraceTags.Log(TraceTags.ConnectionDump, "Connection::dumpState", "id......................{0}", _id);
                TraceTags.Log(TraceTags.ConnectionDump, "Connection::dumpState", "state...................{0}", this.StateDisplayString);
                TraceTags.Log(TraceTags.ConnectionDump, "Connection::dumpState", "peer_is_set.............{0}", (this._peerHandler != null) ? "yes" : "no");
                TraceTags.Log(TraceTags.ConnectionDump, "Connection::dumpState", "direction...............{0}", this.DirectionDisplayString());
                TraceTags.Log(TraceTags.ConnectionDump, "Connection::dumpState", "create_time.............{0}", _createTime);
                TraceTags.Log(TraceTags.ConnectionDump, "Connection::dumpState", "state_start_time........{0}", _currentStateStartTime);
                TraceTags.Log(TraceTags.ConnectionDump, "Connection::dumpState", "peer_connection_time....{0}", _peerConnectionTime);
                TraceTags.Log(TraceTags.ConnectionDump, "Connection::dumpState", "last_ping_time..........{0}", _lastPingTime);
            }
        }

        // This means we know that we have just sent packets to the peer, therefore, we must
        // update the last_send_time packet which is used to track timeouts.
        internal void SentData(bool resetPingTime)
        {
            if (resetPingTime)
            {
                UpdateLastSendAndPingTime();
            }
            else
            {
                UpdateLastSendTime();
            }
        }

        private void UpdateLastSendAndPingTime()
        {
            this._lastPingTime = this._lastSendTime = DateTime.UtcNow;
        }

        private void UpdateLastSendTime()
        {
            this._lastSendTime = DateTime.UtcNow;
        }

        internal void UpdatePingTime()
        {
            this._lastPingTime = DateTime.UtcNow;
        }

        internal DateTime LastPingTime
        {
            get { return _lastPingTime; }
        }

        internal DateTime LastSendTime
        {
            get { return _lastSendTime; }
        }

        /// <summary>
        /// Called to dispatch events to the current state. Handles all state changes
        /// as well.
        /// </summary>
        /// <param name="eventType">Type of event to process</param>
        /// <param name="evt">The ConnectionEvent object which describes the event to process</param>
        internal void ProcessEvent(EventTypes eventType, ConnectionEvent evt)
        {
            // Events that change the state or flush the buffer are handled here. Every other event
            // goes to the current state object.
            if (!ProcessStateChangeEvents(eventType))
            {
                _currentState.ProcessEvent(eventType, evt);
            }
        }

        private bool ProcessStateChangeEvents(EventTypes eventType)
        {
            bool handled = true;
            switch (eventType)
            {
                case EventTypes.TransmitBufferFlushTimeout:
                    try
                    {
                        // A timeout of 0 means a timer-driven flush never blocks the event loop. A
                        // send failure on this path is ignored.
                        FlushXmitBuffer(0);
                    }
                    catch (LogosXTErrorException)
                    {}
                    break;
                case EventTypes.NewStateDestructo:
                    SetNewState(ConnectionStates.Destructo);
                    break;
                case EventTypes.NewStateDialingOut:
                    SetNewState(ConnectionStates.DialingOut);
                    break;
                case EventTypes.NewStateAwaitAuthMessage:
                    SetNewState(ConnectionStates.AwaitAuthMessage);
                    break;
                case EventTypes.NewStateAwaitAuthResponse:
                    SetNewState(ConnectionStates.AwaitAuthResponse);
                    break;
                case EventTypes.NewStateConnected:
                    SetNewState(ConnectionStates.Connected);
                    break;
                case EventTypes.InitiateShutdown:
                    InitiateShutdown();
                    break;
                default:
                    handled = false;
                    break;
            }
            return handled;
        }

        /// <summary>
        /// Try to send all the data in the xmit buffer. 
        /// </summary>
        /// <param name="timeoutMS">Milliseconds to wait, -1 for indefinite</param>
        /// <returns>True if the data was sent.</returns>
        internal bool FlushXmitBuffer(Int32 timeoutMS)
        {
            using (CriticalSection.Guard xmitMutexGuard = new CriticalSection.Guard(_transmitMutex))
            {
                CancelXmitTimer();

                if (_xmitBuffer.Length > 0)
                {
                    TraceTags.Log(TraceTags.ConnectionXmitBufferInfo, "Connection.FlushXmitBuffer", "flushing xmit buffer ({0} bytes)", _xmitBuffer.Length);
                    if (_peerHandler.HasSocket)
                    {
                        // TransmitImmediatelyAndBlock makes the call send now and wait, up to
                        // timeoutMS, for the buffer to be transmitted.
                        var result = TrySendXmitBlock(SendMode.TransmitImmediatelyAndBlock, timeoutMS, _resetPingTimeOnSend);

                        return (result == SendResult.Success);
                    }
                    else
                    {
                        throw new DisconnectedException();
                    }
                }
                else
                {
                    return true;
                }
            }
        }

        /// <summary>
        /// Used for DumpState()
        /// </summary>
        /// <returns>A string representation of the connection direction</returns>
        private String DirectionDisplayString()
        {
            String result;
            switch (_direction)
            {
                case Direction.NotSet:
                    result = "NOT_SET";
                    break;
                case Direction.Inbound:
                    result = "INBOUND";
                    break;
                case Direction.Outbound:
                    result = "OUTBOUND";
                    break;
                default:
                    result = "<< UNKNOWN DIRECTION >>";
                    break;
            }
            return result;
        }

        /// <summary>
        /// Called to move into a new connection state. Do NOT call this from anywhere
        /// besides when you are processing events (call postEvent() if you are
        /// doing so from outside of the event processing loop) because this will
        /// cause you to recurse send excessively deeply a state change, which
        /// will run the server out of stack and cause it to crash.
        /// </summary>
        /// <param name="newState">The connection state to change into (old one will be exited)</param>
        private void SetNewState(ConnectionStates newState)
        {
            if (TraceTags.IsEnabled(TraceTags.ConnectionInfo))
            {
                TraceTags.Log(TraceTags.ConnectionInfo, "Connection.SetNewState", 
                    "Connection (id={0}) changed from state {1} to state {2}", this.ID, (_currentState != null ? _currentState.State.ToString() : "{null}"), newState.ToString());
            }

            // If we are currently in a connection state, first exit it.
            if (_currentState != null && _currentState.State != newState)
            {
                // OnExit can change state itself, as the check below allows for. Its return value
                // says whether this call should still create the new state.
                bool shouldDeleteState = _currentState.OnExit(newState);

                if (shouldDeleteState)
                {
                    _currentState = null;
                }
            }

            // OnExit may have caused us to end up in the final Destructo state
            // or in any other we were attempting to enter.
            if (_currentState == null)
            {
                // Create the new state object
                switch(newState)
                {
                    case ConnectionStates.New:
                        _currentState = new ConnStateNew(this);
                        break;
                    case ConnectionStates.Destructo:
                        _currentState = new ConnStateDestructo(this);
                        break;
                    case ConnectionStates.DialingOut:
                        _currentState = new ConnStateDialingOut(this);
                        break;
                    case ConnectionStates.AwaitAuthMessage:
                        _currentState = new ConnStateAwaitAuthMessage(this);
                        break;
                    case ConnectionStates.AwaitAuthResponse:
                        _currentState = new ConnStateAwaitAuthResponse(this);
                        break;
                    case ConnectionStates.Connected:
                        _currentState = new ConnStateConnected(this);
                        break;
                    default:
                        TraceTags.Error("Connection.SetNewState", "Attempted to change to unknown state {0}", newState);
                        break;
                }

                // Mark the start time for the new state.
                _currentStateStartTime = DateTime.UtcNow;       

                // Enter the new state. Nobody other than 'set_new_state' should ever call
                // OnEnter since otherwise we don't give the old state a chance to cleanup
                // first.
                ((ConnStateBase)_currentState).OnEnter();

                this.DumpState();

                // Runs after OnEnter, so the socket manager sees the state that has actually been
                // entered.
                this._socketManager.ConnectionStateChange((this._currentState).State);
                // Destructo is final. Dropping the reference here means any later event that
                // reaches ProcessEvent finds no state object.
                if (ConnectionStates.Destructo == newState)
                {
                    // We are in a 'final' state. Let the state object go away. Our destructor
                    // should be called when there are no remaining references to it
                    _currentState = null;
                }
            }
        }

        /// <summary>
        /// Used to compare the target of a dial-out request with the actual dialout destination
        /// endpoint for this connection
        /// </summary>
        /// <param name="dnsNameToMatch">The DNS name of the machine we think we are dialing</param>
        /// <param name="addrToMatch">The address of the machine we are looking for</param>
        /// <param name="portToMatch">The port of the machine we are looking for</param>
        /// <returns>MATCH, NO_MATCH, TERMINATING</returns>
        internal int MatchPeer(String dnsNameToMatch, IPAddress addrToMatch, int portToMatch)
        {
            // Assume that this connection does not match our destination address until proven otherwise.
            int result = -1967362038;

            // If the target address does not match the current connection's target then there is
            // no need for further checks on the matching logic
            if (MatchAddress(dnsNameToMatch, addrToMatch) == false)
            {
                return result;
            }

            // target port must match this connection's dial-target port before we go on to ensure that we are not
            // **INSIDE** of the code that is deleting this connection. We would potentially have this problem since we may 
            // later acquire mutexes that could cause a deadlock with the monitor thread.
            if (portToMatch != _dialoutPort)
            {
                return result;
            }

            // If the monitor thread has already been shut down, then the socket/connection are dead anyway; just wait until it is deleted.
            if (_socketManager.IsShuttingDown)
            {
                result = -1967370237;
                return result;
            }
            
            using (var stateMutexGuard = new CriticalSection.Guard(_stateMutex))
            {
                // Once any of these three flags is set it is never cleared, so a connection that
                // reports it is closing here will never match again.
                if (_shuttingDown || _disconnectEventAlreadyPosted || _selfDestroyEventAlreadyPosted)
                {
                    result = -1967370237;
                }
                else
                {
                    result = 0;
                }
            }

            return result;
        }

        /// <summary>
        /// If an IP address was recorded at dial-out, only the address is compared and the DNS name
        /// is ignored. The name comparison ignores case and uses the current culture's rules.
        /// </summary>
        private bool MatchAddress(String dnsNameToMatch, IPAddress addrToMatch)
        {
            // If the connection dialed to a particular IP address, always prefer to compare by IP address
            if (IPAddress.None != _dialoutAddr)
            {
                return addrToMatch.Equals(_dialoutAddr);
            }
            
            // if no IP address was specified, check for DNS match
            return (0 == System.StringComparer.CurrentCultureIgnoreCase.Compare(dnsNameToMatch, _dialoutDNS));
        }

        /// <summary>
        /// Reads both values under _stateMutex, so a caller never gets a pair that is half old and
        /// half new while TryAdjustHeartbeatParamaters runs.
        /// </summary>
        internal void GetHeartbeatParameters(out uint heartbeatSendTimeoutMSecs, out uint heartbeatAbsenceDetectSecs)
        {
            using (CriticalSection.Guard stateMutexGuard = new CriticalSection.Guard(_stateMutex))
            {
                heartbeatSendTimeoutMSecs = this.heartbeatSendTimeoutMSecs;
                heartbeatAbsenceDetectSecs = this.heartbeatAbsenceDetectSecs;
            }
        }

        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic",
            Justification = "This will be non-static once fully implemented")]
        internal bool FlowControlled
        {
            get
            {
                return false;
            }
        }

        /**
        * Returns true if InitiateShutdown has been called
        */
        internal bool ShuttingDown
        {
            get
            {
                using (CriticalSection.Guard stateMutexGuard = new CriticalSection.Guard(_stateMutex))
                {
                    return _shuttingDown;
                }
            }
        }

        /// <summary>
        /// Returns the remote address and port of this connection
        /// </summary>
        /// <param name="addr">IPAddress</param>
        /// <param name="port">destination port</param>
        /// <returns>True if the address and port are valid</returns>
        internal bool PeerAddress(out IPAddress addr, out int port)
        {
            using (CriticalSection.Guard xmitMutexGuard = new CriticalSection.Guard(_transmitMutex))
            {
                if (_peerHandler.HasSocket)
                {
                    return _peerHandler.PeerAddress(out addr, out port);
                }
                addr = IPAddress.None;
                port = 0;
                return false;
            }
        }

        /// <summary>
        /// Returns the local address and port of this connection
        /// </summary>
        /// <param name="addr">IPAddress</param>
        /// <param name="port">destination port</param>
        /// <returns>True if the address and port are valid</returns>
        internal bool LocalAddress(out IPAddress addr, out int port)
        {
            // If inbound create from the listen address and port (both in host direction), otherwise
            // call into peer handler. Address and Port are returned in network byte format
            addr = IPAddress.None;
            port = 0;
            if (Direction.Inbound == _direction)
            {
                addr = _manager.ListenAddress;
                // Only the port is swapped into network byte order. The address is returned as the
                // manager holds it.
                port = IPAddress.HostToNetworkOrder(_manager.ListenPort);
                return IPAddress.None != addr;
            }

            if (Direction.Outbound == _direction && this._peerHandler.HasSocket)
            {
                return this._peerHandler.LocalAddress(out addr, out port);
            }

            return false;
        }

        /// <summary>
        /// Called to create a new outbound connection to a service offered by our peer
        /// </summary>
        /// <param name="service">ServiceInfo</param>
        /// <returns>LogosXTSocket</returns>
        internal LogosXTSocket CreateOutboundSocket(ServiceInfo service, byte protocolVersion, OnReceiveCallback recvCallback, OnStatusChangeCallback statusCallback)
        {
            return _socketManager.CreateOutboundSocket(_isConnectedToPeer, service, protocolVersion, recvCallback, statusCallback);
        }

        /// <summary>
        /// If the service is not in the registry, the method returns with newSocketID and
        /// supportedProtocolVersion both 0, and no socket is created.
        /// </summary>
        internal void ConnectRemotePeerToService(String serviceName, UInt16 peerSocketID, out UInt16 newSocketID, byte clientProtocolVersion, out byte supportedProtocolVersion)
        {
            newSocketID = 0;
            supportedProtocolVersion = 0;

            ServiceRecord serviceRecord = _manager.ServiceRegistry.FindServiceRecordByName(serviceName);
            if (serviceRecord == null)
            {
                // NOTE: since the service name would need to have
                // been shared with this machine to pass down the
                // dial chain, this is "impossible".  Just return
                // cleanly.
                return;
            }

            LogosXTSocket newSocket = _socketManager.CreateInboundSocket(peerSocketID, clientProtocolVersion, serviceName);
            try
            {
                // Create the service implementor.  OnReceive will let
                // us know the implementor is ready to receive.
                supportedProtocolVersion = serviceRecord.ConnectToService(newSocket, clientProtocolVersion);

                _socketManager.AddSocket(newSocket);

                // Transition the socket from NEW to CONNECTED
                newSocket.SocketState = LogosXTSocket.SocketStates.Connected;
                newSocketID = newSocket.ID;
            }
            catch (Exception)
            {
                newSocket.Dispose();
                throw;
            }
        }

        /// <summary>
        /// Send an LXT message via this connection
        /// </summary>
        /// <param name="msg">Message to transmit</param>
        /// <param name="mode">Mode in which to send, includes FLUSH_XMIT_TIMER and BLOCK_IF_XMITTER_BUFFER_IS_FULL</param>
        /// <param name="timeoutMS">if 0 then a failure is returned if the full message does not fit into xmitter buffer or is too big. if -1 then wait indefinitely</param>
        /// <returns>Result of send attempt</returns>
        /// <remarks>The calling order of locks is _transmitMutex, then _stateMutex</remarks>
        internal SendResult Send(LogosXTMessage msg, SendMode mode, int timeoutMS)
        {
            SendResult ret = SendResult.Success;

            using (CriticalSection.Guard xmitMutexGuard = new CriticalSection.Guard(_transmitMutex))
            {
                if (!_isConnectedToPeer)
                {
                    TraceTags.Log(TraceTags.ConnectionInfo, "Connection.Send(Msg)", "Attempt to send while no peer is connected");
                    throw new DisconnectedException("Attempt to send while no peer is connected");
                }

                // The fast path only appends and lets TrySendXmitBlock decide from the mode and
                // the threshold whether to send now. Small messages can therefore collect in the
                // buffer until the timer or the threshold flushes them.
                if ((msg.BodyLen + msg.HeaderLen) <= _xmitBuffer.Space)
                {
                    // Message fits entirely. Send header and body contiguously
                    msg.SerializeHeader(_xmitBuffer);

                    // Append the body when there is a body, empty packets must be supported though i.e. 
                    // when body length is zero.
                    int bodyLen = msg.BodyLenAsInt;
                    if (bodyLen > 0)
                    {
                        // Write the body at any rate
                        _xmitBuffer.Write(msg.Body.GetBuffer(), 0, msg.BodyLenAsInt);
                    }

                    ret = TrySendXmitBlock(mode, timeoutMS, _resetPingTimeOnSend);
                }
                else
                {
                    // Send header. It is guaranteed to fit since it cannot be bigger than 14 bytes
                    while ((ret == SendResult.Success) && (msg.HeaderLen > _xmitBuffer.Space))
                    {
                        ret = TrySendXmitBlock(SendMode.TransmitImmediately, 0, _resetPingTimeOnSend);
                    }

                    if (ret == SendResult.Success)
                    {
                        msg.SerializeHeader(_xmitBuffer);
                    }

                    // Cache the length in the interest of performance
                    int bodyLength = msg.BodyLenAsInt;

                    // Offset in the serialized body of the next byte to be copied
                    int dataIndex = 0;

                    while (ret == SendResult.Success)
                    {
                        // Example: with a 1000-byte body and 400 bytes of space, this writes 400
                        // bytes and sends them without blocking, then moves on to the next 600
                        // bytes in a fresh buffer.
                        int length = (int)_xmitBuffer.Space;
                        if (length >= bodyLength)
                        {
                            length = bodyLength;
                        }

                        if (length > 0)
                        {
                            _xmitBuffer.Write(msg.Body.GetBuffer(), dataIndex, length);

                            bool writingCompleteBody = (length == bodyLength);

                            if (writingCompleteBody)
                            {
                                // Only the last chunk uses the caller's mode and timeout, so any
                                // blocking waits on the final part of the message.
                                // TransmitImmediately is added so that the tail is not left in the
                                // buffer.
                                ret = TrySendXmitBlock(mode | SendMode.TransmitImmediately, timeoutMS, _resetPingTimeOnSend);
                            }
                            else
                            {
                                ret = TrySendXmitBlock(SendMode.TransmitImmediately, 0, _resetPingTimeOnSend);
                            }

                            if (ret != SendResult.Success)
                            {
                                break;
                            }

                            dataIndex += length;
                            bodyLength -= length;

                            if (writingCompleteBody)
                            {
                                break;
                            }
                        }
                        else
                        {
                            // With no space left, the buffer is sent so that the next pass gets a
                            // fresh one.
                            ret = TrySendXmitBlock(SendMode.TransmitImmediately, 0, _resetPingTimeOnSend);
                        }
                    }
                }
            } // xmit mutex guard
            return ret;
        }

        /// <summary>
        /// Unlike the message overload, this needs only a socket, not IsConnectedToPeer. It never
        /// blocks and never resets the ping time. When length is 0 and the data fits, the call only
        /// applies the mode to the current buffer.
        /// </summary>
        internal SendResult Send(MemoryStream stream, int length, SendMode mode)
        {
            SendResult ret = SendResult.Success;

            using (CriticalSection.Guard xmitMutexGuard = new CriticalSection.Guard(_transmitMutex))
            {
                if (!_peerHandler.HasSocket)
                {
                    TraceTags.Log(TraceTags.ConnectionInfo, "Connection.Send(Stream)", "Attempt to send while no peer is connected");
                    throw new DisconnectedException("Attempt to send while no peer is connected");
                }

                if (length <= _xmitBuffer.Space)
                {
                    // The entire message fits within the _xmitBuffer
                    _xmitBuffer.Write(stream.GetBuffer(), 0, length);
                    ret = TrySendXmitBlock(mode, 0, false);
                }
                else
                {
                    // sometimes the data is too big to fit in the xmit buffer so send it in chunks
					int dataIndex = 0;
                    while (length > 0)
                    {
                        int clen = Math.Min(length, (int)_xmitBuffer.Space);
                        _xmitBuffer.Write(stream.GetBuffer(), dataIndex, clen);
                        dataIndex += clen;
                        length -= clen;
                        ret = TrySendXmitBlock(SendMode.TransmitImmediately, 0, false);
                        if (ret != SendResult.Success)
                        {
                            break;
                        }
                    }
                }
            } // using
            return ret;
        }

        /// <summary>
        /// Try to send what is in the xmit buffer now
        /// </summary>
        /// <param name="mode">mode in which to send, includes FLUSH_XMIT_TIMER and BLOCK_IF_XMITTER_BUFFER_IS_FULL</param>
        /// <param name="timeoutMS">0 to return failure if full otherwise try to sleep to wait (no timeout)</param>
        /// <returns>An indication of how the send resulted</returns>
        private SendResult TrySendXmitBlock(SendMode mode, int timeoutMS, bool resetPingTime)
        {
            SendResult ret = SendResult.Success;
            AutoResetEvent waitEvent = null;

            // Waiting needs both the blocking flag and a non-zero timeout. A timeout of 0 never
            // blocks, and a negative timeout waits with no limit.
            bool shouldWaitForOpeningInBuffer = (((int)(mode & SendMode.BlockUntilSendCompletes)) != 0);
            bool canWait = (shouldWaitForOpeningInBuffer && timeoutMS != 0);

            try
            {
                if (canWait)
                {
                    // Create the event to block this thread if buffer is full.
                    // auto reset, initial state = false, name is just a debugging convenience
                    waitEvent = new AutoResetEvent(false);
                    // The event is registered on the buffer before the send, so a completion that
                    // comes quickly cannot be missed.
                    _xmitBuffer.RegisterObserverInterest(waitEvent);
                }

                // TrySendXmitBlock always gets called when _xmitBuffer has data in it.
                // However, if BLOCK_IF_XMITTER_BUFFER_IS_FULL then you are also supposed to
                // block -until- the _xmitBuffer has been transmitted (not just sent).
                // Therefore, if the TransmitImmediatelyAndBlock flags is set, we should
                // always try to send.
                if (((mode & SendMode.TransmitImmediately) != 0) || (_xmitBuffer.Length >= _thresholdBytesToSendBuffer))
                {
                    try
                    {
                        bool didSendOccur = _peerHandler.SendData(_xmitBuffer, resetPingTime);
                        
                        // The old buffer now belongs to the send in progress. New data always goes
                        // into a fresh buffer.
                        _xmitBuffer = _xmitBufferFactory.GetBuffer();

                        if (canWait)
                        {
                            if (didSendOccur)
                            {
                                // In order to block on the result of a SendAsync you must first release locks
                                // related to the send otherwise processing of the event may deadlock
                                using (CriticalSection.Unguard unguardSendBlock = new CriticalSection.Unguard(_transmitMutex))
                                {
                                    if (timeoutMS < 0)
                                    {
                                        waitEvent.WaitOne();
                                    }
                                    else
                                    {
                                        bool eventSet = waitEvent.WaitOne(timeoutMS);
                                        if (eventSet == false)
                                        {
                                            // A timeout does not cancel the send. The data may
                                            // still be transmitted after Timeout is returned.
                                            ret = SendResult.Timeout;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (SocketException e)
                    {
                        TraceTags.Log(TraceTags.ConnectionInfo, "Connection.TrySendXmitBlock", 
                            "trySendXmitBlock failed due to socket error. error=0x{0:X8}", e.ErrorCode);
                        _xmitBuffer = _xmitBufferFactory.GetBuffer();

                        // PostEvent takes _stateMutex. Releasing the transmit mutex first means
                        // this path does not hold both locks together.
                        using (CriticalSection.Unguard unguardSocket = new CriticalSection.Unguard(_transmitMutex))
                        {
                            PostEvent("Connection.TrySendXmitBlock", EventTypes.PeerDisconnected);
                        }

                        throw new DisconnectedException("trySendXmitBlock failed due to socket error", e);
                    }
                }
                else if ((mode & SendMode.StartFlushTimerIfDataWasNotSent) != 0)
                {
                     StartXmitTimerIfNeeded();               
                }
            }
            finally
            {
                if (waitEvent != null)
                {
                    waitEvent.Dispose();
                }
            }

            return ret;
        }

        /// <summary>
        /// Starts the flush timer only when it is not already running, so extra calls do not push
        /// the deadline back. If the timer cannot be started, the peer is treated as disconnected
        /// and LogosXTErrorException is thrown.
        /// </summary>
        private void StartXmitTimerIfNeeded()
        {
            if ((_xmitTimer != null) && (_xmitTimer.Running == false))
            {
                // try to start the transmit timer.  If that fails, treat it as a send error.
                try
                {
                    _xmitTimer.Start();
                    TraceTags.Log(TraceTags.ConnectionXmitBufferInfo, "Connection.StartXmitTimerIfNeeded", "Scheduled Timer for Connection {0}", _id);
                }
                catch (Exception timerEx)
                {
                    TraceTags.Error("Connection.StartXmitTimerIfNeeded", "Failed to schedule xmitTimer");

                    using (CriticalSection.Unguard unguardSocket = new CriticalSection.Unguard(_transmitMutex))
                    {
                        // Unknown state of peer. Tell it to die.
                        PostEvent("Connection.StartXmitTimerIfNeeded", EventTypes.PeerDisconnected);
                    }

                    throw new LogosXTErrorException("Failed to schedule xmitTimer", timerEx);
                }
            }
        }

        internal void CancelXmitTimer()
        {
            if ((_xmitTimer != null) && _xmitTimer.Running)
            {
                _xmitTimer.Stop();
            }
        }

        /// <summary>
        /// Converse is the primary dispatch point for messages
        /// containing an established socket.  A connection manager
        /// will have explicit knowledge of the messages by type that
        /// deal with session setup and shutdown (SOCKET_OPEN,
        /// SOCKET_ESTABLISHED, etc), but the connection manager does
        /// not know of any messages between sockets.  Those will be
        /// dispatched to here.
        /// </summary>
        /// <param name="msg"></param>
        internal void DispatchMessage(LogosXTMessage msg)
        {
            if (_isConnectedToPeer)
            {
                _socketManager.DispatchMessage(msg);
            }
            else
            {
                TraceTags.Error("Connection.DispatchMessage", "Socket {0} received message (msgID={1}) before a peer connection was established.", _id, msg.Type);
            }
        }

        /// <summary>
        /// Called when some event has happend that must be processed within the
        /// connection's event loop
        /// </summary>
        /// <param name="eventType">Type of event to generate</param>
        /// <remarks>NOTE: not guaranteed to dispatch the event. Use this function
        /// as opposed to dispatchEvent when you aren't sure whether or not
        /// the connection will self-destruct before you know</remarks>
        internal void PostEvent(string origFN, EventTypes eventType)
        {
            PostEvent(origFN, eventType, null);
        }

        /// <summary>
        /// Called when some event has happend that must be processed within the
        /// connection's event loop
        /// </summary>
        /// <param name="eventType">Type of event to generate</param>
        /// <param name="param">Parameter (meaning depends on event type)</param>
        /// <remarks>NOTE: not guaranteed to dispatch the event. Use this function
        /// as opposed to dispatchEvent when you aren't sure whether or not
        /// the connection will self-destruct before you know</remarks>
        internal void PostEvent(string origFN, EventTypes eventType, object eventData)
        {
            ConnectionEvent connEvt = new ConnectionEvent(eventType, eventData);
            
            bool willPost = false;
            using (CriticalSection.Guard stateMutexGuard = new CriticalSection.Guard(_stateMutex))
            {
                // _selfDestroyEventAlreadyPosted is monotonic
                willPost = (false == _selfDestroyEventAlreadyPosted);

                if (willPost)
                {
                    if (EventTypes.DestroySelf == connEvt.EventType)
                    {
                        this._selfDestroyEventAlreadyPosted = true;
                    }
                    else if (EventTypes.PeerDisconnected == connEvt.EventType)
                    {
                        // Some things can cause us to generate more than one PEER_DISCONNECTED event.
                        // However, we don't really want to treat that as an error in those cases.
                        // _disconnectEventAlreadyPosted is monotonic.
                        if (this._disconnectEventAlreadyPosted)
                        {
                            willPost = false;
                        }
                        else
                        {
                            TraceTags.Log(TraceTags.ConnectionInfo, "Connection.PostEvent", "Generated PEER_DISCONNECTED event from {0} for connection {1}", origFN, ID);
                            this._disconnectEventAlreadyPosted = true;
                        }
                    }
                    else if (EventTypes.AllSocketsClosed == connEvt.EventType)
                    {
                        this._disconnectEventAlreadyPosted = true;
                    }
                }
            }

            if (willPost)
            {
                // Posting happens outside _stateMutex, so the peer handler's queue is never
                // entered while the state lock is held.
                connEvt.Log(TraceTags.LogEvents, origFN, _id, EventActions.Post);

                _peerHandler.Post(connEvt);
            }
        }

        internal bool ShouldSendHeartbeatMessages
        {
            set { this._shouldSendHeartbeatMessages = value; }
            get { return this._shouldSendHeartbeatMessages; }
        }

        /// <summary>
        /// Called to shutdown the connection
        /// </summary>
        internal void InitiateShutdown()
        {
            ConnStateBase currentState = this._currentState;
            if (currentState != null && currentState.State != ConnectionStates.Destructo)
            {
                // multiple threads can get here if this connection's keepalive or idle timers fire
                // concurrently...
                //
                // Make sure we will honor this request only once
                using (CriticalSection.Guard stateMutexGuard = new CriticalSection.Guard(_stateMutex))
                {
                    if (_shuttingDown)
                    {
                        return;
                    }

                    this._shuttingDown = true;
                }

                // The state change is posted rather than made directly, so SetNewState runs only
                // from the event loop.
                PostEvent("Connection.InitiateShutdown", EventTypes.NewStateDestructo);
            }
        }

        internal OnTimerTickCallback GetNewTimerHandler()
        {
            return _peerHandler.GetNewTimerHandler();
        }

        /// <summary>
        /// Cancel all the timers we know about
        /// </summary>
        private void CancelAllTimers()
        {
            CancelXmitTimer();
        }

        /// <summary>
        /// Find the dialed service to determine the IP address. The service is guaranteed to be non-NULL
        /// </summary>
        /// <param name="service">ServiceInfo</param>
        internal void SetDialoutAddress(ServiceInfo service)
        {
            this._dialoutDNS = service.Machine;
            service.GetIPAndPort(out _dialoutAddr, out _dialoutPort);
        }

        /// <summary>
        /// Requests outside 1..240 seconds are ignored. The send interval becomes the factor below,
        /// in seconds: 3 gives 1.5 s, 6 gives 2 s, and 7 gives 2 - 1/4 = 1.75 s.
        /// </summary>
        internal void TryAdjustHeartbeatParamaters(UInt32 requestedHeartbeatTimeoutSecs)
        {
            if (requestedHeartbeatTimeoutSecs < 1 || requestedHeartbeatTimeoutSecs > 240) return;
            double timeoutfactor;

            if (requestedHeartbeatTimeoutSecs < 4)
                timeoutfactor = (double)requestedHeartbeatTimeoutSecs / 2;
            else if ((requestedHeartbeatTimeoutSecs % 2) == 0)
                timeoutfactor = 2;
            else
            {
                uint temp = requestedHeartbeatTimeoutSecs / 2 + 1;
                timeoutfactor = 2 - 1.0 / temp;
            }

            bool needToPostEvent = false;
            using (CriticalSection.Guard stateMutexGuard = new CriticalSection.Guard(_stateMutex))
            {
                // The values are only ever lowered. A request that is not below the current
                // absence time changes nothing. Once a change is applied, a send no longer counts
                // as peer activity.
                if (requestedHeartbeatTimeoutSecs < heartbeatAbsenceDetectSecs)
                {
                    heartbeatSendTimeoutMSecs = (uint)(timeoutfactor * 1000);
                    heartbeatAbsenceDetectSecs = requestedHeartbeatTimeoutSecs;
                    _resetPingTimeOnSend = false;

                    needToPostEvent = this._isConnectedToPeer;
                }
            }
            // HeartbeatParametersChanged is posted outside _stateMutex, and only when a peer is
            // connected to receive the new rate.
            if (needToPostEvent)
            {
                PostEvent("Connection.TryAdjustHeartbeatParamaters", EventTypes.HeartbeatParametersChanged);
            }
        }

       /// <summary>
        /// Generate PEER_DISCONNECT event to the _peerHandler.
        /// This should not be called by anyone other than the ConnStateDialingOut objects
        /// </summary>
        internal void Disconnect()
        {
            _peerHandler.Disconnect();
        }

        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "Uses this in debug")]
        internal void CheckNoMutexesAreHeld()
        {
        }
    }
}
