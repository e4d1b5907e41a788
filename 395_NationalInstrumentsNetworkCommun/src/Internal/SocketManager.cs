/*
 * Keeps one connection's table of LogosXTSocket objects, keyed by a 16-bit ID. It creates outbound
 * and inbound sockets, routes incoming messages to a socket by their destination handle, and
 * passes connection state changes on to each socket. Table access goes through a mutex borrowed
 * from the connection's manager, so anything else holding that lock shares it. Shutdown happens in
 * steps: ShutdownAllSockets sets the flag and calls Shutdown on each socket. RemoveSocket moves an
 * entry into a pending count, and SocketDone drains that count. When both the count and the table
 * are empty, AllSocketsClosed is posted to the connection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.NetworkCommunication.LogosXT.DSC;
using NationalInstruments.NetworkCommunication.LogosXT.DSC.OSDependencies;
using NationalInstruments.X3.Shared;

namespace NationalInstruments.NetworkCommunication.LogosXT.Internal
{
    internal class SocketManager : IDisposable
    {
        Connection _connection;
        /// <summary>
        /// Counter for socket IDs, starting at 1001. It is an int but is cast to ushort when used,
        /// so it wraps after 65535.
        /// </summary>
        int _nextSocketID;
        IDictionary<ushort, LogosXTSocket> _sockets;
        /// <summary>
        /// Counts sockets taken out of _sockets whose SocketDone has not arrived yet; together with
        /// an empty table, it decides when AllSocketsClosed is posted.
        /// </summary>
        int _shuttingDownSockets;
        /// <summary>
        /// Borrowed from the connection's manager rather than created here, and this class never
        /// disposes it.
        /// </summary>
        CriticalSection _mutex;
        /// <summary>
        /// Set by ShutdownAllSockets and never cleared; after that, CreateOutboundSocket,
        /// CreateInboundSocket and AddSocket all throw ShutdownInProgressException.
        /// </summary>
        bool _shuttingDown;

        internal bool IsShuttingDown { get { return _shuttingDown; } }
        internal CriticalSection Mutex { get { return _mutex; } }
        internal ServiceRegistry ServiceRegistry { get { return _connection.Manager.ServiceRegistry; } }

        internal SocketManager(Connection connection)
        {
            _connection = connection;
            _nextSocketID = 1001;
            _sockets = new Dictionary<ushort, LogosXTSocket>();
            _shuttingDownSockets = 0;
            _mutex = _connection.Manager.SocketManagerMutex;
            _shuttingDown = false;
        }

        public void Dispose()
        {
            //It is possible that on program exit we are in a state where the mutex is
            //owned and cannot be acquired. Shouldn't happen if we are careful.
            ShutdownAllSockets();
            // Polls every 100 ms until the table is empty or the runtime starts shutting down, and
            // logs on every tenth pass, about once a second; nothing else ends the wait.
            int cycle = 0;
            while (!MapIsEmpty() && !Environment.HasShutdownStarted)
            {
                if (cycle%10 == 0)
                {
                    X3Log.DebugLog.WriteLine("Stuck in SocketManager.Dispose");
                    TraceTags.Log(TraceTags.StartupInfo, "SocketManager.Dispose",
                                  "Shutting down, but waiting on sockets to be released...");
                }
                cycle++;
                Thread.Sleep(100);
            }
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Tries at most 65535 candidates, rejects 0, 65535 and any ID already in the table, and
        /// returns null if none fits. Example: with the counter at 65535 the cast gives 65535,
        /// which is rejected; 65536 casts to 0, also rejected; 65537 gives 1, which is taken if
        /// free. It reads _sockets without locking, and its callers here hold _mutex.
        /// </summary>
        internal LogosXTSocket NewSocket(byte clientProtocolVersion, bool isInbound)
        {
            bool gotIt = false;
            ushort gotIDNum = 0;
            for (ushort tries = 0; tries < ushort.MaxValue; tries++)
            {
                gotIDNum = GenerateSocketID();
                if (gotIDNum != 0 && ushort.MaxValue != gotIDNum && !_sockets.ContainsKey(gotIDNum))
                {
                    gotIt = true;
                    break;
                }
            }
            LogosXTSocket newSocket = null;
            if (gotIt)
            {
                TraceTags.Log(TraceTags.SocketManagerInfo, "SocketManager.NewSocket",
                              "Creating new socket with ID={0}", gotIDNum);
                newSocket = new LogosXTSocket(_connection, gotIDNum, clientProtocolVersion, isInbound);
            }
            return newSocket;
        }

        /// <summary>
        /// Builds the socket under _mutex. If the peer connection is already up it sends
        /// ServiceConnect at once; otherwise it sets the socket to the awaiting-connection state.
        /// </summary>
        internal LogosXTSocket CreateOutboundSocket(bool isConnectedToPeer, ServiceInfo service, byte clientProtocolVersion,
            OnReceiveCallback recvCallback, OnStatusChangeCallback statusCallback)
        {
            LogosXTSocket newSocket = null;
            using (CriticalSection.Guard guard = new CriticalSection.Guard(_mutex))
            {
                if (_shuttingDown)
                {
                    throw new ShutdownInProgressException();
                }
                newSocket = NewSocket(clientProtocolVersion, false);
                try
                {
                    newSocket.SetCallbacks(recvCallback, statusCallback);
                    newSocket.ServiceInfo = service;
                    if (isConnectedToPeer)
                    {
                        //Peer connector already picked a service that they are going to support, now we have to dig up
                        //the port number for it and make the actual connection.
                        TraceTags.Log(TraceTags.SocketManagerInfo, "SocketManager.CreateOutboundSocket",
                                      "Ready to begin our 'connect-to-service' state machine");
                        newSocket.SendServiceConnect();
                    }
                    else
                    {
                        TraceTags.Log(TraceTags.SocketManagerInfo, "SocketManager.CreateOutboundSocket",
                                      "Gonna have to wait for the connection to become established");
                        newSocket.SetStateAwaitingConnectionUp();
                    }
                    // The socket enters the table only after that first step succeeds. On any
                    // exception the catch disposes it and rethrows, so a failed socket never stays
                    // in the table.
                    _sockets.Add(newSocket.ID, newSocket);
                }
                catch (Exception e)
                {
                    TraceTags.UnhandledException("SocketManager.CreateOutboundSocket", e);
                    newSocket.Dispose();
                    throw;
                }
            }
            return newSocket;
        }

        /// <summary>
        /// Unlike the outbound path, this does not put the new socket into the table; in this class
        /// only AddSocket does that.
        /// </summary>
        internal LogosXTSocket CreateInboundSocket(ushort peerSocketID, byte clientProtocolVersion, string fullServiceName)
        {
            using (CriticalSection.Guard guard = new CriticalSection.Guard(_mutex))
            {
                if (_shuttingDown)
                {
                    throw new ShutdownInProgressException();
                }
                LogosXTSocket newSocket = NewSocket(clientProtocolVersion, true);
                try
                {
                    newSocket.PeerID = peerSocketID;
                    newSocket.TargetService = fullServiceName;
                    return newSocket;
                }
                catch (Exception e)
                {
                    TraceTags.UnhandledException("SocketManager.CreateInboundSocket", e);
                    newSocket.Dispose();
                    throw;
                }
            }
        }

        internal void AddSocket(LogosXTSocket newSocket)
        {
            if (_shuttingDown)
            {
                throw new ShutdownInProgressException();
            }
            using (CriticalSection.Guard guard = new CriticalSection.Guard(_mutex))
            {
                // Dictionary.Add throws ArgumentException if the ID is already present.
                _sockets.Add(newSocket.ID, newSocket);
            }
        }

        internal void RemoveSocket(ushort socketID)
        {
            // Each removal adds one to the pending count, so SocketDone must follow once for each
            // removed socket before AllSocketsClosed can fire.
            _sockets.Remove(socketID);
            _shuttingDownSockets++;
        }

        internal void SocketDone()
        {
            _shuttingDownSockets--;
            // Example: two sockets removed and none left in the table give a count of 2. The first
            // SocketDone leaves 1; the second reaches 0 and posts the event.
            if (_shuttingDownSockets == 0 && _sockets.Count == 0)
            {
                _connection.PostEvent("SocketManager.SocketDone", EventTypes.AllSocketsClosed);
            }
        }

        internal void DispatchMessage(LogosXTMessage msg)
        {
            TraceTags.Log(TraceTags.SocketManagerInfo, "SocketManager.DispatchMessage",
                          "Dispatching msg to socket, t={0}, len={1}\n", msg.Type, msg.BodyLen);
            // An unknown or shutting-down destination ID yields a lock whose Socket is null, and
            // the message is dropped.
            using (CallbackLock socketLock = FindSocketByID(msg.DestConnectionHandle))
            {
                if (socketLock.Socket != null)
                {
                    socketLock.Socket.DispatchMessage(msg);
                }
            }
        }

        internal void ConnectionStateChange(ConnectionStates newConnState)
        {
            using (CriticalSection.Guard guard = new CriticalSection.Guard(_mutex))
            {
                foreach (LogosXTSocket sock in _sockets.Values)
                {
                    // Each socket's handler runs while _mutex is held; sockets already shutting
                    // down get no state change.
                    if (!sock.ShuttingDown)
                    {
                        sock.ConnectionStateChange(newConnState);
                    }
                }
            }
        }

        internal CallbackLock FindSocketByID(ushort socketID)
        {
            // A CallbackLock comes back even when nothing matches, assigned only for a live
            // socket; callers dispose it through using, as DispatchMessage does.
            CallbackLock matchingSocket = new CallbackLock();
            using (CriticalSection.Guard guard = new CriticalSection.Guard(_mutex))
            {
                LogosXTSocket sock = null;
                if (_sockets.TryGetValue(socketID, out sock))
                {
                    if (!sock.ShuttingDown)
                    {
                        matchingSocket.Assign(sock);
                    }
                }
            }
            return matchingSocket;
        }

        internal void InitiateShutdown()
        {
            TraceTags.Log(TraceTags.SocketManagerInfo, "SocketManager.InitiateShutdown",
                        "Initiating shutdown on all sockets for connection {0}", _connection.ID);
            int socketsToBeClosed = ShutdownAllSockets();
            // With no open and no pending sockets, no SocketDone will ever arrive, so the closed
            // event is posted here.
            if (socketsToBeClosed == 0)
            {
                _connection.PostEvent("SocketManager.InitiateShutdown", EventTypes.AllSocketsClosed);
            }
        }

        //returns the number of sockets to be closed, this is 
        //useful because if this is 0, the call to the function will post the event indicating all sockets are closed
        int ShutdownAllSockets()
        {
            LogosXTSocket[] shuttingDown = null;
            using (CriticalSection.Guard guard = new CriticalSection.Guard(_mutex))
            {
                _shuttingDown = true;
                // The sockets are copied out while locked, and each Shutdown runs after the lock
                // is released, so Shutdown can change the table without disturbing this loop.
                shuttingDown = _sockets.Values.ToArray();
            }
            foreach (LogosXTSocket sock in shuttingDown)
            {
                sock.Shutdown();
            }
            // Example: three sockets in the table and one already pending returns 4; zero means
            // nothing is left to close.
            return shuttingDown.Length + _shuttingDownSockets;
        }

        bool MapIsEmpty()
        {
            using (CriticalSection.Guard guard = new CriticalSection.Guard(_mutex))
            {
                return 0 == _sockets.Count;
            }
        }

        ushort GenerateSocketID()
        {
            int genNum = _nextSocketID;
            Interlocked.Increment(ref _nextSocketID);
            return (ushort)genNum;
        }
    }
}
