/*
 * Listens for inbound TCP connections on one IPv4 address and port and hands each accepted socket
 * to a ConnectionManager as a new PeerHandler. StartListening binds a non-blocking socket and
 * starts an asynchronous accept. OnIncomingConnection completes that accept and starts the next
 * one, forming a chain that ends when the listening socket is closed. Access to the listening
 * socket and the manager reference is guarded by the manager's reactor mutex.
 */
using System;
using System.Net;
using System.Net.Sockets;
using NationalInstruments.NetworkCommunication.LogosXT.DSC.OSDependencies;
using NationalInstruments.NetworkCommunication.LogosXT.DSC;

namespace NationalInstruments.NetworkCommunication.LogosXT.Internal
{
    internal class Acceptor : IDisposable
    {
        ConnectionManager _mgr;
        Socket _socket;
        CriticalSection _mutex;

        internal Acceptor(ConnectionManager mgr)
        {
            _mgr = mgr;
            _socket = null;
            // The mutex comes from the manager, so the acceptor serializes with other work guarded
            // by the same reactor mutex. It stays usable after Dispose clears _mgr.
            _mutex = _mgr.ReactorMutex;
        }

        public void Dispose()
        {
            using (new CriticalSection.Guard(_mutex))
            {
                // Once the manager is cleared, an accept that completes later closes its new
                // socket instead of registering it.
                _mgr = null;
                InternalStopListening();
                GC.SuppressFinalize(this);
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Exceptions are logged; Policy is to not accept exceptions from callbacks and not to leak exceptions into C# worker threads")]
        internal bool StartListening(IPAddress addressToListenOn, Int32 portToListenOn)
        {
            using (new CriticalSection.Guard(_mutex))
            {
                // Each acceptor has at most one listening socket. A second call logs an error and
                // returns false, leaving the first socket as it was.
                if (null == _socket)
                {
                    try
                    {
                        _socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, System.Net.Sockets.ProtocolType.Tcp);
                        _socket.Blocking = false;
                        _socket.Bind(new IPEndPoint(addressToListenOn, portToListenOn));
                        // Up to 32 pending connections may queue before being accepted.
                        _socket.Listen(32);

                        //
                        // Process incoming connections asynchronously
                        //
                        _socket.BeginAccept(new AsyncCallback(OnIncomingConnection), null);

                        // Success
                        return true;
                    }
                    catch (Exception)
                    {
                        // On any failure the partly set up socket is closed and cleared, so a
                        // later StartListening can try again.
                        if (null != _socket)
                        {
                            _socket.Close();
                            _socket = null;
                        }
                        return false;
                    }
                }
                TraceTags.Error("Acceptor.StartListening", "attempt to listen on multiple sockets");
                return false;
            }
        }

        internal void StopListening()
        {
            using (new CriticalSection.Guard(_mutex))
            {
                InternalStopListening();
            }
        }

        void InternalStopListening()
        {
            if (null != _socket)
            {
                _socket.Close();
                _socket = null;
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Exceptions are logged; Policy is to not accept exceptions from callbacks and not to leak exceptions into C# worker threads")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification="_mgr takes ownership of the PeerHandler")]
        void OnIncomingConnection(IAsyncResult result)
        {
            try
            {
                Socket newSocket = null;
                ConnectionManager mgr = null;
                using (new CriticalSection.Guard(_mutex))
                {
                    if (null != _socket)
                    {
                        // EndAccept runs only while the listening socket is open. After
                        // StopListening or Dispose, the callback also skips starting another
                        // accept.
                        newSocket = _socket.EndAccept(result);
                        mgr = _mgr;
                    }
                }

                if (null != newSocket)
                {
                    if (null != mgr)
                    {
                        // The PeerHandler is created outside the guarded section, using the local
                        // copy of the manager, which takes ownership of it.
                        mgr.RegisterInboundPeerHandler(new PeerHandler(newSocket, mgr));

                    }
                    else
                    {
                        newSocket.Close();
                    }
                }

                using (new CriticalSection.Guard(_mutex))
                {
                    if (null != _socket)
                    {
                        // Starting the next accept only after the current one is handled keeps one
                        // accept outstanding at a time.
                        _socket.BeginAccept(new AsyncCallback(OnIncomingConnection), null);
                    }
                }
            }
            catch (Exception)
            {
                // Any exception, such as EndAccept failing on a socket closed meanwhile, is logged
                // here. No new BeginAccept is issued, so the accept chain stops.
                TraceTags.Error("Acceptor.HandleIncomingConnection", "Accept returned error");
            }
        }
    }
}
