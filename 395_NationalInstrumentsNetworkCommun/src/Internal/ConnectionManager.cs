/*
 * Owns every peer Connection of the process, the listening acceptors and one ServiceQuery per
 * host, all guarded by _mutex. Outbound sockets go through ConnectToRemoteService, which reuses a
 * connection whose peer matches or creates one and starts dial-out; inbound peers arrive through
 * RegisterInboundPeerHandler once StartListening or StartPrivateListening has bound the standard
 * acceptor. Connections report their lifetime through BumpNumConnections and
 * DecrementNumConnections, and Dispose relies on that count: it stops and disposes the acceptors,
 * posts InitiateShutdown to each connection, then polls until the count reaches zero before
 * releasing the buffer factory and leftover queries.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Net;
using System.Net.NetworkInformation;
using System.Globalization;
using System.Threading;
using System.Text;
using NationalInstruments.NetworkCommunication.LogosXT.DSC.OSDependencies;

namespace NationalInstruments.NetworkCommunication.LogosXT.Internal
{
    /// <summary>
    /// Lock nesting is expected here: many methods take _mutex and then call others that take it
    /// again, which the recursive CriticalSection allows.
    /// </summary>
    internal sealed class ConnectionManager : IDisposable
    {
        /// <summary>
        /// _mutex guards _connections, _serviceQueries, _listening, _numConnectionsInExistence and
        /// the acceptor table.
        /// </summary>
        CriticalSection _mutex;
        /// <summary>
        /// The socket-manager and reactor locks are only handed out through properties; nothing in
        /// this class takes them.
        /// </summary>
        CriticalSection _socketManagerMutex;
        CriticalSection _reactorMutex;

        /// <summary>
        /// Array of structs: elements must be changed through _acceptors[i], as TryToListenOnPort
        /// does, because a copied element would absorb the change. Slot 1 keeps a null Acceptor
        /// unless Silverlight publishing is enabled.
        /// </summary>
        private AcceptorData[] _acceptors = new AcceptorData[NumAcceptors];

        private const int StandardAcceptorIndex = 0;
        private const int SilverlightAcceptorIndex = 1;
        private const int NumAcceptors = 2;

        IDictionary<ushort, Connection> _connections;
        IDictionary<String, ServiceQuery> _serviceQueries;
        XmitBufferFactory _xmitBufferFactory;
        /// <summary>
        /// Counts live Connection objects as the connections report themselves, independent of the
        /// entries in _connections; Dispose waits for it to reach zero.
        /// </summary>
        int _numConnectionsInExistence;
        ServiceRegistry _serviceRegistry;
        /// <summary>
        /// Set by any successful TryToListenOnPort, including one on the Silverlight acceptor, and
        /// cleared by InternalStopListening.
        /// </summary>
        bool _listening;

        internal ConnectionManager()
        {
            // Since execution (at present) can reenter some functions, and wecollapse
            // the CS to a single lock by connection # the mutex needs to support "recursive" locking,
            // define a critical section type that allows a callback to detect that the calling
            // thread already holds the CS #
            // This reentrance can occur, and this pattern can avoid a deadlock, but means that
            // the code must then be reentrant, where it may not have been anticipated in the design.
            _mutex = new CriticalSection(CheckNoChildMutexesAreHeld);
            _socketManagerMutex = new CriticalSection();
            _reactorMutex = new CriticalSection();

            _connections = new Dictionary<ushort, Connection>();
            // Host keys are matched case-insensitively with an ordinal comparison, so hosts
            // differing only in letter case share one ServiceQuery.
            _serviceQueries = new Dictionary<String, ServiceQuery>(
                StringComparer.OrdinalIgnoreCase);

            _numConnectionsInExistence = 0;
            _listening = false;

            _serviceRegistry = new ServiceRegistry(this);

            // Acceptors are created here but bind no port until a listen call.
            _acceptors[StandardAcceptorIndex].Acceptor = new Acceptor(this);
            if (Options.SilverlightPublisherEnable)
            {
                _acceptors[SilverlightAcceptorIndex].Acceptor = new Acceptor(this);
            }
            _xmitBufferFactory = new XmitBufferFactory();

            LogOptions();
        }

        public void Dispose()
        {
            // stop listening and tell any connections to "get out of dodge"
            InternalStopListening(true);
            // Acceptors are stopped and _listening cleared before connections are told to close,
            // so RegisterInboundPeerHandler turns away any new inbound peer while the count
            // drains.
            TellAllConnectionsToClose();

            int waitCounter = 0;
            int numConnInEx;
            // The count is read under the lock but the sleep happens outside it, so connections
            // can take _mutex to decrement it. At 500 ms per pass the warning appears about every
            // 50 seconds, and there is no timeout: Dispose blocks until every connection has
            // called DecrementNumConnections.
            do
            {
                using(CriticalSection.Guard guard = 
                    new CriticalSection.Guard(_mutex))
                {
                    numConnInEx = _numConnectionsInExistence;
                }
                if (numConnInEx > 0)
                {
                    Thread.Sleep(500);
                    if (((++waitCounter) % 100) == 0)
                    {
                        TraceTags.Log(29,
                            "ConnectionManager.Dispose",
                            "Trying to shut down, but not all connections have closed.  Waiting...");
                    }
                }
            } while (numConnInEx > 0);

            _xmitBufferFactory.Dispose();

            CleanupLeakedServiceQueries();

            _serviceRegistry = null;

            GC.SuppressFinalize(this);
        }

        internal void BumpNumConnections()
        {
            using (CriticalSection.Guard guard = new CriticalSection.Guard(_mutex))
            {
                _numConnectionsInExistence++;
                TraceTags.Log(2, "ConnectionManager.BumpNumConnections",
                               "numConnectionsInExistence_ = %u", _numConnectionsInExistence);
            }
        }

        internal void DecrementNumConnections()
        {
            using (CriticalSection.Guard guard = new CriticalSection.Guard(_mutex))
            {
                _numConnectionsInExistence--;
                TraceTags.Log(2, "ConnectionManager.DecrementNumConnections",
                               "numConnectionsInExistence_ = %u", _numConnectionsInExistence);
            }
        }

        /// <summary>
        /// Returns the socket lock from the owning connection's SocketManager, looked up while
        /// _mutex is held, or an empty CallbackLock when connectionID is unknown.
        /// </summary>
        internal CallbackLock FindSocketByID(ushort connectionID, ushort socketID)
        {
            using (CriticalSection.Guard guard = new CriticalSection.Guard(_mutex))
            {
                Connection connection = null;
                if (_connections.TryGetValue(connectionID, out connection))
                {
                    return connection.SocketManager.FindSocketByID(socketID);
                }
            }
            return new CallbackLock();
        }

        /// <summary>
        /// Creates the ServiceQuery for a host only on its first request; every call, repeats
        /// included, returns a fresh ServiceQueryShim around the one shared query, e.g. requests
        /// for "HostA" and "hosta" share one query but get two shims.
        /// </summary>
        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification="rawQuery is added to the dictionary")]
        internal IServiceQuery FindOrCreateServiceQuery(String host)
        {
            ServiceQueryShim shimmedQuery = null;

            using (CriticalSection.Guard guard = new CriticalSection.Guard(_mutex))
            {
                if (!_serviceQueries.ContainsKey(host))
                {
                    ServiceQuery rawQuery = new ServiceQuery(this, host);
                    _serviceQueries[host] = rawQuery;
                }
                shimmedQuery = new ServiceQueryShim(_serviceQueries[host]);
            }

            return shimmedQuery;
        }

        /// <summary>
        /// Runs under _mutex. The null check covers the case where shutdown has already
        /// detached the dictionary.
        /// </summary>
        internal void RemoveServiceQuery(ServiceQuery query)
        {
            using (CriticalSection.Guard guard = new CriticalSection.Guard(_mutex))
            {
                if (null != _serviceQueries)
                {
                    _serviceQueries.Remove(query.Host);
                }
            }
        }

        /// <summary>
        /// When queries remain, the dictionary is detached before they are shut down, so any
        /// RemoveServiceQuery reached during Shutdown finds null and cannot change the collection
        /// being enumerated.
        /// </summary>
        private void CleanupLeakedServiceQueries()
        {
            using (CriticalSection.Guard guard = new CriticalSection.Guard(_mutex))
            {
                // cleanup any leaked ServiceQuery objects
                if (null != _serviceQueries && _serviceQueries.Count > 0)
                {
                    TraceTags.Error("ConnectionManager.findOrCreateServiceQuery",
                        "{0} ServiceQuery objects were leaked at ConnectionManager shutdown",
                        _serviceQueries.Count);
                    IDictionary<String, ServiceQuery> serviceQueries = _serviceQueries;
                    _serviceQueries = null;
                    foreach (ServiceQuery query in serviceQueries.Values)
                    {
                        query.Shutdown();
                    }
                }
            }
        }

        /// <summary>
        /// Only unregisters the connection; it neither disposes it nor changes the live-connection
        /// count. Returns false when the ID was already gone.
        /// </summary>
        internal bool DestroyConnectionByID(ushort id)
        {
            bool connectionFound = false;
            using (CriticalSection.Guard guard = new CriticalSection.Guard(_mutex))
            {
                connectionFound = _connections.Remove(id);
            }
            return connectionFound;
        }

        internal XmitBufferFactory XmitBufferFactory
        {
            get { return _xmitBufferFactory; }
        }
        internal CriticalSection Mutex
        {
            get { return _mutex; }
        }
        internal CriticalSection SocketManagerMutex
        {
            get { return _socketManagerMutex; }
        }
        internal CriticalSection ReactorMutex
        {
            get { return _reactorMutex; }
        }
        internal ServiceRegistry ServiceRegistry
        {
            get { return _serviceRegistry; }
        }

        // NOTE: NOT setting ListenAddress here because it is nominally part of ConnectionManager interface
        internal IPAddress ListenAddress
        {
            // Reports the standard acceptor's bound address, or IPAddress.None when nothing is
            // listening; the Silverlight acceptor's address is never reported here.
            get 
            {
                using (CriticalSection.Guard guard = new CriticalSection.Guard(_mutex))
                {
                    if (_listening)
                    {
                        return _acceptors[StandardAcceptorIndex].ListenAddress;
                    }
                    else
                    {
                        return IPAddress.None;
                    }
                }
            }
        }

        internal int ListenPort
        {
            get 
            {
                // Same rule as ListenAddress: 0 means not listening.
                using (CriticalSection.Guard guard = new CriticalSection.Guard(_mutex))
                {
                    if (_listening)
                    {
                        return _acceptors[StandardAcceptorIndex].ListenPort;
                    }
                    else
                    {
                        return 0;
                    }
                }
            }
        }

        /// <summary>
        /// Linear scan in which MatchPeer returning 0 marks a match on machine name, address and
        /// port, and the first match wins. Callers may already hold _mutex, which the recursive
        /// lock allows.
        /// </summary>
        Connection MatchExistingConnection(ServiceInfo service)
        {
            IPAddress addr = service.Address;
            int port = service.Port;

            using (CriticalSection.Guard guard = new CriticalSection.Guard(_mutex))
            {
                foreach (Connection connection in _connections.Values)
                {
                    if (connection.MatchPeer(service.Machine, addr, port) == 0)
                    {
                        return connection;
                    }
                }
            }
            return null;
        }


        /// <summary>
        /// Builds the connection and registers it under its own ID, replacing any entry with that
        /// ID; a failure while registering disposes the connection and rethrows. A null handler
        /// marks an outbound connection.
        /// </summary>
        Connection MakeNewConnection(PeerHandler peerHandlerForInboundConnection)
        {
            Connection connection = new Connection(peerHandlerForInboundConnection, this);
            try
            {
                using (CriticalSection.Guard guard = new CriticalSection.Guard(_mutex))
                {
                    _connections[connection.ID] = connection;
                }
            }
            catch (Exception)
            {
                connection.Dispose();
                _connections.Remove(connection.ID);
                throw;
            }
            return connection;
        }

        /// <summary>
        /// Runs entirely under _mutex, so two callers for the same peer cannot both create a
        /// connection. A matched connection just gains another outbound socket; only a newly made
        /// connection starts dial-out, and only that one is disposed if socket creation or dial-out
        /// throws, leaving a shared connection intact.
        /// </summary>
        internal LogosXTSocket ConnectToRemoteService(ServiceInfo service, byte protocolVersion, OnReceiveCallback recvCallback, OnStatusChangeCallback statusCallback)
        {
            LogosXTSocket socket = null;
            bool sendInitMsg = false;

            using (CriticalSection.Guard guard = new CriticalSection.Guard(_mutex))
            {
                // first see if we already have a connection with vc.peer
                Connection connection = MatchExistingConnection(service);
                if (null == connection)
                {
                    connection = MakeNewConnection(null);  // null => we are dialing out the peer connection, so anyone could "listen" with our peerhandler
                    sendInitMsg = true;
                }
                try
                {
                    // The socket is created before dial-out is posted, so it already exists when
                    // NewStateDialingOut is queued.
                    socket = connection.CreateOutboundSocket(service, protocolVersion, recvCallback, statusCallback);
                    if (sendInitMsg)
                        BeginConnectionDialout(connection, service);
                }
                catch (Exception)
                {
                    if (sendInitMsg)
                        connection.Dispose();
                    throw;
                }
            }
            return socket;
        }

        /// <summary>
        /// Direction and dial-out address are set before NewStateDialingOut is posted, so they are
        /// in place when that event is handled.
        /// </summary>
        static void BeginConnectionDialout(Connection connection, ServiceInfo service)
        {
            connection.ConnectionDirection = Connection.Direction.Outbound;
            connection.SetDialoutAddress(service);
            connection.PostEvent("ConnectionManager.BeginConnectionDialout", EventTypes.NewStateDialingOut);
        }

        /// <summary>
        /// Takes ownership of inboundHandler: when the manager is not listening, for example after
        /// Dispose has begun, the handler is disposed and no connection is made.
        /// </summary>
        internal void RegisterInboundPeerHandler(PeerHandler inboundHandler)
        {
            using (CriticalSection.Guard guard = new CriticalSection.Guard(_mutex))
            {
                if( !_listening )
                {
                    inboundHandler.Dispose();
                    return;
                }

                Connection connection = MakeNewConnection(inboundHandler);
                try
                {
                    connection.ConnectionDirection = Connection.Direction.Inbound;
                    connection.NotifyConnected();
                    // The state change is queued before receiving starts, so a peer's AUTH that is
                    // already waiting is processed in AwaitAuthMessage, not dropped in New.
                    connection.PostEvent("ConnectionManager.RegisterInboundPeerHandler", EventTypes.NewStateAwaitAuthMessage);
                    inboundHandler.InitInbound(connection);
                }
                catch (Exception)
                {
                    connection.Dispose();
                    throw;
                }
            }
        }

        /// <summary>
        /// Binds the standard acceptor and returns the bound port. With useLogosPort the fixed port
        /// 2343 is tried once; otherwise ports from LogosXTPortBase upward are tried in turn, e.g.
        /// base 6000 with 3 to check tries 6000, 6001 and 6002 and stops at the first that binds.
        /// No successful bind, including a check count of 0, throws UnableToBindPortException, and
        /// calling while already listening throws LogosXTErrorException.
        /// </summary>
        internal int StartListening(bool useLogosPort)
        {
            int portToUse = 0;

            using (CriticalSection.Guard guard = new CriticalSection.Guard(_mutex))
            {
                if (!_listening)
                {
                    bool success = false;
                    IPAddress bindAddr = GetBindAddressIP(Options.LogosXTBindAddress);
                    if (useLogosPort)
                    {
                        TraceTags.Log(29,
                            "ConnectionManager.StartListening",
                            "Trying to listen on IPPORT_LOGOS");
                        portToUse = 2343;
                        success = TryToListenOnPort(StandardAcceptorIndex, bindAddr, portToUse);
                    }
                    else
                    {
                        int optionsBasePort = Options.LogosXTPortBase;
                        int optionsNumPortsToCheck = Options.LogosXTNumPortsToCheck;

                        for (int port = 0; port < optionsNumPortsToCheck; port++)
                        {
                            portToUse = optionsBasePort + port;

                            TraceTags.Log(29,
                                                "ConnectionManager.StartListening",
                                                "Trying to listen on port {0}",
                                                portToUse);

                            success = TryToListenOnPort(StandardAcceptorIndex,
                                    bindAddr,
                                    portToUse);
                            if (success)
                            {
                                break;
                            }
                        }
                    }

                    if (!success)
                    {
                        TraceTags.Error("ConnectionManager.StartListening",
                            "FATAL - Could not find a port to listen on");
                        throw new UnableToBindPortException();
                    }
                }
                else
                {
                    TraceTags.Error("ConnectionManager.StartListening",
                        "We should only ever try to listen on a single port");
                    throw new LogosXTErrorException("tried to listen on multiple ports");
                }
            }
            return portToUse;
        }

        /// <summary>
        /// Treats the option as an adapter MAC address, not an IP: separators are stripped, e.g.
        /// "00-1A-2B-3C-4D-5E" becomes "001A2B3C4D5E", and the result is compared
        /// case-insensitively with each adapter's PhysicalAddress text. The first unicast address
        /// of the first matching adapter that has one is used; an empty option or no usable match
        /// yields IPAddress.Any, which binds all interfaces.
        /// </summary>
        private static IPAddress GetBindAddressIP(String requestedBindAddress)
        {
            IPAddress bindAddr = IPAddress.Any;

            if (String.IsNullOrEmpty(requestedBindAddress))
            {
                return bindAddr;
            }

            String cleanMACAddressString = CleanupMACAddressString(
                    requestedBindAddress);
        
            NetworkInterface[] adapters = NetworkInterface.GetAllNetworkInterfaces();

            foreach (NetworkInterface adapter in adapters)
            {
                PhysicalAddress address = adapter.GetPhysicalAddress();
                if (0 == StringComparer.InvariantCultureIgnoreCase.Compare(address.ToString(),
                        cleanMACAddressString))
                {
                    UnicastIPAddressInformationCollection ipInfoColl =
                            adapter.GetIPProperties().UnicastAddresses;
                    if (ipInfoColl.Count > 0)
                    {
                        bindAddr = ipInfoColl[0].Address;
                        break;
                    }
                    // A matching adapter without addresses is logged and the scan goes on to later
                    // adapters.
                    TraceTags.Error("ConnectionManager.GetBindAddressIP",
                            "Requested adapter {0} had no available IP addresses",
                            address.ToString());
                }
            }

            // IPAddress.Any here can only mean no adapter supplied an address, because the
            // empty-option case returned earlier.
            if (IPAddress.Any == bindAddr)
            {
                TraceTags.Error("ConnectionManager.GetBindAddressIP",
                        "Failed to obtain system adapter info. Address binding unavailable.");
            }
            return bindAddr;
        }

        /// <summary>
        /// Keeps letters and digits only, so colon, dash, dot or space separators all reduce to the
        /// same string.
        /// </summary>
        private static String CleanupMACAddressString(String macAddressString)
        {
            // Strip out all the things that are not letters or numbers
            StringBuilder builder = new StringBuilder();

            foreach (char c in macAddressString)
            {
                if (Char.IsLetterOrDigit(c))
                {
                    builder.Append(c);
                }
            }

            return builder.ToString();
        }

        /// <summary>
        /// Binds only the loopback address on exactly the given port, with no fallback ports, so
        /// only local processes can connect. The single-listen rule and exceptions match
        /// StartListening, but no port is returned.
        /// </summary>
        internal void StartPrivateListening(int port)
        {
            using (CriticalSection.Guard guard = new CriticalSection.Guard(_mutex))
            {
                if (!_listening)
                {
                    IPAddress bindAddr = IPAddress.Loopback;

                    bool success = TryToListenOnPort(StandardAcceptorIndex, bindAddr, port);

                    if (!success)
                    {
                        TraceTags.Error("ConnectionManager.StartListening",
                                            "FATAL - Could not listen on port `" + port.ToString() + "'");
                        throw new UnableToBindPortException();
                    }
                }
                else
                {
                    TraceTags.Error("ConnectionManager.StartListening",
                        "We should only ever try to listen on a single port");
                    throw new LogosXTErrorException("tried to listen on multiple ports");
                }
            }
        }

        internal void StopListening()
        {
            InternalStopListening(false);
        }

        /// <summary>
        /// Stops every existing acceptor, the Silverlight one included, and clears _listening even
        /// if nothing was listening. StopListening keeps the acceptors for a later restart, while
        /// Dispose passes true to release them.
        /// </summary>
        void InternalStopListening(bool disposeOfAcceptors)
        {
            using (CriticalSection.Guard guard = new CriticalSection.Guard(_mutex))
            {
                if (_listening)
                {
                    TraceTags.Log(29,
                            "ConnectionManager.InternalStopListening",
                            "Stop listening on port {0}",
                            _acceptors[StandardAcceptorIndex].ListenPort);
                }

                // foreach copies each struct, which works here because only the Acceptor reference
                // is read.
                foreach(AcceptorData acceptor in _acceptors)
                {
                    if (null != acceptor.Acceptor)
                    {
                        acceptor.Acceptor.StopListening();
                        if (disposeOfAcceptors)
                        {
                            acceptor.Acceptor.Dispose();
                        }
                    }
                }

                _listening = false;
            }
        }

        /// <summary>
        /// Starts the Silverlight listener on the first call and returns its port; later calls
        /// return the stored port. It binds to the standard acceptor's address and tries FirstPort
        /// through LastPort inclusive, e.g. 5000 to 5002 tries three ports. Returns 0 when
        /// Silverlight publishing is disabled or no port in the range binds, and in that case the
        /// next call scans again.
        /// </summary>
        internal int GetSilverlightPublishingPort()
        {
            int publishPort = 0;
            using (CriticalSection.Guard guard = new CriticalSection.Guard(_mutex))
            {
                if (null != _acceptors[SilverlightAcceptorIndex].Acceptor)
                {
                    publishPort = _acceptors[SilverlightAcceptorIndex].ListenPort;

                    if (0 == publishPort)
                    {
                        IPAddress bindAddr = _acceptors[StandardAcceptorIndex].ListenAddress;

                        PortRange range = Options.SilverlightPortRange;
                        for (int port = range.FirstPort;
                             port <= range.LastPort;
                             port++)
                        {
                            TraceTags.Log(29,
                                "ConnectionManager.GetSilverlightPublishingPort",
                                "Trying to create Silverlight listener on port {0}",
                                port);
                            if (TryToListenOnPort(SilverlightAcceptorIndex,
                                     bindAddr, port))
                            {
                                publishPort = port;
                                break;
                            }
                        }
                    }
                }
            }
            return publishPort;
        }

        /// <summary>
        /// Every caller holds _mutex. On success the acceptor slot records the address and port and
        /// _listening becomes true whichever acceptor bound, so a Silverlight bind also makes the
        /// manager report that it is listening.
        /// </summary>
        private bool TryToListenOnPort(int acceptorIndex, IPAddress listenAddr, int listenPort)
        {
            bool success = _acceptors[acceptorIndex].Acceptor.StartListening(
                    listenAddr, listenPort);
            if (success)
            {
                _acceptors[acceptorIndex].SetAddress(listenAddr, listenPort);
                if (TraceTags.IsEnabled(29))
                {
                    TraceTags.Log(29, "ConnectionManager.TryToListenOnPort",
                        "Accepting connections on port {0}:{1}",
                        listenAddr, listenPort);
                }
                _listening = true;
            }
            return success;
        }

        /// <summary>
        /// Posts InitiateShutdown only to connections not already shutting down, and does not wait;
        /// Dispose does the waiting through the connection count.
        /// </summary>
        void TellAllConnectionsToClose()
        {
            using (CriticalSection.Guard guard = new CriticalSection.Guard(_mutex))
            {
                foreach (Connection connection in _connections.Values)
                {
                    if (!connection.ShuttingDown)
                    {
                        connection.PostEvent("ConnectionManager.TellAllConnectionsToClose",
                            EventTypes.InitiateShutdown);
                    }
                }
            }
        }

        /// <summary>
        /// Traces every option with a non-null string value under tag 46, once per manager
        /// construction.
        /// </summary>
        static void LogOptions()
        {
            if (TraceTags.IsEnabled(46))
            {
                foreach (Options.ConfigEntry entry in Options.OptionsArray)
                {
                    if (null != entry.StringValue)
                    {
                        TraceTags.Log(46, "ConnectionManager.LogOptions",
                            "{0}={1}", entry.KeyName, entry.StringValue);
                    }
                }
            }
        }

        /// <summary>
        /// Callback from _mutex's CriticalSection, where alreadyHadCS is true on a re-entrant
        /// acquire. Only when a thread first acquires the lock is each connection asked to run
        /// CheckNoMutexesAreHeld on its own locks; nested re-entry skips the check.
        /// </summary>
        void CheckNoChildMutexesAreHeld(bool alreadyHadCS)
        {
            if (!alreadyHadCS)
            {
                foreach (Connection conn in _connections.Values)
                {
                    conn.CheckNoMutexesAreHeld();
                }
            }
        }

        /// <summary>
        /// Mutable struct kept in the _acceptors array; a ListenPort of 0 and a null ListenAddress
        /// mean the slot has not bound.
        /// </summary>
        struct AcceptorData
        {
            internal Acceptor Acceptor { get; set; }
            internal IPAddress ListenAddress { get; set; }
            internal int ListenPort { get; set; }
            internal void SetAddress(IPAddress addr, int port)
            {
                ListenAddress = addr;
                ListenPort = port;
            }
        }
    }
}
