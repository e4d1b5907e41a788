/*
 * Represents one logical channel multiplexed over a shared Connection and moves it through a small
 * state machine: Initial, waiting for the connection, service connect sent, Connected, and finally
 * ShuttingDown. Outbound, Send wraps the caller's payload in a LogosXTMessage addressed from this
 * socket's ID to the peer's ID and hands it to the connection. Inbound, the connection side calls
 * DispatchMessage, ConnectionStateChange, ServiceConnectedSuccessfully or ServiceConnectionFailed,
 * which update the state and invoke the user's receive and status callbacks. Once the state is
 * ShuttingDown, dispatch and status delivery stop, and Dispose sends a service disconnect if
 * connected, shuts down, and removes the socket from the connection's SocketManager under its
 * mutex.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Net;
using System.Threading;

using NationalInstruments.NetworkCommunication.LogosXT.DSC;
using NationalInstruments.NetworkCommunication.LogosXT.DSC.OSDependencies;

namespace NationalInstruments.NetworkCommunication.LogosXT.Internal
{
    internal class LogosXTSocket : ISocket, IDisposable
    {
        #region Socket states
        /// <summary>
        /// Lifecycle order is Initial, then AwaitingConnectionUp (only when the connection is not
        /// up yet), then SentServiceConnect, then Connected. ShuttingDown is set by Shutdown and
        /// ServiceConnectionFailed, and most methods return or throw once it is reached.
        /// </summary>
        internal enum SocketStates
        {
            Initial = 0,
            AwaitingConnectionUp,
            SentServiceConnect,
            Connected,
            ShuttingDown
        }
        #endregion

        #region constants

        private const int TraceTaskSocket = 23;
        private const int TraceTaskSocketReceive = 24;
        /// <summary>
        /// These error codes are attached to thrown exceptions or carried in SocketStatus and
        /// StatusChain values handed to the user, and are passed on unchanged.
        /// </summary>
        private const int NoError = 0;
        private const int InvalidArgumentError = -1967362033;
        private const int AttributeTypeMismatchError = -1967361997;
        private const int ShuttingDownError = -1967370237;
        private const int UnknownError = -1967370240;

        #endregion

        #region fields

        /// <summary>
        /// Local socket ID: the source ID of every outgoing message and the key used to remove this
        /// socket from the SocketManager.
        /// </summary>
        private readonly ushort _id;
        /// <summary>
        /// Peer's socket ID: 0 until ServiceConnectedSuccessfully stores the value from the peer;
        /// used as the destination in Send and in the service disconnect.
        /// </summary>
        private ushort _peerID;
        private Connection _connection;
        private SocketStates _socketState;

        private ServiceInfo _serviceInfo;

        // When the socket is in shutdown mode, all status and dispatch callbacks are canceled
        private OnReceiveCallback _receiveCallback;     // Message in
        private OnStatusChangeCallback _statusCallback;   // Connect, disconnect
        /// <summary>
        /// Used as a Monitor object through CallbackLock and CallbackUnlock; Shutdown briefly takes
        /// it to wait out any thread that currently holds it.
        /// </summary>
        private CriticalSection _callbackLockMutex;   // Push away callbacks when this is held
        /// <summary>
        /// Base flags for every Send; the RequireManualFlush attribute clears or sets the
        /// StartFlushTimerIfDataWasNotSent bit here.
        /// </summary>
        private SendMode _defaultSendMode;

        private readonly byte _clientProtocolVersion;
        /// <summary>
        /// Protocol version reported by the peer on a successful service connect; stays 0 until
        /// then and is readable only while Connected.
        /// </summary>
        private byte _supportedProtocolVersion;
        private bool _disposed;
        private readonly bool _isInbound;

        #endregion

        #region constructor/destructor
        /// <summary>
        /// The socket starts Initial with no callbacks and no service info; TargetService or
        /// ServiceInfo must be set before SendServiceConnect, which passes _serviceInfo to the
        /// peer.
        /// </summary>
        internal LogosXTSocket(Connection connection, ushort id, byte clientProtocolVersion, bool isInbound)
        {
            _receiveCallback = null;
            _statusCallback = null;
            _id = id;
            _peerID = 0;
            _connection = connection;
            _socketState = SocketStates.Initial;
            _serviceInfo = null;
            _callbackLockMutex = new CriticalSection();
            _defaultSendMode = SendMode.StartFlushTimerIfDataWasNotSent;
            _clientProtocolVersion = clientProtocolVersion;
            _supportedProtocolVersion = 0;
            _disposed = false;
            _isInbound = isInbound;
        }

        /// <summary>
        /// The order matters: UserDisconnectHelper runs while the state may still be Connected, so
        /// the disconnect can be sent before Shutdown switches to ShuttingDown and raises the final
        /// status callbacks. Only then is the socket removed from the manager under its mutex. The
        /// _disposed flag turns a second call into a no-op.
        /// </summary>
        public void Dispose()
        {
            if (!_disposed)
            {
                _disposed = true;
                UserDisconnectHelper();
                SocketManager mgr = _connection.SocketManager;
                using (CriticalSection.Guard sync = new CriticalSection.Guard(mgr.Mutex))
                {
                    mgr.RemoveSocket(_id);
                    mgr.SocketDone();
                }
                // Having sent service disconnect gone through removal from socket manager, then we are sure no
                // user callbacks will occur.  Null the callback references to push away any subsequent callbacks.
                _receiveCallback = null;
                _statusCallback = null;
                GC.SuppressFinalize(this);
            }
        }

        internal ushort ID
        {
            get { return _id; }
        }

        internal ushort PeerID
        {
            get { return _peerID; }
            set { _peerID = value; }
        }

        internal ServiceInfo ServiceInfo
        {
            get { return _serviceInfo; }
            // Stores a new ServiceInfo built from the value rather than the caller's object
            // itself.
            set { _serviceInfo = new ServiceInfo(value); }
        }

        internal bool IsInbound
        {
            get { return _isInbound; }
        }

        internal byte ClientProtocolVersion
        {
            get { return _clientProtocolVersion; }
        }

        internal SocketStates SocketState
        {
            get { return _socketState; }
            set { _socketState = value; }
        }

        internal bool ShuttingDown
        {
            get { return SocketStates.ShuttingDown == _socketState; }
        }

        internal string TargetService
        {
            // Throws NullReferenceException if neither TargetService nor ServiceInfo has been set,
            // because _serviceInfo starts as null.
            get { return _serviceInfo.FullServiceName; }

            set
            {
                string serviceName;
                string servicePath;
                // The full name is split into service name and path, and the host is always
                // "localhost".
                AdsMap.SplitFullServiceName(value, out serviceName, out servicePath);
                _serviceInfo = new ServiceInfo("localhost", serviceName, servicePath);
            }
        }
        #endregion

        #region Peer address helper
        internal bool PeerAddress(out IPAddress peerAddress, out int peerPortNBO)
        {
            return _connection.PeerAddress(out peerAddress, out peerPortNBO);
        }
        #endregion

        #region Send
        /// <summary>
        /// Only a Connected socket may send. msgID must be 1 through 222; for example 0 or 223
        /// throws ArgumentException carrying InvalidArgumentError. The result is whatever the
        /// connection's Send returns.
        /// </summary>
        public SendResult Send(byte msgID, byte msgFlags, MemoryStream msg, bool blockOnSend, int timeoutMS)
        {
            // Test if socket is connected
            if (SocketStates.Connected != _socketState)
            {
                TraceTags.Log(TraceTaskSocket, "LogosXTSocket.Send", "Recvd send() request while not connected");
                throw new DisconnectedException();
            }

            // messages with IDs >= 223 are reserved to LogosXT use
            if (0 == msgID || 223 <= msgID)
            {
                TraceTags.Error("LogosXTSocket.Send", "send() called with invalid message code {0}", msgID);
                throw ExceptionHelpers.SetLabVIEWErrorCode(
                    new ArgumentException(string.Empty, "msgID"),
                    InvalidArgumentError);
            }

            if (TraceTags.IsEnabled(TraceTaskSocket))
            {
                TraceTags.Log(TraceTaskSocket,
                          "LogosXTSocket.Send",
                          "Sending msgID={0}, flags=0x{1:X8}, len={2}, blocking={3}, t/o={4} msecs",
                          msgID,
                          msgFlags,
                          msg.Length,
                          blockOnSend ? "yes" : "no",
                          timeoutMS);
            }

            // The byte flags are widened to ushort; the message is addressed from this socket's ID
            // to the peer ID learned at service connect.
            LogosXTMessage message = new LogosXTMessage(_id, _peerID, msgID, (ushort)msgFlags);
            message.Body = msg;

            // For example, with the default mode and blockOnSend true, both
            // StartFlushTimerIfDataWasNotSent and TransmitImmediatelyAndBlock are set; with manual
            // flush enabled and no blocking, no flag bits remain.
            SendMode flags = _defaultSendMode;
            if (blockOnSend)
            {
                flags |= SendMode.TransmitImmediatelyAndBlock;
            }

            return _connection.Send(message, flags, timeoutMS);
        }
        #endregion

        #region getAttribute/setAttribute
        /// <summary>
        /// The two pre-connection states both report Connecting, and ShuttingDown reports Dead with
        /// ShuttingDownError. The default branch covers values outside the enum, which the public
        /// SocketState setter can store.
        /// </summary>
        public SocketStatus Status
        {
            get
            {
                switch (_socketState)
                {
                    case SocketStates.Initial:
                        return new SocketStatus(ConnectionStatus.Initial);

                    case SocketStates.AwaitingConnectionUp:
                    case SocketStates.SentServiceConnect:
                        return new SocketStatus(ConnectionStatus.Connecting);

                    case SocketStates.Connected:
                        return new SocketStatus(ConnectionStatus.Connected);

                    case SocketStates.ShuttingDown:
                        return new SocketStatus(ConnectionStatus.Dead, ShuttingDownError);

                    default:
                        return new SocketStatus(ConnectionStatus.Undefined, UnknownError);
                }
            }
        }

        /// <summary>
        /// Host and peer address and port come live from the connection, so they throw
        /// DisconnectedException when the connection cannot report them. Heartbeat values are read
        /// from the connection, which is shared with any other sockets on it. Any attribute not
        /// listed throws ArgumentException with InvalidArgumentError.
        /// </summary>
        public object GetAttribute(SocketAttribute requestedAttribute)
        {
            if (SocketStates.ShuttingDown == _socketState)
            {
                TraceTags.Log(TraceTaskSocket, "LogosXTSocket.GetAttribute", "Recvd getAttribute() request while in shutting down state");
                throw new ShutdownInProgressException();
            }

            object attrValue = null;

            switch (requestedAttribute)
            {
                // ip addr and port are same except for +/- to the values passed back.
                case SocketAttribute.HostAddress:
                case SocketAttribute.HostPort:
                    IPAddress ipAddress;
                    int ipPort;
                    if (_connection.LocalAddress(out ipAddress, out ipPort))
                    {
                        if (SocketAttribute.HostAddress == requestedAttribute)
                        {
                            attrValue = ipAddress;
                        }
                        else
                        {
                            attrValue = ipPort;
                        }
                    }
                    else
                    {
                        throw new DisconnectedException("unable to retrieve port information for disconnected socket");
                    }
                    break;

                case SocketAttribute.PeerAddress:
                case SocketAttribute.PeerPort:
                    if (_connection.PeerAddress(out ipAddress, out ipPort))
                    {
                        if (SocketAttribute.PeerAddress == requestedAttribute)
                        {
                            attrValue = ipAddress;
                        }
                        else
                        {
                            attrValue = ipPort;
                        }
                    }
                    else
                    {
                        throw new DisconnectedException("unable to retrieve port information for disconnected socket");
                    }
                    break;

                case SocketAttribute.SendHeartbeats:
                    attrValue = _connection.ShouldSendHeartbeatMessages;
                    break;

                case SocketAttribute.HeartbeatTimeoutSeconds:
                    // Only the second heartbeat parameter, the timeout, is returned; the first is
                    // discarded.
                    uint _, timeout;
                    _connection.GetHeartbeatParameters(out _, out timeout);
                    attrValue = timeout;
                    break;

                case SocketAttribute.RequireManualFlush:
                    // Reports true exactly when the flush-timer bit is cleared, mirroring how
                    // SetAttribute stores the setting.
                    attrValue = 0 != (_defaultSendMode & SendMode.StartFlushTimerIfDataWasNotSent) ? false : true;
                    break;

                default:
                    throw ExceptionHelpers.SetLabVIEWErrorCode(
                        new ArgumentException(requestedAttribute.ToString(), "requestedAttribute"),
                        InvalidArgumentError);
            }

            return attrValue;
        }

        /// <summary>
        /// Each value must be boxed as exactly bool or uint; for example, a boxed int 5 for
        /// HeartbeatTimeoutSeconds fails the uint? cast and throws AttributeTypeMismatchError. Host
        /// and peer address and port cannot be set and fall through to the InvalidArgumentError
        /// branch. Heartbeat settings change the shared connection, not just this socket.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "Distinct cases. Only one cast executes")]
        public void SetAttribute(SocketAttribute requestedAttribute, object newValue)
        {
            if (SocketStates.ShuttingDown == _socketState)
            {
                TraceTags.Log(TraceTaskSocket, "LogosXTSocket.SetAttribute", "Recvd setAttribute() request while in shutting down state");
                throw new ShutdownInProgressException();
            }

            switch (requestedAttribute)
            {
                case SocketAttribute.SendHeartbeats:
                    bool? shouldSendHeartbeatMessages = newValue as bool?;

                    if (!shouldSendHeartbeatMessages.HasValue)
                    {
                        throw ExceptionHelpers.SetLabVIEWErrorCode(new ArgumentException("attribute type mismatch", "newValue"), AttributeTypeMismatchError);
                    }

                    _connection.ShouldSendHeartbeatMessages = shouldSendHeartbeatMessages.Value;

                    break;

                case SocketAttribute.HeartbeatTimeoutSeconds:
                    uint? heartbeatTimeout = newValue as uint?;

                    if (!heartbeatTimeout.HasValue)
                    {
                        throw ExceptionHelpers.SetLabVIEWErrorCode(new ArgumentException("attribute type mismatch", "newValue"), AttributeTypeMismatchError);
                    }

                    _connection.TryAdjustHeartbeatParamaters(heartbeatTimeout.Value);

                    break;

                case SocketAttribute.RequireManualFlush:
                    bool? requireManualFlush = newValue as bool?;

                    if (!requireManualFlush.HasValue)
                    {
                        throw ExceptionHelpers.SetLabVIEWErrorCode(new ArgumentException("attribute type mismatch", "newValue"), AttributeTypeMismatchError);
                    }

                    bool go = requireManualFlush.Value;

                    // true clears the bit, so a Send that leaves data unsent starts no flush timer
                    // and the caller must call Flush; false restores the timer.
                    if (go)
                    {
                        _defaultSendMode &= ~SendMode.StartFlushTimerIfDataWasNotSent;
                    }
                    else
                    {
                        _defaultSendMode |= SendMode.StartFlushTimerIfDataWasNotSent;
                    }

                    break;

                default:
                    TraceTags.Error("LogosXTSocket.SetAttribute", "setAttribute() called for unsupported attribute {0}", requestedAttribute);
                    throw ExceptionHelpers.SetLabVIEWErrorCode(
                        new ArgumentException(requestedAttribute.ToString(), "requestedAttribute"),
                        InvalidArgumentError);
            }
        }
        #endregion

        #region remainder of ISocket
        /// <summary>
        /// Reads the state under the same SocketManager mutex that ServiceConnectedSuccessfully
        /// holds while setting the state and the version, so a Connected state is never seen
        /// together with a version that has not yet been stored.
        /// </summary>
        public byte ServerProtocolVersion
        {
            get
            {
                using (CriticalSection.Guard sync = new CriticalSection.Guard(_connection.SocketManager.Mutex))
                {
                    if (SocketStates.Connected == _socketState)
                    {
                        return _supportedProtocolVersion;
                    }
                    else
                    {
                        throw new DisconnectedException("cannot retriever server protocol version on disconnected socket");
                    }
                }
            }
        }

        /// <summary>
        /// Flushes the connection's transmit buffer, which is shared by every socket on that
        /// connection, and returns the connection's result. Any state except ShuttingDown is
        /// accepted.
        /// </summary>
        public bool Flush(int timeoutMS)
        {
            if (SocketStates.ShuttingDown == _socketState)
            {
                TraceTags.Log(TraceTaskSocket, "LogosXTSocket.Flush", "Recvd flush() request while in shutting down state");
                throw new ShutdownInProgressException();
            }

            // Flush xmitter
            TraceTags.Log(TraceTaskSocket, "LogosXTSocket.Flush", "flushing socket");
            return _connection.FlushXmitBuffer(timeoutMS);
        }
        #endregion

        #region Callback lock/unlock helpers

        /// <summary>
        /// Must be paired with CallbackUnlock on the same thread, because Monitor.Exit throws if
        /// the caller does not hold the lock.
        /// </summary>
        internal void CallbackLock()
        {
            Monitor.Enter(_callbackLockMutex);
        }

        internal void CallbackUnlock()
        {
            Monitor.Exit(_callbackLockMutex);
        }

        #endregion

        #region Dispatch Helpers

        // Set static user callbacks
        internal void SetCallbacks(OnReceiveCallback recvCallback, OnStatusChangeCallback statusCallback)
        {
            _receiveCallback = recvCallback;
            _statusCallback = statusCallback;
        }

        // A message has been received, deliver it to the user
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Exceptions are logged; Policy is to not accept exceptions from callbacks and not to leak exceptions into C# worker threads")]
        internal void DispatchMessage(LogosXTMessage msg)
        {
            // Messages arriving during shutdown are dropped silently after a trace, with no error
            // to the sender.
            if (SocketStates.ShuttingDown == _socketState)
            {
                TraceTags.Log(TraceTaskSocket, "LogosXTSocket.DispatchMessage", "Recvd dispatchMessage() request while in shutting down state");
                return;
            }

            if (TraceTags.IsEnabled(TraceTaskSocketReceive))
            {
                TraceTags.Log(TraceTaskSocketReceive, "LogosXTSocket.DispatchMessage", "Receiving msgID={0}, flags=0x{1:X8}, len={2}",
                          msg.Type, msg.Flags, msg.BodyLen);
            }

            // The reader wraps the message body stream directly, and the callback must consume it
            // before returning. An exception thrown by the callback is logged and not rethrown.
            if (null != _receiveCallback)
            {
                BinaryReader reader = new BinaryReader(msg.Body);
                try
                {
                    _receiveCallback(msg.Type, msg.UserFlags, reader);
                }
                catch (Exception exception)
                {
                    TraceTags.UnhandledException("LogosXTSocket.DispatchMessage", exception);
                }
            }
        }

        /// <summary>
        /// Only the connection coming up while this socket is AwaitingConnectionUp triggers any
        /// action, which is sending the service connect; every other state or event is ignored.
        /// </summary>
        internal void ConnectionStateChange(ConnectionStates newConnState)
        {
            TraceTags.Log(TraceTaskSocket, "LogosXTSocket.ConnectionStateChanged", "sock_id={0}, newConnState={1}", _id, _connection.StateDisplayString);

            if (SocketStates.ShuttingDown == _socketState)
            {
                // its too late to help this socket
                return;
            }

            switch (newConnState)
            {
                case ConnectionStates.Connected:
                    if (SocketStates.AwaitingConnectionUp == _socketState)
                    {
                        // We were waiting on the connection to come up before sending our destination name
                        SendServiceConnect();
                    }
                    break;
            }
        }

        /// <summary>
        /// The state moves to SentServiceConnect before the send. A LogosXTErrorException is only
        /// logged, so the socket stays in SentServiceConnect until ServiceConnectedSuccessfully or
        /// ServiceConnectionFailed is called.
        /// </summary>
        internal void SendServiceConnect()
        {
            TraceTags.Log(TraceTaskSocket, "LogosXTSocket.SendServiceConnect", "sock_id={0}, sending service connect request", _id);
            _socketState = SocketStates.SentServiceConnect;

            try
            {
                LogosXTMessageProcessor.SendServiceConnect(_connection, _serviceInfo, _id, _clientProtocolVersion);
            }
            catch (LogosXTErrorException e)
            {
                TraceTags.Log(TraceTaskSocket, "LogosXTSocket.SendServiceConnect", "sending service connect failed: {0}", e);
            }
        }

        /// <summary>
        /// Used when the connection is not yet up; ConnectionStateChange later sends the service
        /// connect once the connection reports Connected.
        /// </summary>
        internal void SetStateAwaitingConnectionUp()
        {
            _socketState = SocketStates.AwaitingConnectionUp;
        }

        /// <summary>
        /// Runs only once: a second call sees ShuttingDown and does nothing. The owner receives
        /// Disconnected and then Dead, both with the same ShuttingDownError chain. Because the
        /// state is already ShuttingDown before the callbacks run, no further dispatch can start.
        /// </summary>
        internal void Shutdown()
        {
            if (SocketStates.ShuttingDown != _socketState)
            {
                _socketState = SocketStates.ShuttingDown;

                // If a status callback exists, interface the owner to the connection
                if (null != _statusCallback)
                {
                    StatusChain ds = new StatusChain(ShuttingDownError);
                    TraceTags.Log(TraceTaskSocket, "LogosXTSocket.Shutdown",
                        "Socket {0} shutting down - Telling owner k_DISCONNECTED", _id);
                    DoStatusCallback(
                        "LogosXTSocket.Shutdown",
                        ConnectionStatus.Disconnected,
                        ds);
                    TraceTags.Log(TraceTaskSocket, "LogosXTSocket.Shutdown",
                        "Socket {0} shutting down - Telling owner k_DEAD", _id);
                    DoStatusCallback(
                        "LogosXTSocket.Shutdown",
                        ConnectionStatus.Dead,
                        ds);
                }
                else
                {
                    TraceTags.Log(TraceTaskSocket, "LogosXTSocket.Shutdown",
                        "Socket {0} shutting down - Connection rejected", _id);
                }

                // If the callback lock exists and another thread owns it, wait for it to be released
                CallbackLock();
                CallbackUnlock();
                // Having seen to that, whenever the socket manager gets around to removing this socket,
                // this destructor will properly blow it away.
            }
        }

        /// <summary>
        /// Ignored once shutting down. Peer ID, version and state are updated together under the
        /// manager mutex, and the Connected callback runs after the lock is released.
        /// </summary>
        internal void ServiceConnectedSuccessfully(ushort peerSocketID, byte supportedProtocolVersion)
        {
            if (SocketStates.ShuttingDown != _socketState)
            {
                TraceTags.Log(TraceTaskSocket, "LogosXTSocket.ServiceConnectedSuccessfully",
                    "Service Connect Successful peer={0}, local={1}", peerSocketID, _id);

                using (CriticalSection.Guard guard = new CriticalSection.Guard(_connection.SocketManager.Mutex))
                {
                    _peerID = peerSocketID;
                    _supportedProtocolVersion = supportedProtocolVersion;
                    _socketState = SocketStates.Connected;
                }

                // At this point the service is ready for normal message exchange.
                // If the socket includes a status callback, call it with "connected".
                if (null != _statusCallback)
                {
                    DoStatusCallback("LogosXTSocket.ServiceConnectedSuccessfully", ConnectionStatus.Connected, new StatusChain(NoError));
                }
            }
        }

        /// <summary>
        /// A failed service connect goes straight to ShuttingDown without Shutdown's lock wait, and
        /// reports Disconnected and then Dead carrying the error code from the failure.
        /// </summary>
        internal void ServiceConnectionFailed(int error)
        {
            if (SocketStates.ShuttingDown != _socketState)
            {
                TraceTags.Log(TraceTaskSocket, "LogosXTSocket.ServiceConnectionFailed", "Service Connect Failed src={0}, err=0x{1:X8}", _id, error);

                _socketState = SocketStates.ShuttingDown;

                // If the socket includes a status callback, call it with "disconnected" / "not connected"
                if (null != _statusCallback)
                {
                    StatusChain ds = new StatusChain(error);
                    DoStatusCallback("LogosXTSocket.ServiceConnectionFailed", ConnectionStatus.Disconnected, ds);
                    DoStatusCallback("LogosXTSocket.ServiceConnectionFailed", ConnectionStatus.Dead, ds);
                }
            }
        }
        #endregion

        #region Private helpers

        /// <summary>
        /// Checks the callback for null again and logs any exception it throws instead of passing
        /// it to the caller, so one faulty callback cannot stop the Disconnected and Dead pair.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Exceptions are logged; Policy is to not accept exceptions from callbacks and not to leak exceptions into C# worker threads")]
        private void DoStatusCallback(string callingFunction, ConnectionStatus socketStatus, StatusChain socketError)
        {
            try
            {
                if (null != _statusCallback)
                {
                    _statusCallback(socketStatus, socketError);
                }
            }
            catch (Exception exception)
            {
                TraceTags.UnhandledException(callingFunction, exception);
            }
        }

        // Called by destructors - When the owner socket itself is disposed, send a service_disconnect
        // on the socket so that the remote terminates gracefully.
        private void UserDisconnectHelper()
        {
            // Only a Connected socket has a peer ID to address, so only then is a service
            // disconnect sent; a send failure is logged and shutdown still proceeds.
            if (SocketStates.Connected == _socketState)
            {
                try
                {
                    LogosXTMessageProcessor.SendServiceDisconnect(_connection, _id, _peerID);
                }
                catch (LogosXTErrorException e)
                {
                    TraceTags.UnhandledException("LogosXTSocket.UserDisconnectHelper", e);
                }
            }
            Shutdown();
            // Having done the shutdown, the socket manager will eventually remove this socket and
            // its destructor will call destroy to blow it away
        }
        #endregion
    }
}
