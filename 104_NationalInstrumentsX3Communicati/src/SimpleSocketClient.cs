/*
 * Sends byte messages to a server on the local loopback port over TCP and routes each reply back
 * to the callback of the request that caused it. Initialize must run before Start or SendMessage,
 * since it creates the outgoing queue. Start connects on a pool thread and, on success, hands the
 * socket and queue to a SocketSendReceiveHelper, which reports each incoming message to
 * ReceiveAction. Requests are tagged with a Guid, their callbacks are kept under that Guid until
 * the reply arrives, and messages tagged Guid.Empty go to the server-message callback.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using NationalInstruments.X3.ClientInterfaces;
using System.ComponentModel.Composition;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using NationalInstruments.X3.Shared;
using X3.Shared;

namespace NationalInstruments.X3.Communication.SocketClient
{
    public delegate void SocketClientCallback(byte[] responseData);

    [Export]
    [PartMetadata("ForRootCatalog", null)]
    public class SimpleSocketClient
    {
        private int _port;
        private Socket _socket;
        private Guid _sharedSecret;
        private SocketClientCallback _serverMessageCallback;
        private SimpleBlockingQueue<Tuple<byte[], Guid>> _messagesToSend;
        /// <summary>
        /// Maps each outgoing request Guid to the callback for its reply; it is locked on itself
        /// because SendMessage and ReceiveAction can run on different threads.
        /// </summary>
        private Dictionary<Guid, SocketClientCallback> _pendingCallbacks = new Dictionary<Guid, SocketClientCallback>();

        public SimpleSocketClient()
        {
        }

        public void Initialize(int port, Guid sharedSecret, SocketClientCallback serverMessageCallback)
        {
            _port = port;
            _sharedSecret = sharedSecret;
            _serverMessageCallback = serverMessageCallback;

            _messagesToSend = new SimpleBlockingQueue<Tuple<byte[], Guid>>();
        }

        public void Start()
        {
            ThreadPool.QueueUserWorkItem(t =>
            {
                // After a Socket object is closed, it can not open a new connection, 
                // instead a new Socket object need to be created
                // See https://social.msdn.microsoft.com/Forums/silverlight/en-US/84edc756-99c5-41d0-92ac-84ef911be65a/how-can-i-reconnect-a-closed-socket?forum=silverlightnetworking
                _socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

                var args = new SocketAsyncEventArgs();
                // The helper travels as the UserToken so ConnectAsyncCompleted can start it with
                // the connected socket.
                args.UserToken = new SocketSendReceiveHelper();
                args.RemoteEndPoint = new IPEndPoint(IPAddress.Loopback, _port);
                args.Completed += ConnectAsyncCompleted;

                if (!_socket.ConnectAsync(args))
                {
                    // Socket may choose to complete synchronously
                    ConnectAsyncCompleted(this, args);
                }
            });
        }

        private void ConnectAsyncCompleted(object sender, SocketAsyncEventArgs e)
        {
            // A refused connection is not handed on: the helper's send loop would spin on the
            // unconnected socket. The requests then stay unanswered.
            if (e.SocketError != SocketError.Success)
            {
                X3Log.DebugLog.WriteLine("Could not connect to the launcher: " + e.SocketError);
                return;
            }

            var socketHelper = (SocketSendReceiveHelper)e.UserToken;
            socketHelper.Start(_socket, _messagesToSend, ReceiveAction, _sharedSecret, false);
        }

        private void ReceiveAction(Guid requestGuid, byte[] response)
        {
            SocketClientCallback pendingCallback = null;
            // Guid.Empty marks a message the server sent on its own rather than a reply, so it
            // goes to the callback given to Initialize.
            if (requestGuid != Guid.Empty)
            {
                var callbacksLock = _pendingCallbacks;
                lock (callbacksLock)
                {
                    pendingCallback = _pendingCallbacks[requestGuid];
                    // Removing the entry means each request Guid is answered from this table at
                    // most once.
                    _pendingCallbacks.Remove(requestGuid);
                }
            }
            else
            {
                pendingCallback = _serverMessageCallback;
            }

            // The callback runs on a pool thread, so a slow handler does not hold up the helper's
            // thread.
            ThreadPool.QueueUserWorkItem(t => pendingCallback(response));
        }

        public void SendMessage(byte[] data, bool isFinalMessage, SocketClientCallback callback)
        {
            var guid = Guid.Empty;

            // The final message always uses the helper's fixed Guid, so a second pending final
            // message replaces the first one's callback.
            if (isFinalMessage)
            {
                guid = SocketSendReceiveHelper.FinalMessageGuid;
            }
            else
            {
                guid = Guid.NewGuid();
            }

            var callbacksLock = _pendingCallbacks;
            lock (callbacksLock)
            {
                _pendingCallbacks[guid] = callback;
            }

            // This only enqueues; the write itself is done by the helper that was given this queue
            // on connect.
            _messagesToSend.Enqueue(new Tuple<byte[], Guid>(data, guid));
        }
    }
}
