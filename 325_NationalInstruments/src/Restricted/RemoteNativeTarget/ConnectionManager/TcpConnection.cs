using NationalInstruments.Restricted.RemoteNativeTarget.EventTracing;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;

namespace NationalInstruments.Restricted.RemoteNativeTarget.ConnectionManager
{
    /// <summary>
    /// Class used for sending and receiving data from remote native target.
    /// </summary>
    /// <remarks>
    /// Close the connection by calling the Dispose method.
    /// </remarks>
    internal class TcpConnection : IConnection
    {
        /// <summary>
        /// Creates a new TCP connection to a RealTime Target.
        /// </summary>
        private TcpConnection(IEnumerable<string> potentialAddressesForHost, int portInHostByteOrder, OnConnectionStateChangedDelegate onConnectionStateChanged, object token)
        {
            // The list is copied so later changes by the caller cannot shift the index walked by
            // the fallback logic; Create has already rejected an empty list, so index 0 is valid
            // here.
            _potentialAddressesForHost = potentialAddressesForHost.ToList();
            _currentAddressIndex = 0;
            _portInHostByteOrder = portInHostByteOrder;
            _onConnectionStateChanged = onConnectionStateChanged;
            _stateChangeToken = token;
            RemoteNativeTargetEventSource.Log.CreatedTcpConnection(
                _potentialAddressesForHost[_currentAddressIndex],
                portInHostByteOrder);
        }

        /// <summary>
        /// Destructor of TcpConnection.
        /// </summary>
        ~TcpConnection()
        {
            // The finalizer only closes the socket; it raises no state callback and does not touch
            // the manager's set, since other objects may already be finalized.
            InternalCloseSocket();
        }

        /// <inheritdoc />
        public void Dispose()
        {
            // Order matters: CloseConnection reports Disconnected first, then Dead is set; once
            // Dead, SetState ignores every later change, so no callback follows disposal.
            CloseConnection();
            SetState(ConnectionState.Dead);
            // Removes this instance from the manager's set so the manager stops holding a
            // reference to it.
            TcpConnectionManager.ConnectionClosing(this);
            GC.SuppressFinalize(this);
        }

        //Default TCP buffer size
        private const int DefaultTcpBufferSize = 65535;

        // Local Variables.
        private ConnectionState _state;
        private readonly OnConnectionStateChangedDelegate _onConnectionStateChanged;
        private readonly object _stateChangeToken;

        //List of IP addresses/host names that we can connect to.
        private readonly List<string> _potentialAddressesForHost;
        private int _currentAddressIndex;

        private IPAddress _hostIpAddress = IPAddress.None;
        private readonly int _portInHostByteOrder;

        private Socket _socket;

        private readonly object _lockObject = new object();

        /// <summary>
        /// Create a new TCP connection to a RealTime Target.
        /// </summary>
        /// <param name="potentialAddressesForHost">List of addresses to which the connection can start and may switch rather quickly.</param>
        /// <param name="portInHostByteOrder">The port to connect to, in host byte order.</param>
        /// <param name="onConnectionStateChanged">Connection state change callback.</param>
        /// <param name="token">Token to be given back in cases of connection state change callback.</param>
        /// <returns>Returns new TcpConnection.</returns>
        public static TcpConnection Create(IEnumerable<string> potentialAddressesForHost, int portInHostByteOrder, OnConnectionStateChangedDelegate onConnectionStateChanged, object token)
        {
            // The sequence is materialized once so it is enumerated only a single time for the
            // check and the constructor.
            var potentialAddressesForHostList = potentialAddressesForHost.ToList();
            if (!potentialAddressesForHostList.Any())
            {
                throw new ArgumentException("Empty address list", "potentialAddressesForHost");
            }

            return new TcpConnection(potentialAddressesForHostList, portInHostByteOrder, onConnectionStateChanged, token);
        }

        /// <summary>
        /// Set the local current state.
        /// </summary>
        /// <param name="newState"> The state to set.</param>
        private void SetState(ConnectionState newState)
        {
            lock (_lockObject)
            {
                // Dead is terminal: once reached, no later state is stored or reported. Repeating
                // the current state is also dropped, so callbacks fire only on real changes.
                if (_state == newState || _state == ConnectionState.Dead)
                {
                    return;
                }
                _state = newState;
            }

            // Logging and the callback run outside the lock so a callback that calls back into
            // this connection cannot deadlock on _lockObject.
            RemoteNativeTargetEventSource.Log.TcpConnectionSetState(
                _potentialAddressesForHost[_currentAddressIndex],
                _portInHostByteOrder,
                newState);

            if (_onConnectionStateChanged != null)
            {
                _onConnectionStateChanged(this, newState, _stateChangeToken);
            }
        }

        /// <summary>
        /// Start looking up the host via DNS.
        /// </summary>
        private void StartHostLookup()
        {
            var hostAddress = _potentialAddressesForHost[_currentAddressIndex];
            SetState(ConnectionState.ConnectionInProgress);

            // IPAddress.None stays as the marker for "not a literal address" when parsing fails,
            // which sends the host through DNS instead.
            IPAddress addressToConnectTo = IPAddress.None;
            try
            {
                // If host address is already an IP, parse it
                addressToConnectTo = IPAddress.Parse(hostAddress);
            }
            catch (FormatException)
            {
                // If this isn't an IP fallback to name resolution
            }

            if (addressToConnectTo.Equals(IPAddress.None))
            {
                // The lookup completes on a thread-pool thread; OnDnsLookupComplete continues the
                // chain from there.
                Dns.BeginGetHostAddresses(hostAddress, OnDnsLookupComplete,  null);
            }
            else
            {
                FinishDnsLookup(addressToConnectTo);
            }
        }

        private IPAddress PickIpAddressForNewConnection(IPAddress[] possibleAddresses)
        {
            // Prefer IPv4; take the first address if we don't find one.
            return possibleAddresses.FirstOrDefault(addr => addr.AddressFamily == AddressFamily.InterNetwork) ??
                possibleAddresses.FirstOrDefault();
        }

        /// <summary>
        /// Finish the host lookup.
        /// </summary>
        /// <param name="result"> The result of the lookup.</param>
        private void OnDnsLookupComplete(IAsyncResult result)
        {
            // A connection disposed while the lookup was pending ignores the result.
            if (IsAlive)
            {
                try
                {
                    // After a ".local" retry the name just resolved is carried in the async state,
                    // so the next failure sees a name containing a dot and moves on to the next
                    // address instead of appending ".local" again.
                    string address = (result.AsyncState as string) ?? _potentialAddressesForHost[_currentAddressIndex];
                    IPAddress optimalIpAddress = PickIpAddressForNewConnection(Dns.EndGetHostAddresses(result));

                    // If we get a valid IP address connect
                    if (optimalIpAddress != null)
                    {
                        FinishDnsLookup(optimalIpAddress);
                    }
                    // Else, attempt resolving local(mDNS) address by appending ".local"
                    else if (!address.Contains("."))
                    {
                        // Only single-label names get this retry, for example "target" becomes
                        // "target.local".
                        address = address + ".local";
                        Dns.BeginGetHostAddresses(address, OnDnsLookupComplete, address);
                    }
                    // Try the next address
                    else if (!StartHostLookupOnNextAddress())
                    {
                        // All addresses have been tried without a usable IP, so the connection
                        // ends in Disconnected.
                        CloseConnection();
                    }
                }
                catch (SocketException)
                {
                    // Try the next address
                    if (!StartHostLookupOnNextAddress())
                    {
                        CloseConnection();
                    }
                }
            }
        }

        /// <summary>
        /// Finish the host name resolving.
        /// </summary>
        /// <param name="hostIpAddress"> The IP address of the resolved host IP.</param>
        private void FinishDnsLookup(IPAddress hostIpAddress)
        {
            lock (_lockObject)
            {
                // Disposal may have happened while DNS was running; creating a socket then would
                // leave one open on a dead connection.
                if (IsDead)
                {
                    return;
                }

                _hostIpAddress = hostIpAddress;
                InternalCloseSocket();
                // The socket is created for the resolved address family, so IPv6 results work as
                // well as IPv4.
                _socket = new Socket(_hostIpAddress.AddressFamily, SocketType.Stream, ProtocolType.Tcp)
                {
                    Blocking = false,
                    SendBufferSize = DefaultTcpBufferSize,
                    ReceiveBufferSize = DefaultTcpBufferSize,
                    NoDelay = true
                };

                var connectArgs = new SocketAsyncEventArgs
                {
                    RemoteEndPoint = new IPEndPoint(_hostIpAddress, _portInHostByteOrder)
                };
                connectArgs.Completed += OnConnectionComplete;

                // ConnectAsync returns false when it finished at once and Completed will not fire,
                // so the handler must be called directly; this happens while the lock is held.
                if (!_socket.ConnectAsync(connectArgs))
                {
                    // Synchronous callback
                    OnConnectionComplete(null, connectArgs);
                }
            }
        }

        /// <summary>
        /// Socket event arguments completed callbacks.
        /// </summary>
        /// <param name="sender">Who fires this event, maybe null for synchronous callback.</param>
        /// <param name="args">Arguments of the socket completed event.</param>
        private void OnConnectionComplete(object sender, SocketAsyncEventArgs args)
        {
            // Each SocketAsyncEventArgs is used for one operation only and is disposed once its
            // completion is handled.
            using (args)
            {
                if (IsAlive)
                {
                    if (args.SocketError == SocketError.Success)
                    {
                        // Only success moves to Connected; a failure tries the next address, and
                        // Disconnected is reported only when the list is exhausted.
                        SetState(ConnectionState.Connected);
                    }
                    else if (!StartHostLookupOnNextAddress())
                    {
                        SetState(ConnectionState.Disconnected);
                    }
                }
            }
        }

        /// <summary>
        /// Kick off the host lookup on the next host in the list, if any.
        /// </summary>
        private bool StartHostLookupOnNextAddress()
        {
            // The index only ever moves forward, so each address is tried at most once per
            // connection object.
            if (_potentialAddressesForHost.Count > _currentAddressIndex + 1)
            {
                _currentAddressIndex++;
                StartHostLookup();
                return true;
            }
            else
            {
                return false;
            }
        }

        private void OnDataReceived(object sender, SocketAsyncEventArgs args)
        {
            using (args)
            {
                //For 0 byte read or a socket error close connection.
                if (args.BytesTransferred <= 0 || args.SocketError != SocketError.Success)
                {
                    CloseConnection();
                    return;
                }

                var callbackAfterReadLock = false;
                // The user token carries the read callback and its token together, set up by
                // ScheduleRead.
                var callbackState = (Tuple<OnReadCompleteDelegate, object>)args.UserToken;

                lock (_lockObject)
                {
                    // Bytes arriving after a disconnect or before a buffer exists are dropped.
                    if (IsConnected && _activeReceiveBuffer != null)
                    {
                        _activeReceiveBuffer.AdvanceWritePosition(args.BytesTransferred);

                        // A partial receive schedules another receive for the rest of the message;
                        // the callback runs only once the whole expected length has arrived.
                        if (_activeReceiveBuffer.MessageLength >= _activeReceiveExpectedMessageLength)
                        {
                            callbackAfterReadLock = true;
                        }
                        else
                        {
                            DoScheduleRead(callbackState);
                        }
                    }
                }

                // The callback runs after the lock is released so it can call ScheduleRead or
                // WriteMessage without blocking.
                if (callbackAfterReadLock)
                {
                    DoReadCallback(callbackState);
                }
            }
        }

        /// <summary>
        /// The complete callback of write.
        /// </summary>
        /// <param name="sender">Who fires this event.</param>
        /// <param name="args">Arguments of the socket completed event.</param>
        private void OnSendDataComplete(object sender, SocketAsyncEventArgs args)
        {
            using (args)
            {
                if (args.BytesTransferred <= 0 || args.SocketError != SocketError.Success)
                {
                    CloseConnection();
                }
            }
        }

        /// <summary>
        /// Call the onReadComplete callback, if present, and act according to the resulting ReadCompleteResponse.
        /// </summary>
        private void DoReadCallback(Tuple<OnReadCompleteDelegate, object> state)
        {
            var onReadComplete = state.Item1;
            if (onReadComplete != null)
            {
                // Do not hold lock while calling the read complete callback.
                var response = onReadComplete(this, _activeReceiveBuffer, state.Item2);
                // After the callback is finished, clear our internal state, since now we're
                // in charge of deciding what to do with the buffer that the user let go of.
                lock (_lockObject)
                {
                    // Clearing the expected length before acting on the response is what lets the
                    // ScheduleNewRead branch pass the parallel-read check in ScheduleRead.
                    _activeReceiveExpectedMessageLength = 0;
                    if (!IsAlive)
                    {
                        return;
                    }
                }
                switch (response.Action)
                {
                    case ReadCompleteAction.DoNothing:
                        break;
                    case ReadCompleteAction.CloseConnection:
                        CloseConnection();
                        break;
                    case ReadCompleteAction.ScheduleNewRead:
                        // When the response names no new callback, the current one is reused for
                        // the next read.
                        ScheduleRead(response.NewReadLength,
                            response.NewReadCallback ?? onReadComplete, response.Token);
                        break;
                }
            }
        }

        /// <summary>
        /// The caller must hold _lockObject; this reads the shared buffer fields and the socket.
        /// </summary>
        private void DoScheduleRead(Tuple<OnReadCompleteDelegate, object> state)
        {
            var args = new SocketAsyncEventArgs
            {
                UserToken = state
            };

            // The receive goes to the free tail of the buffer. For example, an expected length of
            // 100 with 40 bytes already held asks for 60 bytes at offset 40.
            args.SetBuffer(_activeReceiveBuffer.GetRawMessageBytes(),
                _activeReceiveBuffer.MessageLength, _activeReceiveExpectedMessageLength - _activeReceiveBuffer.MessageLength);
            args.Completed += OnDataReceived;

            // A synchronous completion is handled inline, so a burst of synchronous partial reads
            // recurses through OnDataReceived.
            if (!_socket.ReceiveAsync(args))
            {
                // read completed synchronously
                OnDataReceived(null, args);
            }
        }

        /// <summary>
        /// Close the TCP connection we hold.
        /// </summary>
        /// <remarks>
        /// Purposely private so only driving class can call these methods.
        /// </remarks>
        private void CloseConnection()
        {
            // The state is reported before the socket closes. If the connection is already Dead,
            // this SetState does nothing.
            SetState(ConnectionState.Disconnected);

            lock (_lockObject)
            {
                InternalCloseSocket();
                _activeReceiveExpectedMessageLength = 0;
                RemoteNativeTargetEventSource.Log.CloseTcpConnection(
                    _potentialAddressesForHost[_currentAddressIndex],
                    _portInHostByteOrder);
            }
        }

        /// <summary>
        /// Internal method to close a socket.
        /// </summary>
        private void InternalCloseSocket()
        {
            if (_socket != null)
            {
                // Closing the socket fails any pending operation; the error handlers then find the
                // state already Disconnected and no further callback fires.
                _socket.Close();
                _socket = null;
            }
        }

        /// <summary>
        /// Reads up to 0x2000 (8192) bytes share one preallocated buffer; larger reads use a buffer
        /// sized to the request.
        /// </summary>
        private const int DefaultMessageBufferSize = 0x2000;
        private readonly MessageBuffer _defaultReceiveBuffer = new MessageBuffer(DefaultMessageBufferSize);
        private MessageBuffer _activeReceiveBuffer;
        private int _activeReceiveExpectedMessageLength;

        private bool IsAlive
        {
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            get
            {
                return !IsDead;
            }
        }

        private bool IsDead
        {
            [MethodImpl(MethodImplOptions.AggressiveInlining), DebuggerStepThrough]
            get
            {
                return State == ConnectionState.Dead;
            }
        }

        private bool IsConnected
        {
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            get
            {
                return State == ConnectionState.Connected;
            }
        }

        /// <summary>
        /// Get the current connection state.
        /// </summary>
        public ConnectionState State
        {
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            get
            {
                lock (_lockObject)
                {
                    return _state;
                }
            }
        }

        /// <summary>
        /// Try to open a TCP connection to the target.
        /// </summary>
        /// <remarks>
        /// Must call this method after creating the TcpConnection.
        /// </remarks>
        public void OpenConnection()
        {
            // Only a Disconnected connection starts a lookup. This relies on the default state
            // value, so a second call while a connect is in progress or after connecting does
            // nothing.
            if (State == ConnectionState.Disconnected)
            {
                StartHostLookup();
            }
        }
        
        /// <summary>
        /// Read the given number of bytes into the connection's receive buffer.
        /// </summary>
        /// <param name="bytes">The number of bytes which need to arrive.</param>
        /// <param name="onReadComplete">The callback at read success.</param>
        /// <param name="token">A token to return all the same as state change callbacks</param>
        /// <remarks>
        /// Do not do anything with the buffer until the callback has been called.
        /// </remarks>
        /// <exception cref="ObjectDisposedException">This exception will be thrown if trying to schedule read after dispose.</exception>
        /// <exception cref="ConnectionDisconnectedException">
        /// when trying to schedule a read while disconnected.
        /// </exception>
        public void ScheduleRead(int bytes, OnReadCompleteDelegate onReadComplete, object token)
        {
            Verifier.VerifyArgumentIsNotNull(onReadComplete, "onReadComplete");
            // Zero is rejected as well, since a zero-length receive could never complete a
            // message.
            if (bytes <= 0)
            {
                throw new ArgumentException("NO negative bytes", "bytes");
            }

            lock (_lockObject)
            {
                if (!IsAlive)
                {
                    throw new ObjectDisposedException("TcpConnection");
                }

                if (!IsConnected)
                {
                    throw new ConnectionDisconnectedException("Attempt to read while TcpConnection has been disconnected.");
                }
                // Only one read may be outstanding, because there is a single active buffer and a
                // single expected length.
                if (_activeReceiveExpectedMessageLength > 0)
                {
                    throw new InvalidOperationException("Cannot schedule multiple parallel reads.");
                }
                _activeReceiveExpectedMessageLength = bytes;

                // The order of these checks matters: small reads always return to the shared
                // default buffer, even if a larger one was active before.
                if(bytes <= DefaultMessageBufferSize)
                {
                    _defaultReceiveBuffer.Reset();
                    _activeReceiveBuffer = _defaultReceiveBuffer;
                }
                else if (_activeReceiveBuffer != null && bytes < _activeReceiveBuffer.Capacity)
                {
                    _activeReceiveBuffer.Reset();
                }
                else
                {
                    _activeReceiveBuffer = new MessageBuffer(bytes);
                }
                DoScheduleRead(new Tuple<OnReadCompleteDelegate, object>(onReadComplete, token));
            }
        }

        /// <summary>
        /// Write data to the connection.
        /// </summary>
        /// <param name="message">Object containing the bytes to write.</param>
        /// <remarks>
        /// It is the caller's responsibility to forget about this message object. We won't read from it again.
        /// </remarks>
        public void WriteMessage(IMessage message)
        {
            Verifier.VerifyArgumentIsNotNull(message, "message");

            lock (_lockObject)
            {
                if (!IsAlive)
                {
                    throw new ObjectDisposedException("TcpConnection");
                }

                if (!IsConnected)
                {
                    throw new ConnectionDisconnectedException("Attempt to write while TcpConnection has been disconnected.");
                }

                var args = new SocketAsyncEventArgs();
                byte[] src = message.GetRawMessageBytes();
                // Only MessageLength bytes are copied, so the caller may reuse its message object
                // right away, and the raw array may be longer than the message.
                byte[] dst = new byte[message.MessageLength];
                Array.ConstrainedCopy(src, 0, dst, 0, dst.Length);

                args.SetBuffer(dst, 0, dst.Length);
                args.Completed += OnSendDataComplete;

                // A send failure, whether synchronous or not, only closes the connection; nothing
                // is reported back to the caller of WriteMessage.
                if (!_socket.SendAsync(args))
                {
                    // Synchronous callback
                    OnSendDataComplete(null, args);
                }
            }
        }
    }
}
