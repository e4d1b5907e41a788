/*
 * Manages one client connection to a remote target. Start queues a background connect, optionally
 * tunnelled through an SSH local port forward, and StartReading then schedules a read of the
 * fixed-size open header. Once the owner's active state handler accepts that header, reads chain
 * through callbacks: a 100-byte message header, then an optional tail of the length the header
 * announces, then the next header. Outgoing messages reuse one header and one buffer and are
 * stamped with an incrementing sequence number. Most public methods lock _lockObject, and
 * SetPeerProperties picks the byte order used in both directions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Renci.SshNet;
using Renci.SshNet.Common;
using NationalInstruments.RemoteNativeTarget;
using NationalInstruments.RemoteNativeTarget.DataTypes;
using NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol;
using NationalInstruments.RemoteNativeTarget.SystemModel;
using NationalInstruments.Restricted.RemoteNativeTarget.ConnectionManager;
using NationalInstruments.Restricted.RemoteNativeTarget.Protocol.CurrentGenProtocol;
using NationalInstruments.Restricted.RemoteNativeTarget.EventTracing;

namespace NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol
{
    internal class ProtocolConnection : IDisposable
    {
        public ProtocolConnection(IProtocolStateOwner owner)
        {
            _owner = owner;

            _sshConnectUtility = new SshConnectUtility();
        }

        /// <summary>
        /// Records whether the target is secure even when returning early. Unless a connection
        /// exists or a connect is already pending, it stores a fresh token in _pendingConnect and
        /// runs Connect on a thread-pool thread; a second call while pending queues nothing.
        /// </summary>
        public void Start(IRemoteNativeTargetInformation targetInfo, OnConnectionStateChangedDelegate onConnectionStateChanged)
        {
            lock (_lockObject)
            {
                _isSecure = targetInfo.IsSecure;
                if (_conn != null || _pendingConnect != null)
                 return;

                // A new object per attempt lets Connect tell, by reference comparison, whether
                // Stop or a later Start has replaced this attempt.
                _pendingConnect = new object();
                ThreadPool.QueueUserWorkItem(state => Connect(targetInfo.Addresses, targetInfo, onConnectionStateChanged));
            }
        }

        private void Connect(IEnumerable<string> addressList, IRemoteNativeTargetInformation targetInfo, OnConnectionStateChangedDelegate onConnectionStateChanged)
        {
            object token;
            lock (_lockObject)
            {
                // The token is taken under the lock; if Stop has already cleared it, the attempt
                // is abandoned before any network work.
                token = _pendingConnect;
            }
            if (token == null)
                return;
            try
            {
                int? port = targetInfo.ProtocolPort;
                // In secure mode the SSH helper returns a local port on loopback, so the TCP
                // connection goes to IPAddress.Loopback at that port instead of the target
                // addresses. A null port skips the TCP step; SSH errors have already been reported
                // through the callback.
                if (_isSecure.HasValue && _isSecure.Value)
                {
                    port = _sshConnectUtility.ForwardMessage(targetInfo, addressList, (error) => { _owner.RecordErrorAndChangeToDisconnectedState(error); });
                    addressList = new List<string>() { IPAddress.Loopback.ToString() };
                }
                if (port != null)
                {
                    var conn = TcpConnectionManager.Create(addressList, (int)port, onConnectionStateChanged, null);
                    lock (_lockObject)
                    {
                        // If Stop ran, or another connection was installed while this one was
                        // being created, the new connection is disposed instead of replacing the
                        // current one.
                        if (_pendingConnect != token || _conn != null)
                        {
                            conn.Dispose();
                            return;
                        }
                        _conn = conn;
                    }
                    // The connection is opened after leaving the lock, so other callers are not
                    // blocked during the open.
                    conn.OpenConnection();
                }
            }
            catch (SocketException)
            {
                // Socket and argument failures during creation or open are reported to the owner
                // as a failed TCP connection.
                _owner.RecordErrorAndChangeToDisconnectedState(ProtocolError.TcpConnectionFailed);
            }
            catch (ArgumentException)
            {
                _owner.RecordErrorAndChangeToDisconnectedState(ProtocolError.TcpConnectionFailed);
            }
            finally
            {
                lock (_lockObject)
                {
                    // The pending marker is cleared only if it is still this attempt's token, so a
                    // newer attempt started after Stop keeps its own marker.
                    if (_pendingConnect == token)
                        _pendingConnect = null;
                }
            }
        }

        /// <summary>
        /// Keeps any connection that is already set and marks the session as not secure, so Stop
        /// does not tear down an SSH forward.
        /// </summary>
        internal void Start(IConnection conn)
        {
            lock (_lockObject)
            {
                if (_conn == null)
                    _conn = conn;

                _isSecure = false;
            }
        }

        // Meant for cleaning up a connection after connection has been closed.
        public void Stop()
        {
            lock (_lockObject)
            {
                // Disposing the connection also resets the sequence number and peer processor and
                // OS to Unknown; clearing _pendingConnect below makes any in-flight Connect
                // discard its connection at the token check.
                if (_conn != null)
                {
                    _conn.Dispose();
                    _conn = null;
                    ResetPeerProperties();
                }
                if (_isSecure.HasValue && _isSecure.Value)
                    _sshConnectUtility.StopForward();
                _isSecure = null;
                _pendingConnect = null;
            }
        }

        public TargetProcessor PeerProcessor { get; private set; }

        public TargetOperatingSystem PeerOperatingSystem { get; private set; }

        public void StartReading()
        {
            lock (_lockObject)
            {
                if (_conn != null)
                {
                    try
                    {
                        // The first read is exactly FlattenedSize (76) bytes, handled by
                        // OnHailResponseReceived. A disconnect is rethrown as the protocol-level
                        // exception.
                        _conn.ScheduleRead(OpenHeader.FlattenedSize, OnHailResponseReceived, null);
                    }
                    catch (ConnectionDisconnectedException e)
                    {
                        throw new RemoteNativeTargetProtocolDisconnectedException("The network protocol has been disconnected while trying to read.", e);
                    }
                }
            }
        }

        public void SetPeerProperties(TargetProcessor cpu, TargetOperatingSystem os)
        {
            lock (_lockObject)
            {
                // Resetting the counter makes the next sent message carry sequence number 1. One
                // byte order, derived from the peer's CPU and OS, is applied to both reused
                // headers; until this runs, both use the little-endian order they were built with.
                _sequenceNumber = 0;
                PeerProcessor = cpu;
                PeerOperatingSystem = os;
                ByteOrder byteOrder = LocalDeviceInfo.CalculateByteOrderForDevice(PeerProcessor, PeerOperatingSystem);
                _outgoingMessage.ByteOrder = byteOrder;
                _incomingMessage.ByteOrder = byteOrder;
            }
        }

        private void ResetPeerProperties()
        {
            _sequenceNumber = 0;
            PeerProcessor = TargetProcessor.Unknown;
            PeerOperatingSystem = TargetOperatingSystem.Unknown;
        }

        /// <summary>
        /// The open header bypasses DoSendMessage, so it carries no sequence number and is not
        /// traced.
        /// </summary>
        public void SendOpenMessage(OpenHeader openHeader)
        {
            lock (_lockObject)
            {
                if (_conn != null)
                {
                    _outgoingMessageBuffer.Reset();
                    _outgoingMessageBuffer.WriteOpenHeader(openHeader);
                    try
                    {
                        _conn.WriteMessage(_outgoingMessageBuffer);
                    }
                    catch (ConnectionDisconnectedException e)
                    {
                        throw new RemoteNativeTargetProtocolDisconnectedException("The network protocol has been disconnected while trying to send an open message.", e);
                    }
                }
            }
        }

        public void SendMessage(IMessageWriter message)
        {
            lock (_lockObject)
            {
                // Only IOpCodeBasedMessageWriter writers are accepted; the writer fills the reused
                // _outgoingMessage, which is then sent like any other header.
                var opCodeBasedMessageWriter = message as IOpCodeBasedMessageWriter;
                if (opCodeBasedMessageWriter == null)
                    throw new ArgumentException("invalid writer provided to ProtocolConnection: " + message.GetType());

                _outgoingMessage.Reset();
                opCodeBasedMessageWriter.WriteMessageToHeader(_outgoingMessage);
                DoSendMessage(_outgoingMessage);
            }
        }

        /// <summary>
        /// Sends a caller-owned header, which still gets the next sequence number written into it.
        /// </summary>
        public void SendMessage(MessageHeader message)
        {
            lock (_lockObject)
            {
                DoSendMessage(message);
            }
        }

        public void SendSimpleMessage(OpCode opCode)
        {
            lock (_lockObject)
            {
                _outgoingMessage.Reset();
                _outgoingMessage.OpCode = opCode;
                DoSendMessage(_outgoingMessage);
            }
        }

        /// <summary>
        /// The caller must hold _lockObject. The counter is pre-incremented, so the first message
        /// after a reset carries 1. The buffer only grows: a message needing 300 bytes against a
        /// capacity of 100 gets a new 300-byte buffer that stays for later sends. Tracing follows
        /// only a successful write; with no connection, nothing is sent and the counter does not
        /// move.
        /// </summary>
        private void DoSendMessage(MessageHeader message)
        {
            if (_conn != null)
            {
                message.SequenceNumber = ++_sequenceNumber;
                if (_outgoingMessageBuffer.Capacity < message.TotalMessageLengthIncludingTail)
                {
                    _outgoingMessageBuffer = new MessageBuffer(message.TotalMessageLengthIncludingTail);
                }
                _outgoingMessageBuffer.Reset();
                message.SerializeHeaderAndTail(_outgoingMessageBuffer);

                try
                {
                    _conn.WriteMessage(_outgoingMessageBuffer);
                }
                catch (ConnectionDisconnectedException e)
                {
                    throw new RemoteNativeTargetProtocolDisconnectedException("The network protocol has been disconnected when trying to send message.", e);
                }
                RemoteNativeTargetEventSource.Log.SendRTProtocolMessage(message);
            }
        }

        private void OnNetworkTrafficReceived()
        {
            // Any received data notifies the active state handler and clears the unresponsive
            // flag.
            _owner.ActiveStateHandler.OnNetworkTrafficReceived();
            _owner.ConnectionIsUnresponsive = false;
        }

        private ReadCompleteResponse OnHailResponseReceived(IConnection conn, IMessageDeserializer message, object token)
        {
            // A read of any size other than 76 bytes is an internal error that disconnects and
            // schedules no further read. If the state handler rejects the header, reading also
            // stops.
            if (message.UnreadData != OpenHeader.FlattenedSize)
            {
                _owner.RecordErrorAndChangeToDisconnectedState(ProtocolError.InternalError);
                return ReadCompleteResponse.NoAction();
            }

            var openHeader = message.ReadOpenHeader();
            if (_owner.ActiveStateHandler.OnOpenHeaderReceived(openHeader))
            {
                return GetReadNewMessageResponse();
            }
            return ReadCompleteResponse.NoAction();
        }

        private ReadCompleteResponse OnNewMessageReceived(IConnection conn, IMessageDeserializer message, object token)
        {
            // Message headers are a fixed 100 bytes. A non-zero tail length schedules a read of
            // exactly that many bytes for OnMessageTailReceived; a header without a tail is
            // dispatched at once and the next header read is scheduled.
            if (message.UnreadData != 100)
            {
                _owner.RecordErrorAndChangeToDisconnectedState(ProtocolError.InternalError);
                return ReadCompleteResponse.NoAction();
            }

            OnNetworkTrafficReceived();
            // _incomingMessage is reused, so its contents stay valid only until the next header is
            // deserialized.
            _incomingMessage.DeserializeHeader(message);

            if (_incomingMessage.TailMessageLength > 0)
            {
                return ReadCompleteResponse.ReadAgain(
                                            (int)_incomingMessage.TailMessageLength,
                                            OnMessageTailReceived,
                                            null);
            }
            _owner.ActiveStateHandler.OnMessageReceived(_incomingMessage);
            return GetReadNewMessageResponse();
        }

        private ReadCompleteResponse OnMessageTailReceived(IConnection conn, IMessageDeserializer message, object token)
        {
            // The tail read must match the length the header announced, for example 24 announced
            // bytes need a 24-byte read.
            if (message.UnreadData != _incomingMessage.TailMessageLength)
            {
                _owner.RecordErrorAndChangeToDisconnectedState(ProtocolError.InternalError);
                return ReadCompleteResponse.NoAction();
            }
            OnNetworkTrafficReceived();

            // The tail bytes are copied into the header's tail storage before dispatch, so the
            // handler sees header and tail together.
            _incomingMessage.GetTailMessageSerializer().CopyFromAnotherBuffer(message);
            try
            {
                _owner.ActiveStateHandler.OnMessageReceived(_incomingMessage);
            }
            catch (OperationCanceledException)
            {
                // Cancellation raised by the handler closes the connection instead of scheduling
                // another read.
                return ReadCompleteResponse.CloseConnection();
            }
            
            return GetReadNewMessageResponse();
        }

        private ReadCompleteResponse GetReadNewMessageResponse()
        {
            // Every new message starts with a 100-byte header read routed back to
            // OnNewMessageReceived.
            return ReadCompleteResponse.ReadAgain(100, OnNewMessageReceived, null);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Disposes the SSH helper and any connection once; later calls do nothing. This path
            // does not take _lockObject.
            if (!_disposedValue)
            {
                if (disposing)
                {
                    _sshConnectUtility.Dispose();

                    if (_conn != null)
                    {
                         _conn.Dispose();
                    }
                }

                _disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }

        private readonly Object _lockObject = new Object();

        // The owner.
        private readonly IProtocolStateOwner _owner;

        // The connection
        private IConnection _conn;

        // The sequence number is incremented before each message is sent.
        private uint _sequenceNumber;

        // This object represents incoming messages.
        // too small to be worth pooling, can be expected to be consistently reused.
        private readonly MessageHeader _incomingMessage = new MessageHeader(ByteOrder.LittleEndian);

        // this object represents outgoing messages.
        // this message and buffer is intentionally allocated once and reused on every call.
        private readonly MessageHeader _outgoingMessage = new MessageHeader(ByteOrder.LittleEndian);
        // We allocate our outgoing buffer as 100 bytes to match the size of incoming messages. This allows us to
        // reuse the buffer between outgoing messages and incoming messages with the same tail length.
        private MessageBuffer _outgoingMessageBuffer = new MessageBuffer(100);

        private readonly SshConnectUtility _sshConnectUtility;
        /// <summary>
        /// Null when no session is active; Start sets it and Stop clears it.
        /// </summary>
        private bool? _isSecure;
        /// <summary>
        /// Token of the in-flight connect attempt, or null when none is pending.
        /// </summary>
        private object _pendingConnect;
        private bool _disposedValue;

        /// <summary>
        /// Holds at most one SSH client and one local port forward at a time; ForwardMessage
        /// replaces any previous pair.
        /// </summary>
        private class SshConnectUtility : IDisposable
        {
            /// <summary>
            /// Connects over SSH to the first target address with password credentials and forwards
            /// a loopback port, assigned when the forward starts, to ProtocolPort on that address.
            /// Errors are reported rather than thrown: a socket failure maps to
            /// TcpConnectionFailed, an authentication failure to AuthenticationDenied and an SSH
            /// connection failure to IPDenied, after which the method returns null. On success it
            /// returns the bound local port.
            /// </summary>
            public int? ForwardMessage(IRemoteNativeTargetInformation targetInfo, IEnumerable<string> targetAddresses, Action<ProtocolError> reportError)
            {
                StopForward();
                PasswordConnectionInfo connInfo = new PasswordConnectionInfo(targetAddresses.First(), targetInfo.UserName, targetInfo.Password);
                _sshClient = new SshClient(connInfo);
                _forwardedPort = new ForwardedPortLocal(IPAddress.Loopback.ToString(), targetAddresses.First(), (uint)targetInfo.ProtocolPort);

                try
                {
                    _sshClient.Connect();
                }
                catch (SocketException)
                {
                    reportError(ProtocolError.TcpConnectionFailed);
                }
                catch (SshAuthenticationException)
                {
                    reportError(ProtocolError.AuthenticationDenied);
                }
                catch (SshConnectionException)
                {
                    reportError(ProtocolError.IPDenied);
                }

                if (_sshClient.IsConnected)
                {
                    _sshClient.AddForwardedPort(_forwardedPort);
                    _forwardedPort.Start();
                    return (int)_forwardedPort.BoundPort;
                }
                return null;
            }

            /// <summary>
            /// Stops and disposes the forward before disconnecting the client, and skips whichever
            /// is null, so repeated calls do nothing further.
            /// </summary>
            public void StopForward()
            {
                if (_forwardedPort != null)
                {
                    if (_forwardedPort.IsStarted)
                        _forwardedPort.Stop();
                    _forwardedPort.Dispose();
                    _forwardedPort = null;
                }

                if (_sshClient != null)
                {
                    if (_sshClient.IsConnected)
                        _sshClient.Disconnect();
                    _sshClient.Dispose();
                    _sshClient = null;
                }
            }
            protected virtual void Dispose(bool disposing)
            {
                // Disposes whatever forward and client remain, once.
                if (!_disposedValue)
                {
                    if (disposing)
                    {
                        if (_forwardedPort != null)
                            _forwardedPort.Dispose();

                        if (_sshClient != null)
                            _sshClient.Dispose();
                    }
                    _disposedValue = true;
                }
            }

            public void Dispose()
            {
                Dispose(true);
            }

            private SshClient _sshClient;
            private ForwardedPortLocal _forwardedPort;
            private bool _disposedValue;
        }
    }
}
