/*
 * Exposes the settings and state of one switch device as .NET properties and two control methods,
 * all keyed by the device ID of the Device given to the internal constructor. Most members convert
 * that ID to UTF-8, call the matching native DAQmx function and hand its status code, with the
 * shared logger, to DaqException.ThrowOnError. The relay list, switch channel list and topology
 * strings come through DaqSystem helpers instead. The supported topologies come from the local
 * system's name control. The class holds no cached values, so each property read queries the
 * driver again.
 */
namespace NationalInstruments.DAQmx {
    #region Using Directives

    using System;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    using NationalInstruments.DAQmx.Internal;
    using NationalInstruments.DAQmx.Api.Internal;

    using Native = NationalInstruments.DAQmx.Api.Internal.Native;

    #endregion

    [System.Obsolete("This type is obsolete.")]
    public class Switch : MarshalByRefObject {

        #region Private Data

        /// <summary>
        /// Set only by the constructor. If it is null, every member except ToString throws a
        /// NullReferenceException when it reads DeviceID.
        /// </summary>
        private Device m_device; //Device instance needed to Get/Set porperties
        /// <summary>
        /// Passed along with every status check and string helper so that failures are reported
        /// through it.
        /// </summary>
        private ILogger m_logger;

        #endregion

        #region Console Friendly Methods

        #region Task Control
        /// <summary>
        /// Sends the device ID and the new topology name, both converted to UTF-8, and lets
        /// ThrowOnError decide from the returned status whether to raise an exception.
        /// </summary>
        public void SetTopologyAndReset(string newTopology) {
            Api.Internal.DaqException.ThrowOnError(Native.DAQmxSwitchSetTopologyAndReset(Utf8.ConvertString(m_device.DeviceID), Utf8.ConvertString(newTopology)), m_logger);
        }

        /// <summary>
        /// Takes only the device ID. Any failure surfaces as an exception from ThrowOnError rather
        /// than as a return value.
        /// </summary>
        public void WaitForSettling() {
            Api.Internal.DaqException.ThrowOnError(Native.DAQmxSwitchWaitForSettling(Utf8.ConvertString(m_device.DeviceID)), m_logger);
        }
        #endregion

        /// <summary>
        /// Returns the class name, so two Switch instances for different devices print the same
        /// text.
        /// </summary>
        public override String ToString() {
            return GetType().Name;
        }

        #endregion

        #region Public Properties
        /// <summary>
        /// The getter passes a zero-initialised local by reference for the native call to fill. The
        /// setter sends the new value straight through.
        /// </summary>
        public Double SettlingTime {
            get { 
                Double value = new double();
                Api.Internal.DaqException.ThrowOnError(Native.DAQmxGetSwitchDevSettlingTime(Utf8.ConvertString(m_device.DeviceID), ref value), m_logger);
                return value;
            }
            set { 
                Api.Internal.DaqException.ThrowOnError(Native.DAQmxSetSwitchDevSettlingTime(Utf8.ConvertString(m_device.DeviceID), value), m_logger);
            }
        }
        /// <summary>
        /// The driver exchanges this flag as an int. The getter maps any nonzero raw value to true
        /// through the Byte step, so a raw value of 2 becomes byte 1 and then true. The setter
        /// sends only 0 or 1.
        /// </summary>
        public Boolean AutoConnectAnalogBus {
            get { 
                Byte value;
                int valueRaw = new int();
                Api.Internal.DaqException.ThrowOnError(Native.DAQmxGetSwitchDevAutoConnAnlgBus(Utf8.ConvertString(m_device.DeviceID), ref valueRaw), m_logger);
                value = valueRaw == 0 ? (Byte)0 : (Byte)1;
                return value > 0;
            }
            set { 
                Api.Internal.DaqException.ThrowOnError(Native.DAQmxSetSwitchDevAutoConnAnlgBus(Utf8.ConvertString(m_device.DeviceID), value == false ? 0 : 1), m_logger);
            }
        }
        /// <summary>
        /// Uses the same int-to-bool mapping as AutoConnectAnalogBus, where any nonzero raw value
        /// reads as true.
        /// </summary>
        public Boolean PowerDownLatchingRelaysAfterSettling {
            get { 
                Byte value;
                int valueRaw = new int();
                Api.Internal.DaqException.ThrowOnError(Native.DAQmxGetSwitchDevPwrDownLatchRelaysAfterSettling(Utf8.ConvertString(m_device.DeviceID), ref valueRaw), m_logger);
                value = valueRaw == 0 ? (Byte)0 : (Byte)1;
                return value > 0;
            }
            set { 
                Api.Internal.DaqException.ThrowOnError(Native.DAQmxSetSwitchDevPwrDownLatchRelaysAfterSettling(Utf8.ConvertString(m_device.DeviceID), value == false ? 0 : 1), m_logger);
            }
        }
        /// <summary>
        /// Read-only. It uses the same nonzero-means-true conversion and asks the driver afresh on
        /// each read.
        /// </summary>
        public Boolean IsSettled {
            get { 
                Byte value;
                int valueRaw = new int();
                Api.Internal.DaqException.ThrowOnError(Native.DAQmxGetSwitchDevSettled(Utf8.ConvertString(m_device.DeviceID), ref valueRaw), m_logger);
                value = valueRaw == 0 ? (Byte)0 : (Byte)1;
                return value > 0;
            }
        }
        /// <summary>
        /// The DaqSystem helper fills the string through an out parameter and takes the logger for
        /// its own error handling. Here the value is not checked with ThrowOnError.
        /// </summary>
        public String RelayList {
            get { 
                String value = null;
                Api.Internal.DaqSystem.GetSwitchDevRelayList(m_device.DeviceID, out value, m_logger);
                return value;
            }
        }
        /// <summary>
        /// The driver returns a UInt32 that widens to Int64 without loss, so even 4294967295 comes
        /// back as a positive count.
        /// </summary>
        public Int64 NumberOfRelays {
            get { 
                UInt32 value = new UInt32();
                Api.Internal.DaqException.ThrowOnError(Native.DAQmxGetSwitchDevNumRelays(Utf8.ConvertString(m_device.DeviceID), ref value), m_logger);
                return value;
            }
        }
        public String SwitchChannelList {
            get { 
                String value = null;
                Api.Internal.DaqSystem.GetSwitchDevSwitchChanList(m_device.DeviceID, out value, m_logger);
                return value;
            }
        }
        /// <summary>
        /// Reads a UInt32 and widens it to Int64, the same way NumberOfRelays does.
        /// </summary>
        public Int64 NumberOfSwitchChannels {
            get { 
                UInt32 value = new UInt32();
                Api.Internal.DaqException.ThrowOnError(Native.DAQmxGetSwitchDevNumSwitchChans(Utf8.ConvertString(m_device.DeviceID), ref value), m_logger);
                return value;
            }
        }
        public Int64 NumberOfRows {
            get { 
                UInt32 value = new UInt32();
                Api.Internal.DaqException.ThrowOnError(Native.DAQmxGetSwitchDevNumRows(Utf8.ConvertString(m_device.DeviceID), ref value), m_logger);
                return value;
            }
        }
        public Int64 NumberOfColumns {
            get { 
                UInt32 value = new UInt32();
                Api.Internal.DaqException.ThrowOnError(Native.DAQmxGetSwitchDevNumColumns(Utf8.ConvertString(m_device.DeviceID), ref value), m_logger);
                return value;
            }
        }
        /// <summary>
        /// Read-only. It is fetched through a DaqSystem helper like RelayList, so the current
        /// topology can only be changed through SetTopologyAndReset.
        /// </summary>
        public String Topology {
            get { 
                String value = null;
                Api.Internal.DaqSystem.GetSwitchDevTopology(m_device.DeviceID, out value, m_logger);
                return value;
            }
        }
        public Double Temperature {
            get { 
                Double value = new double();
                Api.Internal.DaqException.ThrowOnError(Native.DAQmxGetSwitchDevTemperature(Utf8.ConvertString(m_device.DeviceID), ref value), m_logger);
                return value;
            }
        }
        /// <summary>
        /// Asks the local system's name control for switch names filtered by topology for this
        /// device ID, instead of querying a device property.
        /// </summary>
        public String[] SupportedTopologies {
            get {
                return DaqSystem.Local.NameControl.GetSwitches(SwitchFilters.Topology, m_device.DeviceID);
            }
        }
        #endregion

        #region Constructor
        internal Switch(Device device, ILogger logger) {
            m_device = device;
            m_logger = logger;
        }
        #endregion
    }
}
