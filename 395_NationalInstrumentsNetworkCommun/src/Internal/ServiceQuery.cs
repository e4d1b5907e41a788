/*
 * Keeps a local copy of one host's classified-ads service directory and answers port lookups from
 * it. ServiceQuery first resolves the host. An IP literal is used as given; otherwise an
 * asynchronous DNS lookup runs and the first IPv4 address is taken. A ServiceQuerySubscription
 * then connects to that address, exchanges a version sync and a subscribe message, and feeds each
 * ads response into the AdsMap under the ConnectionManager's mutex. Failures clear the ads, record
 * an error status and can schedule a retry timer that restarts the whole query. ServiceQueryShim
 * instances share one query through AddRef and Release, and the last Release shuts it down.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics;
using System.Globalization;
using System.Net.Sockets;
using System.Net;
using System.Threading;
using System.IO;
using NationalInstruments.NetworkCommunication.LogosXT.DSC;
using NationalInstruments.NetworkCommunication.LogosXT.DSC.OSDependencies;

namespace NationalInstruments.NetworkCommunication.LogosXT.Internal
{
    #region Service Query implementation

    // Main object providing replicated copy of classified ads for some host
    internal class ServiceQuery : IServiceQuery, IDisposable
    {
        /// <summary>
        /// Created on the first successful address resolution and reused by later attempts; set to
        /// null only by CleanupSubscription during shutdown.
        /// </summary>
        private ServiceQuerySubscription _subscription;
        /// <summary>
        /// Pending retry of StartQuery; OnTimerTick drops this reference before restarting the
        /// query, and Shutdown stops and disposes it.
        /// </summary>
        private LogosXTTimer _retryTimer;
        private ConnectionManager _connMgr;

        private String _host;
        /// <summary>
        /// Number of ServiceQueryShim holders; Release disposes the query when the count reaches
        /// zero.
        /// </summary>
        private UInt32 _refCount;

        /// <summary>
        /// Outcome of the last DNS or subscription attempt; LookupPort and GetServices throw it
        /// while it is an error, and each ads update clears it.
        /// </summary>
        private StatusChain _queryStatus = new StatusChain(0);
        /// <summary>
        /// IPAddress.None means no usable address; DNS failures and subscription failures reset it
        /// so the next attempt resolves again.
        /// </summary>
        private IPAddress _hostIP = IPAddress.None;
        /// <summary>
        /// True only after an ads update since the last subscription failure; lookups fail while it
        /// is false.
        /// </summary>
        private Boolean _haveAds;
        private AdsMap _ads = new AdsMap();
        private Boolean _shutdown;
        /// <summary>
        /// Delay for the next retrying subscription failure. It doubles on each such failure up to
        /// ServiceQueryRetryTimeoutMaxSecs, and each ads update resets it to the minimum.
        /// </summary>
        private Int32 _nextSubscriptionRetryTimeoutSeconds = Options.ServiceQueryRetryTimeoutMinSecs;

        // Constructor and Dispose

        internal ServiceQuery(ConnectionManager connMgr, String host)
        {
            // Fields must be set before StartQuery, which reads _host and may reach
            // DNSLookupComplete synchronously for an IP literal, so construction itself starts
            // network activity.
            CommonInit(connMgr, host);
            StartQuery();
        }

        internal void Shutdown()
        {
            Debug.Assert(null != _connMgr);
            // Repeated calls do nothing. The flag is set first, in CommonShutdown, so DNS, timer
            // and socket callbacks that arrive later return early.
            if (false == _shutdown)
            {
                CommonShutdown();

                if (null != _retryTimer)
                {
                    _retryTimer.Stop();

                    // DE941088 - Shutdown timer in Logos XT instead of timer deadlock thread
                    _retryTimer.Dispose();
                    _retryTimer = null;
                }

                if (null != _subscription)
                {
                    CleanupSubscription();
                }
            }
        }

        // IServiceQuery

        public ServiceQueryStatus Status
        {
            get
            {
                // Read under the shared mutex so the status and the ads flag come from the same
                // moment.
                using (CriticalSection.Guard guard = new CriticalSection.Guard(this.Mutex))
                {
                    if (_shutdown)
                        return new ServiceQueryStatus(-1967370233, false);

                    return new ServiceQueryStatus(
                        _queryStatus,
                        _haveAds);
                }
            }
        }

        public void LookupPort(ServiceInfo service, ProtocolType protocol)
        {
            #region VerifyArguments
            DSCArgumentValidation.DSCVerifyArgumentIsNotNull(service, "service");            
            #endregion

            // The output is cleared before any check, so a caller that catches an exception below
            // finds no address and port 0 rather than stale values.
            service.SetIPAndPort(IPAddress.None, 0);

            using (CriticalSection.Guard guard = new CriticalSection.Guard(this.Mutex))
            {
                if (_shutdown)
                {
                    throw new ShutdownInProgressException();
                }

                if (_queryStatus.IsError)
                {
                    throw new LogosXTErrorException(_queryStatus);
                }

                Int32 port = 0;

                if (_haveAds)
                {
                    // The classified ads service itself is not in the map; it gets the same fixed
                    // port, in network byte order, that ServiceQuerySubscription.Connect dials.
                    if (AdsMap.IsClassifiedAds(service.ServiceName, service.ServiceType))
                    {
                        // This is only used internally to do topic routing. Using a constant is OK.
                        port = IPAddress.HostToNetworkOrder(2343);
                    }
                    else
                    {
                        port = _ads.FindServicePort(service.ServiceName, service.ServiceType, protocol);
                    }
                    // The address is the one resolved by this query, so every service found is
                    // reported on the same host address.
                    service.SetIPAndPort(_hostIP, port);
                }
                else
                {
                    // While resolution or the subscription is still in progress this fails
                    // immediately; LookupPortAsync is the variant that waits for the ads.
                    throw new NoSuchServiceException(service.FullServiceName);
                }
            }   
        }

        public void LookupPortAsync(ServiceInfo service, ProtocolType protocol, OnServiceLookupCompleteCallback callback)
        {
            #region VerifyArguments
            DSCArgumentValidation.DSCVerifyArgumentIsNotNull(service, "service");
            DSCArgumentValidation.DSCVerifyArgumentIsNotNull(callback, "callback");            
            #endregion

            // Only the shutdown check holds the lock. Waiting and the lookup happen on a new
            // thread, so this returns at once and the callback runs on that thread.
            using (CriticalSection.Guard guard = new CriticalSection.Guard(this.Mutex))
            {
                if (_shutdown)
                {
                    throw new ShutdownInProgressException();
                }
            }

            Thread asyncThread = new Thread(new ParameterizedThreadStart(AsynchLookupPortThreadProc));
            asyncThread.Name = String.Format(CultureInfo.InvariantCulture, "Logos XT Asynchronous Service Lookup for {0}:{1}",
                service.Machine,
                service.FullServiceName);
            // A background thread does not keep the process alive while a lookup is still waiting.
            asyncThread.IsBackground = true;
            
            AsynchLookupPortRequest asyncLookupRequest = new AsynchLookupPortRequest(service, protocol, callback);
            asyncThread.Start(asyncLookupRequest);
        }

        /// <summary>
        /// Same checks as LookupPort, except that missing ads are reported as an
        /// InvalidOperationException carrying a LabVIEW error code.
        /// </summary>
        public ServiceData[] GetServices(Boolean retrievePorts, Boolean retrieveMetadata)
        {
            ServiceData[] services = null;
            using (CriticalSection.Guard guard = new CriticalSection.Guard(this.Mutex))
            {
                if (_shutdown)
                {
                    throw new ShutdownInProgressException();
                }

                if (_queryStatus.IsError)
                {
                    throw new LogosXTErrorException(_queryStatus);
                }

                if (_haveAds)
                {
                    services = _ads.GetServiceData(retrievePorts, retrieveMetadata);
                }
                else
                {
                    throw ExceptionHelpers.SetLabVIEWErrorCode(
                        new InvalidOperationException("GetServices called before query complete"),
                        -1967362034);
                }
            }
            return services;
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes",
            Justification = "Exceptions are logged; Policy is to not accept exceptions from callbacks and not to leak exceptions into C# worker threads")]        
        private void OnTimerTick(ITimer timer, Object userData)
        {
            #region AssertsAndVerifications
            Debug.Assert(null != _connMgr);
            #endregion

            try
            {
                // Runs on the timer's thread, so the mutex is taken here. Exceptions are logged
                // rather than allowed to escape onto that thread.
                using (CriticalSection.Guard guard = new CriticalSection.Guard(this.Mutex))
                {                    
                    if (false == _shutdown)
                    {
                        // The fired timer is dropped before StartQuery, because a failure inside
                        // the restarted query may schedule a new timer into this field.
                        _retryTimer = null;
                        StartQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                TraceTags.UnhandledException("ServiceQuery.OnTimerTick", ex);
            }
        }

        // Internal interface

        internal IPAddress HostIPNBO
        {
            get
            {
                return _hostIP;
            }
        }

        internal Boolean HaveHostIP
        {
            get
            {
                return (IPAddress.None != _hostIP);
            }
        }

        /// <summary>
        /// Called from the constructor and, under the mutex, from OnTimerTick. An IP literal skips
        /// DNS and goes straight to DNSLookupComplete.
        /// </summary>
        private void StartQuery()
        {
            IPAddress hostIP = IPAddress.None;
            try
            {
                // A host name makes Parse throw FormatException, which leaves hostIP as None and
                // selects the DNS path.
                hostIP = IPAddress.Parse(_host);
            }
            catch (FormatException) { } // Proceed to use DNS resolution
            if (IPAddress.None == hostIP)
            {
                // Start DNS lookup
                Dns.BeginGetHostEntry(_host, OnDnsLookupComplete, null);
            }
            else
            {
                DNSLookupComplete(hostIP);
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes",
            Justification = "Exceptions are logged; Policy is to not accept exceptions from callbacks and not to leak exceptions into C# worker threads")]        
        private void OnDnsLookupComplete(IAsyncResult result)
        {
            // The entry stays null on any resolution failure; the locked block below treats that
            // the same way as an empty address list.
            IPHostEntry he = null;
            try
            {
                he = Dns.EndGetHostEntry(result);
            }
            catch(Exception) { } // HostEntry will remain null, indicating failure
            try
            {
                using (CriticalSection.Guard guard = new CriticalSection.Guard(this.Mutex))
                {
                    bool done = false;
                    if(null != he && he.AddressList.Length > 0)
                    {
                        // Only IPv4 addresses are accepted and the first one wins. A host that
                        // resolves only to IPv6 addresses is handled as a DNS failure.
                        foreach (IPAddress ip in he.AddressList)
                        {
                            if (AddressFamily.InterNetwork == ip.AddressFamily)
                            {
                                done = true;
                                DNSLookupComplete(ip);
                                break;
                            }
                        }
                    }
                    if (false == done)
                    {
                        DNSLookupFailed();
                    }
                }
            }
            catch (Exception ex)
            {
                TraceTags.UnhandledException("ServiceQuery.OnDnsLookupComplete", ex);                
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes",
            Justification = "Exceptions are handled internally; implementing no-throw interface")]
        private void DNSLookupComplete(IPAddress hostIP)
        {            
            #region AssertsAndVerifications
            Debug.Assert(null != _connMgr);
            #endregion
                        
            // Have to do failure here rather than EndGetHostEntry because we may take the IP we were given
            if (_shutdown) return;

            if (TraceTags.IsEnabled(TraceTags.ServiceQueryInfo))
                TraceTags.Log(TraceTags.ServiceQueryInfo, "ServiceQuery.DNSLookupComplete",
                    "DNS Lookup complete for {0}, IP={1}",
                    _host,
                    hostIP);
            _hostIP = hostIP;

            // The subscription object survives failures and shutdowns of its socket. Connect
            // re-arms it for each new attempt.
            if (null == _subscription)
            {
                _subscription = new ServiceQuerySubscription(this);
            }

            // Initiate the subscription
            try
            {
                _subscription.Connect();
            }
            catch (Exception ex)
            {
                _queryStatus.Set(ex);
            }
        }

        /// <summary>
        /// DNS failures use the fixed DNSLookupRetryTimeoutSecs delay, not the doubling
        /// subscription delay.
        /// </summary>
        private void DNSLookupFailed()
        {
            #region AssertsAndVerifications
            Debug.Assert(null != _connMgr);
            #endregion
            if (_shutdown) return;
            TraceTags.Log(TraceTags.ServiceQueryInfo, "ServiceQuery.DNSLookupFailed", "DNS Lookup failed for {0}", _host);            
            _hostIP = IPAddress.None;
            _queryStatus.Set(-1967390712);
            // Schedule retry timeout
            ScheduleRetry(Options.DNSLookupRetryTimeoutSecs);
        }

        // Routines called from the ServiceQuerySubscription instance

        internal void SubscriptionUpdate(BinaryReader update)
        {
            #region AssertsAndVerifications
            Debug.Assert(null != _connMgr);
            #endregion

            if (_shutdown) return;
            _ads.Deserialize(update);
            _haveAds = true;
            _queryStatus.Clear();
            // A working subscription resets the delay, so the next failure starts again at the
            // minimum.
            _nextSubscriptionRetryTimeoutSeconds = Options.ServiceQueryRetryTimeoutMinSecs;
        }

        internal void SubcriptionFailure(StatusChain error, Boolean allowRetries)
        {
            #region AssertsAndVerifications
            Debug.Assert(null != _connMgr);
            #endregion

            if (_shutdown) return;
            // The address and ads are dropped, so a retry goes back through StartQuery and
            // resolves the host again.
            _hostIP = IPAddress.None;
            _haveAds = false;
            _ads.Clear();
            _queryStatus.Set(error);

            if (allowRetries)
            {
                // Remember when this retry should happen
                Int32 serviceQueryRetryTimeoutSeconds = _nextSubscriptionRetryTimeoutSeconds;

                // Increase the retry timeout for next time, but limit to a maximum
                _nextSubscriptionRetryTimeoutSeconds =
                     Math.Min(_nextSubscriptionRetryTimeoutSeconds * 2, Options.ServiceQueryRetryTimeoutMaxSecs);

                // Schedule retry timeout
                ScheduleRetry(serviceQueryRetryTimeoutSeconds);
            }
        }

        private void CleanupSubscription()
        {
            #region AssertsAndVerifications
            Debug.Assert(null != _connMgr);
            #endregion
            // The field is cleared before Disconnect, so the subscription is never reused after
            // shutdown.
            ServiceQuerySubscription subscription = _subscription;
            _subscription = null;
            subscription.Disconnect();
        }

        private void ScheduleRetry(Int32 retryTimeoutSeconds)
        {
            #region AssertsAndVerifications
            Debug.Assert(null != _connMgr);
            #endregion
            TraceTags.Log(TraceTags.ServiceQueryInfo, "ServiceQuery.SchedulRetry",
                "Scheduling retry with a timeout of {0} seconds", retryTimeoutSeconds);

            // The timer takes milliseconds, so the delay is multiplied by 1000; for example, 5 s
            // becomes 5000 ms.
            _retryTimer = new LogosXTTimer(_connMgr, OnTimerTick, null, retryTimeoutSeconds * 1000, false);
            _retryTimer.Start();
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes",
            Justification = "Exceptions are logged; Policy is to not accept exceptions from callbacks and not to leak exceptions into C# worker threads")]        
        private void AsynchLookupPortThreadProc(Object args)
        {
            // Polls Status every 100 ms until the query has its ads, then performs the normal
            // LookupPort. It stops early through the callback when the subscription status is an
            // error. Each poll takes the mutex only briefly, so the thread does not hold it while
            // sleeping.
            AsynchLookupPortRequest asyncLookupRequest = args as AsynchLookupPortRequest;
            try
            {
                ServiceQueryStatus serviceQueryStatus = Status;
                while (false == serviceQueryStatus.QueryComplete)
                {
                    if (serviceQueryStatus.QuerySubscriptionStatus.IsError)
                    {
                        asyncLookupRequest.DoCallback("ServiceQuery.AsynchLookupPortThreadProc",
                            serviceQueryStatus.QuerySubscriptionStatus);
                        return;
                    }
                    Thread.Sleep(100);
                    serviceQueryStatus = Status;
                }
                // LookupPort takes the lock again and may still throw if the state changed after
                // the last poll. Such exceptions are handled by the catch below.
                LookupPort(asyncLookupRequest.Service, asyncLookupRequest.Protocol);

                asyncLookupRequest.DoCallback("ServiceQuery.AsynchLookupPortThreadProc",
                    serviceQueryStatus.QuerySubscriptionStatus);
            }
            catch (Exception ex)
            {
                // Errors that carry a LabVIEW code are passed to the callback as they are.
                // Anything else is logged and reported with a generic error code.
                if (ExceptionHelpers.HasLabVIEWErrorCode(ex))
                {
                    asyncLookupRequest.DoCallback("ServiceQuery.AsynchLookupPortThreadProc", new StatusChain(ex));
                }
                else
                {
                    TraceTags.UnhandledException("ServiceQuery.AsynchLookupPortThreadProc", ex);
                    asyncLookupRequest.DoCallback("ServiceQuery.AsynchLookupPortThreadProc",
                        new StatusChain(-1967370240));
                }
            }
        }
        
        // Instance common methods

        private void CommonInit(ConnectionManager connMgr, String host)
        {
            _connMgr = connMgr;
            _host = host;
        }

        /// <summary>
        /// Shutdown does the real work; finalization is suppressed only because disposal is
        /// complete.
        /// </summary>
        public void Dispose()
        {
            Shutdown();
            GC.SuppressFinalize(this);
        }
        
        private void CommonShutdown()
        {
            // Set before unregistering, so anything that runs afterwards, including callbacks
            // already queued, sees the query as shut down.
            _shutdown = true;
            _connMgr.RemoveServiceQuery(this);
        }

        // Misc

        internal void AddRef()
        {
            // Called from each ServiceQueryShim constructor.
            _refCount++;
        }

        internal void Release()
        {
            // The count is decremented under the shared mutex. When it reaches zero, Dispose and
            // Shutdown run while that mutex is still held.
            using (CriticalSection.Guard guard = new CriticalSection.Guard(Mutex))
            {
                _refCount--;
                if (0 == _refCount)
                {
                    Dispose();
                }
            }
        }

        internal String Host { get { return _host; } }

        internal CriticalSection Mutex
        {
            get
            {
                // ServiceQuery, its subscription and the ConnectionManager all lock this single
                // mutex, so one lock orders every state change in this code.
                return _connMgr.Mutex;
            }
        }

        internal ConnectionManager ConnectionMgr { get { return _connMgr; } }
    }
    #endregion

    #region Service Query shim

    // Shim for users to hold onto instances of query
    internal class ServiceQueryShim : IServiceQuery, IDisposable
    {
        /// <summary>
        /// Null after Dispose; every member then throws ShutdownInProgressException.
        /// </summary>
        private ServiceQuery _query;

        internal ServiceQueryShim(ServiceQuery query)
        {
            _query = query;
            _query.AddRef();
        }

        public void Dispose() 
        {
            // Releases only once; a second Dispose finds _query null and does nothing.
            if(null != _query)
            {
                _query.Release();
                _query = null;
                GC.SuppressFinalize(this);
            }
        }

        public ServiceQueryStatus Status
        {
            get 
            {
                if(null != _query)
                {
                    return _query.Status;
                }
                else
                {
                    throw new ShutdownInProgressException("object disposed");
                }
            }
        }
        
        public void LookupPort(ServiceInfo service, ProtocolType protocol)
        {
            if(null != _query)
            {
                _query.LookupPort(service, protocol);
            }
            else
            {
                throw new ShutdownInProgressException("object disposed");
            }
        }

        public void LookupPortAsync(ServiceInfo service, ProtocolType protocol, OnServiceLookupCompleteCallback callback)
        {
           if(null != _query)
            {
                _query.LookupPortAsync(service, protocol, callback);
            }
            else
            {
                throw new ShutdownInProgressException("object disposed");
            }
        }

        public ServiceData[] GetServices(Boolean retrievePorts, Boolean retrieveMetadata)
        {
           if(null != _query)
            {
                return _query.GetServices(retrievePorts, retrieveMetadata);
            }
            else
            {
                throw new ShutdownInProgressException("object disposed");
            }
        }
    }
    #endregion

    #region Service Query Subscription

    // Object that handles the subscription to classified ads
    internal class ServiceQuerySubscription
    {
        /// <summary>
        /// Back reference to the owning query. Every change made to the query from here happens
        /// under _query.Mutex.
        /// </summary>
        private ServiceQuery _query;
        private LogosXTSocket _socket;
        /// <summary>
        /// Set by Disconnect so that the Dead status following our own close is not reported as a
        /// new failure; Connect clears it.
        /// </summary>
        private Boolean _shutdown;

        internal ServiceQuerySubscription(ServiceQuery query)
        {
            _query = query;
            _socket = null;
            _shutdown = false;
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes",
            Justification = "Exceptions are handled internally; implementing no-throw interface")]
        private void OnReceive(Byte msgID, Byte msgFlags, BinaryReader msg)
        {
            // Any other message id, or an empty body, ends the subscription with an
            // invalid-message error.
            if ((ClassAdsProtocolMessages.MessageId != msgID) || (msg.BaseStream.Length < 1))
            {
                TraceTags.Error("ServiceQuerySubscription.Receive", "Invalid message type={0:X2}, len={1}", msgID, msg.BaseStream.Length);
                ReportErrorAndCloseSocket(new StatusChain(ErrorCodes.InvalidMessageType), false);
            }
            else
            {
                Byte commandCode = 0;
                try
                {
                    // The first byte of the body selects the command. The handshake runs
                    // connected, version sync sent, version response, subscribe sent, then ads
                    // responses.
                    commandCode = msg.ReadByte();
                    switch (commandCode)
                    {
                        case LogosVersionSync.ResponseMsg.MessageCode:
                            {
                                LogosVersionSync.ResponseMsg response = new LogosVersionSync.ResponseMsg(msg);
                                // A server below the minimum protocol version is rejected;
                                // otherwise the subscribe message is sent.
                                if (response.Version < ClassAdsProtocolMessages.MinimumVersion)
                                {
                                    TraceTags.Error("ServiceQuerySubscription.Receive", "Unsupported classified ads version {0}", response.Version);
                                    ReportErrorAndCloseSocket(new StatusChain(ErrorCodes.VersionMismatch), false);
                                }
                                else
                                {
                                    SendSubscribeExMsg();
                                }
                                break;
                            }
                        case ClassAdsProtocolMessages.AllAdsExResponse:
                            {
                                msg.ReadByte(); // Skip the hi byte
                                // OnReceive is a socket callback, so it takes the mutex itself;
                                // SubscriptionUpdate expects the caller to hold it.
                                using (CriticalSection.Guard guard = new CriticalSection.Guard(_query.Mutex))
                                {
                                    _query.SubscriptionUpdate(msg);
                                }
                                break;
                            }
                        case ClassAdsProtocolMessages.ErrorResponse:
                            {
                                Int32 error;
                                // The server's error code is read as a little-endian Int32 and
                                // becomes the query's status.
                                LittleEndian.Deserialize(out error, msg);
                                TraceTags.Error("ServiceQuerySubscription.Receive", "ERROR_RSP from classified ads: {0:X8}", error);
                                ReportErrorAndCloseSocket(new StatusChain(error), false);
                                break;
                            }
                        default:
                            TraceTags.Error("ServiceQuerySubscription.Receive", "Invalid command code={0:X2}, len={1}", commandCode, msg.BaseStream.Length);
                            ReportErrorAndCloseSocket(new StatusChain(ErrorCodes.InvalidMessageType), false);
                            break;
                    }
                }
                catch (Exception ex)
                {
                    // Any exception while parsing, including one from SubscriptionUpdate, closes
                    // the subscription and is recorded as its status.
                    TraceTags.Error("ServiceQuerySubscription.Receive", "deserialization error: cmd={0:X2}, len={1}, error={2}",
                                commandCode, msg.BaseStream.Length, ex);
                    ReportErrorAndCloseSocket(new StatusChain(ex), false);
                }
            }
        }

        private void OnStatusChange(ConnectionStatus socketStatus, StatusChain socketError)
        {
            // A new connection starts the handshake by sending the version sync message.
            if (ConnectionStatus.Connected == socketStatus)
            {
            	Byte[] message = new Byte[] { 3 };
                using(MemoryStream ms = new MemoryStream(3))
                {
					BinaryWriter bw = new BinaryWriter(ms);
					LogosVersionSync.Serialize(message, bw);
					SendMessage(ms);
				}
            }
            else if ((ConnectionStatus.Dead == socketStatus) && (false == _shutdown))
            {
                TraceTags.Log(TraceTags.ServiceQueryInfo, "ServiceQuerySubscription.Status", "Classads connection failed with error {0:X8}", socketError.Status);
                ReportErrorAndCloseSocket(socketError, false);
            }
        }

        // Internal interface
        internal void Connect()
        {
            // Clearing the flag re-arms failure reporting for a reused subscription. The socket
            // dials the host's resolved address with the classified ads port in network byte
            // order, and its callbacks are OnReceive and OnStatusChange.
            _shutdown = false;
            _socket = _query.ConnectionMgr.ConnectToRemoteService(
                new ServiceInfo(_query.Host, "LogosClassifieds", 
                    "CLASSADS", _query.HostIPNBO, 
                    IPAddress.HostToNetworkOrder(2343)), 
                1, OnReceive, OnStatusChange); 
        }

        internal void Disconnect()
        {
            // The flag is set first, so the Dead status caused by closing this socket is ignored.
            _shutdown = true;
            if(null != _socket)
            {
                LogosXTSocket socket = _socket;
                // The field is cleared before the socket is disposed inside the Unguard scope, so
                // SendMessage finds no socket from then on.
                _socket = null;
                using (CriticalSection.Unguard guard = new CriticalSection.Unguard(_query.Mutex))
                {
                    socket.Dispose();
                    socket = null;
                }      
            }
        }

        #region Helper Functions
        private void SendSubscribeExMsg()
        {
            // A two-byte message with only the first byte set and the second left at zero.
            Byte[] msg = new Byte[2];
            msg[0] = 24;
            // Read-only stream over the array, with the buffer exposed.
            MemoryStream ms = new MemoryStream(msg, 0, msg.Length, false, true);
            try
            {
                SendMessage(ms);
            }
            finally
            {
                ((IDisposable)ms).Dispose();
            }
        }

        private void SendMessage(MemoryStream msg)
        {
            // Sending holds the mutex and is skipped once Disconnect has cleared the socket.
            using(CriticalSection.Guard guard = new CriticalSection.Guard(_query.Mutex))
            {
                if (null != _socket)
                {
                    try
                    {
                        // A failed send is ignored because the socket's later status change or
                        // receive reports the failure.
                        _socket.Send(221, 0, msg, true, 0);
                    }
                    catch (LogosXTErrorException) { }   // Send failed, we'll recover at the next receive/status change
                }
            }
        }

        private void ReportErrorAndCloseSocket(StatusChain error, Boolean allowRetries)
        {
            #region AssertsAndVerifications
            Debug.Assert(null != _query.Mutex);
            #endregion    
            // The failure is recorded and the socket closed under one hold of the mutex.
            using (CriticalSection.Guard guard = new CriticalSection.Guard(_query.Mutex))
            {
                _query.SubcriptionFailure(error, allowRetries);
                Disconnect();
            }
        }
        #endregion
    }
    #endregion
}
