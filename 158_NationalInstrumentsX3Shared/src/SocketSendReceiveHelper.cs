using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using X3.Shared;

namespace NationalInstruments.X3.Shared
{
    /// <summary>
    /// Utility class to send and receive over launcher communication sockets. Fully understands the
    /// socket protocols.
    /// </summary>
    public class SocketSendReceiveHelper
    {
        private const int SuspiciousSizeThreshold = 1000000;

        private static readonly Guid _magicGuid = new Guid("{A36C0AC3-BFC7-43D3-928E-52F15C53F345}");
        public static Guid MagicGuid { get {return _magicGuid;} }

        private static readonly Guid _finalMessageGuid = new Guid("{60E3F689-547D-4386-965B-CD420AD347BD}");
        public static Guid FinalMessageGuid { get { return _finalMessageGuid; } }

        private EventWaitHandle _dataReceived = new AutoResetEvent(false);
        private EventWaitHandle _dataSent = new AutoResetEvent(false);
        private SocketAsyncEventArgs _receivingSocketAsyncEventArgs = new SocketAsyncEventArgs();
        private SocketAsyncEventArgs _sendingSocketAsyncEventArgs = new SocketAsyncEventArgs();
        private Socket _socket;
        private Action<Guid, byte[]> _receiveAction;
        private SimpleBlockingQueue<Tuple<byte[], Guid>> _messagesToSend;

        // Atomically changed field
        private object _stopLock = new object();
        private bool _stopped;

        // Constructor
        public SocketSendReceiveHelper()
        {
            _receivingSocketAsyncEventArgs.Completed += ReceiveAsyncCompleted;
            _sendingSocketAsyncEventArgs.Completed += SendAsyncCompleted;
        }

        /// <summary>
        /// Indicates whether or not we are done sending and receiving over the socket. Thread-safe.
        /// </summary>
        private bool Stopped
        {
            get
            {
                lock (_stopLock)
                {
                    return _stopped;
                }
            }
            set
            {
                lock (_stopLock)
                {
                    _stopped = value;
                }
            }
        }

        /// <summary>
        /// Starts a SocketMessager. First step is to pass a shared secret to the other
        /// endpoint. Passes shared secret. If shared secret doesn't match, connection is broken.
        /// Protocol description: (sockets sent on localhost, so endianness doesn't matter)
        /// UInt128 SharedSecret singular instance at beginning of communication.
        /// Then, an indefinitely long number of instances of:
        ///     UInt128 MagicCookie +
        ///     UInt128 MessageId +
        ///     UInt32 PayloadLength +
        /// PayloadLength bytes for message payload.
        /// 
        /// Sends messages by appending <paramref name="messagesToSend"/>.
        /// Receives messages by calling <paramref name="receiveAction"/>.
        /// </summary>
        /// <param name="socket">Connected socket.</param>
        /// <param name="messagesToSend">Queue of messages to send.</param>
        /// <param name="receiveAction">Action to call for received messages.</param>
        /// <param name="sharedSecret">Shared secret to verify handshake.</param>
        /// <param name="server">Whether or not we are playing server for this socket. If true, we will verify the secret instead of sending it at init.</param>
        public void Start(Socket socket, SimpleBlockingQueue<Tuple<byte[], Guid>> messagesToSend, Action<Guid, byte[]> receiveAction, Guid sharedSecret, bool server)
        {
            // As we are using a blocking SimpleBlockingQueue class to pass messages, we can spin up 
            // two blocking threads to send or receive on the socket until communication ends.

            ThreadPool.QueueUserWorkItem(_ =>
            {
                // Assign local stuff.
                _socket = socket;
                _messagesToSend = messagesToSend;
                _receiveAction = receiveAction;

                // Pass shared secret. The first client to pass the secret claims its message queue.
                // Only the receiveAction passed by the first client will receive messages.
                if (server)
                {
                    var secretReceived = new byte[16];
                    ReadIntoBuffer(secretReceived, secretReceived.Length);
                    var secretReceivedGuid = new Guid(secretReceived);
                    if (secretReceivedGuid != sharedSecret)
                    {
                        X3Log.DebugLog.WriteLine("Client didn't know shared secret");
                        _socket.Close();
                        return;
                    }
                }
                else
                {
                    SendBytes(sharedSecret.ToByteArray());
                }

                if (!_messagesToSend.Claim())
                {
                    X3Log.DebugLog.WriteLine("Somebody else already claimed message queue.");
                    _socket.Close();
                    return;
                }
                X3Log.DebugLog.WriteLine("Message queue successfully claimed.");

                // Start message loops
                var sendThread = new Thread(SendLoop)
                {
                    Name = "Socket SendLoop",
                    IsBackground = true
                };
                sendThread.Start();

                var receiveThread = new Thread(ReceiveLoop)
                {
                    Name = "Socket ReceiveLoop",
                    IsBackground = true
                };
                receiveThread.Start();
            });
        }

        private void ReadIntoBuffer(byte[] buffer, int bytesToRead)
        {
            _receivingSocketAsyncEventArgs.SetBuffer(buffer, 0, bytesToRead);
            var bytesLeftToRead = bytesToRead;
            while (bytesLeftToRead > 0)
            {
                _receivingSocketAsyncEventArgs.SetBuffer(bytesToRead - bytesLeftToRead, bytesLeftToRead);
                if (!_socket.ReceiveAsync(_receivingSocketAsyncEventArgs))
                {
                    ReceiveAsyncCompleted(this, _receivingSocketAsyncEventArgs);
                }
                _dataReceived.WaitOne();

                if (_receivingSocketAsyncEventArgs.SocketError != SocketError.Success || _receivingSocketAsyncEventArgs.BytesTransferred == 0)
                {
                    Stopped = true;
                    return;
                }

                bytesLeftToRead -= _receivingSocketAsyncEventArgs.BytesTransferred;
            }
        }

        private void ReceiveAsyncCompleted(object sender, SocketAsyncEventArgs e)
        {
            _dataReceived.Set();
        }

        private void ReceiveLoop()
        {
            var initialBuffer = new byte[36];
            var messageDataBuffer = new byte[1024];
            while (!Stopped)
            {
                // This blocks the receive thread until there's a complete message in the port
                // waiting to be received.
                ReadIntoBuffer(initialBuffer, initialBuffer.Length);
                if (Stopped)
                {
                    break;
                }

                // Received guaranteed to be 36 bytes at this point (unless we somehow get out of sync
                // with the EV3 socket communication, which would be bad)

                var magicGuid = new Guid(initialBuffer.Take(16).ToArray());
                if (magicGuid != MagicGuid)
                {
                    throw new InvalidOperationException(
                        "Launcher communication system corrupted - MagicGuid does not match: " + magicGuid);
                }

                var idGuid = new Guid(initialBuffer.Skip(16).Take(16).ToArray());

                // C# is a little endian system, and network order is big endian, so swap the bytes around.
                var payloadLength = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(initialBuffer.Skip(32).ToArray(), 0));
                if (payloadLength > SuspiciousSizeThreshold)
                {
                    X3Log.DebugLog.WriteLine("Receiving lots of bytes over launcher socket communication: " + payloadLength);
                }

                // Read the payload
                var payloadData = messageDataBuffer;
                if (payloadData.Length < payloadLength)
                {
                    payloadData = new byte[payloadLength];
                }
                ReadIntoBuffer(payloadData, payloadLength);
                if (Stopped)
                {
                    break;
                }

                // Create a copy of the array that has the exact correct size
                var exactlySizedPayloadData = new byte[payloadLength];
                Array.Copy(payloadData, exactlySizedPayloadData, payloadLength);

                // Close down connection on final message
                if (idGuid == FinalMessageGuid)
                {
                    Stopped = true;
                }

                // Invoke
                _receiveAction(idGuid, exactlySizedPayloadData);
            }
        }

        private void SendBytes(byte[] bytesToSend)
        {
            if (bytesToSend.Length > SuspiciousSizeThreshold)
            {
                X3Log.DebugLog.WriteLine("Sending lots of bytes over launcher socket communication: " + bytesToSend.Length);
            }

            int numberOfBytesLeftToSend = bytesToSend.Length;

            while (numberOfBytesLeftToSend > 0)
            {
                int offsetToSend = bytesToSend.Length - numberOfBytesLeftToSend;
                _sendingSocketAsyncEventArgs.SetBuffer(bytesToSend, offsetToSend, bytesToSend.Length - offsetToSend);
                if (!_socket.SendAsync(_sendingSocketAsyncEventArgs))
                {
                    SendAsyncCompleted(this, _sendingSocketAsyncEventArgs);
                }
                _dataSent.WaitOne();
                if (_sendingSocketAsyncEventArgs.SocketError != SocketError.Success || _sendingSocketAsyncEventArgs.BytesTransferred == 0)
                {
                    Stopped = true;
                    return;
                }
                numberOfBytesLeftToSend -= _sendingSocketAsyncEventArgs.BytesTransferred;
            }
        }

        private void SendAsyncCompleted(object sender, SocketAsyncEventArgs e)
        {
            _dataSent.Set();
        }

        private void SendLoop()
        {
            while (!Stopped)
            {
                var selectedMessage = _messagesToSend.Dequeue();
                if (Stopped)
                {
                    break;
                }

                // Assemble bytestream for sending:
                // UInt128 magic cookie +
                // UInt128 Message GUID +
                // UInt32 Payload Length +
                // byte[] payload
                var magicGuid = MagicGuid;
                var byteSendBuffer = magicGuid.ToByteArray().Concat(selectedMessage.Item2.ToByteArray()).Concat(BitConverter.GetBytes(IPAddress.HostToNetworkOrder(selectedMessage.Item1.Length))).ToArray();

                // Send the buffer
                SendBytes(byteSendBuffer);

                // Send the payload of the current message
                SendBytes(selectedMessage.Item1);   // must be sent even if empty. Mobile needs the bytes read off the socket even if they are empty.

                // Last message detection
                if (selectedMessage.Item2 == FinalMessageGuid)
                {
                    Stopped = true;
                }
            }
        }
    }
}
