/*
 * Drives a client-side connection to a remote target through a state machine made of one handler
 * object per ProtocolState: ProtocolClient owns the connection, the current handler and a
 * reentrant reader-writer lock, and each ProtocolStateHandler subclass decides which previous
 * state it accepts and how it reacts to TCP events, received messages and timers. A normal session
 * runs Disconnected, EstablishingConnection (TCP connect), SendingHail (open-header exchange and
 * validation), Connected (pinging and routing messages), then SendingDisconnect or
 * SendingDisconnectAck; Disconnected accepts any previous state, so every failure falls back to it
 * with a recorded ProtocolError. Status changes are computed while the state lock is held, but
 * their StatusChanged notifications are queued and raised only once the calling thread has
 * released every state lock. Handlers call back into the client through IProtocolStateOwner,
 * usually while the client already holds its write lock.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using NationalInstruments.Core;
using NationalInstruments.Restricted.RemoteNativeTarget;
using NationalInstruments.Restricted.RemoteNativeTarget.ConnectionManager;
using NationalInstruments.Restricted.RemoteNativeTarget.EventTracing;
using NationalInstruments.Restricted.RemoteNativeTarget.Protocol.CurrentGenProtocol;
using NationalInstruments.RemoteNativeTarget.DataTypes;
using NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol;
using NationalInstruments.RemoteNativeTarget.SystemModel;

namespace NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol
{
    using ProtocolErrorValue = System.UInt32;

    /// <summary>
    /// All transitions, connection start and stop, and TCP callbacks run under the write lock of
    /// _stateLock; handlers call back into the client while that lock is held, which is why the
    /// lock allows recursion.
    /// </summary>
    internal class ProtocolClient : Disposable, IRemoteNativeTargetClient, IProtocolStateOwner
    {
        /// <summary>
        /// When PlatformDebuggerAttached reports a debugger, the timeout becomes int.MaxValue
        /// milliseconds (about 24.8 days); otherwise it is 1000.
        /// </summary>
        public static uint DefaultPingTimeoutMilliseconds => PlatformDebuggerAttached.IsAttached ? (uint)int.MaxValue : 1000;
        #region Creation
        // This would preferably be coded as a private ctor and a static Create method, but we can't create a factory,
        //  and we don't want to make the ctor public.  So, the Create method will wrap the ctor with a function that
        //  creates an OutstandingRequestTable, and we will register that function with the factory.
        public static IRemoteNativeTargetClient Create(ClientProperties properties,
            IRemoteNativeTargetInformation targetInfo, IProtocolMessageRouter router)
        {
            return new ProtocolClient(properties, targetInfo, router);
        }

        // These were private member variables, but neither DownloadVIAction, nor the move operations can access them then.
        public const uint CurrentProtocolVersion = 0x7A; // Increment this guy for each protocol modification!
        public const uint DefaultPingIntervalMilliseconds = 5000;
        public const uint DefaultDisconnectTimeoutMilliseconds = 10000;
        #endregion

        private ProtocolClient(ClientProperties properties, IRemoteNativeTargetInformation targetInfo, IProtocolMessageRouter router)
        {
            _properties = properties;
            TargetInfo = targetInfo;
            TargetAddresses = targetInfo.Addresses;

            _conn = new ProtocolConnection(this);

            // The client starts in a Disconnected handler created with Uninitialized as the
            // previous state; its Start is not called here, so constructing the client does not
            // call StopConnection.
            _state = ProtocolStateHandler.Create(this, ProtocolState.Disconnected, ProtocolState.Uninitialized);

            _router = router;
        }

        public ProtocolState State
        {
            get
            {
                // The read lock makes this wait for a transition that another thread is running
                // under the write lock; a thread that already holds the write lock can still read,
                // because the lock allows recursion.
                using (AcquireStateReadLock())
                {
                    return _state.State;
                }
            }
        }

        // Acquires a read lock on _stateLock, which will ensure all notifications are enqueued until
        // the lock is released. The released lock will flush the notification queue.
        private IDisposable AcquireStateReadLock()
        {
            _stateLock.EnterReadLock();
            return new DisposeAction(ReleaseStateReadLock);
        }

        // Releases a read lock on _stateLock, and flushes the notification queue.
        private void ReleaseStateReadLock()
        {
            _stateLock.ExitReadLock();

            // IsReadLockHeld and IsWriteLockHeld describe only the calling thread, so the queue is
            // flushed when this thread leaves its outermost lock, even while other threads still
            // hold read locks.
            if (!_stateLock.IsReadLockHeld && !_stateLock.IsWriteLockHeld)
            {
                FlushNotificationQueue();
            }
        }

        // Acquires a write lock on _stateLock, which will block state transitions until the lock is released.
        // The released lock will flush the notification queue.
        private IDisposable AcquireStateWriteLock()
        {
            _stateLock.EnterWriteLock();
            return new DisposeAction(ReleaseStateWriteLock);
        }

        // Releases a write lock on _stateLock, and flushes the notification queue.
        private void ReleaseStateWriteLock()
        {
            _stateLock.ExitWriteLock();

            // The flush runs after ExitWriteLock, so StatusChanged handlers run without this
            // thread holding the state lock and may call back into the client.
            if (!_stateLock.IsReadLockHeld && !_stateLock.IsWriteLockHeld)
            {
                FlushNotificationQueue();
            }
        }

        public ProtocolErrorValue LvVersion
        {
            get { return _properties.LvVersion; }
        }

        public uint ProtocolVersion
        {
            get { return _properties.ProtocolVersion; }
        }

        public TargetProcessor TargetProcessor
        {
            get { return TargetInfo.Processor; }
        }

        public uint PingIntervalMilliseconds
        {
            get { return _properties.PingIntervalMilliseconds; }
        }

        public uint PingTimeoutMilliseconds
        {
            get { return _properties.PingTimeoutMilliseconds; }
        }


        public uint DisconnectTimeoutMilliseconds
        {
            get { return _properties.DisconnectTimeoutMilliseconds; }
        }

        public ProtocolConnection Connection
        {
            get { return _conn; }
        }

        public ProtocolStateHandler ActiveStateHandler
        {
            get
            {
                using (AcquireStateReadLock())
                {
                    // The lock is released on return, so the handler returned can be replaced by a
                    // transition on another thread right afterwards.
                    return _state;
                }
            }
        }

        // True if the connection is considered unresponsive (no recent traffic plus at least one unacknowledged ping)
        public bool ConnectionIsUnresponsive
        {
            get
            {
                return _connectionIsUnresponsive;
            }
            set
            {
                using (AcquireStateWriteLock())
                {
                    // Status is recomputed only on a real change, and from the current state, so
                    // in practice this moves status between the two Connected statuses only while
                    // in Connected.
                    if (_connectionIsUnresponsive != value)
                    {
                        _connectionIsUnresponsive = value;
                        // Update status for unresponsive connections and enqueue notifications.
                        UpdateStatusAndEnqueueNotifications(_state.State);
                    }
                }
            }
        }

        private bool _connectionIsUnresponsive;

        public void StartConnection()
        {
            using (AcquireStateWriteLock())
            {
                // OnConnectionStateChanged is passed as the callback, so TCP events reach the
                // active handler under the write lock.
                _conn.Start(TargetInfo, OnConnectionStateChanged);
            }
        }

        public void StopConnection()
        {
            using (AcquireStateWriteLock())
            {
                _conn.Stop();
            }
        }

        /// <summary>
        /// A transition to the current state does nothing. The factory returns null when the target
        /// handler does not accept the current state as its predecessor, for example Connected from
        /// Disconnected, and that case ends with InternalError and a move to Disconnected after the
        /// lock is released.
        /// </summary>
        public void ChangeState(ProtocolState newState)
        {
            bool shouldDisconnect = false;

            using (AcquireStateWriteLock())
            {
                if (newState != State)
                {
                    var handler = ProtocolStateHandler.Create(this, newState, _state.State);
                    if (handler != null)
                    {
                        ProtocolState prevState = _state.State;
                        // Update status and enqueue notifications before changing state.
                        UpdateStatusAndEnqueueNotifications(newState);
                        RemoteNativeTargetEventSource.Log.ChangeProtocolState(TargetAddresses, prevState, newState);

                        // The old handler is stopped before the new one replaces it, and _state is
                        // assigned before Start, so a Start that itself changes state (for example
                        // a failed send in SendingDisconnect) moves on from the new state rather
                        // than the old one.
                        _state.Stop();
                        _state = handler;
                        handler.Start();
                    }
                    else
                    {
                        shouldDisconnect = true;
                    }
                }
            }

            // Run outside the using block; Disconnected accepts any previous state, so this nested
            // ChangeState cannot fail again.
            if (shouldDisconnect)
            {
                RecordErrorAndChangeToDisconnectedState(ProtocolError.InternalError);
            }
        }

        /// <summary>
        /// The error is stored before the transition; if the client is already Disconnected the
        /// state stays as it is and only CurrentError is overwritten.
        /// </summary>
        public void RecordErrorAndChangeToDisconnectedState(ProtocolError error)
        {
            CurrentError = error;
            ChangeState(ProtocolState.Disconnected);
        }

        public void HandleMessage(MessageHeader header)
        {
            // Without a router, messages passed here are dropped.
            if (null != _router)
            {
                _router.RouteMessage(header);
            }
        }

        public ITimer CreateTimer(uint timeoutMilliseconds)
        {
            return new DotNetTimer(timeoutMilliseconds);
        }

        public bool IsValidTargetProcessor(TargetProcessor processor)
        {
            return TargetInfo.IsValidTargetProcessor(processor);
        }

        public IRemoteNativeTargetInformation TargetInfo { get; private set; }

        public IEnumerable<string> TargetAddresses { get; private set; }

        public ClientStatus Status
        {
            get
            {
                return _status;
            }
            private set
            {
                // Setting Status only logs the old and new value; StatusChanged is raised later
                // from the notification queue.
                ClientStatus prevState = Status;
                _status = value;
                RemoteNativeTargetEventSource.Log.OnUpdateProtocolClientStatus(TargetAddresses, prevState, _status);
            }
        }

        public event EventHandler<ProtocolClientStatusChangeEventArgs> StatusChanged;

        private ClientStatus _status = ClientStatus.Disconnected;

        public ProtocolError CurrentError
        {
            get
            {
                return _currentErrorValue;
            }
	        private set
	        {
	            _currentErrorValue = value;
	            RemoteNativeTargetEventSource.Log.SetError(TargetAddresses, _currentErrorValue);
	        }
        }

        /// <summary>
        /// Until BeginConnection runs, the error reads NotConnected.
        /// </summary>
        private ProtocolError _currentErrorValue = ProtocolError.NotConnected;

		public TargetProcessor PeerProcessor
		{
			get
			{
				return _conn.PeerProcessor;
			}
		}

        public TargetOperatingSystem PeerOperatingSystem
        {
            get
            {
                return _conn.PeerOperatingSystem;
            }
        }

        /// <summary>
        /// Ignored unless Disconnected; the error is reset to Success before
        /// EstablishingConnection, whose Start opens the TCP connection.
        /// </summary>
        public void BeginConnection()
        {
            if (State == ProtocolState.Disconnected)
            {
                RemoteNativeTargetEventSource.Log.BeginProtocolConnection(TargetAddresses);
                CurrentError = ProtocolError.Success;
                ChangeState(ProtocolState.EstablishingConnection);
            }
        }

        public void CloseConnection()
        {
            // Only Connected is accepted, which is also the only previous state that
            // SendingDisconnect accepts.
            if (!IsConnected)
            {
                return;
            }

            RemoteNativeTargetEventSource.Log.CloseProtocolConnection(TargetAddresses);
            CurrentError = ProtocolError.NotConnected;
            ChangeState(ProtocolState.SendingDisconnect);

            // Disconnect the connection synchronously in the case of
            // unresponsive connections or use the state machine to
            // asynchronously notify the RT of the disconnect.
            if (ConnectionIsUnresponsive)
            {
                // If sending Disconnect already failed, the client is Disconnected by now and this
                // call does nothing; otherwise it skips waiting for DisconnectAck.
                ChangeState(ProtocolState.Disconnected);
            }
        }

        public void SendMessage(IMessageWriter message)
        {
            Connection.SendMessage(message);
        }

        /// <summary>
        /// Only Connected depends on ConnectionIsUnresponsive; Uninitialized and any state without
        /// a case map to ClientStatus.Uninitialized.
        /// </summary>
        private ClientStatus GetClientStatusForState(ProtocolState state)
        {
            switch (state)
            {
                case ProtocolState.Disconnected:
                    return ClientStatus.Disconnected;

                case ProtocolState.EstablishingConnection:
                case ProtocolState.SendingHail:
                    return ClientStatus.NegotiatingConnection;

                case ProtocolState.Connected:
                    if (!ConnectionIsUnresponsive)
                    {
                        return ClientStatus.ConnectedAndTransmittingNormally;
                    }
                    else
                    {
                        return ClientStatus.ConnectedButUnresponsive;
                    }

                case ProtocolState.SendingDisconnect:
                case ProtocolState.SendingDisconnectAck:
                    return ClientStatus.ShuttingDownConnection;

                default:
                    return ClientStatus.Uninitialized;
            }
        }

        // Updates the status and enqueues notifications for a state transition.
        private void UpdateStatusAndEnqueueNotifications(ProtocolState newState)
        {
            using (AcquireStateWriteLock())
            {
                // Status is computed from the target state before the handler switch, and old and
                // new values are captured in the closure, so the queued event reports this exact
                // transition even if more transitions happen before the flush.
                ClientStatus newStatus = GetClientStatusForState(newState);
                ClientStatus oldStatus = Status;
                Status = newStatus;
                // A notification is queued even when the status is unchanged; OnUpdateStatus
                // filters those out.
                _queuedNotifications.Enqueue(() => OnUpdateStatus(newStatus, oldStatus));
            }
        }

        // Flushes the notification queue.
        private void FlushNotificationQueue()
        {
            // Flush the queue, one state at a time.
            Action notification;
            // Notifications run in enqueue order; entries added while draining, for example by a
            // StatusChanged handler that changes state, are drained as well.
            while (_queuedNotifications.TryDequeue(out notification))
            {
                notification();
            }
        }

        private void OnUpdateStatus(ClientStatus newStatus, ClientStatus oldStatus)
        {
            // Transitions between states with the same status raise nothing, for example
            // EstablishingConnection to SendingHail, both NegotiatingConnection.
            if (newStatus != oldStatus)
            {
                StatusChanged?.Invoke(this, new ProtocolClientStatusChangeEventArgs(this, newStatus, oldStatus));
            }
        }

        private void OnConnectionStateChanged(IConnection conn, ConnectionState newState, object token)
        {
            using (AcquireStateWriteLock())
            {
                // Holding the write lock keeps a handler's reaction, which usually calls
                // ChangeState, from interleaving with transitions started on other threads.
                _state.OnConnectionStateChanged(newState);
                RemoteNativeTargetEventSource.Log.OnConnectionStateChanged(TargetAddresses, newState);
            }
        }

        private bool IsConnected => State == ProtocolState.Connected;

        protected override void DisposeManagedResources()
        {
            _conn.Dispose();
            _stateLock.Dispose();
            base.DisposeManagedResources();
        }

        /// <summary>
        /// Recursion is required: ChangeState reads State under the read lock while holding the
        /// write lock, and handler Start methods call StartConnection, StopConnection or
        /// ChangeState while ChangeState still holds it.
        /// </summary>
        private readonly ReaderWriterLockSlim _stateLock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);
        /// <summary>
        /// Holds StatusChanged notifications until the current thread leaves the state lock.
        /// </summary>
        private readonly ConcurrentQueue<Action> _queuedNotifications = new ConcurrentQueue<Action>();

        private readonly ClientProperties _properties;
        private readonly ProtocolConnection _conn;
        private ProtocolStateHandler _state;

        private readonly IProtocolMessageRouter _router;
    }

    /// <summary>
    /// Each concrete Create returns null when the previous state is not one it accepts, and
    /// ProtocolClient.ChangeState treats that null as an internal error.
    /// </summary>
    internal abstract class ProtocolStateHandler
    {
        #region Factory
        public static ProtocolStateHandler Create(IProtocolStateOwner owner, ProtocolState newState, ProtocolState previousState)
        {
            ProtocolStateHandler handler = null;

            // States without a case, such as Uninitialized, leave handler null.
            switch (newState)
            {
                case ProtocolState.Disconnected:
                    handler = ProtocolStateDisconnectedHandler.Create(owner, previousState);
                    break;

                case ProtocolState.EstablishingConnection:
                    handler = ProtocolStateEstablishingConnectionHandler.Create(owner, previousState);
                    break;

                case ProtocolState.SendingHail:
                    handler = ProtocolStateSendingHailHandler.Create(owner, previousState);
                    break;

                case ProtocolState.Connected:
                    handler = ProtocolStateConnectedHandler.Create(owner, previousState);
                    break;

                case ProtocolState.SendingDisconnect:
                    handler = ProtocolStateSendingDisconnectHandler.Create(owner, previousState);
                    break;

                case ProtocolState.SendingDisconnectAck:
                    handler = ProtocolStateSendingDisconnectAckHandler.Create(owner, previousState);
                    break;
            }

            return handler;
        }
        #endregion
        protected ProtocolStateHandler(ProtocolState state, IProtocolStateOwner owner)
        {
            State = state;
            Owner = owner;
        }

        #region Sending
        /// <summary>
        /// Only RemoteNativeTargetProtocolDisconnectedException is caught: the owner then moves to
        /// Disconnected with this handler's DisconnectError and false is returned; any other
        /// exception reaches the caller.
        /// </summary>
        protected bool TrySendSimpleMessage(OpCode opCode)
        {
            try
            {
                SendSimpleMessage(opCode);
                return true;
            }
            catch (RemoteNativeTargetProtocolDisconnectedException)
            {
                Owner.RecordErrorAndChangeToDisconnectedState(DisconnectError);
                return false;
            }
        }

        /// <summary>
        /// Exceptions from the connection propagate; ProtocolStateConnectedHandler catches them
        /// around its ping sends.
        /// </summary>
        protected void SendSimpleMessage(OpCode opCode)
        {
            Owner.Connection.SendSimpleMessage(opCode);
        }
        #endregion

        public ProtocolState State { get; private set; }

        protected IProtocolStateOwner Owner { get; private set; }

        public virtual void Start()
        {
        }

        public virtual void Stop()
        {
        }

        /// <summary>
        /// By default only a TCP Disconnected event is acted on; other connection states are
        /// ignored.
        /// </summary>
        public virtual void OnConnectionStateChanged(ConnectionState newTcpState)
        {
            switch (newTcpState)
            {
                case ConnectionState.Disconnected:
                    Owner.RecordErrorAndChangeToDisconnectedState(DisconnectError);
                    break;
            }
        }

        /// <summary>
        /// The error recorded when the TCP connection drops, a simple send fails or a disconnect
        /// timeout fires in this state.
        /// </summary>
        protected abstract ProtocolError DisconnectError { get; }

        /// <summary>
        /// Only SendingHail overrides this; every other state returns false without looking at the
        /// header.
        /// </summary>
        public virtual bool OnOpenHeaderReceived(OpenHeader header)
        {
            return false;
        }

        public virtual void OnNetworkTrafficReceived()
        {
        }

        public virtual void OnMessageReceived(MessageHeader message)
        {
        }
    }

    /// <summary>
    /// Adds a one-shot timer that forces Disconnected if the disconnect handshake does not finish
    /// within the given timeout.
    /// </summary>
    internal abstract class ProtocolStateHandlerWithDisconnectTimeout : ProtocolStateHandler
    {
        protected ProtocolStateHandlerWithDisconnectTimeout(ProtocolState state, IProtocolStateOwner owner) : base(state, owner)
        {
        }

        #region Sending
        protected void StartDisconnectTimer(uint timeoutMilliseconds)
        {
            lock (_timerLock)
            {
                // Only the first call creates a timer, and none is created after
                // StopDisconnectTimer has disposed one.
                if (!_disposed && _disconnectTimer == null)
                {
                    _disconnectTimer = Owner.CreateTimer(timeoutMilliseconds);
                    _disconnectTimer.AutoReset = false;
                    _disconnectTimer.Elapsed += OnDisconnectTimerFired;
                    _disconnectTimer.Start();
                }
            }
        }

        protected void StopDisconnectTimer()
        {
            lock (_timerLock)
            {
                // _disposed is set only when a timer existed; if Start never created one, this
                // does nothing.
                if (!_disposed && _disconnectTimer != null)
                {
                    _disposed = true;
                    _disconnectTimer.Dispose();
                    _disconnectTimer = null;
                }
            }
        }

        private void OnDisconnectTimerFired(object sender, System.Timers.ElapsedEventArgs e)
        {
            // The lock is released before calling the owner: Stop runs under the client's state
            // write lock and then takes _timerLock, so calling the owner while holding _timerLock
            // would take the two locks in the opposite order.
            lock (_timerLock)
            {
                if (_disposed)
                {
                    return;
                }
            }
            Owner.RecordErrorAndChangeToDisconnectedState(DisconnectError);
        }
        #endregion

        private readonly object _timerLock = new object();
        private ITimer _disconnectTimer;

        private bool _disposed;
    }

    internal class ProtocolStateDisconnectedHandler : ProtocolStateHandler
    {
        #region Factory
        public static ProtocolStateHandler Create(IProtocolStateOwner owner, ProtocolState previousState)
        {
            // Any previous state is accepted, so every fallback path can reach Disconnected.
            return new ProtocolStateDisconnectedHandler(owner);
        }
        #endregion

        private ProtocolStateDisconnectedHandler(IProtocolStateOwner owner) : base(ProtocolState.Disconnected, owner)
        {
        }

        public override void Start()
        {
            Owner.StopConnection();
        }
        
        /// <summary>
        /// Overrides the base reaction, so a TCP Disconnected event while already Disconnected
        /// records no error.
        /// </summary>
        public override void OnConnectionStateChanged(ConnectionState newTcpState)
        {
        }

        protected override ProtocolError DisconnectError => ProtocolError.NotConnected;
    }

    internal class ProtocolStateEstablishingConnectionHandler : ProtocolStateHandler
    {
        #region Factory
        public static ProtocolStateHandler Create(IProtocolStateOwner owner, ProtocolState previousState)
        {
            // Only reachable from Disconnected.
            if (ProtocolState.Disconnected == previousState)
            {
                return new ProtocolStateEstablishingConnectionHandler(owner);
            }

            return null;
        }
        #endregion

        private ProtocolStateEstablishingConnectionHandler(IProtocolStateOwner owner) : base(ProtocolState.EstablishingConnection, owner)
        {
        }

        public override void Start()
        {
            Owner.StartConnection();
        }
        
        /// <summary>
        /// TCP Connected moves on to SendingHail and TCP Disconnected records TcpConnectionFailed;
        /// the base call for other states has no effect, since the base acts only on Disconnected.
        /// </summary>
        public override void OnConnectionStateChanged(ConnectionState newTcpState)
        {
            if (ConnectionState.Connected == newTcpState)
            {
                Owner.ChangeState(ProtocolState.SendingHail);
            }
            else if (ConnectionState.Disconnected == newTcpState)
            {
                Owner.RecordErrorAndChangeToDisconnectedState(DisconnectError);
            }
            else
            {
                base.OnConnectionStateChanged(newTcpState);
            }
        }

        protected override ProtocolError DisconnectError => ProtocolError.TcpConnectionFailed;
    }

    internal class ProtocolStateSendingHailHandler : ProtocolStateHandler
    {
        #region Factory
        public static ProtocolStateHandler Create(IProtocolStateOwner owner, ProtocolState previousState)
        {
            // Only reachable from EstablishingConnection.
            return ProtocolState.EstablishingConnection == previousState ? new ProtocolStateSendingHailHandler(owner) : null;
        }
        #endregion

        private ProtocolStateSendingHailHandler(IProtocolStateOwner owner) : base(ProtocolState.SendingHail, owner)
        {
        }

        #region RTAccess error values
        //----------------------------
        // from NetworkValues.h
        //----------------------------
        private const int RTAccessIPDenied = 0x00000001;
        private const int RTAccessPasswordDenied = 0x00000002;
        private const int RTAccessProtocolMismatch = 0x00000004;
        private const int RTAccessOSMismatch = 0x00000008;
        private const int RTAccessVerifierMismatch = 0x00000010;
        private const int RTAccessTooManyConnections = 0x00000020;
        private const int RTAccessAppHasDebugConn = 0x00000040;
        private const int RTAccessRemotePanelConnected = 0x00000080;
	    /// <summary>
	    /// Evaluates to 0xF7: every flag above except RTAccessOSMismatch.
	    /// </summary>
	    private const int RTAccessErrorMask = (RTAccessIPDenied | RTAccessPasswordDenied | RTAccessProtocolMismatch | RTAccessVerifierMismatch | RTAccessTooManyConnections | RTAccessAppHasDebugConn | RTAccessRemotePanelConnected);

        #endregion

        public override void Start()
        {
            OpenHeader openHeader = new OpenHeader
            {
                ApiVersion = Owner.LvVersion,
                ProtocolVersion = Owner.ProtocolVersion,
                TargetProcessor = LocalDeviceInfo.LocalTargetProcessor,
                TargetOperatingSystem = LocalDeviceInfo.LocalOperatingSystem,
                LvLanguage = LocalDeviceInfo.LocalLanguageId
            };
            // Reading starts only after the local open header has been sent.
            Owner.Connection.SendOpenMessage(openHeader);
            Owner.Connection.StartReading();
        }

        public override bool OnOpenHeaderReceived(OpenHeader header)
        {
            // On success the peer processor and operating system are stored before the switch to
            // Connected; on failure the specific error is recorded and false is returned.
            ProtocolError error = ValidateOpenHeader(header);
            if (error.IsSuccess())
            {
                Owner.Connection.SetPeerProperties(header.TargetProcessor, header.TargetOperatingSystem);
                Owner.ChangeState(ProtocolState.Connected);
                return true;
            }

            Owner.RecordErrorAndChangeToDisconnectedState(error);
            return false;
        }

        private ProtocolError ValidateOpenHeader(OpenHeader header)
        {
            // Checks run in a fixed order and the first failing one decides the error; a nonzero
            // AccessFlags value takes its own branch, so the processor checks below are skipped in
            // that case.
            ProtocolError error = ProtocolError.Success;
            if (!header.IsLvFpVerifier)
            {
                error = ProtocolError.InternalError;
            }
            else if (header.ApiVersion != Owner.LvVersion)
            {
                error = ProtocolError.LvVersionMismatch;
            }
            else if (0 != header.AccessFlags)
            {
                // AccessFlags is matched as a whole value, not bit by bit: 0x02 alone is reported
                // internally and yields Success, 0x01|0x04 = 0x05 falls to RequestDenied, and only
                // exactly 0xF7 yields ErrorMask.
                switch (header.AccessFlags)
                {
                    case RTAccessIPDenied:
                        error = ProtocolError.IPDenied;
                        break;
                    case RTAccessPasswordDenied:
                    case RTAccessOSMismatch:
                        Log.ReportErrorInternal(0x33560EAE, "Why are we getting RTAccessPasswordDenied or RTAccessOSMismatch? They are unused on target.");
                        error = ProtocolError.Success;
                        break;
                    case RTAccessProtocolMismatch:
                        error = ProtocolError.ProtocolMismatch;
                        break;
                    case RTAccessVerifierMismatch:
                        error = ProtocolError.VerifierMismatch;
                        break;
                    case RTAccessTooManyConnections:
                        error = ProtocolError.TooManyConnections;
                        break;
                    case RTAccessAppHasDebugConn:
                        error = ProtocolError.AppHasDebugConn;
                        break;
                    case RTAccessRemotePanelConnected:
                        error = ProtocolError.RemotePanelConnected;
                        break;
                    case RTAccessErrorMask:
                        error = ProtocolError.ErrorMask;
                        break;
                    default:
                        error = ProtocolError.RequestDenied;
                        break;
                }
            }
            else if (!ValidateTargetProcessor(header.TargetProcessor))
            {
                error = ProtocolError.TargetProcessorMismatch;
            }
            else if (TargetProcessorIsArmSoftFloat(header))
            {
                error = ProtocolError.TargetProcessorMismatch;
            }
            return error;
        }

        private bool ValidateTargetProcessor(TargetProcessor targetProcessor)
        {
            return Owner.IsValidTargetProcessor(targetProcessor);
        }

        // Disallow connection when the target processor is ARM and running soft float (built with Keil)
        //  Some of our built-in floating point functions will not work on such a device - for example
        //  Convert I32 to Sgl performs differently between ARM and x86 when using soft float.
        private bool TargetProcessorIsArmSoftFloat(OpenHeader header)
        {
            return (TargetProcessor.Arm == header.TargetProcessor) && !header.TargetFlags.HasFlag(TargetFlags.SSE1);
        }

        protected override ProtocolError DisconnectError => ProtocolError.TcpConnectionFailed;
    }

    internal class ProtocolStateConnectedHandler : ProtocolStateHandler
    {
        #region Factory
        public static ProtocolStateHandler Create(IProtocolStateOwner owner, ProtocolState previousState)
        {
            // Only reachable from SendingHail.
            return ProtocolState.SendingHail == previousState ? new ProtocolStateConnectedHandler(owner) : null;
        }
        #endregion

        private ProtocolStateConnectedHandler(IProtocolStateOwner owner) : base(ProtocolState.Connected, owner)
        {
        }

        /// <summary>
        /// Both timers are one-shot and the ping timer is not started here: the first ping goes out
        /// at once and starts the ack timer, and from then on at most one of the two timers is
        /// pending.
        /// </summary>
        public override void Start()
        {
            try
            {
                lock (_timerLock)
                {
                    _sendPingTimer = Owner.CreateTimer(Owner.PingIntervalMilliseconds);
                    _sendPingTimer.AutoReset = false;
                    _sendPingTimer.Elapsed += OnSendPingTimerTick;

                    _waitForAckTimer = Owner.CreateTimer(Owner.PingTimeoutMilliseconds);
                    _waitForAckTimer.AutoReset = false;
                    _waitForAckTimer.Elapsed += OnWaitForPingAckTimerTick;
                    SendPing();
                }
            }
            catch (RemoteNativeTargetProtocolException)
            {
                // A send failure during the first ping disconnects with TcpConnectionLost.
                Owner.RecordErrorAndChangeToDisconnectedState(DisconnectError);
            }
        }

        public override void Stop()
        {
            lock (_timerLock)
            {
                // The _disposed check makes Stop run only once, and every timer callback tests the
                // same flag under the same lock, so callbacks that fire after Stop do nothing.
                if (!_disposed)
                {
                    _waitingForAck = false;
                    _disposed = true;
                    _sendPingTimer.Dispose();
                    _sendPingTimer = null;
                    _waitForAckTimer.Dispose();
                    _waitForAckTimer = null;
                }
            }
        }

        /// <summary>
        /// Any received traffic counts as an answer: it cancels a pending ack timeout and restarts
        /// the ping interval, so pings go out only after a quiet interval. With 5000 ms, traffic at
        /// 0 and at 3000 ms moves the next ping to 8000 ms.
        /// </summary>
        public override void OnNetworkTrafficReceived()
        {
            lock (_timerLock)
            {
                if (!_disposed)
                {
                    if (_waitingForAck)
                    {
                        _waitingForAck = false;
                        _waitForAckTimer.Stop();
                    }

                    // Stop followed by Start restarts the countdown from the full interval.
                    _sendPingTimer.Stop();
                    _sendPingTimer.Start();
                }
            }
        }

        public override void OnMessageReceived(MessageHeader message)
        {
            RemoteNativeTargetEventSource.Log.ReceiveRTProtocolMessage(message);
            switch (message.OpCode)
            {
                case OpCode.Disconnect:
                    Owner.ChangeState(ProtocolState.SendingDisconnectAck);
                    break;

                case OpCode.PingAck:
                    // The Ping acknowledgement is handled by the OnNetworkTrafficReceived method: at this point
                    // it has already reset the ping timer, and all we need to do here is not pass the message
                    // on to be routed.
                    break;

                // A ping from the peer is answered with PingReplyToELV; a failed reply disconnects
                // through TrySendSimpleMessage.
                case OpCode.PingFromELV:
                    TrySendSimpleMessage(OpCode.PingReplyToELV);
                    break;

                default:
                    // Every other opcode goes to the owner, which passes it to its router.
                    Owner.HandleMessage(message);
                    break;
            }
        }

        private void SendPing()
        {
            // Callers hold _timerLock. The flag is set before sending and checked again after; if
            // OnNetworkTrafficReceived cleared it during the send, no ack timeout is started.
            if (!_disposed)
            {
                _waitingForAck = true;
                SendSimpleMessage(OpCode.Ping);
                if (_waitingForAck)
                {
                    _waitForAckTimer.Start();
                }
            }
        }

        private void OnSendPingTimerTick(object sender, System.Timers.ElapsedEventArgs args)
        {
            // The catch sits outside the lock, so the owner is called without _timerLock held.
            try
            {
                lock (_timerLock)
                {
                    SendPing();
                }
            }
            catch (RemoteNativeTargetProtocolException)
            {
                Owner.RecordErrorAndChangeToDisconnectedState(DisconnectError);
            }
        }

        private void OnWaitForPingAckTimerTick(object sender, System.Timers.ElapsedEventArgs args)
        {
            // Runs PingTimeoutMilliseconds after an unanswered ping: it ends the wait, restarts
            // the ping interval so pinging goes on, then marks the connection unresponsive;
            // wasResponsive is true only when that happened. With timeout 1000 and interval 5000,
            // an unanswered ping at 0 ms gives unresponsive at 1000 ms and the next ping at 6000
            // ms.
            bool wasResponsive = false;
            lock (_timerLock)
            {
                if (!_disposed && _waitingForAck)
                {
                    wasResponsive = true;
                    _waitingForAck = false;
                    _sendPingTimer.Start();
                }
            }
            if (wasResponsive)
            {
                // Trigger the reponsiveness update outside of the timer lock to avoid deadlocks.
                Owner.ConnectionIsUnresponsive = true;
            }
        }

        protected override ProtocolError DisconnectError => ProtocolError.TcpConnectionLost;

        private readonly object _timerLock = new object();
        private ITimer _sendPingTimer;
        private ITimer _waitForAckTimer;
        private bool _waitingForAck;
        private bool _disposed;
    }

    internal class ProtocolStateSendingDisconnectHandler : ProtocolStateHandlerWithDisconnectTimeout
    {
        #region Factory
        public static ProtocolStateHandler Create(IProtocolStateOwner owner, ProtocolState previousState)
        {
            // Only reachable from Connected.
            return ProtocolState.Connected == previousState ? new ProtocolStateSendingDisconnectHandler(owner) : null;
        }
        #endregion

        private ProtocolStateSendingDisconnectHandler(IProtocolStateOwner owner) : base(ProtocolState.SendingDisconnect, owner)
        {
        }

        public override void Start()
        {
            // The timeout starts only if Disconnect was sent; a failed send has already moved the
            // owner to Disconnected.
            if (TrySendSimpleMessage(OpCode.Disconnect))
            {
                StartDisconnectTimer(Owner.DisconnectTimeoutMilliseconds);
            }
        }

        public override void Stop()
        {
            StopDisconnectTimer();
        }

        public override void OnMessageReceived(MessageHeader message)
        {
            RemoteNativeTargetEventSource.Log.ReceiveRTProtocolMessage(message);
            // Only DisconnectAck is acted on; other messages in this state are logged and dropped.
            if (message.OpCode == OpCode.DisconnectAck)
            {
                Owner.ChangeState(ProtocolState.Disconnected);
            }
        }

        /// <summary>
        /// A timeout or lost connection here records NotConnected, the same error CloseConnection
        /// sets.
        /// </summary>
        protected override ProtocolError DisconnectError => ProtocolError.NotConnected;
    }

    internal class ProtocolStateSendingDisconnectAckHandler : ProtocolStateHandlerWithDisconnectTimeout
    {
        #region Factory
        public static ProtocolStateHandler Create(IProtocolStateOwner owner, ProtocolState previousState)
        {
            // Only reachable from Connected, when the peer sent Disconnect.
            return ProtocolState.Connected == previousState ? new ProtocolStateSendingDisconnectAckHandler(owner) : null;
        }
        #endregion

        private ProtocolStateSendingDisconnectAckHandler(IProtocolStateOwner owner) : base(ProtocolState.SendingDisconnectAck, owner)
        {
        }

        public override void Start()
        {
            // After DisconnectAck is sent, this state ends only when the timer fires or TCP
            // disconnects, both recording TcpConnectionLost; no received message ends it, since
            // OnMessageReceived is not overridden.
            if (TrySendSimpleMessage(OpCode.DisconnectAck))
            {
                StartDisconnectTimer(Owner.DisconnectTimeoutMilliseconds);
            }
        }

        public override void Stop()
        {
            StopDisconnectTimer();
        }

        protected override ProtocolError DisconnectError => ProtocolError.TcpConnectionLost;
    }
}
