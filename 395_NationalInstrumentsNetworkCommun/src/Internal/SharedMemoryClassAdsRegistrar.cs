namespace NationalInstruments.NetworkCommunication.LogosXT.Internal
{
    #region Using Directives
    using System;
    using System.Globalization; // for CultureInfo.InvariantCulture
    using System.Threading;
    using NationalInstruments.NetworkCommunication.LogosXT.DSC.OSDependencies;
    #endregion  // Using Directives

    // A SharedMemoryClassAdsRegistrar has one method for registering
    // an ad and one method for unregistering an ad.  If this object
    // is constructed it can be assumed that a valid shared memory region
    // has been created, but not that the other end is listening, etc.
    // Client functions such as RegisterAd will fail if the other end
    // of the shared memory link is invalid, missing, or disabled
    internal class SharedMemoryClassAdsRegistrar : IDisposable
    {
        const string MutexName = "iak_Logos_ClassifiedAds_SharedMemoryRegistrar_Mutex";
        const string DataInBufferEventName = "iak_Logos_ClassifiedAds_SharedMemoryRegistrar_DataInBufferEvent";
        const string ResponseInBufferEventName = "iak_Logos_ClassifiedAds_SharedMemoryRegistrar_ResponseInBufferEvent";
        const string SharedMemoryRegionName = "iak_Logos_ClassifiedAds_SharedMemoryRegistrar_MemoryRegion";
        const int DefaultTimeout = 30000;  // ms

        /* Region format
         *
         * Offset 0 - LogosXT Version
         * Offset 1 - Protocol Version (private)
         * Offset 2 - Command
         * Offset 2 - Response
         * Offset 3 - Error code (if any)
         * Offset 7 - Message
         */
        const byte CurrentVersion = 1;
        /// <summary>
        /// The response shares offset 2 with the command. It is one type byte followed by a 4-byte
        /// error code, which ends at the message offset of 7.
        /// </summary>
        const int ResponseLength = 5;    // 1 byte command + 4 bytes error code
        const int ResponseOffset = 2;
        const int MessageOffset = 7;
        const uint BufferSize = 65536;

        Mutex _mutex;
        EventWaitHandle _dataInBufferEvent;
        EventWaitHandle _responseInBufferEvent;
        SimpleSharedMemory _region;

        internal SharedMemoryClassAdsRegistrar()
        {
            // The mutex, both events and the memory region are shared by name, so every process
            // using the same names talks to the same directory service.
            _mutex = Functions.CreateAllAccessNamedMutex(false, MutexName);
            _dataInBufferEvent = Functions.CreateAllAccessNamedEvent(false, EventResetMode.ManualReset, DataInBufferEventName);
            _responseInBufferEvent = Functions.CreateAllAccessNamedEvent(false, EventResetMode.ManualReset, ResponseInBufferEventName);
            _region = new SimpleSharedMemory(SharedMemoryRegionName, BufferSize, _mutex);
        }

        #region IDisposable Members

        public void Dispose()
        {
            if (_region != null)
            {
                _region.Dispose();
                _region = null;
            }
            if (_responseInBufferEvent != null)
            {
                _responseInBufferEvent.Dispose();
                _responseInBufferEvent = null;
            }
            if (_dataInBufferEvent != null)
            {
                _dataInBufferEvent.Dispose();
                _dataInBufferEvent = null;
            }
            if (_mutex != null)
            {
                _mutex.Dispose();
                _mutex = null;
            }
            GC.SuppressFinalize(this);
        }

        #endregion

        /// <summary>
        /// Throws when the directory reports an error. It waits only while the directory has not
        /// started yet.
        /// </summary>
        internal void RegisterService(
            string serviceName,
            string serviceType,
            AdsMapValue serviceAttributes)
        {
            if (_region == null)
            {
                throw new ObjectDisposedException("SharedMemoryClassAdsRegistrar");
            }

            // There is a state that can occur where we just haven't found a running instance
            // of the classified ads service yet.  In this state *and only* this state we wait
            // until we find the other end.  Since this registration process is run in
            // _serialized_ code chunks the best we can hope for is that services will come
            // into existence sequentially in some sort of order that is expected.
            int error = 0;

            // Retries every 100 ms, up to 101 attempts or about 10 seconds, and only while the
            // directory is not running. If it never starts, the last error is thrown by
            // HandleMessageResult.
            for (uint message_count = 0; ; )
            {
                // Try to send the registration message
                bool serverWasRunning;
                error = SendMessage(ClassAdsProtocolMessages.PlaceAdExCommand, serviceName, serviceType, serviceAttributes, out serverWasRunning);

                // Any error other than the directory not running ends the loop, because retrying
                // would not help.
                if (error == 0 || serverWasRunning)
                {
                    // We'll break out on any result other than not finding the server
                    break;
                }

                ++message_count;

                // give up if the server has not become available in a reasonable time (10 seconds at the moment)
                if (message_count > 100)
                {
                    TraceTags.Log(TraceTags.ServiceRegistryInfo, "SharedMemoryClassAdsRegistrar.RegisterService", "Classified ads not running; registration aborted", message_count);
                    break;
                }

                TraceTags.Log(TraceTags.ServiceRegistryInfo, "SharedMemoryClassAdsRegistrar.RegisterService", "Waiting for classified ads startup. Ticks = {0}", message_count);
                Thread.Sleep(100);
            }

            HandleMessageResult("SharedMemoryClassAdsRegistrar.RegisterService", 
                                error, 
                                ClassAdsProtocolMessages.PlaceAdExCommand, 
                                serviceName, 
                                serviceType, 
                                serviceAttributes);
        }

        internal void UnregisterService(string serviceName, string serviceType, AdsMapValue
          serviceAttributes)
        {
            if (_region == null)
            {
                throw new ObjectDisposedException("SharedMemoryClassAdsRegistrar");
            }

            bool serverWasRunning;
            // Removal does not wait for the directory to start. It fails at once if the directory
            // is not running.
            int error = SendMessage(ClassAdsProtocolMessages.PullAdExCommand, serviceName, serviceType, serviceAttributes, out serverWasRunning);

            HandleMessageResult(
              "SharedMemoryClassAdsRegistrar.UnregisterService",
              error, ClassAdsProtocolMessages.PullAdExCommand, 
              serviceName, serviceType, serviceAttributes);
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes",
          Justification = "We catch the exception and return an error code for special processing in the callers")]
        int SendMessage(byte command, string serviceName, string serviceType, AdsMapValue
          serviceAttributes, out bool serverWasRunning)
        {
            // Any error other than a missing directory is reported as if the directory was
            // running, so the caller stops retrying.
            serverWasRunning = true;

            if (AdsMap.IsClassifiedAds(serviceName, serviceType))
            {
                return DSC.ErrorCodes.InvalidArgument;
            }

            try
            {
                //Make sure that nobody else is touching the buffer right now for performance sake
                using (new MutexGuard(_mutex))
                {
                    // Fire off a message to Logos
                    _dataInBufferEvent.Reset();
                    // Both events are reset while the mutex is held so that a signal left from an
                    // earlier exchange cannot be read as this one's response.
                    _responseInBufferEvent.Reset();

                    int res = ValidateBufferState();
                    if (res != 0)
                    {
                        // ServiceFailure means the header version byte is not 1, meaning the
                        // directory is not running. That is the only case in which the caller
                        // retries.
                        serverWasRunning = DSC.ErrorCodes.ServiceFailure != res;
                        return res;
                    }

                    _region.SerializeToOffset(MessageOffset,
                        w =>
                        {
                            DSC.LittleEndian.Serialize(command, w);
                            // The command is followed by one reserved zero byte, the same layout
                            // the socket path writes.
                            DSC.LittleEndian.Serialize((byte)0, w);
                            DSC.LittleEndian.Serialize(serviceName, w);
                            DSC.LittleEndian.Serialize(serviceType, w);
                            DSC.LittleEndian.Serialize(serviceAttributes, w);
                        });

                    _dataInBufferEvent.Set();

                    //Wait for a response from Logos
                    bool bRes = _responseInBufferEvent.WaitOne(DefaultTimeout);
                    if (!bRes)
                    {
                        TraceTags.Error("SharedMemoryClassAdsRegistrar.SendMessage", 
                            "Timeout sending class ads message via shared memory. This is an unrecoverable error. The shared memory buffer will be closed");

                        // After a timeout the header is set to an invalid version, so every later
                        // sender gets ServiceFailure instead of waiting again.
                        MakeInactive();

                        return DSC.ErrorCodes.Timeout;
                    }

                    // The header is checked again because the directory, or another sender's
                    // MakeInactive, may have invalidated the region while this call was waiting.
                    res = ValidateBufferState();
                    if (res != 0)
                    {
                        return res;
                    }

                    //Check to see if it returned an error
                    byte[] respByte = _region.ReadRaw(ResponseOffset, 1);
                    switch (respByte[0])
                    {
                        case ClassAdsProtocolMessages.ErrorResponse:
                            _region.DeserializeFromOffset(ResponseOffset + sizeof(byte),
                                r =>
                                {
                                    DSC.LittleEndian.Deserialize(out res, r);
                                });
                            TraceTags.Log(TraceTags.ServiceRegistryInfo, "SharedMemoryClassAdsRegistrar.SendMessage", "Error Response: 0x{0:X8}", res);
                            return res;

                        default:
                            // Any response byte other than ErrorResponse counts as success, and
                            // the error code is not read.
                            return 0;
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions become error codes so that RegisterService can decide whether to
                // retry.
                return DSC.ExceptionHelpers.GetLabVIEWErrorCode(ex);
            }
        }

        static void HandleMessageResult(string FuncName, int res, byte command, string serviceName, string serviceType, AdsMapValue serviceAttributes)
        {
            if (res == 0)
            {
                TraceTags.Log(TraceTags.ServiceRecordInfo, FuncName,
                              "command {0}: '{1}', type '{2}', vendor '{3}', version '{4}', succeeded",
                              (command == ClassAdsProtocolMessages.PlaceAdExCommand ? "PLACE_AD_EX_CMD" : "PULL_AD_EX_CMD"), serviceName, serviceType,
                              serviceAttributes.Vendor, serviceAttributes.Version);
            }
            else
            {
                TraceTags.Log(TraceTags.ServiceRecordInfo, FuncName,
                              "command {0}: '{1}', type '{2}', vendor '{3}', version '{4}', failed with error 0x{05:X8}",
                              (command == ClassAdsProtocolMessages.PlaceAdExCommand ? "PLACE_AD_EX_CMD" : "PULL_AD_EX_CMD"), serviceName, serviceType,
                              serviceAttributes.Vendor, serviceAttributes.Version, res);
                throw new LogosXTErrorException(res, string.Format(CultureInfo.InvariantCulture, "Failed to register service {0}\\{1}", serviceName, serviceType));
            }
        }

        void MakeInactive()
        {
            using (new MutexGuard(_mutex))
            {
                //This will set the server protocol version to an invalid number...
                _region.WriteRaw(0, new byte[] { 0 });

                ClearCommandBytes();

                _dataInBufferEvent.Set();
                _responseInBufferEvent.Set();
            }
        }

        void ClearCommandBytes()
        {
            byte[] zero = { 0, };
            _region.WriteRaw(ResponseOffset, zero);
            _region.WriteRaw(MessageOffset, zero);
        }

        int ValidateBufferState()
        {
            byte[] header = _region.ReadRaw(0, 2);

            // Both the LogosXT version byte at offset 0 and the protocol byte at offset 1 must be
            // 1.
            if (1 != header[0])
            {
                return DSC.ErrorCodes.ServiceFailure;
            }

            if (1 != header[1])
            {
                TraceTags.Error("SharedMemoryClassAdsRegistrar.ValidateBufferStateBeforeWritingClientMessage",
                  "Unsupported shared memory protocol version {0}", header[1]);
                return ErrorCodes.VersionMismatch;
            }

            return 0;
        }
    }
}
