using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Collections.Generic;
using NationalInstruments.NetworkCommunication.LogosXT.DSC;
using NationalInstruments.NetworkCommunication.LogosXT.DSC.OSDependencies;
using NationalInstruments.X3.Shared;

namespace NationalInstruments.NetworkCommunication.LogosXT.Internal
{
    /// <summary>
    /// The peer handler class defines an object that manages any kind of 
    /// interaction with a peer host.  These could be no connection, outgoing,
    /// or incoming.  There are no state transitions (that is create and completion)
    /// done using peer handlers, as everything is always event driven.
    /// </summary>
    internal class PeerHandler : IDisposable
    {
        /// <summary>
        /// Used to defer processing of the event queue to a worker thread.
        /// </summary>
        private delegate void ProcessQueueDelegate();

        private Connection _connection;                 // hooked connection...
        private Receiver _receiver;                     // this peer handler's message receiver
        private Socket _socket;                         // .NET Socket Class
        private CriticalSection _mutex;                 // pointer to reference counted mutex
        private Queue<ConnectionEvent> _eventQueue;     // incoming socket events
        private ProcessQueueDelegate _eventNotifier;    // this thunks to ProcessEvents
        private bool _eventNotificationSent;            // true when the event queue is on the msg queue for deferred invocation

        #region factory operations
 
        /// <summary>
        /// Instantiates a peer handler in the non-connected state.
        /// </summary>
        /// <param name="connection">Connection we are handling an connection for</param>
        internal PeerHandler(Connection connection)
        {
            InternalInit(connection, null, connection.Manager.ReactorMutex);
        }

        /// <summary>
        /// Instantiates a peer handler with an already accepted connection
        /// </summary>
        /// <param name="socket">socket object already accepted from LTCP Listener</param>
        /// <param name="mgr">connection manager owning this object</param>
        internal PeerHandler(Socket socket, ConnectionManager mgr)
        {
            InternalInit(null, socket, mgr.ReactorMutex);
        }

        #endregion

        #region destruction

        /// <summary>
        /// Releases the connection, the socket and the receiver.
        /// </summary>
        public void Dispose()
        {
            using (CriticalSection.Guard guard = new CriticalSection.Guard(_mutex))
            {
                _connection = null;
                Disconnect();

                if (_receiver != null)
                {
                    _receiver.Dispose();
                    _receiver = null;
                }
            }
            GC.SuppressFinalize(this);
        }

        #endregion

        #region termination

        /// <summary>
        /// Initializes a peer handler for inbound connections.  Used when we accept a LTCP
        /// connection.
        /// </summary>
        /// <param name="connection"></param>
        internal void InitInbound(
            Connection connection
            )
        {
            using (CriticalSection.Guard guard = new CriticalSection.Guard(_mutex))
            {
                _connection = connection;
                _receiver = new Receiver(connection);
                ScheduleAsynchReceive();
            }
        }

        /// <summary>
        /// Retrieves the mutex for Server peer handlers.  Only valid if we are
        /// acting as a Server host.
        /// </summary>
        internal CriticalSection Mutex
        {
            get
            {
                return _mutex;
            }
        }

        #endregion

        #region Interrogation

        /// <summary>
        /// Returns information about the local address
        /// </summary>
        /// <param name="addr">local IP address</param>
        /// <param name="port">local port</param>
        /// <returns>true if connectoin is active</returns>
        internal bool LocalAddress(out IPAddress addr, out int port)
        {
            using (CriticalSection.Guard guard = new CriticalSection.Guard(_mutex))
            {
                if (_socket != null)
                {
                    IPEndPoint lep = _socket.LocalEndPoint as IPEndPoint;
                    addr = lep.Address;
                    port = IPAddress.HostToNetworkOrder(
                            lep.Port);
                    return true;
                }
                else
                {
                    addr = IPAddress.None;
                    port = 0;
                    return false;
                }
            }
        }

        /// <summary>
        /// Returns information about the peer address
        /// </summary>
        /// <param name="addr">IP address of peer</param>
        /// <param name="port">peer port</param>
        /// <returns>true if connectoin is active</returns>
        internal bool PeerAddress(out IPAddress addr, out int port)
        {
            using (CriticalSection.Guard guard = new CriticalSection.Guard(_mutex))
            {
                try
                {
                    if (_socket != null)
                    {
                        IPEndPoint rep = _socket.RemoteEndPoint as IPEndPoint;
                        addr = rep.Address;
                        if (NetworkFunctions.IsComputerLocal(addr))
                        {
                            if (AddressFamily.InterNetworkV6 == addr.AddressFamily)
                            {
                                addr = IPAddress.IPv6Loopback;
                            }
                            else
                            {
                                addr = IPAddress.Loopback;
                            }
                        }
                        port = IPAddress.HostToNetworkOrder(
                                rep.Port);
                        return (IPAddress.None != addr);
                    }
                }
                catch (SocketException)
                {
                    // ignore this exception
                    // if it doesnt work, we are fail
                }

                addr = IPAddress.None;
                port = 0;
                return false;
            }
        }

        #endregion

        #region Outbound Socket Operations (Dial Out and Send)

        /// <summary>
        /// Initiates a connection to our peer.  This is an asynchronous operation.
        /// </summary>
        internal void InitiateConnection()
        {
            using (CriticalSection.Guard guard = new CriticalSection.Guard(_mutex))
            {
                if (null == _socket)
                {
                    AddressFamily af = _connection.DialoutAddr.AddressFamily;
                    _socket = new Socket(
                        af,
                        SocketType.Stream,
                        System.Net.Sockets.ProtocolType.Tcp
                        );

                    // setup for async connect
                    using (SocketAsyncEventArgs args = new SocketAsyncEventArgs())
                    {
                        _socket.Blocking = false;
                        args.RemoteEndPoint = new IPEndPoint(
                                _connection.DialoutAddr,
                                IPAddress.NetworkToHostOrder(
                                    _connection.DialoutPort));
                        args.Completed += OnConnect;

                        // connect asynchronously.  We will respond to the
                        // completion via OnConnect.
                        _socket.ConnectAsync(args);
                    }
                }
                else
                {
                    TraceTags.Error(
                        "PeerHandler.InitiateConnection",
                        "multiple connect attempts");
                }
            }
        }

        /// <summary>
        /// Sends the contents of a transmit buffer to the peer.
        /// </summary>
        /// <param name="buffer">send buffer</param>
        /// <param name="resetPingTime">True to reset the idle timer</param>
        /// <returns>TRUE if the write will complete asynchronously; false if the write is already complete</returns>
        internal bool SendData(XmitBuffer buffer, bool resetPingTime)
        {
            bool async_completion = false;

            using (CriticalSection.Guard guard = new CriticalSection.Guard(_mutex))
            {
                if (null != _socket)
                {
                    using (SocketAsyncEventArgs args = new SocketAsyncEventArgs())
                    {
                        MemoryStream ms = buffer.BaseStream as MemoryStream;
                        args.SetBuffer(ms.GetBuffer(), 0, (int)ms.Length);
                        args.Completed += OnWriteComplete;
                        args.UserToken = buffer;

                        try
                        {
                            async_completion = _socket.SendAsync(args);
                            if (false == async_completion)  // completed synchronously, recycle
                            {
                                _connection.XmitBufferFactory.ReturnBuffer(buffer);
                                if (SocketError.Success != args.SocketError)
                                {
                                    TraceTags.Log(
                                        TraceTags.SocketErrors,
                                        "PeerHandler.SendData",
                                        "Fatal Socket Error. err=0x{0}, cid={1}",
                                        args.SocketError,
                                        _connection.ID);
                                    _connection.PostEvent(
                                        "PeerHandler.SendData",
                                        EventTypes.PeerDisconnected);
                                }
                                else
                                {
                                    _connection.SentData(resetPingTime);
                                }
                            }
                            else
                            {
                                _connection.SentData(resetPingTime);
                            }
                        }
                        catch (SocketException exception)
                        {
                            throw new LogosXTErrorException("SendAsync failure", exception);
                        }
                    }
                }
            }

            return async_completion;
        }

        #endregion

        #region Common Send/Receive Services

        /// <summary>
        /// This is used by the client command processing to post events from the LTCP reactor thread into
        /// the client command processing layers.  LTCP uses this call to post events to the peer handler
        /// on the reactor thread.  The peer handler marshall these events to the client code via its
        /// connection.  The client command layer is also involved in dealing with file operations.
        /// </summary>
        /// <param name="evt">event to process</param>
        internal void Post(ConnectionEvent evt)
        {
            using (CriticalSection.Guard guard = new CriticalSection.Guard(_mutex))
            {
                // queue and convey
                _eventQueue.Enqueue(evt);

                if (!_eventNotificationSent)
                {
                    _eventNotificationSent = true;
                    _eventNotifier.BeginInvoke(null, null);
                }
            }
        }
        internal OnTimerTickCallback GetNewTimerHandler()
        {
            return new OnTimerTickCallback(OnTimerTick);
        }

        /// <summary>
        /// Called when a connect completes in client mode.  This can complete asynchronous or 
        /// synchronously.
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="args"></param>
        [SuppressMessage(
            "Microsoft.Design",
            "CA1031:DoNotCatchGeneralExceptionTypes",
            Justification="Exceptions are logged; " +
                "Policy is to not accept exceptions from callbacks and not to leak exceptions into C# worker threads")]
        private void OnConnect(
            object obj,
            SocketAsyncEventArgs args
            )
        {
            using (CriticalSection.Guard guard = new CriticalSection.Guard(_mutex))
            {
                try
                {
                    // post an event to all parties to check for connection sucess/failure
                    if (SocketError.Success == args.SocketError)
                    {
                        if (null != _connection && null != _socket)
                        {
                            SetDefaultTCPAttributes();
                            ScheduleAsynchReceive();
                            _connection.NotifyConnected();
                            _connection.PostEvent(
                                "PeerHandler.OnConnect",
                                EventTypes.OutboundPeerConnected);
                        }
                    }
                    else
                    {
                        if (null != _connection)
                        {
                            _connection.PostEvent(
                                "PeerHandler.OnConnect",
                                EventTypes.PeerDisconnected);
                        }
                    }
                }
                catch (Exception exc)
                {
                    TraceTags.UnhandledException(
                        "PeerHandler.OnConnect",
                        exc);

                    if (null != _connection)
                    {
                        _connection.PostEvent(
                            "PeerHandler.OnConnect",
                            EventTypes.PeerDisconnected);
                    }
                }
            }
        }

        /// <summary>
        /// Called when an asynchronous send completes.
        /// </summary>
        /// <param name="sender">operation sent (not used)</param>
        /// <param name="args">socket arguments</param>
        [SuppressMessage(
            "Microsoft.Design",
            "CA1031:DoNotCatchGeneralExceptionTypes",
            Justification="Exceptions are logged; " +
                "Policy is to not accept exceptions from callbacks and not to leak exceptions into C# worker threads")]
        private void OnWriteComplete(
            object sender,
            SocketAsyncEventArgs args
            )
        {
            try
            {
                XmitBuffer xmitToClear = args.UserToken as XmitBuffer;
                using (CriticalSection.Guard guard = new CriticalSection.Guard(_mutex))
                {
                    if (null != _connection)
                    {
                        _connection.XmitBufferFactory.ReturnBuffer(xmitToClear);
                        if (SocketError.Success != args.SocketError)
                        {
                            _connection.PostEvent(
                                "PeerHandler.OnWriteComplete",
                                EventTypes.PeerDisconnected);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                TraceTags.UnhandledException("PeerHandler.OnWriteComplete", exc);
            }

        }

        /// <summary>
        /// Indirect receive data callback.  Acquires the reactor mutex.
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="args"></param>
        [SuppressMessage(
            "Microsoft.Design",
            "CA1031:DoNotCatchGeneralExceptionTypes",
            Justification="Exceptions are logged; " +
                "Policy is to not accept exceptions from callbacks and not to leak exceptions into C# worker threads")]
        private void OnReceive(
            object obj,
            SocketAsyncEventArgs args
            )
        {
            Helpers.ConditionalCatch(
                () =>
                {
                    using (CriticalSection.Guard guard = new CriticalSection.Guard(_mutex))
                    {
                        int rc = DoReceive(args);
                        if (0 == rc)
                        {
                            ScheduleAsynchReceive();
                        }
                    }
                },
                 (exception) =>
                 {
                     if (!Helpers.ShuttingDown)
                     {
                         throw new InvalidOperationException("Caught exception in OnReceive. See InnerException", exception);
                     }
                     X3Log.DebugLog.ReportError(exception, "Caught exception in OnReceive during shutdown.");
                 },
                 null,
                 !Debugger.IsAttached
             );
        }

        /// <summary>
        /// Actual method that performs receives of data for all peer handlers.
        /// </summary>
        /// <param name="args">socket arguments</param>
        /// <returns>zero if the system is okay; others if an error happened, which will
        /// invoke a peer handler disconnect sequence</returns>
        [SuppressMessage(
            "Microsoft.Design",
            "CA1031:DoNotCatchGeneralExceptionTypes",
            Justification="Exceptions are logged; " +
                "Policy is to not accept exceptions from callbacks and not to leak exceptions into C# worker threads")]
        private int DoReceive(SocketAsyncEventArgs args)
        {
            int rc = -1;

            Helpers.ConditionalCatch(
                () =>
                {
                    if (null != _connection && null != _socket)
                    {
                        // first handle incoming data.  This must be done
                        // for clients as well, because the early connect
                        // response can arrive quickly after the early connect
                        // manager is closed or the ltcp connect is made.
                        if (SocketError.Success == args.SocketError
                        && args.BytesTransferred > 0)
                        {
                            // this is the heart of what the peer handler does...
                            rc = _receiver.Receive(args.BytesTransferred);
                        }
                        if (0 != rc)
                        {
                            // here we will dispatch the outbound event...
                            _connection.PostEvent(
                                "PeerHandler.Receive",
                                EventTypes.PeerDisconnected);
                        }
                    }
                },
                (exception) =>
                {
                    if (!Helpers.ShuttingDown)
                    {
                        throw new InvalidOperationException("Caught exception in DoReceive. See InnerException", exception);
                    }
                    X3Log.DebugLog.ReportError(exception, "Caught exception in DoReceive during shutdown.");
                },
                null,
                !Debugger.IsAttached
            );
            return rc;
}

        /// <summary>
        /// Handles incoming timer ops.
        /// </summary>
        /// <param name="source">tick source</param>
        /// <param name="userData">null</param>
        [SuppressMessage(
            "Microsoft.Design",
            "CA1031:DoNotCatchGeneralExceptionTypes",
            Justification="Exceptions are logged; " +
                "Policy is to not accept exceptions from callbacks and not to leak exceptions into C# worker threads")]
        private void OnTimerTick(ITimer source, object userData)
        {
            try
            {
                ConnectionTimer conTimer = (ConnectionTimer)source;
                EventTypes eventType = conTimer.EventType;

                Connection conToWatch = null;
                using (CriticalSection.Guard guard = new CriticalSection.Guard(_mutex))
                {
                    // we have no connection wed dont know what to do here
                    if (null != _connection)
                    {
                        ConnectionEvent.Log(
                            TraceTags.PeerHandlerInfo,
                            "PeerHandler.OnTimerTick",
                            _connection.ID,
                            EventActions.Process,
                            eventType, null);

                        // we want to  post the event outside our mutex
                        // since we know this is valid while we have the mutex
                        // here we can avoid race conditions and can pass the con
                        // ref thru to process the event.
                        conToWatch = _connection;
                    }
                }
                if  (null != conToWatch)
                {
                    conToWatch.ProcessEvent(eventType, null);
                }
            }
            catch (Exception exc)
            {
                TraceTags.UnhandledException("PeerHandler.OnTimerTick", exc);
            }

        }

        #endregion

        #region cross-context dispatcher support

        /// <summary>
        /// Processes the message queue for the client command layer.  This is 
        /// deferred processing for the Post operation done by other peer handler code when
        /// it receives an event.  Given that the client connection is definitely 
        /// free-thread style, performing serialization through the C# thread pool will
        /// improve performance in non-trivial cases.  The other approach of using a message
        /// window and a wndproc to marshall across UI threads from the LTCP Reactor
        /// thread would be vastly more expensive.
        /// </summary>
        [SuppressMessage(
            "Microsoft.Design",
            "CA1031:DoNotCatchGeneralExceptionTypes",
            Justification = "Exceptions are logged; Policy is to not accept exceptions from " + 
        "callbacks and not to leak exceptions into C# worker threads")]
        private void ProcessEvents()
        {
            using (CriticalSection.Guard guard = new CriticalSection.Guard(_mutex))
            {
                while (_eventQueue.Count > 0 && null != _connection)
                {
                    if (null != _connection)
                    {
                        ConnectionEvent evt = _eventQueue.Dequeue();
                        evt.Log(TraceTags.PeerHandlerInfo,
                            "PeerHandler.ProcessEvent",
                            _connection.ID,
                            EventActions.Process);

                        Connection connectionToProcessEvent = _connection;

                        using (CriticalSection.Unguard unlock = new CriticalSection.Unguard(_mutex))
                        {
                            try
                            {
                                connectionToProcessEvent.ProcessEvent(evt.EventType, evt);
                            }
                            catch (Exception exc)
                            {
                                TraceTags.UnhandledException("PeerHandler.ProcessEvent", exc);
                            }
                        }
                    }
                }
                _eventNotificationSent = false;
            }
        }

        #endregion

        /// <summary>
        /// True if the PeerHandler has a non-null socket object.
        /// </summary>
        internal bool HasSocket
        {
            get
            {
                using (CriticalSection.Guard guard = new CriticalSection.Guard(_mutex))
                {
                    return null != _socket;
                }
            }
        }

        /// <summary>
        /// Shuts down the current peer handler's socket if it is opened.
        /// </summary>
        internal void Disconnect()
        {
            Socket socketToShutdown = null;
            using (CriticalSection.Guard guard = new CriticalSection.Guard(_mutex))
            {
                if (null != _socket)
                {
                    socketToShutdown = _socket;
                    _socket = null;
                }
            }
            if (null != socketToShutdown)
            {
                try
                {
                    socketToShutdown.Shutdown(SocketShutdown.Both);
                }
                catch (SocketException)
                {
                }
                finally
                {
                    socketToShutdown.Close();
                }
            }
        }


        #region private helpers

        /// <summary>
        /// This schedules a receive.  Note that if the operation is synchronous
        /// we must execute the DoReceive in a loop here.
        /// </summary>
        private void ScheduleAsynchReceive()
        {
            bool keepLooping = true;
            while(keepLooping)
            {
                if (null != _receiver && null != _socket)
                {
                    byte[] buffer;
                    int writePoint, space;

                    _receiver.GetReceiveBuffer(out buffer, out writePoint, out space);

                    using (SocketAsyncEventArgs args = new SocketAsyncEventArgs())
                    {
                        // We will make an async receive request here
                        args.SetBuffer(buffer, writePoint, space);
                        args.Completed += OnReceive;

                        if (false == _socket.ReceiveAsync(args))
                        {
                            // Servicing this synchronously -- i.e., the socket had data so we don't need to be called back.
                            // We do this until no data is left, AND until the peer goes down or some other socket exception occurs.
                            keepLooping = (0 == DoReceive(args));
                        }
                        else
                        {
                            keepLooping = false;
                        }
                    }
                }
                else
                {
                    keepLooping = false;
                }
            }
        }

        /// <summary>
        /// Internal initializer
        /// </summary>
        /// <param name="connection">connection</param>
        /// <param name="socket">socket or null</param>
        /// <param name="mutex">reference counted mutex</param>
        private void InternalInit(
            Connection connection,
            Socket socket,
            CriticalSection mutex
            )
        {
            _connection = connection;
            if (null != _connection)
            {
                _receiver = new Receiver(_connection);
            }

            _socket = socket;
            if (null != _socket)
            {
                SetDefaultTCPAttributes();
            }

            _mutex = mutex;
            _eventQueue = new Queue<ConnectionEvent>(
                128);

            _eventNotificationSent = false;
            _eventNotifier = new ProcessQueueDelegate(ProcessEvents);
        }

        /// <summary>
        /// Sets any recv/xmit buffer sizes & default options for the
        /// socket.
        /// </summary>
        private void SetDefaultTCPAttributes()
        {
            _socket.SendBufferSize = 65535;
            _socket.ReceiveBufferSize = 65535;
            _socket.NoDelay = true;
        }

        #endregion
    }
}
