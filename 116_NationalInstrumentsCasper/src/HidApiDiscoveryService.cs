/*
 * Polls for HID devices through the hidapi library on a background thread and reports newly seen
 * ones through the OnNewTransportFound callback. Identities pair a vendor and product ID with an
 * optional input report length and a device-type name. Every two seconds the thread enumerates
 * each distinct ID pair and keeps the entries that match an identity. It then revives transports
 * whose path is already known, inserts new paths, and disposes transports whose path has vanished.
 * A power suspend disables all transports and pauses polling until resume, and Dispose stops the
 * thread and sets the path dictionary to null, which the poller checks for.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using NationalInstruments.X3.Shared;
using static NationalInstruments.X3.Shared.X3Log;
using Microsoft.Win32;
using MonoMac.Foundation;
using System.Threading;

namespace NationalInstruments.Casper
{
    /// <summary>
    /// Matches one enumerated HID device to a device-type name by vendor ID and product ID, and
    /// also by input report length unless the stored length is zero.
    /// </summary>
    internal class HidApiDeviceTypeIdentity
    {
        public UInt16 VendorID { get { return _vid; } }

        public UInt16 ProductID { get { return _pid; } }

        private string _deviceType;
        private UInt16 _vid;
        private UInt16 _pid;
        /// <summary>
        /// Zero acts as a wildcard that matches any input report length.
        /// </summary>
        private UInt16 _inputReportLength;

        public HidApiDeviceTypeIdentity(string deviceType, UInt16 vid, UInt16 pid, UInt16 reportLength)
        {
            _vid = vid;
            _pid = pid;
            _deviceType = deviceType;
            _inputReportLength = reportLength;
        }

        /// <summary>
        /// Given a HidApiDevInfo if this identity matches return its device type, otherwise null
        /// </summary>
        public string Identify(HidApiNativeMethods.hid_device_info dev)
        {
            // Vendor/Product
            if (dev.vendor_id == _vid && dev.product_id == _pid)
            {
                // Maybe InputReportLength
                if (_inputReportLength == 0 || dev.input_report_length == _inputReportLength)
                {
                    // Both IDs match and the length is either the wildcard zero or equal to the
                    // device's value; for example, a stored 1024 matches only a device reporting
                    // 1024.
                    return _deviceType;
                }
            }

            // Null tells DeviceType to try the next identity.
            return null;
        }
    }

    /// <summary>
    /// HID Discovery Service
    /// </summary>
    public sealed class HidApiDiscoveryService : IDiscoveryService, IDisposable
    {
        /// <summary>
        /// Static and shared by every instance; serves as the only transport type, the service
        /// name, and the value ConnectedTransport is compared with when a path vanishes.
        /// </summary>
        static string _transportIdentifier = "USB";

        /// <summary>
        /// Transport Types this discovery service supports.
        /// </summary>
        public IEnumerable<string> KnownTransportTypes
        {
            get
            {
                // Each call returns a new one-element array, so callers cannot change the stored
                // identifier.
                return new[] { _transportIdentifier };
            }
        }

        /// <summary>
        /// A callback invoked when a new transport is found
        /// </summary>
        public OnNewTransportFound OnNewTransportFound { get; set; }

        /// <summary>
        /// Communication Transports this discovery service currently knows about.
        /// </summary>
        public IEnumerable<IDeviceTransport> Transports
        {
            // Exposes the live value collection of the path-keyed dictionary, so it reflects later
            // inserts and removals.
            get { return _knownTransports.Values; }
        }

        public IEnumerable<string> SupportedTransportTypes
        {
            get
            {
                return new[] { _transportIdentifier };
            }
        }

        public string DiscoveryServiceName
        {
            get
            {
                return _transportIdentifier;
            }
        }

        /// <summary>
        /// Disable passive scanning of these transports
        /// </summary>
        public void DisablePassiveScan(IEnumerable<string> transports)
        {
        }

        /// <summary>
        /// Enable passive scanning of these transports
        /// </summary>
        public void EnablePassiveScan(IEnumerable<string> transports)
        {
        }

        /// <summary>
        /// Perform an active discovery of devices on these transports
        /// </summary>
        public void ForceActiveScan(IEnumerable<string> transports)
        {
        }

        /// <summary>
        /// Order matters because DeviceType returns the first match. A device with product ID
        /// 0x0005 and report length 1024 is named EV3, while the same IDs with any other length
        /// fall through to the zero-length EV3:LowSpeed entry.
        /// </summary>
        void AddDefaultIdentities()
        {
            AddIdentity(0x694, 0x0005, 1024, "EV3");
            AddIdentity(0x694, 0x0006, 1024, "EV3:Recovery");
            AddIdentity(0x694, 0x0005, 0, "EV3:LowSpeed");
        }

        /// <summary>
        /// Arguments reach the identity constructor in a different order, with the type first; the
        /// lock is the same one that DeviceType and EnumerateDevices hold while reading the list.
        /// </summary>
        void AddIdentity(UInt16 VendorID, UInt16 ProductID, UInt16 reportLength, string deviceType)
        {
            var identity = new HidApiDeviceTypeIdentity(deviceType, VendorID, ProductID, reportLength);
            lock (_identities)
            {
                _identities.Add(identity);
            }
        }

        private List<HidApiDeviceTypeIdentity> _identities = new List<HidApiDeviceTypeIdentity>();
        /// <summary>
        /// Maps each OS device path to its transport; an entry stays until its path is missing from
        /// an enumeration or the service is disposed.
        /// </summary>
        private Dictionary<string, HidApiTransport> _knownTransports = new Dictionary<string, HidApiTransport>();

        /// <summary>
        /// Runs on the enumeration thread once per poll: it gathers the ID pairs, walks each native
        /// list, then reconciles the dictionary against what was seen.
        /// </summary>
        void EnumerateDevices()
        {
            // Every list from hid_enumerate is recorded so the finally block frees it even if
            // marshalling or a callback throws.
            var enumHandles = new List<IntPtr>();
            try
            {
                var vidpids = new List<Tuple<UInt16, UInt16>>();
                lock (_identities)
                {
                    foreach (var identity in _identities)
                    {
                        // Tuple equality compares items, so the three default identities yield two
                        // pairs: (0x694, 0x0005), shared by EV3 and EV3:LowSpeed, and (0x694,
                        // 0x0006).
                        var newVidPid = new Tuple<UInt16, UInt16>(identity.VendorID, identity.ProductID);
                        if (!vidpids.Contains(newVidPid))
                            vidpids.Add(newVidPid);
                    }
                }

                var TheEv3s = new List<HidApiNativeMethods.hid_device_info>();
                
                foreach (var vidpid in vidpids)
                {
                    // enumerate for this vid/pid
                    var enumHandle = IntPtr.Zero;
                    // Returns the head of a native linked list, or zero when nothing matches, in
                    // which case the loop below does not run.
                    enumHandle = HidApiNativeMethods.hid_enumerate(vidpid.Item1, vidpid.Item2);
                    enumHandles.Add(enumHandle);
                    var next_info = enumHandle;
                    while (next_info != IntPtr.Zero)
                    {
                        // PtrToStructure copies the node and marshals path into a managed string,
                        // so path stays usable after hid_free_enumeration; the IntPtr string
                        // fields do not.
                        var cur_info = (HidApiNativeMethods.hid_device_info)Marshal.PtrToStructure(next_info, typeof(HidApiNativeMethods.hid_device_info));
                  
                        if (DeviceType(cur_info) != null)
                        {
                            TheEv3s.Add(cur_info);
                        }

                        next_info = cur_info.next;
                    }
                }
                
                // Reads the field once; Dispose sets it to null, and this check stops the
                // reconcile step after disposal.
                var knownTransports = _knownTransports;
                if (knownTransports == null)
                    return;

                lock (knownTransports)
                {
                // A known path gets Revive on its existing transport, while an unseen path goes to
                // InsertPath, which creates the transport and raises the callback.
                foreach (var ev3 in TheEv3s)
                {
                    HidApiTransport transport = null;
                    if (knownTransports.TryGetValue(ev3.path, out transport))
                    {
                        // see if we have this device available, then....
                        transport.Revive();
                    }
                    else
                    {
                        InsertPath(ev3.path, ev3);
                    }
                }

                // Known paths absent from this enumeration are unplug candidates. For example,
                // with known {A, B} and seen {B, C}, C is inserted, B is revived, and only A lands
                // here.
                var unplug = knownTransports.Keys.Except(TheEv3s.ConvertAll(info => info.path)).ToArray();

                foreach (var unplugCandidate in unplug)
                {
                    var candidate = knownTransports[unplugCandidate];
                    if (candidate != null)
                    {
                        var dev = candidate.Parent;
                        // When the parent device reports USB as its connected transport, the
                        // vanished entry is left alone; otherwise it is detached from the device,
                        // removed and disposed, in that order.
                        var blue_to_usb = dev != null && dev.ConnectedTransport == _transportIdentifier;
                        if (!blue_to_usb)
                        {
                            if (dev != null)
                                dev.RemoveTransport(candidate);
                            knownTransports.Remove(unplugCandidate);
                            candidate.Dispose();
                        }
                    }
                }
                }
            }
            finally
            {
                // Also runs after the early return on disposal, releasing every list gathered
                // above.
                foreach (var enumHandle in enumHandles)
                    HidApiNativeMethods.hid_free_enumeration(enumHandle);
            }
        }
        
        /// <summary>
        /// Returns the type name of the first identity in list order that matches, or null when
        /// none does.
        /// </summary>
        string DeviceType(HidApiNativeMethods.hid_device_info dev)
        {
            lock (_identities)
            {
                for (int i=0; i < _identities.Count; ++i)
                {
                    var deviceType = _identities[i].Identify(dev);
                    if (deviceType != null)
                        return deviceType;
                }
            }

            return null;
        }

        #region Constructor

        /// <summary>
        /// Constructor for the HidApi discovery service.
        /// </summary>
        public HidApiDiscoveryService()
        {
            // The handler is removed again in Dispose, and the identities are added before the
            // thread starts so its first poll sees them.
            PowerEventNotifier.PowerModeChanged += OnPowerChange;
            AddDefaultIdentities();

            // first, lets search for ev3's.  :)
            _enumerationThread = new Thread(EnumerateThreadMain);
            // The first enumeration happens only after the thread's first two-second wait.
            _enumerationThread.Start();
        }
        #endregion
        
        /// <summary>
        /// This is invoked after the enumeration thread has already seen a new device.
        /// </summary>
        /// <param name="path">OS-specific device path information to uniquely identify the device.</param>
        /// <param name="info">The enumeration information of the device</param>
        void InsertPath(string path, HidApiNativeMethods.hid_device_info info)
        {
            // This is what we have been looking for...

            try
            {
                HidApiTransport transport = null;
                lock (_knownTransports)
                {
                    // Rechecked under the lock so that each path is added only once.
                    if (!_knownTransports.ContainsKey(path))
                    {
                        var devType = DeviceType(info);
                        Console.WriteLine("Adding HidApi Path:\t{0}", path);
                        transport = new HidApiTransport(path, info);
                        _knownTransports.Add(path, transport);

                        // The serial number and visible name are suffixed before the callback
                        // runs. A handler that keys devices by serial number, as
                        // DiscoveryManager.GetDevice does, therefore treats this as a device
                        // separate from the full-speed one with the same serial.
                        if (devType == "EV3:LowSpeed")
                        {
                            transport.SerialNumber += ":LowSpeed";
                            transport.UserVisibleName += ":LowSpeed";
                            DebugLog.WriteLine("USB:Found an EV3 on a low speed port.");
                        }

                        // Copying the delegate to a local keeps the null check and the call on the
                        // same value. With no callback set, the transport is stored but Parent,
                        // Name and DeviceType are left untouched.
                        var lambda = OnNewTransportFound;
                        if (lambda != null)
                        {
                            lambda(transport);
                            // Parent is read only after the callback has run. The name is filled
                            // in only when the device has none, while DeviceType is set on every
                            // insert. A NullReferenceException here is caught below, and the
                            // transport stays in the dictionary.
                            if (transport.Parent.Name == null)
                            {
                                transport.Parent.Name = transport.UserVisibleName;
                            }
                            transport.Parent.DeviceType = devType;
                        }
                    }
                }
            }
            catch (NullReferenceException) { }
        }
       

        /// <summary>
        /// Runs on whichever thread raises PowerModeChanged. Suspend sets the flag first and then
        /// disables every transport under the dictionary lock. Resume only clears the flag, so
        /// transports return through Revive on the next poll that still sees their path; other
        /// modes are ignored.
        /// </summary>
        void OnPowerChange(object sender, PowerModeChangedEventArgs e)
        {
            switch (e.Mode)
            {
                case PowerModes.Resume:
                    _inSleepMode = false;
                    break;
                case PowerModes.Suspend:
                    {
                        _inSleepMode = true;
                        lock (_knownTransports)
                        {
                            foreach (var transport in _knownTransports.Values)
                            {
                                transport.Disable();
                            }
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Each pass waits about two seconds and then enumerates unless suspended or quitting. The
        /// flags are checked after the wait, so a Dispose during the wait skips the last poll.
        /// </summary>
        void EnumerateThreadMain()
        {
            // repeat until disposed.
            while (!_quitEnumerationThread)
            {
                if (Helpers.IsMac)
                {
                    // On Mac the wait runs this thread's NSRunLoop for two seconds instead of
                    // sleeping.
                    NSRunLoop.Current.RunUntil(NSDate.FromTimeIntervalSinceNow(2));
                }
                else
                {
                    Thread.Sleep(2000);
                }

                if (!_inSleepMode // don't want to search when asleep
                    && !_quitEnumerationThread) // don't want to search when quitting
                {
                    EnumerateDevices();
                }
            }
        }

        /// <summary>
        /// A null sequence counts as every transport; otherwise the result is true only when the
        /// sequence contains "USB".
        /// </summary>
        static bool Supported(IEnumerable<string> transports)
        {
            return (transports == null) || transports.Contains(_transportIdentifier);
        }
        #region Synchronization Bits

        #region Background thread enumeration state

        private Thread _enumerationThread;
        /// <summary>
        /// Volatile because the power handler writes it on another thread while the poll loop reads
        /// it.
        /// </summary>
        private volatile bool _inSleepMode = false;
        private bool _quitEnumerationThread = false;
        #endregion

        #endregion

        #region IDisposable Members
        /// <summary>
        /// The finalizer passes false, so it only marks the object disposed and touches no managed
        /// objects.
        /// </summary>
        ~HidApiDiscoveryService()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool freeManagedObjectsAlso)
        {
            if (!_disposed)
            {
                if (freeManagedObjectsAlso)
                {
                    _quitEnumerationThread = true;
                    // Waits at most two seconds, about one poll wait; if the thread has not
                    // finished by then, disposal continues anyway.
                    _enumerationThread.Join(2000); // two-second timeout.

                    if (_knownTransports != null)
                    {
                        lock (_knownTransports)
                        {
                            foreach (var transport in _knownTransports.Values)
                            {
                                if (transport != null)
                                    transport.Dispose();
                            }
                            // EnumerateDevices checks for this null before reconciling.
                            _knownTransports = null;
                        }
                    }

                    PowerEventNotifier.PowerModeChanged -= OnPowerChange;
                }
            }
            // Set on the finalizer path too, so any later call does nothing.
            _disposed = true;
        }
        private bool _disposed;
        #endregion
    }
}
