/*
 * Keeps a table of available devices keyed by serial number and at most one connected device, and
 * hands them out only through lock holder objects. A caller gets an AutoReadLock, which enters a
 * read lock and gives a read-only view, or an AutoWriteLock, which enters the write lock and adds
 * Connect, Disconnect and Update. Both holders have private constructors, so each one's static
 * constructor stores a factory delegate in this class's static fields. Disposing a holder exits
 * its lock, so holders belong in using blocks, released on the thread that created them.
 */
#define CODE_ANALYSIS

using System;
using System.Collections.Generic;
using NationalInstruments.X3.BrickServerShared;
using System.Diagnostics.CodeAnalysis;
using System.Threading;

namespace NationalInstruments.X3.BrickServerService.Core
{
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT001:AllTypesAreInNationalInstrumentsNamespace", Justification = "TODO")]
    class DevicesManager : IDisposable
    {
		//thread-safe, non-null, but may be empty
        Dictionary<string, AvailableDeviceInfo> _devices;

		//thread-safe, non-null if connected, null otherwise
		Device _connectedDevice;

        /// <summary>
        /// Factory delegates, filled in by the nested classes' static constructors and null until
        /// those run.
        /// </summary>
        static Func<ReaderWriterLockSlim, DevicesManager, AutoReadLock> _newAutoReadLock;
        static Func<ReaderWriterLockSlim, DevicesManager, AutoWriteLock> _newAutoWriteLock;

        /// <summary>
        /// Calling the empty Initialize methods touches each nested class, which runs its static
        /// constructor and so sets both factory fields before any instance can call them.
        /// </summary>
        static DevicesManager()
        {
            AutoReadLock.Initialize();
            AutoWriteLock.Initialize();
        }

        /// <summary>
        /// Blocks until the read lock is entered. If the manager has been disposed the lock field
        /// is null, and the holder then takes no lock at all.
        /// </summary>
        public AutoReadLock CreateAutoReadLock()
        {
            return _newAutoReadLock(_connectedDeviceReaderWriterLockSlim, this);
        }

        /// <summary>
        /// Blocks until no other reader or writer holds the lock. The default ReaderWriterLockSlim
        /// allows no recursion, so a thread that already holds a read lock gets
        /// LockRecursionException here.
        /// </summary>
        public AutoWriteLock CreateAutoWriteLock()
        {
            return _newAutoWriteLock(_connectedDeviceReaderWriterLockSlim, this);
        }

        public DevicesManager()
        {
            _devices = new Dictionary<string, AvailableDeviceInfo>();
            _connectedDevice = null;
        }

        /// <summary>
        /// Only reached through AutoWriteLock, so it runs under the write lock. The previous device
        /// is disposed without Disconnect being called. The device class is chosen from the entry's
        /// PhysicalBrickType: for example "PBR" with RecoveryMode true gives a
        /// PBrickRecoveryDevice. An unknown id or unknown type returns Failure and leaves nothing
        /// connected.
        /// </summary>
        ConnectionResult Connect(string deviceID, string desiredTransport, string passkey)
        {
            if (_connectedDevice != null) //clean up first
            {
                _connectedDevice.Dispose();
            }
            _connectedDevice = null;
            // Holding the table's monitor keeps the entry unchanged between the ContainsKey check
            // and the reads that follow.
            lock (_devices)
            {
                if (_devices.ContainsKey(deviceID))
                {
                    switch (_devices[deviceID].PhysicalBrickType)
                    {
                        case "PBR": //PBrick
                            if (_devices[deviceID].RecoveryMode)
                            {
                                _connectedDevice = new PBrickRecoveryDevice(_devices[deviceID]);
                            }
                            else
                            {
                                _connectedDevice = new PBrickDevice(_devices[deviceID]);
                            }
                            break;
                        case "NXT":
                            _connectedDevice = new NativeMethods.NXTDevice(_devices[deviceID]);
                            break;
                        case "SpeechDevice":
                            // Taken from GetInstance rather than built from the device entry, so
                            // the entry's info is not passed in.
                            _connectedDevice = SpeechDevice.GetInstance();
                            break;
                    }
                    // The device's own result is returned as it is, and the device stays as the
                    // connected one even when that result is a failure.
                    if (_connectedDevice != null)
                    {
                        return _connectedDevice.Connect(desiredTransport, passkey);
                    }
                }
                return ConnectionResult.Failure;
            }
        }

        /// <summary>
        /// Does nothing when no device is connected, and always leaves the connected device null.
        /// </summary>
        void Disconnect()
        {
            if (_connectedDevice != null)
            {
                _connectedDevice.Disconnect();
                _connectedDevice.Dispose();
            }
            _connectedDevice = null;
        }

        /// <summary>
        /// Copies the values so callers can enumerate them without holding the table. Dictionary
        /// order is unspecified.
        /// </summary>
        List<AvailableDeviceInfo> GetAvailableDevicesList()
        {
            return new List<AvailableDeviceInfo>(_devices.Values);
        }

        List<AvailableDeviceInfo> AvailableDevices
        {
            get
            {
                return GetAvailableDevicesList();
            }
        }

        /// <summary>
        /// Returns the live table itself, not a copy.
        /// </summary>
        Dictionary<string, AvailableDeviceInfo> Devices
        {
            get
            {
                return _devices;
            }
        }

        /// <summary>
        /// Guards the connected device and is shared with every holder. Dispose sets it to null.
        /// </summary>
        ReaderWriterLockSlim _connectedDeviceReaderWriterLockSlim = new ReaderWriterLockSlim();

        /// <summary>
        /// Replaces the whole table. Add throws ArgumentException on a duplicate serial number, and
        /// because that happens after Clear, the table is left partly filled. If the connected
        /// device was "A", a new list of [B, C] disconnects it, while [A] keeps it. An empty list
        /// clears the table and disconnects any device.
        /// </summary>
        void Update(List<AvailableDeviceInfo> newDeviceList)
        {
			lock (_devices)
			{
				_devices.Clear();
                foreach (AvailableDeviceInfo info in newDeviceList)
                    _devices.Add(info.SerialNumber, info);

                if (ConnectedDevice != null && newDeviceList.Find(d => d.SerialNumber == ConnectedDevice.TheDeviceInfo.SerialNumber) == null)
                {
                    Disconnect();
                }
			}
        }

        Device ConnectedDevice
        {
            get
            {
                return _connectedDevice;
            }
        }

        bool IsConnected
        {
            get
            {
                return (_connectedDevice != null);
            }
        }

        /// <summary>
        /// With disposing false nothing happens. The write lock makes sure no reader holder is
        /// using the device while it is disposed.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing && _connectedDeviceReaderWriterLockSlim != null)
            {
                using (CreateAutoWriteLock())
                {
                    if (_connectedDevice != null)
                    {
                        _connectedDevice.Dispose();
                        _connectedDevice = null;
                    }
                }
                if (_connectedDeviceReaderWriterLockSlim != null)
                {
                    try
                    {
                        _connectedDeviceReaderWriterLockSlim.Dispose();
                    }
                    catch (SynchronizationLockException)
                    {
                        //dirty, but if a reader or writer lock is acquired, attempting to dispose of the lock will throw
                        //this exception.
                    }
                    // Once this is null, a second Dispose skips everything and later read holders
                    // take no lock.
                    _connectedDeviceReaderWriterLockSlim = null;
                }
            }
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Holds a read lock from construction until Dispose and exposes read-only views of the
        /// manager.
        /// </summary>
        public class AutoReadLock : IDisposable
        {
            [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "Can't; this is a trick")]
			static AutoReadLock()
			{
				//Registers the factory; Initialize is called to make sure this runs
				//before the factory is used.
				_newAutoReadLock = (readerWriterLockSlim, devicesManager) => new AutoReadLock(readerWriterLockSlim, devicesManager);
			}
			//WORKAROUND
			internal static void Initialize() { }

            /// <summary>
            /// Null when built through the protected constructor. In that case no read lock is
            /// entered or exited, which lets AutoWriteLock hold only the write lock.
            /// </summary>
            ReaderWriterLockSlim _lockForReading;
            protected DevicesManager _devicesManager;

            AutoReadLock(ReaderWriterLockSlim lockForReading, DevicesManager devicesManager)
            {
                _lockForReading = lockForReading;
                _devicesManager = devicesManager;
                if (_lockForReading != null)
                    _lockForReading.EnterReadLock();
            }

            protected AutoReadLock(DevicesManager devicesManager)
                : this(null, devicesManager)
            {
            }


            /// <summary>
            /// Reads the field directly, so the value is only protected while this holder is
            /// undisposed.
            /// </summary>
            public Device ConnectedDevice
            {
                get
                {
                    return _devicesManager._connectedDevice;
                }
            }
            public bool IsConnected
            {
                get
                {
                    return _devicesManager.IsConnected;
                }
            }
            public List<AvailableDeviceInfo> AvailableDevices
            {
                get
                {
                    return _devicesManager.AvailableDevices;
                }
            }

            /// <summary>
            /// Virtual so AutoWriteLock can also exit its write lock.
            /// </summary>
            public virtual void Dispose()
            {
                if (_lockForReading != null)
                    _lockForReading.ExitReadLock();
            }
        }

        /// <summary>
        /// Inherits the read-only members but holds the write lock instead of a read lock, and adds
        /// the operations that change state.
        /// </summary>
        public class AutoWriteLock : AutoReadLock
        {
            ReaderWriterLockSlim _lockForWriting;
            /// <summary>
            /// Registers the write factory. The Initialize below is declared with new so that
            /// AutoWriteLock.Initialize binds to this class and runs this static constructor,
            /// rather than binding to AutoReadLock.Initialize, which would run only the base
            /// class's static constructor.
            /// </summary>
            [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "Can't; this is a trick")]
            static AutoWriteLock()
            {
                _newAutoWriteLock = (readerWriterLockSlim, devicesManager) => new AutoWriteLock(readerWriterLockSlim, devicesManager);
            }
            //WORKAROUND
            internal static new void Initialize()
            {
            }

            /// <summary>
            /// The base constructor gets no lock, so only the write lock is entered, and the call
            /// blocks until it is free.
            /// </summary>
            AutoWriteLock(ReaderWriterLockSlim lockForWriting, DevicesManager devicesManager)
                : base(devicesManager)
            {
                _lockForWriting = lockForWriting;
                _lockForWriting.EnterWriteLock();
            }

            /// <summary>
            /// Every state change goes through these wrappers, so they run under the write lock.
            /// </summary>
            public ConnectionResult Connect(string deviceID, string desiredTransport, string passkey)
            {
                return _devicesManager.Connect(deviceID, desiredTransport, passkey);
            }

            public void Disconnect()
            {
                _devicesManager.Disconnect();
            }

            public void Update(List<AvailableDeviceInfo> newDeviceList)
            {
                _devicesManager.Update(newDeviceList);
            }

            /// <summary>
            /// The base Dispose exits nothing because its lock is null. ExitWriteLock throws
            /// SynchronizationLockException if called on a thread other than the one that entered
            /// the lock.
            /// </summary>
            public override void Dispose()
            {
                base.Dispose();
                _lockForWriting.ExitWriteLock();
            }
        }

    }
}
