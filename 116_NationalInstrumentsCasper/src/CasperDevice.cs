/*
 * Represents one device reachable over several transports and sends messages over whichever one is
 * active. _transports holds every transport sorted by ascending TripTime. _allowableTransports is
 * the subset allowed by AllowedTransports, and Connect and UpgradeConnection walk it in that
 * order, so faster transports are preferred. Outgoing messages get a sequence ID. When a reply is
 * wanted, a PendingResponse is registered under that ID. MessageReceived completes the
 * PendingResponse, while failures and PoisonTokenCache complete it with an exception. Transport
 * state changes come back through UpdateTransport, which can switch the active transport to a
 * better one.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Casper
{
	public sealed class CasperDevice : IDisposable
	{
		// Fields
		private IDeviceTransport _activeTransport;
		/// <summary>
		/// Disconnect clears this for its duration so UpdateTransport does not reconnect while
		/// transports are being closed.
		/// </summary>
		private Boolean _upgradeable = true;
        private List<IDeviceTransport> _transports;
        private List<IDeviceTransport> _allowableTransports;
        private String[] _allowedTransportIdentifiers;

		private String _deviceType;
		private String _name;
        private Int16 _sequenceID;
        /// <summary>
        /// Maps sequence IDs to callers still waiting for a reply; an ID stays reserved until its
        /// reply arrives or it is failed or cancelled.
        /// </summary>
        private Dictionary<Int16, PendingResponse> _pendingResponses = new Dictionary<short, PendingResponse>();
		private Boolean _disposed;
		
		public CasperDevice(String serialNumber)
		{
            SerialNumber = serialNumber;

            _transports = new List<IDeviceTransport>();
            _allowableTransports = new List<IDeviceTransport>();
		}

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays", Justification = "This property is visible to the native interface, and therefore needs to be an Array.")]
		public String[] AllowedTransports
		{
			get { return _allowedTransportIdentifiers; }
			// Rebuilds the allowed subset from all transports, keeping their TripTime order; null
			// allows every type. An active transport that is no longer allowed is dropped.
			set
			{
                _allowedTransportIdentifiers = value;
                lock (_allowableTransports)
                {
                    _allowableTransports.Clear();
                    lock (_transports)
                    {
                        foreach (IDeviceTransport tport in _transports)
                        {
                            if (AllowedTransport(tport.UserVisibleType))
                                _allowableTransports.Add(tport);
                        }
                    }
                    if (_activeTransport != null && !_allowableTransports.Contains(_activeTransport))
                        _activeTransport = null;
                }
            }
        }


        public string SerialNumber { get; internal set; }


        /// <summary>
		/// Gets or sets the user-visible name of the Casper device.
		/// </summary>
		public String Name
		{
			get { return _name; }
			// DeviceChanged is raised only when the value really changes.
			set
			{
				if (_name != value)
				{
					_name = value;
					OnDeviceChanged(null);
				}
			}
		}

        public Boolean FirmwareUpdateMode { get; set; }

        public String DeviceType
		{
			get { return _deviceType; }
			internal set
			{
				if (_deviceType != value)
				{
					_deviceType = value;
					OnDeviceChanged(null);
				}
			}
		}

        public event EventHandler DeviceChanged;

        private Boolean AllowedTransport(String transport)
        {
            return (AllowedTransports == null) || AllowedTransports.Contains(transport);
        }

        private void OnDeviceChanged(EventArgs e)
        {
            DeviceChanged.Raise(this, e);
        }

        /// <summary>
        /// Returns the maximum transfer unit of the currently connected transport.
        /// </summary>
        public Int32 RecommendedMessageSize
        {
            get
            {
                // Reading the field once keeps another thread from nulling it between the check
                // and the use; 0 means no active transport.
                IDeviceTransport transport = _activeTransport;
				return transport != null ? transport.MaxMessageSize : 0;
            }
        }


        public DiscoveryManager Manager
		{
			get;
			internal set;
		}

		
		public CasperErrorCode Connect()
		{
			return Connect(true, String.Empty);
		}
		
		
		public CasperErrorCode Connect(String desiredTransport)
		{
			return Connect(true, desiredTransport);
		}
		

		/// <summary>
		/// Tries in order: the desired transport, using it if connected or else returning its
		/// single connect attempt; then any other already connected transport; then one connect
		/// attempt on the first other Available transport, or Disabled one when reviving. If
		/// nothing qualifies, pending replies are cancelled and NoTransportsAvailable is returned.
		/// </summary>
		private CasperErrorCode Connect(Boolean reviveDisabledTransports, String desiredTransport)
		{
			lock (_allowableTransports)
			{
				if (!String.IsNullOrEmpty(desiredTransport))
				{
					for (Int32 i = 0; i < _allowableTransports.Count; i++)
					{
						IDeviceTransport transport = _allowableTransports[i];
						if (transport.UserVisibleType == desiredTransport)
						{
                            if (transport.State == DeviceTransportStatus.Connected)
                            {
                                _activeTransport = transport;
                                return CasperErrorCode.NoError;
                            }
                            else
                            {
                                CasperErrorCode attempt = transport.Connect();
                                if (attempt == CasperErrorCode.NoError && transport.State == DeviceTransportStatus.Connected)
                                {
                                    _activeTransport = transport;
                                }
                                return attempt;
                            }                            
                        }
                    }
                }

                // This and the next loop skip transports of the desired type, so a failed desired
                // type is not retried. With String.Empty they skip only types that are empty.
                for (Int32 i = 0; i < _allowableTransports.Count; i++)
                {
                    IDeviceTransport transport = _allowableTransports[i];
                    if ((transport.UserVisibleType != desiredTransport) &&
                        (transport.State == DeviceTransportStatus.Connected))
                    {
                        _activeTransport = transport;
                        return CasperErrorCode.NoError;
                    }
                }

                for (Int32 i = 0; i < _allowableTransports.Count; i++)
                {
                    IDeviceTransport transport = _allowableTransports[i];
                    if (transport.UserVisibleType != desiredTransport)
                    {
                        if ((transport.State == DeviceTransportStatus.Available) ||
                            ((transport.State == DeviceTransportStatus.Disabled) &&
                            reviveDisabledTransports))
                        {
                            CasperErrorCode attempt = transport.Connect();
                            if (attempt == CasperErrorCode.NoError && transport.State == DeviceTransportStatus.Connected)
                            {
                                _activeTransport = transport;
                            }
                            
                            // Only one candidate is attempted; its result is returned even on
                            // failure.
                            return attempt;
                        }
                    }
                }

                _activeTransport = null;

                // With no transport left, no reply can arrive, so every waiting caller is failed.
                PoisonTokenCache();
                return CasperErrorCode.NoTransportsAvailable;
            }
		}
		
		
		public void Disconnect()
		{
			lock (_transports)
			{
				// UpdateTransport checks _upgradeable, so clearing it keeps state changes during
				// the disconnect from connecting again.
				Boolean oldUpgradable = _upgradeable;
				_upgradeable = false;
				_activeTransport = null;

				foreach (IDeviceTransport trans in _transports)
				{
                    if (trans.State == DeviceTransportStatus.Connected)
                    {
					    trans.Disconnect();
                    }
				}

				_upgradeable = oldUpgradable;
			}
		}
		
		
		/// <summary>
		/// Uses the active transport first; only TransportUnavailable starts a fallback. The
		/// fallback reconnects without reviving disabled transports and tries each newly chosen
		/// transport, stopping at AuthenticationNeeded or when none remain.
		/// </summary>
		internal CasperErrorCode SendMessage(Byte[] buffer, Int16 sequenceId)
		{
            IDeviceTransport transport = _activeTransport;

			CasperErrorCode status = CasperErrorCode.NoError;
			if (transport != null)
			{
				status = transport.SendMessage(buffer, sequenceId);
				if (status != CasperErrorCode.TransportUnavailable)
                {
                    return status;
				}
			}

			lock (_allowableTransports)
			{
				while((status = Connect(false, String.Empty)) != CasperErrorCode.NoTransportsAvailable)
				{
                    if (status == CasperErrorCode.AuthenticationNeeded)
                    {
                        return status;
                    }

                    transport = _activeTransport;
                    if (transport != null)
                    {
                        status = transport.SendMessage(buffer, sequenceId);
                        if (status != CasperErrorCode.TransportUnavailable)
                        {
                            return status;
                        }
                    }
				}
			}
			return CasperErrorCode.NoTransportsAvailable;
		}
		
		
		public String[] GetAvailableTransports()
		{
			List<String> transports;
            lock (_allowableTransports)
            {
                transports = new List<String>();
                foreach (IDeviceTransport transport in _allowableTransports)
                {
                    // Only types whose state IsWorkable reports as usable are listed.
                    if (transport.State.IsWorkable())
                    {
                        transports.Add(transport.UserVisibleType);
                    }
                }
            }
            
            return transports.ToArray();
		}
		
		
		public String ConnectedTransport
		{
			get
			{
                IDeviceTransport transport = _activeTransport;
                return (transport != null) ? transport.UserVisibleType : null;
			}
		}
		
		
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "This call should not be treated as a property.")]
		public DeviceTransportStatus GetState()
		{
			// With no allowed transport the device counts as Disabled; otherwise it takes the
			// lowest state value across allowed transports.
			if (_allowableTransports == null || _allowableTransports.Count == 0)
				return DeviceTransportStatus.Disabled;

            return _allowableTransports.ConvertAll((tport) => tport.State).Min();
		}


		internal void AddTransport(IDeviceTransport transport)
		{
            lock (_transports)
            {
                _transports.Add(transport);
                // Re-sorting on every add keeps the lowest TripTime first, which Connect and
                // UpgradeConnection depend on.
                _transports.Sort((x, y) => x.TripTime.CompareTo(y.TripTime));
                transport.Parent = this;
            }

            lock (_allowableTransports)
			{
                if (AllowedTransport(transport.UserVisibleType))
                {
                    _allowableTransports.Add(transport);
                    _allowableTransports.Sort((x, y) => x.TripTime.CompareTo(y.TripTime));
                }
            }

            OnDeviceChanged(null);
			// A newly added transport may be faster than the current one, so an upgrade is tried.
			UpgradeConnection();
		}
		
		
		internal Boolean RemoveTransport(IDeviceTransport transport)
		{
			lock (_allowableTransports)
			lock (_transports)
			{
                // Returns false, changing nothing, for a transport this device does not hold; a
                // removed one is also disabled.
                if (_transports.Contains(transport))
                {
                    _transports.Remove(transport);
                    lock (_allowableTransports)
                    {
                        _allowableTransports.Remove(transport);
                    }
                    transport.Disable();
                    return true;
                }
            }
            
            return false;
		}


		internal void UpdateTransport(IDeviceTransport transport)
		{
	        OnDeviceChanged(null);
            
			// A transport that stopped being connected can no longer be the active one.
			if (transport == _activeTransport && transport.State != DeviceTransportStatus.Connected)
				_activeTransport = null;

			if (transport.State.IsWorkable() && _upgradeable)
				UpgradeConnection();
		}

        /// <summary>
        /// Picks the next 16-bit ID not already pending, throwing once disposed; in the default
        /// unchecked context 32767 wraps to -32768.
        /// </summary>
        Int16 GetNextSequenceID()
        {
			lock (_pendingResponses)
			{
                if (_disposed)
					throw new ObjectDisposedException("CasperDevice " + SerialNumber);

                do
                {
                    _sequenceID++;
                } while (_pendingResponses.ContainsKey(_sequenceID));
                return _sequenceID;
            }
		}
		
		
		/// <summary>
		/// The response is registered before sending so a fast reply finds it. On failure it is
		/// removed and completed with an IOException holding the error code, so callers wait on
		/// Event either way; without a response request this returns null.
		/// </summary>
		public PendingResponse SendMessage(Byte[] message, Boolean requestResponse)
		{
			PendingResponse pendingResponse = null;
            Int16 sequenceId = GetNextSequenceID();
			
            lock (_pendingResponses)
			{
				if (requestResponse)
				{
					pendingResponse = new PendingResponse(this);
                    _pendingResponses.Add(sequenceId, pendingResponse);
                }
			}
				
			CasperErrorCode result = SendMessage(message, sequenceId);
			if (result != CasperErrorCode.NoError)
			{
				if (requestResponse)
				{
					lock (_pendingResponses)
					{
						_pendingResponses.Remove(sequenceId);
					}
					pendingResponse.Status = new System.IO.IOException(String.Empty + result);
					pendingResponse.Event.Set();
				}
			}

			return pendingResponse;
		}
		
		
		/// <summary>
		/// A reply is matched and removed by sequence ID; an unknown ID is written to the console
		/// and dropped. Buffer is set before Event so a woken waiter sees the data.
		/// </summary>
		internal void MessageReceived(Byte[] message, Int16 sequenceId, IDeviceTransport receiver)
		{
            PendingResponse response = null;
            Dictionary<Int16, PendingResponse> _localResponses = _pendingResponses;
            if (_localResponses != null)
            {
                lock (_localResponses)
                {
                    if (_localResponses.TryGetValue(sequenceId, out response))
                        _localResponses.Remove(sequenceId);
                }
            }

            if (response == null)
            {
                Console.WriteLine("Unknown message received.  SequenceID: {0}\t Transport: {1}, Responses Null: {2}",
                    sequenceId, receiver.UserVisibleType, _localResponses == null);
                return;
            }

            response.Buffer = message;
            response.Event.Set();
        }


        /// <summary>
        /// Every waiting caller gets an OperationCanceledException and the map is emptied, freeing
        /// all IDs.
        /// </summary>
        private void PoisonTokenCache()
		{
			lock (_pendingResponses)
			{
				foreach (PendingResponse response in _pendingResponses.Values)
				{
                    response.Status = new OperationCanceledException("CasperDevice unable to receive response");
                    response.Event.Set();
                }
                _pendingResponses.Clear();
            }
		}


		/// <summary>
		/// Runs only when GetState reports Connected. It walks the TripTime-sorted list and stops
		/// at the current active transport, since later ones are slower. A faster connected
		/// transport is switched to directly. A faster Available one is connected first.
		/// </summary>
		private void UpgradeConnection()
		{
            lock (_allowableTransports)
            {
                if (GetState() != DeviceTransportStatus.Connected)
                    return;
            
                for (Int32 i = 0; i < _allowableTransports.Count; i++)
                {
                    IDeviceTransport transport = _allowableTransports[i];
                    if (_activeTransport == transport)
                        return;

                    if (transport.State == DeviceTransportStatus.Connected)
                    {
                        _activeTransport = transport;
                        return;
                    }
                    
                    if (transport.State == DeviceTransportStatus.Available)
                    {
                        if (transport.Connect() == CasperErrorCode.NoError)
                        {
                            _activeTransport = transport;
                            return;
                        }
                    }
                }
            }
		}
		
		
		/// <summary>
		/// Implementation for the Dispose patter
		/// </summary>
		/// <param name="freeManagedObjectsAlso"></param>
		private void Dispose(Boolean freeManagedObjectsAlso)
		{

			// protect against multiple freeing.
			if (!_disposed)
			{

				// if freeManagedObjectsAlso == false, then this is being called by the destructor.
				if (freeManagedObjectsAlso)
				{
					// Every transport and every pending response is disposed; after that,
					// GetNextSequenceID throws because _disposed is set.
					if (_transports != null)
					{
						for (Int32 i = 0; i < _transports.Count; i++)
						{
							if (_transports[i] != null)
							{
								_transports[i].Dispose();
							}
						}
					}

                    Dictionary<Int16, PendingResponse> _localResponses = _pendingResponses;
                    if (_localResponses != null)
                    {
                        lock (_localResponses)
                        {
                            foreach (Int16 id in _localResponses.Keys)
                            {
                                PendingResponse response = null;
                                _localResponses.TryGetValue(id, out response);
                                if (response != null)
                                    response.Dispose();
                            }
                        }
                    }
                }
            }
			_disposed = true;
		}
		
		
		public void Dispose()
		{
			Dispose(true);
		}
	}
}
