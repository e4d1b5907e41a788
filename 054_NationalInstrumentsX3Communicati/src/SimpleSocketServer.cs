/*
 * Listens on a loopback TCP port and accepts connections in a loop on a thread-pool thread,
 * passing each accepted socket to a SocketSendReceiveHelper together with the shared outgoing
 * queue and the shared secret. Each incoming request goes to the supplied message function on the
 * thread pool, and any non-null reply is queued tagged with that request's Guid. Server-initiated
 * messages are queued with Guid.Empty instead. The accept loop ends once the queue reports
 * Claimed, and nothing is accepted until Start is called.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics.CodeAnalysis;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using NationalInstruments.X3.Shared;
using X3.Shared;

namespace NationalInstruments.X3.Communication.SocketServer
{
    [SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable", Justification = "Lives forever")]
    public class SimpleSocketServer
    {
        private readonly int _port;
        /// <summary>
        /// Set when an accept attempt finishes, whether it succeeded or failed, so the loop posts
        /// only one AcceptAsync at a time.
        /// </summary>
        private readonly AutoResetEvent _connectionAccepted = new AutoResetEvent(false);
        /// <summary>
        /// Overwritten by each new connection, so it holds only the latest accepted socket.
        /// </summary>
        private Socket _acceptSocket;
        private readonly SimpleBlockingQueue<Tuple<byte[], Guid>> _messagesToSend;
        private readonly Guid _sharedSecret;
        private readonly Func<byte[], byte[]> _messageAction;

        public SimpleSocketServer(int port, Guid sharedSecret, Func<byte[], byte[]> messageAction)
        {
            _port = port;
            _sharedSecret = sharedSecret;
            _messageAction = messageAction;
            _messagesToSend = new SimpleBlockingQueue<Tuple<byte[], Guid>>();
        }

        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification = "It is")]
        public void Start()
        {
            var sock = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            sock.Bind(new IPEndPoint(IPAddress.Loopback, _port));
            sock.Listen(10);

            // spin up an acceptor that runs in a loop and hands each accepted socket to a send/receive helper
            // this way the client can connect repeatedly, and also it's not a problem if a socket is abandoned
            System.Threading.ThreadPool.QueueUserWorkItem(delegate
            {
                while (!_messagesToSend.Claimed)
                {
                    var args = new SocketAsyncEventArgs();
                    args.Completed += AcceptAsyncCompleted;
                    args.UserToken = new SocketSendReceiveHelper();
                    // A false return means the accept completed synchronously and Completed will
                    // not be raised, so the handler is called directly.
                    if (!sock.AcceptAsync(args))
                    {
                        AcceptAsyncCompleted(this, args);
                    }
                    _connectionAccepted.WaitOne();
                }
            });
        }

        private void AcceptAsyncCompleted(object sender, SocketAsyncEventArgs e)
        {
            // Once the queue is claimed, this returns before any socket handling.
            if (_messagesToSend.Claimed)
            {
                return;
            }
            if (e.SocketError != SocketError.Success)
            {
                if (e.AcceptSocket != null)
                {
                    e.AcceptSocket.Close();
                }
                e.Dispose();
                // Signalling even on failure lets the loop post a fresh accept.
                _connectionAccepted.Set();
                return;
            }
            _acceptSocket = e.AcceptSocket;
            var helper = (SocketSendReceiveHelper)e.UserToken;
            e.Dispose();
            helper.Start(_acceptSocket, _messagesToSend, ReceiveAction, _sharedSecret, true);
            _connectionAccepted.Set();
        }

        private void ReceiveAction(Guid requestGuid, byte[] request)
        {
            // The reply is computed on the thread pool, so ReceiveAction returns immediately to
            // the helper.
            System.Threading.ThreadPool.QueueUserWorkItem(state =>
            {
                var o = _messageAction(request);
                if (o != null)
                {
                    SendMessage(o, requestGuid);
                }
            });

        }

        private void SendMessage(byte[] data, Guid requestGuid)
        {
            _messagesToSend.Enqueue(new Tuple<byte[], Guid>(data, requestGuid));
        }
        public void SendServerMessage(byte[] data)
        {
            // Guid.Empty marks the message as not being a reply to any request.
            _messagesToSend.Enqueue(new Tuple<byte[], Guid>(data, Guid.Empty));
        }
    }
}
