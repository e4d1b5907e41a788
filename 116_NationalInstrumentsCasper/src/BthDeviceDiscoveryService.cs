/*
 * Finds Bluetooth devices through the InTheHand (32feet) library and turns each matching device
 * into a BluetoothTransport that is handed to OnNewTransportFound. Discovery runs either as a
 * background passive scan loop (EnablePassiveScan/DisablePassiveScan) or as one blocking inquiry
 * (ForceActiveScan). Both paths raise a shared generation counter, report each device through
 * OnDiscover and then call CullDevices. CullDevices disables transports that have not been seen
 * recently. _knownTransports and _matchCriteria are shared between the scan thread, library
 * callbacks and callers, so each is locked around every use. BthDeviceTypeIdentity entries decide
 * which devices count as supported and what device type they report.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using InTheHand.Net.Sockets;
using System.Threading;
using NationalInstruments.X3.Shared;
using InTheHand.Net.Bluetooth;

namespace NationalInstruments.Casper
{
	/// <summary>
	/// The BTH Device discovery service executes Bluetooth discovery operations
	/// in managed windows code.
	/// </summary>
    public sealed class BthDeviceDiscoveryService : IDiscoveryService, IDisposable
    {
		/// <summary>
		/// Serves as both DiscoveryServiceName and the only transport type, and Supported compares
		/// incoming transport lists against it.
		/// </summary>
		private static String _transportIdentifier = "BTH";
        
		// Generational history for discovery operations
		private Int32 _discoveryGeneration = 0;
        /// <summary>
        /// Sets the length of each passive inquiry and the minimum period of the passive loop, and
        /// is also the retry delay in PrepareDiscoveryComponent while the radio is unsupported.
        /// </summary>
        private TimeSpan _passiveScanDuration = new TimeSpan(0, 0, 30);
        /// <summary>
        /// Only Dispose sets this, which ends the retry wait in PrepareDiscoveryComponent early.
        /// </summary>
        private ManualResetEvent _shutdownEvent = new ManualResetEvent(false);
        private TimeSpan _activeScanDuration = new TimeSpan(0, 0, 15);
        /// <summary>
        /// A transport survives culling if it was stamped within this many generations of the
        /// current one; with 1, missing one full scan is tolerated.
        /// </summary>
        private Int32 _cullGeneration = 1;
        private BluetoothComponent _discoveryComponent;
        private BluetoothClient _discoveryClient;
        private ManualResetEvent _passiveScanEvent;
        private ManualResetEvent _abortPassiveScan;
        /// <summary>
        /// Volatile because the scan thread and the library's discovery callbacks read it while
        /// other threads set it.
        /// </summary>
        private volatile Boolean _passiveScanEnabled;
        private List<BthDeviceTypeIdentity> _matchCriteria = new List<BthDeviceTypeIdentity>();
        /// <summary>
        /// Entries are only added here, never removed; culled transports are disabled in place and
        /// revived by OnDiscover if the device shows up again.
        /// </summary>
        private Dictionary<BluetoothDeviceInfo, BluetoothTransport> _knownTransports = new Dictionary<BluetoothDeviceInfo, BluetoothTransport>();
        private Thread _passiveScanThread;
        private Boolean _disposed;

        #region Public Methods
        /// <summary>
        /// Hardware is logged and the default identity registered before the events exist, so no
        /// scan can start until construction ends.
        /// </summary>
        public BthDeviceDiscoveryService ()
        {
            LogBluetoothHardwareInformation ();

            AddDefaultIdentities();
            
            _passiveScanEvent = new ManualResetEvent(false);
            _abortPassiveScan = new ManualResetEvent(false);
        }


		public String DiscoveryServiceName
		{
			get { return _transportIdentifier; }
		}
		
		
        public IEnumerable<String> SupportedTransportTypes
        {
            get
            {
                // Bluetooth is offered only when a supported radio stack is present, while
                // KnownTransportTypes always lists it.
                if (BluetoothRadio.IsSupported)
                    return new String[] { _transportIdentifier };
                else
                    return new String[] { };
            }
        }


        public IEnumerable<String> KnownTransportTypes
        {
            get { return new String[] { _transportIdentifier }; }
        }


        public TimeSpan PassiveScanDuration
        {
            get { return _passiveScanDuration; }
            set { _passiveScanDuration = value;  }
        }


        public TimeSpan ActiveScanDuration
        {
            get { return _activeScanDuration; }
            set { _activeScanDuration = value; }
        }


        /// <summary>
        /// Does nothing unless the request includes BTH or is null; it clears a previous abort so
        /// the new loop does not exit at once.
        /// </summary>
        public void EnablePassiveScan(IEnumerable<String> transports)
        {
            if (!Supported(transports))
                return;

            _abortPassiveScan.Reset();

            _passiveScanEnabled = true;
            // At most one scan thread runs; the thread clears this field on exit, so a later call
            // after it ends starts a fresh one.
            if (_passiveScanThread == null)
            {
                _passiveScanThread = new Thread(PassiveScanThread);
                _passiveScanThread.Name = "BluetoothDeviceDiscoveryThread";
                _passiveScanThread.Start();
            }
        }

        /// <summary>
        /// Stops the loop by clearing the flag and setting the abort event, which wakes both waits
        /// in PassiveScanThread, then waits at most one second for the thread to exit.
        /// </summary>
        public void DisablePassiveScan(IEnumerable<String> transports)
        {
            if (!Supported(transports))
                return;

            _passiveScanEnabled = false;
            _abortPassiveScan.Set();

            // A local copy is taken because the thread's finally block can null the field between
            // the check and Join.
            Thread localDiscoveryThread = _passiveScanThread;
            if (localDiscoveryThread != null)
            {
                // Wait a second for the Discovery thread to terminate
                localDiscoveryThread.Join(1000);
            }
        }

        /// <summary>
        /// Runs a blocking inquiry of ActiveScanDuration on its own client, reports every device
        /// found and then culls, independent of the passive loop.
        /// </summary>
        public void ForceActiveScan(IEnumerable<String> transports)
        {
            if (!Supported(transports))
                return;

            try
            {
                using (BluetoothClient client = new InTheHand.Net.Sockets.BluetoothClient())
                {
                    client.InquiryLength = _activeScanDuration;

                    // Windows XP is detected as Win32NT version 5.1; on it the last
                    // DiscoverDevices argument is false, elsewhere true.
                    OperatingSystem os = Environment.OSVersion;
                    Boolean isXP = (os.Platform == PlatformID.Win32NT &&
                        os.Version.Major == 5 &&
                        os.Version.Minor == 1);

                    Boolean requestName = !isXP;

                    // The first argument caps the result at 255 devices.
                    BluetoothDeviceInfo[] devices = client.DiscoverDevices(
                        255, true, true, true, requestName);

                    // The generation is raised only after the inquiry returns, so every device
                    // reported below is stamped with the new value before CullDevices compares
                    // against it.
                    _discoveryGeneration++;

                    foreach (BluetoothDeviceInfo info in devices)
                    {
                        OnDiscover(info);
                    }

                    CullDevices(false);
                }
            }
            catch (PlatformNotSupportedException)
            {
               //Thrown when the bluetooth radio has been disabled.  This is a normal errors
            }
            catch (NotImplementedException e)
            {
            	X3Log.DebugLog.ReportError(e, "Bluetooth Platform Not Implemented");
            }
        }


        public OnNewTransportFound OnNewTransportFound { get; set; }

		/// <summary>
		/// Returns null when the machine has no primary Bluetooth radio; otherwise it returns the
		/// radio's own address as text.
		/// </summary>
		public static String HostAddress
		{
			get
			{
                BluetoothRadio radio = BluetoothRadio.PrimaryRadio;
                if (radio == null)
                    return null;

                return radio.LocalAddress.ToString();
            }
        }

        static private void LogBluetoothHardwareInformation()
        {
            X3Log.DebugLog.WriteLine("Bluetooth supported: {0}", BluetoothRadio.IsSupported);
            
            BluetoothRadio radio = BluetoothRadio.PrimaryRadio;
            if (radio == null)
            {
                X3Log.DebugLog.WriteLine("Bluetooth Primary Radio not found");
                return;
            }
            
            X3Log.DebugLog.WriteLine("Bluetooth Primary Radio Information:");
            X3Log.DebugLog.WriteLine("\tManufacturer: {0}", radio.Manufacturer);
            X3Log.DebugLog.WriteLine("\tSoftware Manufacturer: {0}", radio.SoftwareManufacturer);
            X3Log.DebugLog.WriteLine("\tStack Factory: {0}", radio.StackFactory);
            X3Log.DebugLog.WriteLine("\tHardware Status: {0}", radio.HardwareStatus);
            X3Log.DebugLog.WriteLine("\tMode: {0}", radio.Mode);
            X3Log.DebugLog.WriteLine("\tClass: {0}", radio.ClassOfDevice);
            X3Log.DebugLog.WriteLine("\tLocal Address: {0}", radio.LocalAddress);
        }
        #endregion

        #region Private Methods and Properties
        /// <summary>
        /// A null list means "all transports", so null always counts as supported.
        /// </summary>
        static private Boolean Supported(IEnumerable<String> transports)
        {
            return (transports == null) || transports.Contains(_transportIdentifier);
        }

        /// <summary>
        /// Retries until the async discovery component exists, waiting PassiveScanDuration after
        /// each PlatformNotSupportedException; it gives up when disposed or when Dispose sets
        /// _shutdownEvent.
        /// </summary>
        private void PrepareDiscoveryComponent()
        {
            while (_discoveryComponent == null && !_disposed)
            {
                try
                {
                    _discoveryClient = new BluetoothClient();
                    _discoveryClient.InquiryLength = _passiveScanDuration;
                    _discoveryComponent = new BluetoothComponent(_discoveryClient);
                    _discoveryComponent.DiscoverDevicesProgress += _discoveryComponent_DiscoverDevicesProgress;
                    _discoveryComponent.DiscoverDevicesComplete += _discoveryComponent_DiscoverDevicesComplete;
                }
                catch (PlatformNotSupportedException)
                {
                    if (_shutdownEvent.WaitOne(PassiveScanDuration))
                        break;
                }
            }
        }

        /// <summary>
        /// Each pass raises the generation, starts an async inquiry whose callbacks feed
        /// OnDiscover, culls, waits for the inquiry to finish or an abort, then sleeps out the rest
        /// of PassiveScanDuration.
        /// </summary>
        private void PassiveScanThread()
        {
            try
            {
                PrepareDiscoveryComponent();

                while (_passiveScanEnabled && !_disposed)
                {
                    DateTime scanStartTime = DateTime.Now;

                    _discoveryGeneration++;

                    _passiveScanEvent.Reset();
                    _discoveryComponent.DiscoverDevicesAsync(255, true, true, true, true, null);

                    // Culling runs straight after the generation bump: with generation now 5,
                    // transports last stamped 4 (the previous scan) survive and those stamped 3 or
                    // lower are disabled.
                    CullDevices(false);
                    // Returns when the inquiry completes or when DisablePassiveScan or Dispose
                    // signals the abort.
                    WaitHandle.WaitAny(new WaitHandle[] { _abortPassiveScan, _passiveScanEvent });

                    // Example: a 30 s duration with a scan that took 12 s gives 18 s of waiting; a
                    // scan longer than the duration gives a negative value and no wait.
                    TimeSpan waitTime = scanStartTime - System.DateTime.Now + PassiveScanDuration;

                    Console.WriteLine("Passive Wait Time: {0}", waitTime);
                    if (waitTime > TimeSpan.Zero)
                    {
                        // If the radio has vanished, every non-connected transport is disabled
                        // rather than waiting for generations to expire.
                        if (BluetoothRadio.PrimaryRadio == null)
                            CullDevices(true);

                        // Waiting on the abort event lets DisablePassiveScan cut the pause short.
                        _abortPassiveScan.WaitOne(waitTime);
                    }
                }
            }
            catch (NullReferenceException)
            {
                //These occur when the passive scan thread is accessing the bluetooth radio when
                //it has been disabled
            }
            catch (ObjectDisposedException)
            {
                //These occur when the passive scan thread has been aborted.
            }
            finally
            {
                // Clearing the field lets EnablePassiveScan start a new thread later.
                _passiveScanThread = null;
            }
        }

        /// <summary>
        /// The completion signal is dropped while passive scanning is off.
        /// </summary>
        private void _discoveryComponent_DiscoverDevicesComplete(object sender, DiscoverDevicesEventArgs e)
        {
            if (_passiveScanEnabled)
            {
                _passiveScanEvent.Set();
            }
        }

        /// <summary>
        /// The library reports devices in batches as the inquiry runs; each is reported only while
        /// passive scanning is enabled.
        /// </summary>
        private void _discoveryComponent_DiscoverDevicesProgress(object sender, DiscoverDevicesEventArgs e)
        {
            if (_passiveScanEnabled)
            {
                for (Int32 i = 0; i < e.Devices.Length; i++)
                {
                    OnDiscover(e.Devices[i]);
                }
            }
        }

        /// <summary>
        /// Under the _knownTransports lock, a known device is re-stamped and revived. An unknown
        /// device becomes a new transport only if an identity matches and its name is resolved.
        /// </summary>
        private void OnDiscover(BluetoothDeviceInfo deviceInfo)
        {
            lock (_knownTransports)
			{
                if (_knownTransports.ContainsKey(deviceInfo))
                {
                    //Existing Transport
                    deviceInfo.Refresh();
                    BluetoothTransport transport = _knownTransports[deviceInfo];
                    
                    
                    //Discard any name discovered
                    //This nasty bug makes it really hard to discover add name if our DiscoverDevicesProgress
                    //handler is running.
                    //http://inthehand.com/forums/t/3926.aspx
                    X3Log.DebugLog.WriteLine("Existing device refound: {0}\t{1}", deviceInfo.DeviceName, transport.Parent != null ? transport.Parent.Name : null);
                    // Stamping with the current generation is what keeps the transport from being
                    // culled.
                    transport.Generation = _discoveryGeneration;
                    transport.Revive();

                    // The parent device takes the freshly read name, then the cached name on the
                    // device info is cleared and written back so a later refresh reads it again.
                    if (transport.Parent != null)
                    {
                        transport.Parent.Name = deviceInfo.DeviceName;
                        deviceInfo.DeviceName = String.Empty;                        
                        deviceInfo.Update();
                    }
                }
                else
                {
                    //New Transport
                    X3Log.DebugLog.WriteLine("New device found: {0}", deviceInfo.DeviceName);

                    // Devices no identity matches are not stored, so they are checked again each
                    // time they are found.
                    String deviceType = DeviceType(deviceInfo);
                    if (deviceType != null)
                    {
                        // A colon in the name means the name is still the device address; the
                        // device is skipped without being stored, so it can be added once a real
                        // name resolves.
                        if (deviceInfo.DeviceName.Contains(':'))
                        {
                            X3Log.DebugLog.WriteLine("Bluetooth Device found without resolved name");

                            //Sometimes when Windows retrieves the bluetooth discovery information
                            //it has identified the device for us but the name will be set to the MAC
                            //address.  We shouldn't publish this type of Transport.

                            return;
                        }

                        BluetoothTransport transport = new BluetoothTransport(deviceInfo);
                        _knownTransports.Add(deviceInfo, transport);
                        transport.Generation = _discoveryGeneration;

                        if (OnNewTransportFound != null)
                        {
                            // The lines below dereference Parent, so the handler has to attach the
                            // transport to a device, for example through
                            // CasperDevice.AddTransport, which sets Parent.
                            OnNewTransportFound(transport);

                            transport.Parent.Name = deviceInfo.DeviceName;
                            transport.Parent.DeviceType = deviceType;
                        }
                    }
                }
            }
        }
        
        private void CullDevices(Boolean radioFailure)
        {
            // Example: Generation 7 and _cullGeneration 1 give 6, so only transports stamped 5 or
            // lower are disabled.
            Int32 expirationGeneration = Generation - _cullGeneration;
            lock (_knownTransports)
            {
                foreach (BluetoothTransport transport in _knownTransports.Values)
                {
                    // Connected transports are never culled, not even on radio failure.
                    if (transport == null || transport.State == DeviceTransportStatus.Connected)
                        continue;

                    if (radioFailure || transport.Generation < expirationGeneration)
                    {
                        transport.Disable();
                    }
                }
            }
        }
        
        /// <summary>
        /// Identities are tried in the order they were added and the first non-null type wins; null
        /// means no match.
        /// </summary>
        private String DeviceType(BluetoothDeviceInfo info)
        {
            lock (_matchCriteria)
			{
                foreach (BthDeviceTypeIdentity identity in _matchCriteria)
                {
                    String type = identity.Identify(info);
                    if (type != null)
                        return type;
                }
            }
            
            return null;
        }
        #endregion

        #region Match Criteria
        public Int32 Generation
        {
            get { return _discoveryGeneration; }
        }

        /// <summary>
        /// Adds a match rule at runtime; the address bounds are inclusive and compared as 64-bit
        /// integers.
        /// </summary>
        public void AddIdentity(Int64 addressStart, Int64 addressEnd, String namePrefix, String deviceType)
        {
            BthDeviceTypeIdentity identity = new BthDeviceTypeIdentity(deviceType, namePrefix, addressStart, addressEnd);

            lock (_matchCriteria)
			{
                _matchCriteria.Add(identity);
            }
        }

        private void AddDefaultIdentities()
        {
            // The empty name prefix matches any name, so only the address range decides an EV3
            // match.
            AddIdentity(0x0016533D0000L, 
                        0x001653FFFFFFL, 
                        String.Empty, "EV3");
        }
        #endregion

        #region Dispose
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Setting both events before disposing wakes the scan thread out of any wait so it can see
        /// the cleared flag and exit.
        /// </summary>
        private void Dispose(Boolean freeManagedObjectsAlso)
        {
            if (!_disposed)
            {
                // if freeManagedObjectsAlso == false, then this is being called by the destructor.
                if (freeManagedObjectsAlso)
                {
                    _passiveScanEnabled = false;
                    if (_abortPassiveScan != null)
                    {
                        _abortPassiveScan.Set();
                        _abortPassiveScan.Dispose();
                        _abortPassiveScan = null;
                    }

                    _shutdownEvent.Set();
                    _shutdownEvent.Dispose();

                    if (_passiveScanEvent != null)
                    {
                        _passiveScanEvent.Dispose();
                        _passiveScanThread = null;
                    }

                    if (_discoveryComponent != null) _discoveryComponent.Dispose();
                    if (_discoveryClient != null) _discoveryClient.Dispose();
                }
            }
            // Set outside the check, so repeated calls are harmless and the loops in
            // PrepareDiscoveryComponent and PassiveScanThread stop.
            _disposed = true;
        }

        #endregion
    }
}
