using System;
using System.Collections.Generic;
using System.Linq;
using static NationalInstruments.X3.Shared.X3Log;

namespace NationalInstruments.Casper
{
    /// <summary>
    /// Discover target devices over Communications Transports like USB or Bluetooth
    /// </summary>
    public sealed class DiscoveryManager : IDisposable
    {
        /// <summary>
        /// Occurs when the <see cref="KnownDevices"/> collection changes.
        /// </summary>
        public event EventHandler KnownDevicesChanged;
        /// <summary>
        /// Raised with null EventArgs by GetDevice. Raise skips the call when nothing is
        /// subscribed.
        /// </summary>
        private void OnKnownDevicesChanged(EventArgs e)
        {
            KnownDevicesChanged.Raise(this, e);
        }

        /// <summary>
        /// Occurs on discovery of a new device
        /// </summary>
        public event EventHandler NewDevice;
        /// <summary>
        /// On authenticate transport
        /// </summary>
        public AuthenticateTransport AuthenticateTransport { get; set; }

        /// <summary>
        /// Always raised before OnKnownDevicesChanged for the same new device.
        /// </summary>
        private void OnNewDevice(EventArgs e)
        {
            NewDevice.Raise(this, e);
        }

        ///<summary>
        ///Returns a device with that serial number from the pool of known devices.
        ///Creates a new device object when one with this serial number isn't found.
        ///</summary>
        public CasperDevice GetDevice(string serialNumber)
        {
            // The check and the Add share one lock, so two services reporting the same serial
            // number at once share one device object and never hit a duplicate-key Add.
            lock (_knownDevices)
            {
                if (!_knownDevices.ContainsKey(serialNumber))
                {
                    var dev = new CasperDevice(serialNumber);
                    _knownDevices.Add(serialNumber, dev);
                    dev.Manager = this;
                    // This attaches the invocation list KnownDevicesChanged has right now, because
                    // delegates are immutable. Handlers added later are not called for this
                    // device's changes, and if there are no subscribers yet, nothing is attached.
                    dev.DeviceChanged += KnownDevicesChanged;
                    // Both events run while the lock is held. A handler calling GetDevice on this
                    // thread re-enters the monitor, but a handler waiting on another thread that
                    // calls GetDevice would block.
                    OnNewDevice(null);
                    OnKnownDevicesChanged(null);
                }
            }
            return _knownDevices[serialNumber];
        }

        /// <summary>
        /// All the devices this discovery service knows about
        /// </summary>
        public IList<CasperDevice> KnownDevices
        {
            get
            {
                lock (_knownDevices)
                {
                    // Returns a copied list, so callers can iterate it without holding the lock
                    // while devices are added.
                    return _knownDevices.Values.ToList();
                }
            }
        }

        /// <summary>
        /// Repeatedly enumerates the installed discovery services.
        /// </summary>
        /// <param name="services">Installed Discovery Services to use.</param>
        public DiscoveryManager(params IDiscoveryService[] services)
        {
            // An explicit null array adds no services; calling with no arguments gives an empty
            // array.
            if (services != null)
            {
                foreach (var service in services)
                    AddDiscoveryService(service);
            }
        }

        /// <summary>
        /// Add a discovery service to the Discovery Manager
        /// </summary>
        /// <param name="service"></param>
        public void AddDiscoveryService(IDiscoveryService service)
        {
            lock (_discoveryServices)
            {
                _discoveryServices.Add(service);
                // Every transport a service reports is routed to the pooled device whose serial
                // number matches.
                service.OnNewTransportFound += DiscoveryServiceOnNewTransportFound;
            }
        }
        /// <summary>
        /// Turn on or off passive (low overhead) device discovery on the given transports.
        /// </summary>
        /// <param name="transports">A sequence of transport type names</param>
        public void EnablePassiveScan(IEnumerable<string> transports)
        {
            // String.Join enumerates transports here, and the same sequence is then passed to
            // every service, so it may be enumerated several times.
            DebugLog.WriteLine("Enabling passive scan for " + String.Join(";", transports));
            foreach (IDiscoveryService service in _discoveryServices)
            {
                service.EnablePassiveScan(transports);
            }
        }

        /// <summary>
        /// Disable passive discovery scanning for devices.
        /// </summary>
        /// <param name="transports">An enumeration of transports to disable scanning on</param>
        public void DisablePassiveScan(IEnumerable<string> transports)
        {
            foreach (IDiscoveryService service in _discoveryServices)
            {
                service.DisablePassiveScan(transports);
            }
        }

        /// <summary>
        /// Force a discovery service to scan for devices on these transports
        /// </summary>
        /// <param name="transports"></param>
        public void ForceActiveScan(IEnumerable<string> transports)
        {
            foreach (IDiscoveryService service in _discoveryServices)
            {
                service.ForceActiveScan(transports);
            }
        }

        /// <summary>
        /// Returns a string array of transport types that the Discovery Manager supports.
        /// </summary>
        public string[] GetSupportedTransports()
        {
            // Duplicates are kept: two services that support the same type list it twice.
            return _discoveryServices.SelectMany(disco => disco.SupportedTransportTypes).ToArray();
        }

        /// <summary>
        /// Returns a string array of transport types that the Discovery Manager knows how to recognize.
        /// </summary>
        public string[] GetKnownTransports()
        {
            return _discoveryServices.SelectMany(disco => disco.KnownTransportTypes).ToArray();
        }

        /// <summary>
        /// Returns a string array of discovery service names that are installed.
        /// </summary>
        public string[] GetInstalledDiscoveryServices()
        {
            return _discoveryServices.Select(disco => disco.DiscoveryServiceName).ToArray();
        }

        private void DiscoveryServiceOnNewTransportFound(IDeviceTransport transport)
        {
            DebugLog.WriteLine("New Transport Found:");
            DebugLog.WriteLine("\tSerial Number: \t{0}", transport.SerialNumber);
            // An unseen serial number is pooled first, so NewDevice listeners see the device
            // before this transport is attached to it.
            var device = GetDevice(transport.SerialNumber);
            device.AddTransport(transport);
        }

        private Dictionary<string, CasperDevice> _knownDevices = new Dictionary<string, CasperDevice>();
        private List<IDiscoveryService> _discoveryServices = new List<IDiscoveryService>();

        #region IDisposable Members
        ///<summary>
        ///Implements IDispose.
        ///Releases the discovery services and known devices used by this object.
        ///</summary>
        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>Releases the resources used by this object.
        ///Called by Dispose() with parameter True.
        ///</summary>
        /// <param name="freeManagedObjectsAlso">
        ///True when called by Dispose to release the discovery services and known devices.
        ///</param>
        private void Dispose(bool freeManagedObjectsAlso)
        {
            if (!_disposed)
            {
                if (freeManagedObjectsAlso)
                {
                    // Services are disposed before devices; for HidApiDiscoveryService this stops
                    // its polling thread first.
                    lock (_discoveryServices)
                    {
                        foreach (IDiscoveryService service in _discoveryServices)
                            service.Dispose();
                        // After disposal the collections are null, so members that use them no
                        // longer work.
                        _discoveryServices = null;
                    }
                    lock (_knownDevices)
                    {
                        foreach (CasperDevice device in _knownDevices.Values)
                            device.Dispose();
                        _knownDevices = null;
                    }
                }
            }
            // Set outside the check, so a second Dispose does nothing else.
            _disposed = true;
        }
        private bool _disposed;
        #endregion
    }
}
