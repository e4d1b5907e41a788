/*
 * Represents one advertised service. It first claims its full name in a ServiceRegistry, which
 * opens the shared listener, and then places an ad through the shared-memory classified ads
 * registrar; only after both succeed does it mark itself ready, and only then are connections and
 * alias calls accepted. Incoming sockets are passed to the connect callback, and the receive and
 * status callbacks that come back are installed on the socket. Dispose undoes the registration
 * once, removing the registry entries and pulling the ad. The record's mutex guards the ready,
 * shutdown and primary-alias flags, and it is held while calling into the registry, so on those
 * paths the record lock is taken before the registry lock.
 */
namespace NationalInstruments.NetworkCommunication.LogosXT.Internal
{
    #region Using Directives
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Net;
    using NationalInstruments.NetworkCommunication.LogosXT.DSC.OSDependencies;
    #endregion  // Using Directives

    internal class ServiceRecord : IServiceRegistration, IDisposable
    {
        /// <summary>
        /// Registry key built from name and type; used for lookup, removal and traces.
        /// </summary>
        string _fullServiceName;
        string _serviceName;
        string _serviceType;
        /// <summary>
        /// Ports in network byte order, vendor, version and extra bytes of the primary ad. It is
        /// null until RegisterService or RegisterPrivateService reaches the assignment, and aliases
        /// take their LogosXT port from it.
        /// </summary>
        AdsMapValue _serviceAttributes;
        OnServiceConnectCallback _serviceConnectCallback;
        ServiceRegistry _registrar;
        CriticalSection _mutex;
        /// <summary>
        /// Set only after the registry claim and the ad both succeed; ThrowIfNotActive and Dispose
        /// depend on it.
        /// </summary>
        bool _readyForService;
        /// <summary>
        /// True once the primary name and type were pulled through UnregisterAlias, so Dispose does
        /// not pull that ad a second time.
        /// </summary>
        bool _unregisteredPrimaryAlias;
        /// <summary>
        /// Makes Dispose run only once and makes later calls throw ShutdownInProgressException. It
        /// is also set when registration fails.
        /// </summary>
        bool _shuttingDown;

        internal static void ValidateService(string serviceType)
        {
            // The comparison is culture-aware and ignores case, so any casing of the reserved type
            // name is refused with InvalidArgument.
            if (StringComparer.CurrentCultureIgnoreCase.Compare("LOGOS_INVALID_SERVICE_TYPE", serviceType) == 0)
            {
                // LV uses this exception class to return relevant error messages to its users
                throw DSC.ExceptionHelpers.SetLabVIEWErrorCode(new ArgumentException("cannot create a service of the Dummy type", "serviceType"), DSC.ErrorCodes.InvalidArgument);
            }
        }

        static bool GetSocketPeerAddressHelper(LogosXTSocket socket, out IPAddress peerAddress)
        {
            int error;
            bool success = socket.PeerAddress(out peerAddress, out error);
            // The result is true only when the peer address could be read and does not belong to
            // this computer. For a local peer, peerAddress is still filled in, but false is
            // returned.
            return success && !DSC.OSDependencies.NetworkFunctions.IsComputerLocal(peerAddress);
        }


        internal ServiceRecord(ServiceRegistry registrar, string serviceName, string serviceType, OnServiceConnectCallback serviceConnectCallback)
            : this(registrar, serviceName, serviceType, serviceConnectCallback, false)
        {
        }


        /// <summary>
        /// Nothing is registered yet; RegisterService or RegisterPrivateService must follow.
        /// Passing true for unregisteredPrimaryAlias means Dispose never pulls the primary ad.
        /// </summary>
        internal ServiceRecord(ServiceRegistry registrar, string serviceName, string serviceType, OnServiceConnectCallback serviceConnectCallback, bool unregisteredPrimaryAlias)
        {
            _fullServiceName = AdsMap.BuildFullServiceName(serviceName, serviceType);
            _serviceName = serviceName;
            _serviceType = serviceType;
            _registrar = registrar;
            _serviceConnectCallback = serviceConnectCallback;
            _mutex = new CriticalSection(ValidateMutexOrdering);
            _readyForService = false;
            _unregisteredPrimaryAlias = unregisteredPrimaryAlias;
            _shuttingDown = false;
        }

        #region Implementation of IDisposable

        public void Dispose()
        {
            using (new CriticalSection.Guard(_mutex))
            {
                // A second call finds _shuttingDown already set and returns, and so does a call
                // made after a failed registration.
                if (!_shuttingDown)
                {
                    _shuttingDown = true;

                    // Don't try to clean up anything if the ServiceRecord was
                    //  never fully initialized (RegisterService never called,
                    //  CreateService or previous call to RegisterService failed)
                    if (_readyForService)
                    {
                        // Runs under this record's lock, so the registry lock nests inside it. The
                        // call also drops any alias entries still pointing here and may close the
                        // listener.
                        _registrar.UnregisterServiceRecord(this);

                        // The classified ads service itself places no ad, and a primary ad already
                        // pulled through UnregisterAlias must not be pulled again.
                        if (!_unregisteredPrimaryAlias && !AdsMap.IsClassifiedAds(_serviceName, _serviceType))
                        {
                            // release the mutex around directly talking to Logos
                            // (which may involve calling back into our receive code
                            // and GC)
                            using (new CriticalSection.Unguard(_mutex))
                            {
                                RemoveNonLogosServiceDirect(_serviceName, _serviceType, _serviceAttributes);
                            }
                        }
                    }

                    // A connection that passed ThrowIfNotActive before this point now finds no
                    // callback; DoCallOnServiceConnect reports that as InternalError.
                    _serviceConnectCallback = null;

                    GC.SuppressFinalize(this);
                }
            }
        }

        #endregion

        internal string FullName
        {
            get { return _fullServiceName; }
        }

        internal bool UseLogosPort
        {
            // True only for the classified ads service's own name and type. The registry then
            // requires the Logos port for it and gives it no Silverlight port.
            get { return AdsMap.IsClassifiedAds(_serviceName, _serviceType); }
        }

        internal void RegisterService(string vendor, string version, byte[] extra)
        {
            try
            {
                int port, silverlightPort;
                // Claims the name before anything is advertised. A duplicate name, or a classified
                // ads record arriving after another listener started, throws here, so no ad is
                // placed.
                _registrar.RegisterServiceRecord(this, out port, out silverlightPort);

                _serviceAttributes = new AdsMapValue(
                    ProtocolType.LogosXT,
                    IPAddress.HostToNetworkOrder(port),
                    vendor,
                    version,
                    extra);
                // Zero means the registry gave out no Silverlight port, which is the case whenever
                // UseLogosPort is true.
                if (0 != silverlightPort)
                {
                    _serviceAttributes.SetPort(
                        ProtocolType.LogosXTSilverlight,
                        IPAddress.HostToNetworkOrder(silverlightPort));
                }

                // Put the ad on Logos
                if (!AdsMap.IsClassifiedAds(_serviceName, _serviceType))
                {
                    // This may block while the directory starts up: the shared-memory registrar
                    // retries with 100 ms pauses, about ten seconds in all, before it fails.
                    AdvertiseNonLogosServiceDirect(_serviceName, _serviceType, _serviceAttributes);
                }

                // change the state of the connection to now allow it to
                //  actually be used.  We might want to consider using
                //  multiple locks for these two variables, but CPU time
                //  may not justify it (since this function should be 
                //  cleanly called exactly once).
                using (new CriticalSection.Guard(_mutex))
                {
                    _readyForService = true;
                }
            }
            catch (System.Exception)
            {
                // Drops the registry claim, which also stops listening if this was the only entry.
                // _shuttingDown becomes true while _readyForService stays false, so Dispose
                // returns at once and later calls throw InternalError. The bare throw keeps the
                // original exception and its stack.
                using (new CriticalSection.Guard(_mutex))
                {
                    _registrar.UnregisterServiceRecord(this);
                    _shuttingDown = true;    // not quite right, but Dispose will return immediately
                    throw;
                }
            }
        }

        /// <summary>
        /// Uses a port chosen by the caller. The registry refuses this record once any listener has
        /// started, so a private service must be the first listener.
        /// </summary>
        internal void RegisterPrivateService(int port, string vendor, string version, byte[] extra)
        {
            try
            {
                _registrar.RegisterPrivateServiceRecord(this, port);

                _serviceAttributes = new AdsMapValue(
                    ProtocolType.LogosXT,
                    IPAddress.HostToNetworkOrder(port),
                    vendor,
                    version,
                    extra);
                // Private services are LogosXT only, so we don't need to make
                // advertise in Logos, nor do we need to establish Silverlight
                // port
                

                // change the state of the connection to now allow it to
                //  actually be used.  We might want to consider using
                //  multiple locks for these two variables, but CPU time
                //  may not justify it (since this function should be 
                //  cleanly called exactly once).
                using (new CriticalSection.Guard(_mutex))
                {
                    _readyForService = true;
                }
            }
            catch (System.Exception)
            {
                using (new CriticalSection.Guard(_mutex))
                {
                    _registrar.UnregisterServiceRecord(this);
                    _shuttingDown = true;    // not quite right, but Dispose will return immediately
                    throw;
                }
            }
        }

        #region Implementation of IServiceRegistration

        /// <summary>
        /// Adds a second name for this service. The registry entry points at this record, so
        /// connections to the alias reach the same connect callback.
        /// </summary>
        public void RegisterAlias(string serviceName, string serviceType, string vendor, string version, byte[] extra)
        {
            DSC.DSCArgumentValidation.DSCVerifyArgumentIsNotNullOrEmpty(serviceName, "serviceName");
            DSC.DSCArgumentValidation.DSCVerifyArgumentIsNotNullOrEmpty(serviceType, "serviceType");

            using (new CriticalSection.Guard(_mutex))
            {
                // The lock covers only the state check; the registry and shared-memory calls run
                // without it.
                ThrowIfNotActive();
            }

            // this claims the name with the ServiceRegistry so that when
            // somebody tries to connect to it we'll give them the full
            // service (which this alias points to)
            _registrar.RegisterAlias(AdsMap.BuildFullServiceName(serviceName, serviceType), this);

            // now we advertise the new name on Logos with the requested
            // name and new attributes
            AdsMapValue attributes = new AdsMapValue(
                ProtocolType.LogosXT,
                _serviceAttributes.LogosXTPort, vendor, version, extra);
            // The alias ad reuses the primary's LogosXT port with its own vendor, version and
            // extra, and carries no Silverlight port. Alias entries still present when the record
            // is disposed are removed by the registry and logged as leaked.
            AdvertiseNonLogosServiceDirect(serviceName, serviceType, attributes);
        }

        public void UnregisterAlias(string serviceName, string serviceType, string vendor, string version, byte[] extra)
        {
            DSC.DSCArgumentValidation.DSCVerifyArgumentIsNotNullOrEmpty(serviceName, "serviceName");
            DSC.DSCArgumentValidation.DSCVerifyArgumentIsNotNullOrEmpty(serviceType, "serviceType");

            using (new CriticalSection.Guard(_mutex))
            {
                ThrowIfNotActive();

                // The primary name and type may also be passed here. This test is exact and
                // case-sensitive, although registry keys ignore case.
                if (_serviceName == serviceName && _serviceType == serviceType)
                {
                    _unregisteredPrimaryAlias = true;
                }
            }

            // Now for the inverse of RegisterAlias (which claimed and
            // advertised the alias), we first release our claim on it,
            // then remove the name on Logos
            _registrar.UnregisterAlias(AdsMap.BuildFullServiceName(serviceName, serviceType));
            AdsMapValue attributes = new AdsMapValue(
                ProtocolType.LogosXT,
                _serviceAttributes.LogosXTPort, vendor, version, extra);
            // The removal carries the same port as RegisterAlias used, with the vendor, version
            // and extra passed to this call.
            RemoveNonLogosServiceDirect(serviceName, serviceType, attributes);
        }

        /// <summary>
        /// No attributes exist, so both accessors always throw with the InvalidArgument code.
        /// </summary>
        public object GetAttribute(ServiceAttribute requestedAttribute)
        {
            // there are no currently supported attributes of SSNs
            throw DSC.ExceptionHelpers.SetLabVIEWErrorCode(new System.InvalidOperationException("no attributes currently supported"), DSC.ErrorCodes.InvalidArgument);
        }

        public void SetAttribute(ServiceAttribute requestedAttribute, object newValue)
        {
            // there are no currently supported attributes of SSNs
            throw DSC.ExceptionHelpers.SetLabVIEWErrorCode(new System.InvalidOperationException("no attributes currently supported"), DSC.ErrorCodes.InvalidArgument);
        }

        #endregion

        internal byte ConnectToService(LogosXTSocket newSocket, byte clientProtocolVersion)
        {
            // Only the state check is locked; the callback runs without the record lock.
            using (new CriticalSection.Guard(_mutex))
            {
                ThrowIfNotActive();
            }

            OnServiceConnectResult result = DoCallOnServiceConnect(newSocket, clientProtocolVersion);
            // An error result throws with that code, and the socket keeps its previous callbacks.
            if (result.Result.IsError)
            {
                throw new LogosXTErrorException(result.Result);
            }
            newSocket.SetCallbacks(result.ReceiveCallback, result.StatusCallback);
            // The protocol version comes from the callback's result, not from
            // clientProtocolVersion.
            return result.SupportedProtocolVersion;
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification="Exceptions are logged; Policy is to not accept exceptions from callbacks and not to leak exceptions into C# worker threads")]
        OnServiceConnectResult DoCallOnServiceConnect(LogosXTSocket newSocket, byte clientProtocolVersion)
        {
            try
            {
                // Any exception from the callback is logged and turned into an InternalError
                // result, so it never escapes into the socket's worker thread.
                return _serviceConnectCallback(newSocket, clientProtocolVersion);
            }
            catch (Exception ex)
            {
                TraceTags.UnhandledException("ServiceRecord.DoCallOnServiceConnect", ex);
                return new OnServiceConnectResult(ErrorCodes.InternalError);
            }
        }

        /// <summary>
        /// The caller must hold _mutex. Readiness is checked first, so a record whose registration
        /// failed reports InternalError rather than shutdown.
        /// </summary>
        void ThrowIfNotActive()
        {
            if (!_readyForService)
            {
                throw new LogosXTErrorException(ErrorCodes.InternalError);
            }
            if (_shuttingDown)
            {
                throw new ShutdownInProgressException();
            }
        }

        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic",
          Justification = "Alternate implementation uses this")]
        void AdvertiseNonLogosServiceDirect(string serviceName, string serviceType, AdsMapValue serviceAttributes)
        {
            // Each call opens the named mutex, events and shared region, sends one message and
            // closes them again. A failure comes back as LogosXTErrorException.
            using (SharedMemoryClassAdsRegistrar registrar = new SharedMemoryClassAdsRegistrar())
            {
                registrar.RegisterService(serviceName, serviceType, serviceAttributes);
            }
        }

        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic",
          Justification = "Alternate implementation uses this")]
        void RemoveNonLogosServiceDirect(string serviceName, string serviceType, AdsMapValue serviceAttributes)
        {
            using (SharedMemoryClassAdsRegistrar registrar = new SharedMemoryClassAdsRegistrar())
            {
                registrar.UnregisterService(serviceName, serviceType, serviceAttributes);
            }
        }

        void SendLKAdsMessageUsingSocket(byte commandToSend, byte commandToReceive, string serviceName, string serviceType, AdsMapValue serviceAttributes)
        {
            // Sends the ad over a socket to the classified ads service instead of shared memory;
            // nothing is sent for that service's own name.
            if (AdsMap.IsClassifiedAds(serviceName, serviceType)) return;

            ServiceInfo info = AdsMap.GetClassAdsServiceInfo();

            ClassAdsReceiver callbacks = null;
            LogosXTSocket socket = null;
            System.IO.MemoryStream buffer = null;

            try
            {
                callbacks = new ClassAdsReceiver(commandToReceive);
                socket = _registrar.ConnectionManager.ConnectToRemoteService(
                  info, 1, callbacks.OnReceive, callbacks.OnStatusChange);

                buffer = new System.IO.MemoryStream();
                System.IO.BinaryWriter writer = new System.IO.BinaryWriter(buffer);
                // The message body is a command byte, a zero reserved byte, then the serialized
                // ad.
                DSC.LittleEndian.Serialize(commandToSend, writer);
                byte reserved = 0;
                DSC.LittleEndian.Serialize(reserved, writer);
                AdsMap.SerializeAd(serviceName, serviceType, serviceAttributes, writer);

                // The message is built before the connection completes, but sent only after
                // WaitForConnection returns.
                callbacks.WaitForConnection();
                try
                {
                    socket.Send(ClassAdsProtocolMessages.MessageId, 
                        0, 
                        buffer, 
                        true, 0);
                    callbacks.WaitForResponse(-1);
                }
                catch (Exception ex)
                {
                    // Failures are logged with the command name and rethrown. The finally block
                    // still disposes the receiver, socket and buffer.
                    TraceTags.Log(TraceTags.ServiceRecordInfo, "ServiceRecord.SendLKAdsMessage",
                      "command {0}: '{1}', type '{2}', vendor '{3}', version '{4}', failed '{5}'",
                      commandToSend == ClassAdsProtocolMessages.PlaceAdExCommand
                      ? "PLACE_AD_EX_CMD" : "PULL_AD_EX_CMD", serviceName, serviceType,
                      serviceAttributes.Vendor, serviceAttributes.Version, ex);
                    throw;
                }
            }
            finally
            {
                if (callbacks != null) callbacks.Dispose();
                if (socket != null) socket.Dispose();
                if (buffer != null) buffer.Dispose();
            }

            // Success is traced only after cleanup, and only when the tag is enabled.
            if (TraceTags.IsEnabled(TraceTags.ServiceRecordInfo))
            {
                TraceTags.Log(TraceTags.ServiceRecordInfo, "ServiceRecord.SendLKAdsMessage",
                  "command {0}: '{1}', type '{2}', vendor '{3}', version '{4}', succeeded",
                  commandToSend == ClassAdsProtocolMessages.PlaceAdExCommand
                  ? "PLACE_AD_EX_CMD" : "PULL_AD_EX_CMD", serviceName, serviceType,
                  serviceAttributes.Vendor, serviceAttributes.Version);
            }
        }

        /// <summary>
        /// Used as the mutex's ordering check; the debug assert fails whenever it is called with
        /// false.
        /// </summary>
        void ValidateMutexOrdering(bool alreadyHadCS)
        {
            System.Diagnostics.Debug.Assert(alreadyHadCS, "We should not be trying to acquire an unowned critical section");
        }
    }
}
