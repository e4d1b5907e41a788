using System;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MonoMac.Foundation;
using NationalInstruments.X3.Shared;

namespace NationalInstruments.Casper
{
    [CLSCompliant(false)]
    public sealed class MacBthDeviceDiscoveryService : NSObject, IDiscoveryService
    {
        public TimeSpan PassiveScanDuration
        {
            get { return _passiveScanDuration; }
            set { _passiveScanDuration = value; }
        }
        public TimeSpan ActiveScanDuration
        {
            get { return _activeScanDuration; }
            set { _activeScanDuration = value; }
        }

        public int Generation
        {
            get { return _discoveryGeneration; }
        }

        private TimeSpan _passiveScanDuration = new TimeSpan(0, 0, 30);
        private TimeSpan _activeScanDuration = new TimeSpan(0, 0, 15);
        private int _discoveryGeneration;
        private int _cullGeneration = 3;
        private List<MacBthDeviceTypeIdentity> _matchCriteria = new List<MacBthDeviceTypeIdentity>();
        private Dictionary<long, MacBthTransport> _knownTransports = new Dictionary<long, MacBthTransport>();
        private bool _disposed;

        /// <summary>
        /// The service identifier for the discovery service
        /// </summary>
        private static string _transportIdentifier = "BTH";

        /// <summary>
        /// Creates a new discovery service
        /// </summary>
        public MacBthDeviceDiscoveryService() : base()
        {
            AddDefaultIdentities();
        }

        /// <summary>
        /// The name of the service
        /// </summary>
        public string DiscoveryServiceName
        {
            get { return _transportIdentifier; }
        }

        /// <summary>
        /// A list of transports supported by this Discovery service.
        /// </summary>
        public IEnumerable<string> SupportedTransportTypes
        {
            get { return new[] { _transportIdentifier }; }
        }

        /// <summary>
        /// A list of all transports that ever could be supported by this 
        /// Discovery service.
        /// </summary>
        public IEnumerable<string> KnownTransportTypes
        {
            get { return new[] { _transportIdentifier }; }
        }

        /// <summary>
        /// Enables discovery of devices of the specified transport type.
        /// Note On BTH transport, ForceActiveScan must be called to discover devices.
        /// </summary>
        /// <param name="transports">Markup specifying the transport types for which to search.
        /// An empty IEnumerable or null indicates all transport types known.</param>
        public void EnablePassiveScan(IEnumerable<string> transports)
        {
            if (Supported(transports))
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Disables discovery of devices of the specified transport type.
        /// </summary>
        /// <param name="transports">Markup specifying the transport types for which to search.
        /// An empty IEnumerable or null indicates all transport types known.</param>
        public void DisablePassiveScan(IEnumerable<string> transports)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Forces a discovery pass of the specified transport type.
        /// On BTH, this displays a selection window where the user may select devices to connect to.
        /// </summary>
        /// <param name="transports">Markup specifying the transport types for which to search.
        /// An empty IEnumerable or null indicates all transport types known.</param>
        public void ForceActiveScan(IEnumerable<string> transports)
        {
            X3Log.DebugLog.WriteLine("BTH: Start active scan");
            var nameBuffer = new byte[800];
            var deviceAddresses = new byte[240];
            int count = 0;
            using (var pool = new NSAutoreleasePool())
            {
                if (Supported(transports))
                {
                    // The native dialog is shown on the main thread. It is given room for 40
                    // devices: 20 name bytes each (800 = 40 × 20) and 6 address bytes each (240 =
                    // 40 × 6).
                    this.InvokeOnMainThread(new NSAction(() => count = MacBthNativeMethods.DisplayDeviceSelectionDialog(40, nameBuffer, deviceAddresses)));
                }
            }
            if (count > 0)
            {
                for (int i = 0; i < count; i++)
                {
                    // Each name takes a fixed 20-byte slot, and trailing zero padding within the
                    // slot is removed from the string.
                    string name = System.Text.Encoding.UTF8.GetString(nameBuffer, i*20, 20).TrimEnd('\0');
                    byte[] macAddr = new byte[6];
                    Array.Copy(deviceAddresses, i * 6, macAddr, 0, 6);
                    OnDiscover(macAddr, name);
                }
            }
        }

        public OnNewTransportFound OnNewTransportFound { get; set; }

        /// <summary>
        /// The Bluetooth address of the host radio.
        /// </summary>
        public static string HostAddress
        {
            get
            {
                using (new NSAutoreleasePool())
                {
                    var address = new StringBuilder(256);
                    MacBthNativeMethods.HostMacAddress(address);
                    // Dashes are stripped, the text is upper-cased and "00" is put in front.
                    return "00" + address.Replace("-", string.Empty).ToString().ToUpperInvariant();
                }
            }
        }

        private static bool Supported(IEnumerable<string> transports)
        {
            // Null or empty means all transport types. A non-empty list that doesn't contain "BTH" is rejected.
            return transports == null || !transports.Any() || transports.Contains(MacBthDeviceDiscoveryService._transportIdentifier);
        }

        private void OnDiscover(byte[] deviceAddress, string deviceName)
        {
            long addressLong = MacBthHelperMethods.AddressFromArray(deviceAddress);
            lock (_knownTransports)
            {
                // A known address is never recreated. It gets generation 0, and Revive only lifts
                // a Disabled state.
                if (_knownTransports.ContainsKey(addressLong))
                {
                    //This device has appeared before, reset its generation and continue.
                    var transport = _knownTransports[addressLong];
                    transport.Generation = 0;
                    transport.Revive();
                    if (transport.Parent != null)
                    {
                        transport.Parent.Name = deviceName;
                    }
                }
                else
                {
                    X3Log.DebugLog.WriteLine("BTH:New Bluetooth transport found: {0}", deviceName);
                    //OnDiscover will only factors in devices that are in the match criteria.  DeviceType will return
                    //  null if no match is found. If match is found, DeviceType will give us the 
                    //  device type string.

                    var deviceType = DeviceType(addressLong);
                    // Addresses that match no identity are not stored, so they are checked again
                    // on every scan.
                    if (deviceType != null)
                    {
                        var newTransport = new MacBthTransport(deviceAddress);
                        _knownTransports.Add(addressLong, newTransport);
                        newTransport.Generation = this._discoveryGeneration;
                        //The OnNewTransportFound action is nonblocking, and returns a device IMMEDIATELY.  
                        // The parent device returned needs to have the transport added in its thread, which is handled by the base class. 
                        //Since the device handling is nonblocking, we can't change the name or device type until we're certain the
                        //  the parent exists.

                        if (OnNewTransportFound != null)
                        {
                            this.OnNewTransportFound(newTransport);
                            // This relies on the OnNewTransportFound handler having set
                            // newTransport.Parent; otherwise this line throws.
                            newTransport.Parent.Name = deviceName;
                            newTransport.Parent.DeviceType = deviceType;
                        }
                    }
                }
            }
        }

        private void CullDevices(bool radioFailure)
        {
            // Transports more than _cullGeneration generations old are culled. For example, at
            // generation 5 those with generation below 2 are disabled. Connected transports are
            // never culled.
            var currentGeneration = this.Generation - this._cullGeneration;
            lock (_knownTransports)
            {
                foreach (MacBthTransport transport in this._knownTransports.Values)
                {
                    if (transport != null && transport.State != DeviceTransportStatus.Connected)
                    {
                        //If we feed in a bogus state (radioFailure), we'll destroy all known devices that we've
                        //  observed on this radio, and force them to reattempt to reconnect.
                        if (radioFailure || transport.Generation < currentGeneration)
                        {
                            X3Log.DebugLog.WriteLine("BTH:Culling old device : {0}", transport.Parent.Name);
                            transport.Disable();
                        }
                    }
                }
            }
        }

        private string DeviceType(long info)
        {
            lock (_matchCriteria)
            {
                foreach (var criteria in _matchCriteria)
                {
                    // An empty name is passed, so only the address decides the match. A "" prefix
                    // matches any name.
                    String deviceType = criteria.Identify(info, String.Empty);
                    if (deviceType != null)
                        return deviceType;
                }
                return null;
            }

        }

        public void AddIdentity(long addressStart, long addressEnd, string namePrefix, string deviceType)
        {
            var id = new MacBthDeviceTypeIdentity(deviceType, namePrefix, addressStart, addressEnd);
            lock (_matchCriteria)
            {
                _matchCriteria.Add(id);
            }
        }

        /// <summary>
        /// Initialize the match criteria for the known device types.
        /// </summary>
        private void AddDefaultIdentities()
        {
            //EV3 Setup
            AddIdentity(0x0016533D0000, 0x001653FFFFFF, "", "EV3");
        }

        protected override void Dispose(bool freeManagedObjectsAlso)
        {
            if (!_disposed)
            {
                try
                {
                }
                finally
                {
                    base.Dispose(freeManagedObjectsAlso);
                }
            }

            _disposed = true;
        }
    }

    /// <summary>
    /// Private discovery helper for Property device types
    /// </summary>
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
    internal class MacBthDeviceTypeIdentity
    {
        private string _deviceType;
        private string _namePrefix;
        private long _addressStart;
        private long _addressEnd;

        public MacBthDeviceTypeIdentity(string deviceType, string namePrefix, long addressStart, long addressEnd)
        {
            _deviceType = deviceType;
            _namePrefix = namePrefix;
            _addressStart = addressStart;
            _addressEnd = addressEnd;
        }

        public string Identify(long address, string name)
        {
            // Ordinal prefix match, and the address range includes both ends.
            if (name.StartsWith(_namePrefix, StringComparison.Ordinal)
                && address >= _addressStart && address <= _addressEnd)
            {
                return _deviceType;
            }
            else
            {
                return null;
            }
        }
    }
}
