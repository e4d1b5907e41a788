namespace NationalInstruments.DAQmx {
    using System;
    using System.Diagnostics;
    using System.Runtime.InteropServices;
    using System.ComponentModel;
    using global::System.Runtime.ExceptionServices;
    using global::NationalInstruments.DAQmx.Internal;
    using global::NationalInstruments.DAQmx.Api.Internal;

    /// <summary>
    /// Represents a hardware device installed in the system. 
    /// </summary>
    [DebuggerDisplay("\\{DeviceID={DeviceID}}")]
    public class Device : MarshalByRefObject, System.IDisposable {
        /// <summary>
        /// Device name passed to every native call. It is converted to a UTF-8 byte array on each
        /// call and never cached in that form.
        /// </summary>
        internal string m_devId;
        /// <summary>
        /// Set once and never cleared. Every public member checks it first, so a disposed or
        /// deleted device throws ObjectDisposedException instead of reaching the driver.
        /// </summary>
        bool m_disposed;
        /// <summary>
        /// Passed to every DaqException.ThrowOnError call so that native error codes are reported
        /// through the same logger the device was created with.
        /// </summary>
        NationalInstruments.DAQmx.Api.Internal.ILogger m_logger;
        /// <summary>
        /// Created once in the constructor and handed out unchanged by the Switch property, so
        /// callers always share the same instance.
        /// </summary>
        Switch m_switch;

#region COM Interop
#region Functions

        /// <summary>
        /// Causes the device to self-calibrate. The device saves the calibration constants to its EEPROM and to the onboard scratch pad.
        /// </summary>
        public void SelfCalibrate() {
            // The disposed check comes before the native call, so a deleted device never reaches
            // the driver with a stale name.
            ThrowIfDisposed();
            // A nonzero native status becomes a DaqException through ThrowOnError. A successful
            // call returns nothing.
            Api.Internal.DaqException.ThrowOnError(Native.DAQmxSelfCal(Utf8.ConvertString(m_devId)), m_logger);
        }
        
        /// <summary>
        /// Loads onto the onboard scratch pad the calibration constants associated with the last externally calibrated session.
        /// </summary>
        public void RestoreLastExternalCalibration() {
            ThrowIfDisposed();
            // Same pattern as SelfCalibrate: any failing status from the driver is raised as a
            // DaqException.
            Api.Internal.DaqException.ThrowOnError(Native.DAQmxRestoreLastExtCalConst(Utf8.ConvertString(m_devId)), m_logger);
        }
        
        /// <summary>
        /// Initializes the external calibration entry and exit device session.
        /// </summary>
        /// <param name="password"><para>The external calibration password for this device.</para>
        /// <para></para>
        /// <para>Default Value: ""</para></param>
        public ExternalCalibrationSession StartExternalCalibration(string password) {
            // Check before allocating the calibration object, so a disposed device allocates
            // nothing.
            ThrowIfDisposed();
            // The native calibration session is owned by this local until it is handed to
            // ExternalCalibrationSession below. Until then this method is responsible for
            // releasing it.
            DaqCal controlObject = new global::NationalInstruments.DAQmx.Api.Internal.DaqCal(m_logger);
            try {
                // Opens the external calibration session on the driver side. The password is
                // passed as given, and an empty string is allowed by the documented default.
                controlObject.InitExtCal(m_devId, password);
            }
            catch (DaqException) {
                // On a failed open the control object is disposed here because no session wrapper
                // exists yet to own it. Only DaqException is caught; any other exception leaves
                // without this cleanup.
                if (controlObject != null) {((IDisposable)controlObject).Dispose();}

                // Rethrow with throw; so the original stack trace and error code reach the caller
                // unchanged.
                throw;
            }
            // Ownership of the control object passes to the returned session. This method keeps no
            // reference, so the caller must dispose the session.
            return new ExternalCalibrationSession(controlObject);
        }
        
        /// <summary>
        /// Changes the password needed for external calibration of this device.
        /// </summary>
        /// <param name="currentPassword"><para>The device's current calibration password.</para>
        /// <para></para>
        /// <para>Default Value: ""</para></param>
        /// <param name="newPassword"><para>The new calibration password you want to use.  A valid password contains from 1 through 23 alphanumeric characters.</para>
        /// <para></para>
        /// <para>Default Value: ""</para></param>
        public void ChangeExternalCalibrationPassword(string currentPassword, string newPassword) {
            ThrowIfDisposed();
            // Routed through DaqSystem, which takes the plain strings and the logger. The length
            // and character rules stated for newPassword are enforced there or in the driver, not
            // in this class.
            Api.Internal.DaqSystem.ChangeExtCalPassword(m_devId, currentPassword, newPassword, m_logger);
        }
        
        /// <summary>
        /// Returns a string that represents the type of the current device object.
        /// </summary>
        public override string ToString() {
            // Even ToString checks for disposal, so printing a deleted device throws rather than
            // returning the type name.
            ThrowIfDisposed();
            // Returns the runtime type name, not the device name. DeviceID, shown by
            // DebuggerDisplay, is the member that identifies the device.
            return GetType().Name ;
        }
        
        /// <summary>
        /// Reserves a network device.  You cannot use a DAQmx application to discover a network device unless the device is reserved, and you might not be able to directly reserve the device.  You cannot reserve a locked device or a device that is already reserved.  To discover a locked or reserved device over the network, you can use **DAQmx Discover Devices (Network)** without the **Discover Reserved and Locked Devices** checkbox enabled.  This function does not apply to DAQmx USB devices.
        /// </summary>
        /// <param name="overrideReservation"><para>Specifies whether you want to reserve the device if it is already reserved.</para>
        /// <para></para>
        /// <para>Default Value: FALSE</para></param>
        public void ReserveNetworkDevice([MarshalAs(UnmanagedType.U1)] bool overrideReservation) {
            // Reservation acts on network hardware, so the disposed check also stops a deleted
            // device from being reserved again through this object.
            ThrowIfDisposed();
            // The managed bool is passed as an Int32: 1 for true, 0 for false.
            Api.Internal.DaqException.ThrowOnError(Native.DAQmxReserveNetworkDevice(Utf8.ConvertString(m_devId), overrideReservation ? (Int32) 1 : (Int32) 0), m_logger);
        }
        
        /// <summary>
        /// Reserves a network device.  You cannot use a DAQmx application to discover a network device unless the device is reserved, and you might not be able to directly reserve the device.  You cannot reserve a locked device or a device that is already reserved.  To discover a locked or reserved device over the network, you can use **DAQmx Discover Devices (Network)** without the **Discover Reserved and Locked Devices** checkbox enabled.  This function does not apply to DAQmx USB devices.
        /// </summary>
        public void ReserveNetworkDevice() {
            // The parameterless overload never overrides an existing reservation.
            ReserveNetworkDevice(false);
        }
        
        /// <summary>
        /// Unreserves a network device.  You must use the same DAQ system to both reserve and unreserve a device.  You cannot unreserve a locked device or a device that is reserved by another DAQ system unless you override the reservation. This function does not apply to DAQmx USB devices.
        /// </summary>
        public void UnreserveNetworkDevice() {
            ThrowIfDisposed();
            // Fails through ThrowOnError when the device is reserved by another system or locked.
            // No managed state changes either way.
            Api.Internal.DaqException.ThrowOnError(Native.DAQmxUnreserveNetworkDevice(Utf8.ConvertString(m_devId)), m_logger);
        }

        /// <summary>
        /// Removes a network device from the list of devices in Measurement &amp; Automation Explorer (MAX).  The device must be offline and in an unreserved state in order for you to delete it, so you must be using the same DAQ system that the device is reserved with. Afterwards this object can no longer be used.
        /// </summary>
        public void DeleteNetworkDevice() {
            ThrowIfDisposed();
            // If the native delete fails, the exception leaves before MarkDisposed, so the object
            // stays usable and the call can be retried.
            Api.Internal.DaqException.ThrowOnError(Native.DAQmxDeleteNetworkDevice(Utf8.ConvertString(m_devId)), m_logger);
            // After a successful delete this object is marked disposed, and every later member
            // throws ObjectDisposedException. Dispose is not called and does not need to be.
            MarkDisposed();
        }
        
        /// <summary>
        /// Returns all possible accessory connections for the given physical channel list
        /// </summary>
        /// <param name="physicalChannels"><para>The list of physical channels to query. This is a physical channel string. This string uses a list and/or range syntax to specify physical channels.</para>
        /// <para></para>
        /// <para>Default Value: "Dev1/_xtrnl46CalRefHigh,Dev1/_xtrnl46CalRefLow"</para></param>
        public string[] GetPossibleSCExpressCalibrationAccessoryConnections(string physicalChannels) {
            // Starts as null. The DaqSystem helper must assign the out value before it is split.
            string possibleSCExpressCalAccessoryConnectionString = default;
            ThrowIfDisposed();
            possibleSCExpressCalAccessoryConnectionString = null;
            // The driver returns every connection as one comma-separated string.
            Api.Internal.DaqSystem.GetPossibleSCExpressCalAccConnections(m_devId, physicalChannels, out possibleSCExpressCalAccessoryConnectionString, m_logger);
            // The single string is split into one array element per connection, for example "a,b"
            // gives two entries.
            return Internal.ParseUtilities.SplitCommaSeparatedList(possibleSCExpressCalAccessoryConnectionString);
        }
#endregion
#region Properties

        /// <summary>
        /// Represents the last time DAQmx self-calibrated the device.
        /// </summary>
        public DateTime SelfCalibrationDateTime {
            // Every getter below checks for disposal before touching the driver. This block does
            // not repeat that step.
            get {
                ThrowIfDisposed();
                DateTime attributeValue = default;
                // The driver fills a DateTime. If the call fails, ThrowOnError inside the helper
                // raises before any conversion.
                Api.Internal.DaqSystem.GetSelfCalLastDateAndTimeEx(m_devId, out attributeValue, m_logger);
                // ToLocalTime treats an Unspecified or UTC value as UTC and shifts it to the
                // machine's time zone. The result changes with the local time zone and daylight
                // saving, not with the stored calibration.
                return attributeValue.ToLocalTime();
            }
        }
        
        /// <summary>
        /// Represents the date of the last time you externally calibrated the device.
        /// </summary>
        public DateTime ExternalCalibrationDate {
            get {
                ThrowIfDisposed();
                DateTime attributeValue = default;
                // Same local-time conversion as SelfCalibrationDateTime.
                Api.Internal.DaqSystem.GetExtCalLastDateAndTimeEx(m_devId, out attributeValue, m_logger);
                // Callers comparing this value against SelfCalibrationDateTime get both in local
                // time, so the offset cancels.
                return attributeValue.ToLocalTime();
            }
        }

        /// <summary>
        /// Indicates the triggers this device supports for analog input operations.
        /// </summary>
        public TriggerUsageTypes AITriggerUsage {
            get {
                ThrowIfDisposed();
                Int32 attributeValue = default;
                // The logger and converted name are taken into locals before the native call. The
                // pattern is identical in every scalar getter below.
                ILogger logger = m_logger;
                byte[] deviceID = Utf8.ConvertString(m_devId);
                attributeValue = default;
                // The driver writes the flags into attributeValue by reference. On a failing
                // status, ThrowOnError raises and the value is discarded.
                Api.Internal.DaqException.ThrowOnError(Native.DAQmxGetDevAITrigUsage(deviceID, ref attributeValue), logger);
                // Numeric cast with no validation. A bit the enum does not name is kept in the
                // value rather than rejected.
                return (TriggerUsageTypes) attributeValue;
            }
        }

        /// <summary>
        /// Returns a list of all the coupling options that are available for the device.
        /// </summary>
        public CouplingTypes AICouplings {
            get {
                ThrowIfDisposed();
                Int32 attributeValue = default;
                ILogger logger = m_logger;
                byte[] deviceID = Utf8.ConvertString(m_devId);
                attributeValue = default;
                Api.Internal.DaqException.ThrowOnError(Native.DAQmxGetDevAICouplings(deviceID, ref attributeValue), logger);
                // Flags cast straight from the native Int32. Several couplings can be set at once.
                return (CouplingTypes) attributeValue;
            }
        }
        

        /// <summary>
        /// Indicates the triggers this device supports for analog output operations.
        /// </summary>
        public TriggerUsageTypes AOTriggerUsage {
            get {
                ThrowIfDisposed();
                Int32 attributeValue = default;
                ILogger logger = m_logger;
                byte[] deviceID = Utf8.ConvertString(m_devId);
                attributeValue = default;
                Api.Internal.DaqException.ThrowOnError(Native.DAQmxGetDevAOTrigUsage(deviceID, ref attributeValue), logger);
                // Same unchecked cast as AITriggerUsage.
                return (TriggerUsageTypes) attributeValue;
            }
        }
        

        /// <summary>
        /// Indicates the triggers this device supports for counter input operations.
        /// </summary>
        public TriggerUsageTypes CITriggerUsage {
            get {
                ThrowIfDisposed();
                Int32 attributeValue = default;
                ILogger logger = m_logger;
                byte[] deviceID = Utf8.ConvertString(m_devId);
                attributeValue = default;
                Api.Internal.DaqException.ThrowOnError(Native.DAQmxGetDevCITrigUsage(deviceID, ref attributeValue), logger);
                // Same unchecked cast as AITriggerUsage.
                return (TriggerUsageTypes) attributeValue;
            }
        }
        

        /// <summary>
        /// Indicates the triggers this device supports for counter output operations.
        /// </summary>
        public TriggerUsageTypes COTriggerUsage {
            get {
                ThrowIfDisposed();
                Int32 attributeValue = default;
                ILogger logger = m_logger;
                byte[] deviceID = Utf8.ConvertString(m_devId);
                attributeValue = default;
                Api.Internal.DaqException.ThrowOnError(Native.DAQmxGetDevCOTrigUsage(deviceID, ref attributeValue), logger);
                // Same unchecked cast as AITriggerUsage.
                return (TriggerUsageTypes) attributeValue;
            }
        }
        
        /// <summary>
        /// Indicates the triggers this device supports for digital input operations.
        /// </summary>
        public TriggerUsageTypes DITriggerUsage {
            get {
                ThrowIfDisposed();
                Int32 attributeValue = default;
                ILogger logger = m_logger;
                byte[] deviceID = Utf8.ConvertString(m_devId);
                attributeValue = default;
                Api.Internal.DaqException.ThrowOnError(Native.DAQmxGetDevDITrigUsage(deviceID, ref attributeValue), logger);
                // Same unchecked cast as AITriggerUsage.
                return (TriggerUsageTypes) attributeValue;
            }
        }

        /// <summary>
        /// Indicates the triggers this device supports for digital output operations.
        /// </summary>
        public TriggerUsageTypes DOTriggerUsage {
            get {
                ThrowIfDisposed();
                Int32 attributeValue = default;
                ILogger logger = m_logger;
                byte[] deviceID = Utf8.ConvertString(m_devId);
                attributeValue = default;
                Api.Internal.DaqException.ThrowOnError(Native.DAQmxGetDevDOTrigUsage(deviceID, ref attributeValue), logger);
                // Same unchecked cast as AITriggerUsage.
                return (TriggerUsageTypes) attributeValue;
            }
        }
        
        /// <summary>
        /// Returns the analog input measurement types that this device supports.
        /// </summary>
        public AIMeasurementType[] AISupportedMeasurementTypes {
            get {
                global::NationalInstruments.DAQmx.Api.Internal.AIMeasurementType[] attributeValue = default;
                ThrowIfDisposed();
                // Reset to null so that only the helper's out value reaches ConvertAll.
                attributeValue = null;
                Api.Internal.DaqSystem.GetDevAISupportedMeasTypes(m_devId, out attributeValue, m_logger);
                // Each internal enum value is cast to the public enum of the same numeric value.
                // The two enums must keep matching numbers for the mapping to hold.
                var converter = new Converter<global::NationalInstruments.DAQmx.Api.Internal.AIMeasurementType, AIMeasurementType>(value => (AIMeasurementType)(value));
                // Array.ConvertAll throws ArgumentNullException on a null array. An empty array
                // from the driver yields an empty result.
                return Array.ConvertAll(attributeValue, converter);
            }
        }
        
        /// <summary>
        /// Returns a list of the sample modes that this device supports.
        /// </summary>
        public SampleQuantityMode[] AISampleModes {
            get {
                AcquisitionType[] attributeValue = default;
                ThrowIfDisposed();
                attributeValue = null;
                Api.Internal.DaqSystem.GetDevAISampModes(m_devId, out attributeValue, m_logger);
                // The internal AcquisitionType maps to the public SampleQuantityMode by numeric
                // value alone.
                var converter = new Converter<global::NationalInstruments.DAQmx.Api.Internal.AcquisitionType, SampleQuantityMode>(value => (SampleQuantityMode)(value));
                // The result is a new array, so callers may modify it without affecting later
                // reads.
                return Array.ConvertAll(attributeValue, converter);
            }
        }

        /// <summary>
        /// Returns the analog output channel types that this device supports.
        /// </summary>
        public AOOutputType[] AOSupportedOutputTypes {
            get {
                AOOutputChannelType[] attributeValue = default;
                ThrowIfDisposed();
                attributeValue = null;
                Api.Internal.DaqSystem.GetDevAOSupportedOutputTypes(m_devId, out attributeValue, m_logger);
                // The internal AOOutputChannelType maps to AOOutputType by numeric value.
                var converter = new Converter<global::NationalInstruments.DAQmx.Api.Internal.AOOutputChannelType, AOOutputType>(value => (AOOutputType)(value));
                // Same null and empty behavior as AISupportedMeasurementTypes.
                return Array.ConvertAll(attributeValue, converter);
            }
        }
        
        /// <summary>
        /// Returns a list of the sample modes that this device supports.
        /// </summary>
        public SampleQuantityMode[] AOSampleModes {
            get {
                AcquisitionType[] attributeValue = default;
                ThrowIfDisposed();
                attributeValue = null;
                Api.Internal.DaqSystem.GetDevAOSampModes(m_devId, out attributeValue, m_logger);
                // Same numeric mapping as AISampleModes.
                var converter = new Converter<global::NationalInstruments.DAQmx.Api.Internal.AcquisitionType, SampleQuantityMode>(value => (SampleQuantityMode)(value));
                // The result is a fresh array on each read.
                return Array.ConvertAll(attributeValue, converter);
            }
        }
        
        /// <summary>
        /// Returns the counter input measurement types that this device supports.
        /// </summary>
        public CIMeasurementType[] CISupportedMeasurementTypes {
            get {
                global::NationalInstruments.DAQmx.Api.Internal.CIMeasurementType[] attributeValue = default;
                ThrowIfDisposed();
                attributeValue = null;
                Api.Internal.DaqSystem.GetDevCISupportedMeasTypes(m_devId, out attributeValue, m_logger);
                // Internal and public CIMeasurementType share a name but not a type. The cast
                // relies on equal numeric values.
                var converter = new Converter<global::NationalInstruments.DAQmx.Api.Internal.CIMeasurementType, CIMeasurementType>(value => (CIMeasurementType)(value));
                // Same null and empty behavior as AISupportedMeasurementTypes.
                return Array.ConvertAll(attributeValue, converter);
            }
        }
        
        /// <summary>
        /// Returns a list of the sample modes that this device supports.
        /// </summary>
        public SampleQuantityMode[] CISampleModes {
            get {
                AcquisitionType[] attributeValue = default;
                ThrowIfDisposed();
                attributeValue = null;
                Api.Internal.DaqSystem.GetDevCISampModes(m_devId, out attributeValue, m_logger);
                // Same numeric mapping as AISampleModes.
                var converter = new Converter<global::NationalInstruments.DAQmx.Api.Internal.AcquisitionType, SampleQuantityMode>(value => (SampleQuantityMode)(value));
                return Array.ConvertAll(attributeValue, converter);
            }
        }

        /// <summary>
        /// Returns the types of counter output operations that this device supports.
        /// </summary>
        public COOutputType[] COSupportedOutputTypes {
            get {
                global::NationalInstruments.DAQmx.Api.Internal.COOutputType[] attributeValue = default;
                ThrowIfDisposed();
                attributeValue = null;
                Api.Internal.DaqSystem.GetDevCOSupportedOutputTypes(m_devId, out attributeValue, m_logger);
                // Internal and public COOutputType share a name, and the mapping is by value.
                var converter = new Converter<global::NationalInstruments.DAQmx.Api.Internal.COOutputType, COOutputType>(value => (COOutputType)(value));
                // The result is a fresh array on each read.
                return Array.ConvertAll(attributeValue, converter);
            }
        }
        
        /// <summary>
        /// Returns a list of the possible counter output sample modes that the counter supports.
        /// </summary>
        public SampleQuantityMode[] COSampleModes {
            get {
                AcquisitionType[] attributeValue = default;
                ThrowIfDisposed();
                attributeValue = null;
                Api.Internal.DaqSystem.GetDevCOSampModes(m_devId, out attributeValue, m_logger);
                // Same numeric mapping as AISampleModes.
                var converter = new Converter<global::NationalInstruments.DAQmx.Api.Internal.AcquisitionType, SampleQuantityMode>(value => (SampleQuantityMode)(value));
                return Array.ConvertAll(attributeValue, converter);
            }
        }

        /// <summary>
        /// Indicates whether you can use self-calibration.
        /// </summary>
        public bool IsSelfCalibrationSupported {
            // The return value marshals as a one-byte boolean when the object is reached through
            // interop.
            [return: MarshalAs(UnmanagedType.U1)]
            get {
                ThrowIfDisposed();
                byte attributeValue = default;
                // The driver reports the flag as an Int32, which is read into this temporary
                // first.
                Int32 tmpAttributeValue = default;
                ILogger logger = m_logger;
                byte[] deviceID = Utf8.ConvertString(m_devId);
                tmpAttributeValue = default;
                // Fills the temporary Int32. On a failing status ThrowOnError raises before the
                // conversion.
                Api.Internal.DaqException.ThrowOnError(Native.DAQmxGetSelfCalSupported(deviceID, ref tmpAttributeValue), logger);
                // Any nonzero value counts as true, not just 1. For example, 2 from the driver
                // reads as supported.
                attributeValue = (tmpAttributeValue==0)? (byte)0: (byte)1;
                // The byte step carries no extra information: the result equals tmpAttributeValue
                // != 0.
                return attributeValue!=0;
            }
        }
        
        /// <summary>
        /// Represents the device's temperature, in degrees Celsius, when you self-calibrated.
        /// </summary>
        public double SelfCalibrationTemperature {
            get {
                ThrowIfDisposed();
                double attributeValue = default;
                ILogger logger = m_logger;
                byte[] deviceID = Utf8.ConvertString(m_devId);
                attributeValue = default;
                // The value is in degrees Celsius as returned, with no unit conversion here.
                Api.Internal.DaqException.ThrowOnError(Native.DAQmxGetSelfCalLastTemp(deviceID, ref attributeValue), logger);
                return attributeValue;
            }
        }
        
        /// <summary>
        /// Represents the duration, in months, before the next recommended external calibration date.
        /// </summary>
        public Int64 ExternalCalibrationRecommendedInterval {
            get {
                ThrowIfDisposed();
                // The driver returns an unsigned 32-bit count of months.
                UInt32 attributeValue = default;
                ILogger logger = m_logger;
                byte[] deviceID = Utf8.ConvertString(m_devId);
                attributeValue = default;
                Api.Internal.DaqException.ThrowOnError(Native.DAQmxGetExtCalRecommendedInterval(deviceID, ref attributeValue), logger);
                // UInt32 widens to Int64 without loss, so the full unsigned range stays
                // non-negative. For example, 4294967295 stays 4294967295 rather than becoming -1.
                return attributeValue;
            }
        }
        
        /// <summary>
        /// Represents the device's temperature, in degrees Celsius, when you externally calibrated.
        /// </summary>
        public double ExternalCalibrationTemperature {
            get {
                ThrowIfDisposed();
                double attributeValue = default;
                ILogger logger = m_logger;
                byte[] deviceID = Utf8.ConvertString(m_devId);
                attributeValue = default;
                // Celsius as stored at the last external calibration, unconverted.
                Api.Internal.DaqException.ThrowOnError(Native.DAQmxGetExtCalLastTemp(deviceID, ref attributeValue), logger);
                return attributeValue;
            }
        }
        
        /// <summary>
        /// Specifies calibration information that you can define.
        /// </summary>
        public string UserDefinedCalibrationInfo {
            get {
                string attributeValue = default;
                ThrowIfDisposed();
                attributeValue = null;
                // The string comes back through the DaqSystem helper, which allocates the buffer
                // and decodes it.
                Api.Internal.DaqSystem.GetCalUserDefinedInfo(m_devId, out attributeValue, m_logger);
                return attributeValue;
            }
            
            set {
                ThrowIfDisposed();
                // Both the device name and the new text are sent to the driver as UTF-8 bytes.
                byte[] deviceID = Utf8.ConvertString(m_devId);
                // The size limit in MaxUserDefinedCalibrationInfoSize is not checked here. A
                // too-long value is left for the driver to reject through ThrowOnError.
                byte[] data = Utf8.ConvertString(value);
                // This setter passes m_logger directly, with no local copy, but the error handling
                // is the same.
                Api.Internal.DaqException.ThrowOnError(Native.DAQmxSetCalUserDefinedInfo(deviceID, data), m_logger);
            }
        }

        /// <summary>
        /// Returns the maximum size of the string that can be set for <see cref="Device.UserDefinedCalibrationInfo"/>.
        /// </summary>
        public Int64 MaxUserDefinedCalibrationInfoSize {
            get {
                ThrowIfDisposed();
                UInt32 attributeValue = default;
                ILogger logger = m_logger;
                byte[] deviceID = Utf8.ConvertString(m_devId);
                attributeValue = default;
                Api.Internal.DaqException.ThrowOnError(Native.DAQmxGetCalUserDefinedInfoMaxSize(deviceID, ref attributeValue), logger);
                // UInt32 is widened to Int64, as in ExternalCalibrationRecommendedInterval.
                return attributeValue;
            }
        }

        /// <summary>
        /// Returns the internal temperature of DEVICE in degrees Celsius.
        /// </summary>
        public double Temperature {
            get {
                ThrowIfDisposed();
                double attributeValue = default;
                ILogger logger = m_logger;
                byte[] deviceID = Utf8.ConvertString(m_devId);
                attributeValue = default;
                // A live reading taken on each access, in degrees Celsius. Nothing is cached.
                Api.Internal.DaqException.ThrowOnError(Native.DAQmxGetCalDevTemp(deviceID, ref attributeValue), logger);
                return attributeValue;
            }
        }
        
        /// <summary>
        /// Represents the number of calibration accessory connections.<br />The physical channel string of the calibration accessory described by the accessory location strings can be queried with <see cref="Device.GetPossibleSCExpressCalibrationAccessoryConnections"/> .
        /// </summary>
        public Int64 AccessoryConnectionCount {
            get {
                ThrowIfDisposed();
                UInt32 attributeValue = default;
                ILogger logger = m_logger;
                byte[] deviceID = Utf8.ConvertString(m_devId);
                attributeValue = default;
                Api.Internal.DaqException.ThrowOnError(Native.DAQmxGetCalAccConnectionCount(deviceID, ref attributeValue), logger);
                // UInt32 is widened to Int64.
                return attributeValue;
            }
            
            set {
                ThrowIfDisposed();
                // The public Int64 is narrowed to the driver's UInt32 by TypeConvert.ToUInt32. How
                // a negative value or one above 4294967295 is handled is decided there.
                UInt32 data = TypeConvert.ToUInt32(value);
                // A failing status, for example a count the device does not accept, is raised as a
                // DaqException.
                Api.Internal.DaqException.ThrowOnError(Native.DAQmxSetCalAccConnectionCount(Utf8.ConvertString(m_devId), data), m_logger);
            }
        }

        /// <summary>
        /// Returns the maximum number of calibration accessory connections.
        /// </summary>
        public Int64 RecommendedAccessoryConnectionCountLimit {
            get {
                ThrowIfDisposed();
                UInt32 attributeValue = default;
                ILogger logger = m_logger;
                byte[] deviceID = Utf8.ConvertString(m_devId);
                attributeValue = default;
                Api.Internal.DaqException.ThrowOnError(Native.DAQmxGetCalRecommendedAccConnectionCountLimit(deviceID, ref attributeValue), logger);
                // UInt32 is widened to Int64.
                return attributeValue;
            }
        }
        
        /// <summary>
        /// Indicates whether this is a simulated device.
        /// </summary>
        public bool IsSimulated {
            [return: MarshalAs(UnmanagedType.U1)]
            get {
                ThrowIfDisposed();
                byte attributeValue = default;
                Int32 tmpAttributeValue = default;
                ILogger logger = m_logger;
                byte[] deviceID = Utf8.ConvertString(m_devId);
                tmpAttributeValue = default;
                Api.Internal.DaqException.ThrowOnError(Native.DAQmxGetDevIsSimulated(deviceID, ref tmpAttributeValue), logger);
                // Any nonzero flag from the driver means simulated.
                attributeValue = (tmpAttributeValue==0)? (byte)0: (byte)1;
                return attributeValue!=0;
            }
        }
        
        /// <summary>
        /// Returns the category of the device.
        /// </summary>
        public ProductCategory ProductCategory {
            get {
                ThrowIfDisposed();
                global::NationalInstruments.DAQmx.Api.Internal.ProductCategory attributeValue = default;
                ILogger logger = m_logger;
                byte[] deviceID = Utf8.ConvertString(m_devId);
                attributeValue = default;
                // The driver writes the internal enum type directly by reference, so no Int32
                // temporary is needed.
                Api.Internal.DaqException.ThrowOnError(Native.DAQmxGetDevProductCategory(deviceID, ref attributeValue), logger);
                // Numeric cast to the public ProductCategory with no range check.
                return (ProductCategory) attributeValue;
            }
        }

        /// <summary>
        /// Returns the product type of the device.
        /// </summary>
        public string ProductType {
            get {
                string attributeValue = default;
                ThrowIfDisposed();
                attributeValue = null;
                // Returned as the driver provides it, with no splitting or trimming.
                Api.Internal.DaqSystem.GetDevProductType(m_devId, out attributeValue, m_logger);
                return attributeValue;
            }
        }

        /// <summary>
        /// Returns the value of the product number on the device.
        /// </summary>
        public Int64 ProductNumber {
            get {
                ThrowIfDisposed();
                UInt32 attributeValue = default;
                ILogger logger = m_logger;
                byte[] deviceID = Utf8.ConvertString(m_devId);
                attributeValue = default;
                Api.Internal.DaqException.ThrowOnError(Native.DAQmxGetDevProductNum(deviceID, ref attributeValue), logger);
                // UInt32 is widened to Int64.
                return attributeValue;
            }
        }

        /// <summary>
        /// Returns the serial number identifying this device. Depending on how the device was made, the serial number is either a unique eight-digit hexadecimal number, such as 0x01234567, or a decimal number.
        /// </summary>
        public Int64 SerialNumber {
            get {
                ThrowIfDisposed();
                UInt32 attributeValue = default;
                ILogger logger = m_logger;
                byte[] deviceID = Utf8.ConvertString(m_devId);
                attributeValue = default;
                Api.Internal.DaqException.ThrowOnError(Native.DAQmxGetDevSerialNum(deviceID, ref attributeValue), logger);
                // The serial number's digits are returned as one unsigned value widened to Int64.
                // Formatting it as hexadecimal or decimal is left to the caller.
                return attributeValue;
            }
        }
        
        /// <summary>
        /// Returns the product type of the plugged-in calibration accessory.
        /// </summary>
        public string[] AccessoryProductTypes {
            get {
                string attributeValue = default;
                ThrowIfDisposed();
                attributeValue = null;
                // The driver returns one string that lists all attached accessories.
                Api.Internal.DaqSystem.GetDevAccessoryProductTypes(m_devId, out attributeValue, m_logger);
                // Split on commas into one entry per accessory. The order matches the driver's
                // string.
                return Internal.ParseUtilities.SplitCommaSeparatedList(attributeValue);
            }
        }

        /// <summary>
        /// Returns the value of the product number on the plugged-in calibration accessory.
        /// </summary>
        public Int64[] AccessoryProductNumbers {
            get {
                UInt32[] attributeValue = default;
                ThrowIfDisposed();
                attributeValue = null;
                Api.Internal.DaqSystem.GetDevAccessoryProductNums(m_devId, out attributeValue, m_logger);
                // The identity lambda relies on the implicit UInt32-to-Int64 widening, which never
                // loses a value.
                var converter = new Converter<System.UInt32, System.Int64>(value => value);
                // Null from the helper would make ConvertAll throw. An empty array gives an empty
                // result.
                return Array.ConvertAll(attributeValue, converter);
            }
        }

        /// <summary>
        /// Returns the serial number identifying the plugged-in calibration accessory. Depending on how the accessory was made, the serial number is either a unique eight-digit hexadecimal number, such as 0x01234567, or a decimal number.
        /// </summary>
        public Int64[] AccessorySerialNumbers {
            get {
                UInt32[] attributeValue = default;
                ThrowIfDisposed();
                attributeValue = null;
                Api.Internal.DaqSystem.GetDevAccessorySerialNums(m_devId, out attributeValue, m_logger);
                // Same widening as AccessoryProductNumbers.
                var converter = new Converter<System.UInt32, System.Int64>(value => value);
                // Element order follows the driver's array, so index i lines up with the same
                // accessory in the other accessory arrays only as far as the driver keeps that
                // order.
                return Array.ConvertAll(attributeValue, converter);
            }
        }
        
        /// <summary>
        /// Returns the serial number identifying the CompactDAQ chassis this device is plugged into for devices that use *cDAQ Chassis* as their CompactDAQ chassis device. Depending on how the chassis was made, the serial number is either a unique eight-digit hexadecimal number, such as 0x01234567, or a decimal number.
        /// </summary>
        public Int64 CarrierSerialNumber {
            get {
                ThrowIfDisposed();
                UInt32 attributeValue = default;
                ILogger logger = m_logger;
                byte[] deviceID = Utf8.ConvertString(m_devId);
                attributeValue = default;
                Api.Internal.DaqException.ThrowOnError(Native.DAQmxGetCarrierSerialNum(deviceID, ref attributeValue), logger);
                // UInt32 is widened to Int64.
                return attributeValue;
            }
        }
        
        /// <summary>
        /// Returns the name of the device that controls the field DAQ bank for this device.
        /// </summary>
        public string FieldDaqDeviceName {
            get {
                string attributeValue = default;
                ThrowIfDisposed();
                attributeValue = null;
                Api.Internal.DaqSystem.GetFieldDAQDevName(m_devId, out attributeValue, m_logger);
                // A single name is returned as a string, not split.
                return attributeValue;
            }
        }
        
        /// <summary>
        /// Returns the name of the combined device for this field DAQ bank.
        /// </summary>
        public string[] FieldDaqBankDeviceNames {
            get {
                string attributeValue = default;
                ThrowIfDisposed();
                attributeValue = null;
                Api.Internal.DaqSystem.GetFieldDAQBankDevNames(m_devId, out attributeValue, m_logger);
                // Split on commas into one name per device in the bank.
                return Internal.ParseUtilities.SplitCommaSeparatedList(attributeValue);
            }
        }
        
        /// <summary>
        /// Returns the pin names on the device that are connected to an ID memory.
        /// </summary>
        public string[] IDPinPinNames {
            get {
                string attributeValue = default;
                ThrowIfDisposed();
                attributeValue = null;
                Api.Internal.DaqSystem.GetDevIDPinPinNames(m_devId, out attributeValue, m_logger);
                // Split on commas. Each entry names one pin.
                return Internal.ParseUtilities.SplitCommaSeparatedList(attributeValue);
            }
        }
        
        /// <summary>
        /// Returns the ID pin memory status for each device pin.
        /// </summary>
        public IDPinStatus[] IDPinPinStatuses {
            get {
                global::NationalInstruments.DAQmx.Api.Internal.IDPinStatus[] attributeValue = default;
                ThrowIfDisposed();
                attributeValue = null;
                Api.Internal.DaqSystem.GetDevIDPinPinStatuses(m_devId, out attributeValue, m_logger);
                // Internal IDPinStatus maps to the public enum by numeric value.
                var converter = new Converter<global::NationalInstruments.DAQmx.Api.Internal.IDPinStatus, IDPinStatus>(value => (IDPinStatus)(value));
                // The result is a fresh array on each read.
                return Array.ConvertAll(attributeValue, converter);
            }
        }
        
        /// <summary>
        /// Returns the family code of the pin memory.
        /// </summary>
        public Int64[] IDPinMemFamilyCodes {
            get {
                UInt32[] attributeValue = default;
                ThrowIfDisposed();
                attributeValue = null;
                Api.Internal.DaqSystem.GetDevIDPinMemFamilyCodes(m_devId, out attributeValue, m_logger);
                var converter = new Converter<System.UInt32, System.Int64>(value => value);
                // Each family code is widened from UInt32 to Int64.
                return Array.ConvertAll(attributeValue, converter);
            }
        }
        
        /// <summary>
        /// Returns the serial number of the pin memory.
        /// </summary>
        public string[] IDPinMemSerialNums {
            get {
                string attributeValue = default;
                ThrowIfDisposed();
                attributeValue = null;
                Api.Internal.DaqSystem.GetDevIDPinMemSerialNums(m_devId, out attributeValue, m_logger);
                // Serial numbers stay as strings, split on commas, with no numeric parsing.
                return Internal.ParseUtilities.SplitCommaSeparatedList(attributeValue);
            }
        }
        
        /// <summary>
        /// Returns the size of the pin memory.
        /// </summary>
        public Int64[] IDPinMemSizes {
            get {
                UInt32[] attributeValue = default;
                ThrowIfDisposed();
                attributeValue = null;
                Api.Internal.DaqSystem.GetDevIDPinMemSizes(m_devId, out attributeValue, m_logger);
                var converter = new Converter<System.UInt32, System.Int64>(value => value);
                // Sizes are widened from UInt32 to Int64.
                return Array.ConvertAll(attributeValue, converter);
            }
        }
        
        /// <summary>
        /// Returns the name of the lower-level modules that make up this combined device.
        /// </summary>
        public string[] ChassisModuleDeviceNames {
            get {
                string attributeValue = default;
                ThrowIfDisposed();
                attributeValue = null;
                Api.Internal.DaqSystem.GetDevChassisModuleDevNames(m_devId, out attributeValue, m_logger);
                // Split on commas into one module name per entry.
                return Internal.ParseUtilities.SplitCommaSeparatedList(attributeValue);
            }
        }
        
        /// <summary>
        /// Indicates whether device supports analog triggering.
        /// </summary>
        public bool AnalogTriggerSupported {
            [return: MarshalAs(UnmanagedType.U1)]
            get {
                ThrowIfDisposed();
                byte attributeValue = default;
                Int32 tmpAttributeValue = default;
                ILogger logger = m_logger;
                byte[] deviceID = Utf8.ConvertString(m_devId);
                tmpAttributeValue = default;
                Api.Internal.DaqException.ThrowOnError(Native.DAQmxGetDevAnlgTrigSupported(deviceID, ref tmpAttributeValue), logger);
                // Nonzero means supported.
                attributeValue = (tmpAttributeValue==0)? (byte)0: (byte)1;
                return attributeValue!=0;
            }
        }
        
        /// <summary>
        /// Indicates whether device supports digital triggering.
        /// </summary>
        public bool DigitalTriggerSupported {
            [return: MarshalAs(UnmanagedType.U1)]
            get {
                ThrowIfDisposed();
                byte attributeValue = default;
                Int32 tmpAttributeValue = default;
                ILogger logger = m_logger;
                byte[] deviceID = Utf8.ConvertString(m_devId);
                tmpAttributeValue = default;
                Api.Internal.DaqException.ThrowOnError(Native.DAQmxGetDevDigTrigSupported(deviceID, ref tmpAttributeValue), logger);
                // Nonzero means supported.
                attributeValue = (tmpAttributeValue==0)? (byte)0: (byte)1;
                return attributeValue!=0;
            }
        }
        
        /// <summary>
        /// Indicates whether device supports timing triggering.
        /// </summary>
        public bool TimeTriggerSupported {
            [return: MarshalAs(UnmanagedType.U1)]
            get {
                ThrowIfDisposed();
                byte attributeValue = default;
                Int32 tmpAttributeValue = default;
                ILogger logger = m_logger;
                byte[] deviceID = Utf8.ConvertString(m_devId);
                tmpAttributeValue = default;
                Api.Internal.DaqException.ThrowOnError(Native.DAQmxGetDevTimeTrigSupported(deviceID, ref tmpAttributeValue), logger);
                // Nonzero means supported.
                attributeValue = (tmpAttributeValue==0)? (byte)0: (byte)1;
                return attributeValue!=0;
            }
        }

        /// <summary>
        /// Indicates the names of the analog input physical channels available on the device.
        /// </summary>
        public string[] AIPhysicalChannels {
            get {
                string attributeValue = default;
                ThrowIfDisposed();
                attributeValue = null;
                Api.Internal.DaqSystem.GetDevAIPhysicalChans(m_devId, out attributeValue, m_logger);
                // Split on commas into one physical channel name per entry.
                return Internal.ParseUtilities.SplitCommaSeparatedList(attributeValue);
            }
        }
        
        /// <summary>
        /// Indicates the maximum rate at which a single analog input channel can be sampled.  
        /// </summary>
        public double AIMaximumSingleChannelRate {
            get {
                ThrowIfDisposed();
                double attributeValue = default;
                ILogger logger = m_logger;
                byte[] deviceID = Utf8.ConvertString(m_devId);
                attributeValue = default;
                // Read fresh from the driver on each access.
                Api.Internal.DaqException.ThrowOnError(Native.DAQmxGetDevAIMaxSingleChanRate(deviceID, ref attributeValue), logger);
                return attributeValue;
            }
        }
        
        /// <summary>
        /// Indicates the maximum rate at which multiple anlog input channels can be sampled.  This value does not apply to devices that support simultaneous sampling. See the device documentation for more information.
        /// </summary>
        public double AIMaximumMultiChannelRate {
            get {
                ThrowIfDisposed();
                double attributeValue = default;
                ILogger logger = m_logger;
                byte[] deviceID = Utf8.ConvertString(m_devId);
                attributeValue = default;
                // Read fresh from the driver on each access.
                Api.Internal.DaqException.ThrowOnError(Native.DAQmxGetDevAIMaxMultiChanRate(deviceID, ref attributeValue), logger);
                return attributeValue;
            }
        }
        

        /// <summary>
        /// Indicates the minimum rate at which you can sample analog input channels.
        /// </summary>
        public double AIMinimumRate {
            get {
                ThrowIfDisposed();
                double attributeValue = default;
                ILogger logger = m_logger;
                byte[] deviceID = Utf8.ConvertString(m_devId);
                attributeValue = default;
                // Read fresh from the driver on each access.
                Api.Internal.DaqException.ThrowOnError(Native.DAQmxGetDevAIMinRate(deviceID, ref attributeValue), logger);
                return attributeValue;
            }
        }
        
        /// <summary>
        /// Indicates whether the analog input channels on this device can sample at the same time.
        /// </summary>
        public bool AISimultaneousSamplingSupported {
            [return: MarshalAs(UnmanagedType.U1)]
            get {
                ThrowIfDisposed();
                byte attributeValue = default;
                Int32 tmpAttributeValue = default;
                ILogger logger = m_logger;
                byte[] deviceID = Utf8.ConvertString(m_devId);
                tmpAttributeValue = default;
                Api.Internal.DaqException.ThrowOnError(Native.DAQmxGetDevAISimultaneousSamplingSupported(deviceID, ref tmpAttributeValue), logger);
                // Nonzero means simultaneous sampling is supported.
                attributeValue = (tmpAttributeValue==0)? (byte)0: (byte)1;
                return attributeValue!=0;
            }
        }
        
        /// <summary>
        /// Indicates the number of different analog input sample timing engines. Typical hardware only has one sample timing engine, in which case **Number of Sample Timing Engines** returns 1.  Devices that have multiple, fully independent ADCs will return more than 1.  On such devices, you can start tasks with different sample timing engines without sychronizing them with a common sample clock.
        /// </summary>
        public Int64 AINumberOfSampleTimingEngines {
            get {
                ThrowIfDisposed();
                UInt32 attributeValue = default;
                ILogger logger = m_logger;
                byte[] deviceID = Utf8.ConvertString(m_devId);
                attributeValue = default;
                Api.Internal.DaqException.ThrowOnError(Native.DAQmxGetDevAINumSampTimingEngines(deviceID, ref attributeValue), logger);
                // UInt32 is widened to Int64. The documented typical value is 1.
                return attributeValue;
            }
        }

        /// <summary>
        /// Indicates the number of analog input synchronization pulse sources. On typical devices, the multiple sample timing engines are all synchronized by a synchronization pulse. On these devices, this synchronization pulse is internal to the device. On devices that support synchronizing more than one chassis, this synchronization pulse can be exported and shared between chassis. This value represents the number of different synchronization pulse sources that can either be driven internally or imported from an external source.
        /// </summary>
        public Int64 AINumberOfSynchronizationPulseSources {
            get {
                ThrowIfDisposed();
                UInt32 attributeValue = default;
                ILogger logger = m_logger;
                byte[] deviceID = Utf8.ConvertString(m_devId);
                attributeValue = default;
                Api.Internal.DaqException.ThrowOnError(Native.DAQmxGetDevAINumSyncPulseSrcs(deviceID, ref attributeValue), logger);
                // UInt32 is widened to Int64.
                return attributeValue;
            }
        }
        

        /// <summary>
        /// Indicates the input voltage ranges supported by the device.
        /// </summary>
        public double[] AIVoltageRanges {
            get {
                double[] attributeValue = default;
                ThrowIfDisposed();
                attributeValue = null;
                // The array is returned exactly as the helper produced it, with no copy or
                // reshaping, so its layout is the driver's.
                Api.Internal.DaqSystem.GetDevAIVoltageRngs(m_devId, out attributeValue, m_logger);
                return attributeValue;
            }
        }
        
        /// <summary>
        /// Indicates the internal excitation configurations supported by the device.
        /// </summary>
        public double[] AIVoltageInternalExcitationDiscreteValues {
            get {
                double[] attributeValue = default;
                ThrowIfDisposed();
                attributeValue = null;
                // Passed through unchanged from the helper.
                Api.Internal.DaqSystem.GetDevAIVoltageIntExcitDiscreteVals(m_devId, out attributeValue, m_logger);
                return attributeValue;
            }
        }
        
        /// <summary>
        /// Indicates the internal excitation configurations supported by the device.
        /// </summary>
        public double[] AIVoltageInternalExcitationRangeValues {
            get {
                double[] attributeValue = default;
                ThrowIfDisposed();
                attributeValue = null;
                // Passed through unchanged from the helper.
                Api.Internal.DaqSystem.GetDevAIVoltageIntExcitRangeVals(m_devId, out attributeValue, m_logger);
                return attributeValue;
            }
        }

        /// <summary>
        /// Indicates the charge ranges supported by the device.
        /// </summary>
        public double[] AIChargeRanges {
            get {
                double[] attributeValue = default;
                ThrowIfDisposed();
                attributeValue = null;
                // Passed through unchanged from the helper.
                Api.Internal.DaqSystem.GetDevAIChargeRngs(m_devId, out attributeValue, m_logger);
                return attributeValue;
            }
        }
        
        /// <summary>
        /// Indicates the current ranges supported by the device.
        /// </summary>
        public double[] AICurrentRanges {
            get {
                double[] attributeValue = default;
                ThrowIfDisposed();
                attributeValue = null;
                // Passed through unchanged from the helper.
                Api.Internal.DaqSystem.GetDevAICurrentRngs(m_devId, out attributeValue, m_logger);
                return attributeValue;
            }
        }
        
        /// <summary>
        /// Indicates the internal excitation configurations supported by the device.
        /// </summary>
        public double[] AICurrentInternalExcitationDiscreteValues {
            get {
                double[] attributeValue = default;
                ThrowIfDisposed();
                attributeValue = null;
                // Passed through unchanged from the helper.
                Api.Internal.DaqSystem.GetDevAICurrentIntExcitDiscreteVals(m_devId, out attributeValue, m_logger);
                return attributeValue;
            }
        }

        /// <summary>
        /// Indicates the bridge ranges supported by the device.
        /// </summary>
        public double[] AIBridgeRanges {
            get {
                double[] attributeValue = default;
                ThrowIfDisposed();
                attributeValue = null;
                // Passed through unchanged from the helper.
                Api.Internal.DaqSystem.GetDevAIBridgeRngs(m_devId, out attributeValue, m_logger);
                return attributeValue;
            }
        }

        /// <summary>
        /// Indicates the frequency ranges supported by the device.
        /// </summary>
        public double[] AIFrequencyRanges {
            get {
                double[] attributeValue = default;
                ThrowIfDisposed();
                attributeValue = null;
                // Passed through unchanged from the helper.
                Api.Internal.DaqSystem.GetDevAIFreqRngs(m_devId, out attributeValue, m_logger);
                return attributeValue;
            }
        }
        
        /// <summary>
        /// Indicates the gains supported by the device.
        /// </summary>
        public double[] AIGains {
            get {
                double[] attributeValue = default;
                ThrowIfDisposed();
                attributeValue = null;
                // Passed through unchanged from the helper.
                Api.Internal.DaqSystem.GetDevAIGains(m_devId, out attributeValue, m_logger);
                return attributeValue;
            }
        }
        
        /// <summary>
        /// Indicates the cutoff frequencies supported with discrete lowpass values.
        /// </summary>
        public double[] LowpassCutoffFrequenciesDiscreteValues {
            get {
                double[] attributeValue = default;
                ThrowIfDisposed();
                attributeValue = null;
                // Passed through unchanged from the helper.
                Api.Internal.DaqSystem.GetDevAILowpassCutoffFreqDiscreteVals(m_devId, out attributeValue, m_logger);
                return attributeValue;
            }
        }
        
        /// <summary>
        /// Indicates the minimum and maximum lowpass cutoff supported.
        /// </summary>
        public double[] LowpassCutoffFrequenciesRangeValues {
            get {
                double[] attributeValue = default;
                ThrowIfDisposed();
                attributeValue = null;
                // Passed through unchanged from the helper.
                Api.Internal.DaqSystem.GetDevAILowpassCutoffFreqRangeVals(m_devId, out attributeValue, m_logger);
                return attributeValue;
            }
        }
        
        /// <summary>
        /// Indicates the types of digital filtering supported by the device.
        /// </summary>
        public AIDigitalFilterType[] DigitalFilterTypes {
            get {
                global::NationalInstruments.DAQmx.Api.Internal.FilterType2[] attributeValue = default;
                ThrowIfDisposed();
                attributeValue = null;
                Api.Internal.DaqSystem.GetAIDigFltrTypes(m_devId, out attributeValue, m_logger);
                // The internal FilterType2 maps to AIDigitalFilterType by numeric value.
                var converter = new Converter<global::NationalInstruments.DAQmx.Api.Internal.FilterType2, AIDigitalFilterType>(value => (AIDigitalFilterType)(value));
                // The result is a fresh array on each read.
                return Array.ConvertAll(attributeValue, converter);
            }
        }
        
        /// <summary>
        /// Indicates the lowpass cutoff frequencies supported with discrete values.
        /// </summary>
        public double[] DigitalFilterLowpassCutoffFrequencyDiscreteValues {
            get {
                double[] attributeValue = default;
                ThrowIfDisposed();
                attributeValue = null;
                // Passed through unchanged from the helper.
                Api.Internal.DaqSystem.GetDevAIDigFltrLowpassCutoffFreqDiscreteVals(m_devId, out attributeValue, m_logger);
                return attributeValue;
            }
        }
        
        /// <summary>
        /// Indicates the range of lowpass cutoff frequencies supported.<br />The returned array contains the following values:<br />Indicates the maximum lowpass cutoff supported.  This value is the lower of either the maximum cutoff for the anti-aliasing lowpass filter or the maximum cutoff for the digital filter.<br />    Array Index:  0<br />Indicates the minimum lowpass cutoff supported.  This value is the higher of either the minimum cutoff for the anti-aliasing lowpass filter or the minimum cutoff for the digital filter.<br />    Array Index:  1
        /// </summary>
        public double[] DigitalFilterLowpassCutoffFrequencyRangeValues {
            get {
                double[] attributeValue = default;
                ThrowIfDisposed();
                attributeValue = null;
                // Index 0 holds the maximum cutoff and index 1 the minimum, as the summary states.
                // That order is the reverse of an ascending min-max pair.
                Api.Internal.DaqSystem.GetDevAIDigFltrLowpassCutoffFreqRangeVals(m_devId, out attributeValue, m_logger);
                return attributeValue;
            }
        }
        


        /// <summary>
        /// Indicates the names of the analog physical output channels available on the device.
        /// </summary>
        public string[] AOPhysicalChannels {
            get {
                string attributeValue = default;
                ThrowIfDisposed();
                attributeValue = null;
                Api.Internal.DaqSystem.GetDevAOPhysicalChans(m_devId, out attributeValue, m_logger);
                // Split on commas into one channel name per entry.
                return Internal.ParseUtilities.SplitCommaSeparatedList(attributeValue);
            }
        }
        
        /// <summary>
        /// Indicates the overall maximum rate at which samples can be generated on the device.
        /// </summary>
        public double AOMaximumRate {
            get {
                ThrowIfDisposed();
                double attributeValue = default;
                ILogger logger = m_logger;
                byte[] deviceID = Utf8.ConvertString(m_devId);
                attributeValue = default;
                // Read fresh from the driver on each access.
                Api.Internal.DaqException.ThrowOnError(Native.DAQmxGetDevAOMaxRate(deviceID, ref attributeValue), logger);
                return attributeValue;
            }
        }
        
        /// <summary>
        /// Indicates the minimum rate at which samples can be generated on the device.
        /// </summary>
        public double AOMinimumRate {
            get {
                ThrowIfDisposed();
                double attributeValue = default;
                ILogger logger = m_logger;
                byte[] deviceID = Utf8.ConvertString(m_devId);
                attributeValue = default;
                // Read fresh from the driver on each access.
                Api.Internal.DaqException.ThrowOnError(Native.DAQmxGetDevAOMinRate(deviceID, ref attributeValue), logger);
                return attributeValue;
            }
        }

        /// <summary>
        /// Indicates whether the device supports sample clocks for generating output.
        /// </summary>
        public bool AOSampleClockSupported {
            [return: MarshalAs(UnmanagedType.U1)]
            get {
                ThrowIfDisposed();
                byte attributeValue = default;
                Int32 tmpAttributeValue = default;
                ILogger logger = m_logger;
                byte[] deviceID = Utf8.ConvertString(m_devId);
                tmpAttributeValue = default;
                Api.Internal.DaqException.ThrowOnError(Native.DAQmxGetDevAOSampClkSupported(deviceID, ref tmpAttributeValue), logger);
                // Nonzero means a sample clock is supported.
                attributeValue = (tmpAttributeValue==0)? (byte)0: (byte)1;
                return attributeValue!=0;
            }
        }
        
        /// <summary>
        /// Indicates the number of different analog output sample timing engines. Typical hardware only has one sample timing engine, in which case **Number of Sample Timing Engines** returns 1. Devices that have multiple, fully independent DACs return more than 1. On such devices, you can start tasks with different sample timing engines without sychronizing them with a common sample clock.
        /// </summary>
        public Int64 AONumberOfSampleTimingEngines {
            get {
                ThrowIfDisposed();
                UInt32 attributeValue = default;
                ILogger logger = m_logger;
                byte[] deviceID = Utf8.ConvertString(m_devId);
                attributeValue = default;
                Api.Internal.DaqException.ThrowOnError(Native.DAQmxGetDevAONumSampTimingEngines(deviceID, ref attributeValue), logger);
                // UInt32 is widened to Int64.
                return attributeValue;
            }
        }

        /// <summary>
        /// Indicates the number of analog output synchronization pulse sources. On typical devices, the multiple sample timing engines are all synchronized by a synchronization pulse. On these devices, this synchronization pulse is internal to the device. On devices that support synchronizing more than one chassis, this synchronization pulse can be exported and shared between chassis. This value represents the number of different synchronization pulse sources that can either be driven internally or imported from an external source.
        /// </summary>
        public Int64 AONumberOfSynchronizationPulseSources {
            get {
                ThrowIfDisposed();
                UInt32 attributeValue = default;
                ILogger logger = m_logger;
                byte[] deviceID = Utf8.ConvertString(m_devId);
                attributeValue = default;
                Api.Internal.DaqException.ThrowOnError(Native.DAQmxGetDevAONumSyncPulseSrcs(deviceID, ref attributeValue), logger);
                // UInt32 is widened to Int64.
                return attributeValue;
            }
        }
        

        /// <summary>
        /// Indicates the output voltage ranges supported by the device.
        /// </summary>
        public double[] AOVoltageRanges {
            get {
                double[] attributeValue = default;
                ThrowIfDisposed();
                attributeValue = null;
                // Passed through unchanged from the helper.
                Api.Internal.DaqSystem.GetDevAOVoltageRngs(m_devId, out attributeValue, m_logger);
                return attributeValue;
            }
        }

        /// <summary>
        /// Indicates the output current ranges supported by the device.
        /// </summary>
        public double[] AOCurrentRanges {
            get {
                double[] attributeValue = default;
                ThrowIfDisposed();
                attributeValue = null;
                // Passed through unchanged from the helper.
                Api.Internal.DaqSystem.GetDevAOCurrentRngs(m_devId, out attributeValue, m_logger);
                return attributeValue;
            }
        }
        
        /// <summary>
        /// Indicates the gains supported by the device.
        /// </summary>
        public double[] AOGains {
            get {
                double[] attributeValue = default;
                ThrowIfDisposed();
                attributeValue = null;
                // Passed through unchanged from the helper.
                Api.Internal.DaqSystem.GetDevAOGains(m_devId, out attributeValue, m_logger);
                return attributeValue;
            }
        }
        


        /// <summary>
        /// Indicates the names of the digital lines available on the device.
        /// </summary>
        public string[] DILines {
            get {
                string attributeValue = default;
                ThrowIfDisposed();
                attributeValue = null;
                Api.Internal.DaqSystem.GetDevDILines(m_devId, out attributeValue, m_logger);
                // Split on commas into one line name per entry.
                return Internal.ParseUtilities.SplitCommaSeparatedList(attributeValue);
            }
        }
        
        
        /// <summary>
        /// Indicates the names of the digital ports available on the device.
        /// </summary>
        public string[] DIPorts {
            get {
                string attributeValue = default;
                ThrowIfDisposed();
                attributeValue = null;
                Api.Internal.DaqSystem.GetDevDIPorts(m_devId, out attributeValue, m_logger);
                // Split on commas into one port name per entry.
                return Internal.ParseUtilities.SplitCommaSeparatedList(attributeValue);
            }
        }
        
        /// <summary>
        /// Indicates the maximum rate at which digital samples can be acquired from the device.
        /// </summary>
        public double DIMaximumRate {
            get {
                ThrowIfDisposed();
                double attributeValue = default;
                ILogger logger = m_logger;
                byte[] deviceID = Utf8.ConvertString(m_devId);
                attributeValue = default;
                // Read fresh from the driver on each access.
                Api.Internal.DaqException.ThrowOnError(Native.DAQmxGetDevDIMaxRate(deviceID, ref attributeValue), logger);
                return attributeValue;
            }
        }
        
        /// <summary>
        /// Indicates the number of different digital input sample timing engines. Typical hardware only has one sample timing engine, in which case **Number of Sample Timing Engines** returns 1. Devices that can independently control sample timing for different digital lines return more than 1. On such devices, you can start tasks with different sample timing engines without sychronizing them with a common sample clock.
        /// </summary>
        public Int64 DINumberOfSampleTimingEngines {
            get {
                ThrowIfDisposed();
                UInt32 attributeValue = default;
                ILogger logger = m_logger;
                byte[] deviceID = Utf8.ConvertString(m_devId);
                attributeValue = default;
                // UInt32 is widened to Int64.
                Api.Internal.DaqException.ThrowOnError(Native.DAQmxGetDevDINumSampTimingEngines(deviceID, ref attributeValue), logger);
                return attributeValue;
            }
        }
        


        /// <summary>
        /// Indicates the names of the digital lines available on the device.
        /// </summary>
        public string[] DOLines {
            get {
                string attributeValue = default;
                ThrowIfDisposed();
                attributeValue = null;
                Api.Internal.DaqSystem.GetDevDOLines(m_devId, out attributeValue, m_logger);
                // Split on commas into one line name per entry.
                return Internal.ParseUtilities.SplitCommaSeparatedList(attributeValue);
            }
        }
        
        
        /// <summary>
        /// Indicates the names of the digital ports available on the device.
        /// </summary>
        public string[] DOPorts {
            get {
                string attributeValue = default;
                ThrowIfDisposed();
                attributeValue = null;
                Api.Internal.DaqSystem.GetDevDOPorts(m_devId, out attributeValue, m_logger);
                // Split on commas into one port name per entry.
                return Internal.ParseUtilities.SplitCommaSeparatedList(attributeValue);
            }
        }
        
        /// <summary>
        /// Indicates the maximum rate at which digital samples can be acquired from the device.
        /// </summary>
        public double DOMaximumRate {
            get {
                ThrowIfDisposed();
                double attributeValue = default;
                ILogger logger = m_logger;
                byte[] deviceID = Utf8.ConvertString(m_devId);
                attributeValue = default;
                // Read fresh from the driver on each access.
                Api.Internal.DaqException.ThrowOnError(Native.DAQmxGetDevDOMaxRate(deviceID, ref attributeValue), logger);
                return attributeValue;
            }
        }
        
        /// <summary>
        /// Indicates the number of different digital output sample timing engines. Typical hardware only has one sample timing engine, in which case **Number of Sample Timing Engines** returns 1. Devices that can independently control sample timing for different digital lines return more than 1. On such devices, you can start tasks with different sample timing engines without sychronizing them with a common sample clock.
        /// </summary>
        public Int64 DONumberOfSampleTimingEngines {
            get {
                ThrowIfDisposed();
                UInt32 attributeValue = default;
                ILogger logger = m_logger;
                byte[] deviceID = Utf8.ConvertString(m_devId);
                attributeValue = default;
                // UInt32 is widened to Int64.
                Api.Internal.DaqException.ThrowOnError(Native.DAQmxGetDevDONumSampTimingEngines(deviceID, ref attributeValue), logger);
                return attributeValue;
            }
        }
        

        /// <summary>
        /// Indicates the names of the counters available on the device.
        /// </summary>
        public string[] CIPhysicalChannels {
            get {
                string attributeValue = default;
                ThrowIfDisposed();
                attributeValue = null;
                Api.Internal.DaqSystem.GetDevCIPhysicalChans(m_devId, out attributeValue, m_logger);
                // Split on commas into one counter name per entry.
                return Internal.ParseUtilities.SplitCommaSeparatedList(attributeValue);
            }
        }
        
        /// <summary>
        /// Indicates whether the device has a sample clock.
        /// </summary>
        public bool CISampleClockSupported {
            [return: MarshalAs(UnmanagedType.U1)]
            get {
                ThrowIfDisposed();
                byte attributeValue = default;
                Int32 tmpAttributeValue = default;
                ILogger logger = m_logger;
                byte[] deviceID = Utf8.ConvertString(m_devId);
                tmpAttributeValue = default;
                Api.Internal.DaqException.ThrowOnError(Native.DAQmxGetDevCISampClkSupported(deviceID, ref tmpAttributeValue), logger);
                // Nonzero means supported.
                attributeValue = (tmpAttributeValue==0)? (byte)0: (byte)1;
                return attributeValue!=0;
            }
        }
        
        /// <summary>
        /// Indicates the maximum size, in bits, of a counter on the device.
        /// </summary>
        public Int64 CIMaxSize {
            get {
                ThrowIfDisposed();
                UInt32 attributeValue = default;
                ILogger logger = m_logger;
                byte[] deviceID = Utf8.ConvertString(m_devId);
                attributeValue = default;
                Api.Internal.DaqException.ThrowOnError(Native.DAQmxGetDevCIMaxSize(deviceID, ref attributeValue), logger);
                // A counter size in bits, widened from UInt32 to Int64.
                return attributeValue;
            }
        }
        

        /// <summary>
        /// Indicates the maximum timebase frequency of the counter input timebase requred to make continuous semi-period buffered measurements without sacrificing tasks on that counter. Using a lower frequency timebase will leave the counter idle in between samples.<br />Continuous measurement support is shared for all counters, so if multiple counters require the fast timebase to support continuous semi-period measurement, the rest of the counters are limited to the same timebase frequency.<br />
        /// </summary>
        public double CIMaximumTimebase {
            get {
                ThrowIfDisposed();
                double attributeValue = default;
                ILogger logger = m_logger;
                byte[] deviceID = Utf8.ConvertString(m_devId);
                attributeValue = default;
                // Read fresh from the driver on each access.
                Api.Internal.DaqException.ThrowOnError(Native.DAQmxGetDevCIMaxTimebase(deviceID, ref attributeValue), logger);
                return attributeValue;
            }
        }
        

        /// <summary>
        /// Indicates the names of the counter output channels available on the device.
        /// </summary>
        public string[] COPhysicalChannels {
            get {
                string attributeValue = default;
                ThrowIfDisposed();
                attributeValue = null;
                Api.Internal.DaqSystem.GetDevCOPhysicalChans(m_devId, out attributeValue, m_logger);
                // Split on commas into one channel name per entry.
                return Internal.ParseUtilities.SplitCommaSeparatedList(attributeValue);
            }
        }
        
        /// <summary>
        /// Indicates whether the device has a sample clock.
        /// </summary>
        public bool COSampleClockSupported {
            [return: MarshalAs(UnmanagedType.U1)]
            get {
                ThrowIfDisposed();
                byte attributeValue = default;
                Int32 tmpAttributeValue = default;
                ILogger logger = m_logger;
                byte[] deviceID = Utf8.ConvertString(m_devId);
                tmpAttributeValue = default;
                Api.Internal.DaqException.ThrowOnError(Native.DAQmxGetDevCOSampClkSupported(deviceID, ref tmpAttributeValue), logger);
                // Nonzero means supported.
                attributeValue = (tmpAttributeValue==0)? (byte)0: (byte)1;
                return attributeValue!=0;
            }
        }
        
        /// <summary>
        /// Indicates the maximum size, in bits, of a counter output buffer on the device.
        /// </summary>
        public Int64 COMaxSize {
            get {
                ThrowIfDisposed();
                UInt32 attributeValue = default;
                ILogger logger = m_logger;
                byte[] deviceID = Utf8.ConvertString(m_devId);
                attributeValue = default;
                Api.Internal.DaqException.ThrowOnError(Native.DAQmxGetDevCOMaxSize(deviceID, ref attributeValue), logger);
                // Size in bits, widened from UInt32 to Int64.
                return attributeValue;
            }
        }
        

        /// <summary>
        /// Indicates the maximum rate at which the buffer can update. If the  counter output operation does not use a sample clock, the counter output operation uses the highest frequency timebase available on the device.
        /// </summary>
        public double COMaximumTimebase {
            get {
                ThrowIfDisposed();
                double attributeValue = default;
                ILogger logger = m_logger;
                byte[] deviceID = Utf8.ConvertString(m_devId);
                attributeValue = default;
                // Read fresh from the driver on each access.
                Api.Internal.DaqException.ThrowOnError(Native.DAQmxGetDevCOMaxTimebase(deviceID, ref attributeValue), logger);
                return attributeValue;
            }
        }
        


        
        /// <summary>
        /// Indicates whether this device supports hardware TEDS.
        /// </summary>
        public bool TedsHardwareTedsSupported {
            [return: MarshalAs(UnmanagedType.U1)]
            get {
                ThrowIfDisposed();
                byte attributeValue = default;
                Int32 tmpAttributeValue = default;
                ILogger logger = m_logger;
                byte[] deviceID = Utf8.ConvertString(m_devId);
                tmpAttributeValue = default;
                Api.Internal.DaqException.ThrowOnError(Native.DAQmxGetDevTEDSHWTEDSSupported(deviceID, ref tmpAttributeValue), logger);
                // Nonzero means hardware TEDS is supported.
                attributeValue = (tmpAttributeValue==0)? (byte)0: (byte)1;
                return attributeValue!=0;
            }
        }



        
        /// <summary>
        /// Indicates the number of DMA channels on the device.
        /// </summary>
        public Int64 NumberOfDmaChannels {
            get {
                ThrowIfDisposed();
                UInt32 attributeValue = default;
                ILogger logger = m_logger;
                byte[] deviceID = Utf8.ConvertString(m_devId);
                attributeValue = default;
                Api.Internal.DaqException.ThrowOnError(Native.DAQmxGetDevNumDMAChans(deviceID, ref attributeValue), logger);
                // UInt32 is widened to Int64.
                return attributeValue;
            }
        }
        
        /// <summary>
        /// Specifies the device bus type.
        /// </summary>
        public DeviceBusType BusType {
            get {
                ThrowIfDisposed();
                global::NationalInstruments.DAQmx.Api.Internal.BusType attributeValue = default;
                ILogger logger = m_logger;
                byte[] deviceID = Utf8.ConvertString(m_devId);
                attributeValue = default;
                // The driver writes the internal BusType directly.
                Api.Internal.DaqException.ThrowOnError(Native.DAQmxGetDevBusType(deviceID, ref attributeValue), logger);
                // Numeric cast to the public DeviceBusType with no range check.
                return (DeviceBusType) attributeValue;
            }
        }
        
        /// <summary>
        /// Indicates the PCI bus number of the device. Use this property with <see cref="Device.PciDeviceNumber"/> to determine the logical location of a device installed in the computer.  The bus number and device number are assigned by the operating system.
        /// </summary>
        public Int64 PciBusNumber {
            get {
                ThrowIfDisposed();
                UInt32 attributeValue = default;
                ILogger logger = m_logger;
                byte[] deviceID = Utf8.ConvertString(m_devId);
                attributeValue = default;
                Api.Internal.DaqException.ThrowOnError(Native.DAQmxGetDevPCIBusNum(deviceID, ref attributeValue), logger);
                // UInt32 is widened to Int64. The number is assigned by the operating system, not
                // by the device.
                return attributeValue;
            }
        }
        
        /// <summary>
        /// Indicates the PCI device number of the device. Use this property with <see cref="Device.PciBusNumber"/> to determine the logical location of a device installed in the computer.  The bus number and device number are assigned by the operating system.
        /// </summary>
        public Int64 PciDeviceNumber {
            get {
                ThrowIfDisposed();
                UInt32 attributeValue = default;
                ILogger logger = m_logger;
                byte[] deviceID = Utf8.ConvertString(m_devId);
                attributeValue = default;
                Api.Internal.DaqException.ThrowOnError(Native.DAQmxGetDevPCIDevNum(deviceID, ref attributeValue), logger);
                // UInt32 is widened to Int64.
                return attributeValue;
            }
        }
        
        /// <summary>
        /// Indicates the number of the PXI chassis in which the device resides. The operating system assigns the chassis number and it does not necessarily indicate the physical location of the device.
        /// </summary>
        public Int64 PxiChassisNumber {
            get {
                ThrowIfDisposed();
                UInt32 attributeValue = default;
                ILogger logger = m_logger;
                byte[] deviceID = Utf8.ConvertString(m_devId);
                attributeValue = default;
                Api.Internal.DaqException.ThrowOnError(Native.DAQmxGetDevPXIChassisNum(deviceID, ref attributeValue), logger);
                // UInt32 is widened to Int64. The chassis number is logical, not physical.
                return attributeValue;
            }
        }
        
        /// <summary>
        /// Indicates the slot number of the PXI chassis in which the device resides.
        /// </summary>
        public Int64 PxiSlotNumber {
            get {
                ThrowIfDisposed();
                UInt32 attributeValue = default;
                ILogger logger = m_logger;
                byte[] deviceID = Utf8.ConvertString(m_devId);
                attributeValue = default;
                Api.Internal.DaqException.ThrowOnError(Native.DAQmxGetDevPXISlotNum(deviceID, ref attributeValue), logger);
                // UInt32 is widened to Int64.
                return attributeValue;
            }
        }

        /// <summary>
        /// Indicates the name of the CompactDAQ chassis that contains this device, for devices that use *cDAQ Chassis* as their CompactDAQ chassis device.
        /// </summary>
        public string CompactDaqChassisDeviceName {
            get {
                string attributeValue = default;
                ThrowIfDisposed();
                attributeValue = null;
                // A single name is returned, not split.
                Api.Internal.DaqSystem.GetDevCompactDAQChassisDevName(m_devId, out attributeValue, m_logger);
                return attributeValue;
            }
        }
        
        /// <summary>
        /// Indicates the slot number of the CompactDAQ chassis in which the device resides.
        /// </summary>
        public Int64 CompactDaqChassisSlotNumber {
            get {
                ThrowIfDisposed();
                UInt32 attributeValue = default;
                ILogger logger = m_logger;
                byte[] deviceID = Utf8.ConvertString(m_devId);
                attributeValue = default;
                Api.Internal.DaqException.ThrowOnError(Native.DAQmxGetDevCompactDAQSlotNum(deviceID, ref attributeValue), logger);
                // UInt32 is widened to Int64.
                return attributeValue;
            }
        }

        /// <summary>
        /// Indicates the name of the CompactRIO chassis that contains this device.
        /// </summary>
        public string CompactRioChassisDeviceName {
            get {
                string attributeValue = default;
                ThrowIfDisposed();
                attributeValue = null;
                // A single name is returned, not split.
                Api.Internal.DaqSystem.GetDevCompactRIOChassisDevName(m_devId, out attributeValue, m_logger);
                return attributeValue;
            }
        }
        
        /// <summary>
        /// Indicates the slot number of the CompactRIO chassis in which the device resides.
        /// </summary>
        public Int64 CompactRioSlotNumber {
            get {
                ThrowIfDisposed();
                UInt32 attributeValue = default;
                ILogger logger = m_logger;
                byte[] deviceID = Utf8.ConvertString(m_devId);
                attributeValue = default;
                Api.Internal.DaqException.ThrowOnError(Native.DAQmxGetDevCompactRIOSlotNum(deviceID, ref attributeValue), logger);
                // UInt32 is widened to Int64.
                return attributeValue;
            }
        }

        /// <summary>
        /// Returns the hostname of the device.
        /// </summary>
        public string TcpipHostname {
            get {
                string attributeValue = default;
                ThrowIfDisposed();
                attributeValue = null;
                // Returned as a string exactly as the driver reports it.
                Api.Internal.DaqSystem.GetDevTCPIPHostname(m_devId, out attributeValue, m_logger);
                return attributeValue;
            }
        }
        
        /// <summary>
        /// Returns the Ethernet IP address of the device.
        /// </summary>
        public string TcpipEthernetIP {
            get {
                string attributeValue = default;
                ThrowIfDisposed();
                attributeValue = null;
                // The address comes back as text. No parsing into an IP address type is done here.
                Api.Internal.DaqSystem.GetDevTCPIPEthernetIP(m_devId, out attributeValue, m_logger);
                return attributeValue;
            }
        }
        
        /// <summary>
        /// Returns the wireless IP address of the device.
        /// </summary>
        public string TcpipWirelessIP {
            get {
                string attributeValue = default;
                ThrowIfDisposed();
                attributeValue = null;
                // Text as reported by the driver, not parsed.
                Api.Internal.DaqSystem.GetDevTCPIPWirelessIP(m_devId, out attributeValue, m_logger);
                return attributeValue;
            }
        }
        
        /// <summary>
        /// Indicates the number of time triggers available on the device.
        /// </summary>
        public Int64 TimeTriggerCount {
            get {
                ThrowIfDisposed();
                UInt32 attributeValue = default;
                ILogger logger = m_logger;
                byte[] deviceID = Utf8.ConvertString(m_devId);
                attributeValue = default;
                Api.Internal.DaqException.ThrowOnError(Native.DAQmxGetDevNumTimeTrigs(deviceID, ref attributeValue), logger);
                // UInt32 is widened to Int64.
                return attributeValue;
            }
        }
        
        /// <summary>
        /// Indicates the number of timestamp engines the device has.
        /// </summary>
        public Int64 TimestampEngineCount {
            get {
                ThrowIfDisposed();
                UInt32 attributeValue = default;
                ILogger logger = m_logger;
                byte[] deviceID = Utf8.ConvertString(m_devId);
                attributeValue = default;
                Api.Internal.DaqException.ThrowOnError(Native.DAQmxGetDevNumTimestampEngines(deviceID, ref attributeValue), logger);
                // UInt32 is widened to Int64.
                return attributeValue;
            }
        }

        /// <summary>
        /// Returns the name of the device.
        /// </summary>
        public string DeviceID {
            get {
                ThrowIfDisposed();
                // Returns the name given to the constructor, with no driver call. It still throws
                // once the object is disposed.
                return m_devId;
            }
        }
#endregion
#endregion
#region Legacy DAQmx
        /// <summary>
        /// Returns an array of physical channel names for the specified types and access.
        /// </summary>
        /// <param name="physicalChannelTypes">
        /// <para>A bitwise combination of physical channel types. Use this parameter to determine what physical channel types to return.</para>
        /// <para></para>
        /// <para>Default Value: All Types</para></param>
        /// <param name="physicalChannelAccess">
        /// <para>Specifies the access type of channels to return.</para>
        /// <para></para>
        /// <para>Default Value: All Access</para></param>
        public string[] GetPhysicalChannels(PhysicalChannelTypes physicalChannelTypes, PhysicalChannelAccess physicalChannelAccess) {
            // Legacy path: the query goes through the process-wide DaqSystem.Local name control,
            // not through this object's logger.
            ThrowIfDisposed();
            // The two public enums are ORed into one filter mask. Their bit values must not
            // overlap, or a type bit could be read as an access bit.
            return DaqSystem.Local.NameControl.GetPhysicalChannels((NationalInstruments.DAQmx.Internal.PhysicalChannelFilters)((int)physicalChannelTypes| (int)physicalChannelAccess ), m_devId);
        }
        /// <summary>
        /// Returns an array of terminal names for the specified types.
        /// </summary>
        /// <param name="terminalTypes">
        /// <para>A bitwise combination of terminal types. Use this parameter to determine what terminal types to return.</para>
        /// <para></para>
        /// <para>Default Value: All Types</para></param>
        public string[] GetTerminals(TerminalTypes terminalTypes) {
            ThrowIfDisposed();
            // The public flags are cast to the internal filter enum by numeric value. The filter
            // is scoped to this device by m_devId.
            return DaqSystem.Local.NameControl.GetTerminals((NationalInstruments.DAQmx.Internal.TerminalFilters)(terminalTypes), m_devId);
        }
#endregion
#region Properties

        /// <summary>
        /// <para>This is obsolete. Newer devices no longer support legacy compatibility.</para>
        /// <para>Specifies whether the device behaves like an M Series device in the assignment of counter output pulse terminals. The <c>TRUE</c> setting enables M Series counter pulse assignments, which are optimized to generate the widest possible range of pulse duration and delay that the counter can produce. To avoid an error, do not attempt to produce a pulse narrower than the values you can output on an M Series device.</para>
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool MSeriesLegacyCompatibility {
            // The return value marshals as a one-byte boolean.
            [return: MarshalAs(UnmanagedType.U1)]
            get {
                ThrowIfDisposed();
                byte attributeValue = default;
                Int32 tmpAttributeValue = default;
                ILogger logger = m_logger;
                byte[] deviceID = Utf8.ConvertString(m_devId);
                tmpAttributeValue = default;
                Api.Internal.DaqException.ThrowOnError(Native.DAQmxGetDevMSeriesLegacyCompatibility(deviceID, ref tmpAttributeValue), logger);
                // Nonzero means the legacy assignment is on.
                attributeValue = (tmpAttributeValue==0)? (byte)0: (byte)1;
                return attributeValue!=0;
            }
            
            // The setter's value parameter marshals as a one-byte boolean.
            [param: MarshalAs(UnmanagedType.U1)]
            set {
                ThrowIfDisposed();
                // true is sent as 1 and false as 0. Newer devices may reject the call, and the
                // failing status becomes a DaqException.
                Api.Internal.DaqException.ThrowOnError(Native.DAQmxSetDevMSeriesLegacyCompatibility(Utf8.ConvertString(m_devId), value ? (Int32) 1 : (Int32) 0), m_logger);
            }
        }

#endregion
#region Functions

        /// <summary>
        /// Resets the device, aborting all tasks, deallocating any reserved resources, and returning external signal routes to their default states.
        /// </summary>
        public void Reset() {
            ThrowIfDisposed();
            // Resetting aborts every task on the device, including tasks owned by other objects,
            // not just state held here. This object stays usable afterwards.
            Api.Internal.DaqException.ThrowOnError(Native.DAQmxResetDevice(Utf8.ConvertString(m_devId)), m_logger);
        }
        
        /// <summary>
        /// Verifies that the hardware on a simulated device functions correctly.
        /// </summary>
        public void SelfTest() {
            ThrowIfDisposed();
            // Failure is reported only through ThrowOnError. No result value is returned.
            Api.Internal.DaqException.ThrowOnError(Native.DAQmxSelfTestDevice(Utf8.ConvertString(m_devId)), m_logger);
        }
#endregion




        /// <summary>
        /// Returns the switch operation control interface associated with the specified device.
        /// </summary>
        public Switch Switch {
            get {
                ThrowIfDisposed();
                // Always the instance created in the constructor.
                return m_switch;
            }
        }
        
        /// <summary>
        /// Internal constructor: instances come from inside the library with a name and logger
        /// already resolved. No validation of either is done here.
        /// </summary>
        internal Device(string deviceID, ILogger logger) {
            m_devId = deviceID;
            m_logger = logger;
            // The Switch gets a back-reference to this device and the same logger. It is created
            // eagerly, so the Switch property never returns null.
            m_switch = new Switch(this, logger);
        }

        /// <summary>
        /// Managed cleanup only sets the flag. This class holds no native handle of its own to
        /// release.
        /// </summary>
        void Destruct() {
            MarkDisposed();
        }
        
        /// <summary>
        /// Idempotent: calling it again leaves the flag true and does nothing else.
        /// </summary>
        void MarkDisposed() {
            if (!m_disposed) {
                m_disposed = true;
            }
        }
        
        /// <summary>
        /// Called first by every public member. The exception names "Device" rather than the device
        /// ID.
        /// </summary>
        void ThrowIfDisposed() {
            if (m_disposed)
            {
                // Thrown after Dispose or after a successful DeleteNetworkDevice.
                throw new ObjectDisposedException("Device");
            }
        }

        /// <summary>
        /// On .NET Framework this attribute lets corrupted-state exceptions be handled in this
        /// method.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]bool disposing) {
            // Both branches end with the object flagged as disposed, so the disposing argument
            // only chooses the path.
            if (disposing)
                Destruct();
            else
                MarkDisposed();
        }
        
        /// <summary>
        /// Releases the resources used by the device object.
        /// </summary>
        public void Dispose() {
            // Safe to call more than once, since the flag only moves from false to true.
            Dispose(true);
            // Tells the runtime that no finalization is needed for this object after explicit
            // disposal.
            System.GC.SuppressFinalize(this);
        }
    }
}
