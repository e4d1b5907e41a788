using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Restricted.SystemConfiguration;

namespace NationalInstruments.SystemConfiguration
{
    /// <summary>
    /// This class is subclassed by products that are recognized by SysCfg and plugged into the system
    /// It should represent devices, chassis or any other product in the system for which you can get properties and attributes
    /// It is prohibited to create instances of this object directly, as it would often leave the object in an invalid state as many properties are device type specific
    /// </summary>
    public sealed class ProductResource : ProductResourceBase
    {
        internal ProductResource(SessionHandle sessionHandle, ResourceHandle handle)
        :  base(sessionHandle,handle)
        {
        }
        /// <summary>
        /// Gets a value indicating if the product has a driver.
        /// </summary>
        public HasDriverType HasDriver
        {
            get
            {
                return (HasDriverType)GetIntegerProperty((int)HardwareResourceProperties.HasDriver);
            }
        }

        /// <summary>
        /// Gets a value indicating if the hardware is present.
        /// </summary>
        public IsPresentType IsPresent
        {
            get
            {
                return (IsPresentType)GetIntegerProperty((int)HardwareResourceProperties.IsPresent);
            }
        }

        /// <summary>
        /// Gets a value indicating if the device supports internal calibration.
        /// </summary>
        public bool SupportsInternalCalibration
        {
            get
            {
                return GetBoolProperty((int)HardwareResourceProperties.SupportsInternalCalibration);
            }
        }

        /// <summary>
        /// Gets the device's internal calibration date.
        /// </summary>
        [Obsolete("2021-02: Use the method QueryInternalCalibration to get an array instead.", false)]
        public DateTime InternalCalibrationDate
        {
            get
            {
                return GetTimeProperty((int)HardwareResourceProperties.InternalCalibrationDate);
            }
        }

        /// <summary>
        /// Gets the device's internal calibration temperature.
        /// </summary>
        [Obsolete("2021-02: Use the method QueryInternalCalibration to get an array instead.", false)]
        public double InternalCalibrationTemperature
        {
            get
            {
                return GetDoubleProperty((int)HardwareResourceProperties.InternalCalibrationTemperature);
            }
        }

        /// <summary>
        /// Gets a value indicating if internal calibration data is limited.
        /// </summary>
        public bool InternalCalibrationLimited
        {
            get
            {
                return GetBoolProperty((int)HardwareResourceProperties.InternalCalibrationLimited);
            }
        }

        /// <summary>
        /// Gets a value indicating if internal calibration values are within the product's allowable range.
        /// </summary>
        public bool InternalCalibrationValuesInRange
        {
            get
            {
                return GetBoolProperty((int)HardwareResourceProperties.InternalCalibrationValuesInRange);
            }
        }

        /// <summary>
        /// Returns a set of temperature and date information when the device was internal calibrated. The set can be empty.
        /// </summary>
        public CalibrationDetail[] QueryInternalCalibration()
        {
            // For the list-valued fields, only the ID of the first entry is requested. The date
            // and temperature IDs also serve as the first entries; entry i is read at that ID plus
            // i.
            var propertyIds = new List<int> {
                (int)HardwareResourceProperties.NumberOfInternalCalibrations,
                (int)HardwareResourceProperties.InternalCalibrationCalibrationNames1,
                (int)HardwareResourceProperties.InternalCalibrationDate,
                (int)HardwareResourceProperties.InternalCalibrationTemperature
            };
            var calibrationInfo = PopulateOrRefreshProperties(propertyIds);
            // A missing count gives an empty array.
            var numberOfDetails = GetInternalCalibrationDetailsCount(calibrationInfo);
            var result = new CalibrationDetail[numberOfDetails];

            object name;
            object date;
            object temperature;

            for (int i = 0; i < numberOfDetails; i++)
            {
                // A missing name gives null, a missing date gives DateTime.MinValue, and a missing
                // temperature gives NaN.
                calibrationInfo.TryGetValue((int)HardwareResourceProperties.InternalCalibrationCalibrationNames1 + i, out name);
                calibrationInfo.TryGetValue((int)HardwareResourceProperties.InternalCalibrationDate + i, out date);
                calibrationInfo.TryGetValue((int)HardwareResourceProperties.InternalCalibrationTemperature + i, out temperature);
                
                result[i] = new CalibrationDetail((string)name, ToDateTimeOrDefault(date), ToDoubleOrDefault(temperature));
            }

            return result;
        }

        int GetInternalCalibrationDetailsCount(Dictionary<int, object> properties)
        {
            object value;
            if (!properties.TryGetValue((int)HardwareResourceProperties.NumberOfInternalCalibrations, out value))
                return 0;

            // The value must be a boxed int, or the cast throws.
            return (int)value;
        }

        DateTime ToDateTimeOrDefault(object value)
        {
            // DateTime.MinValue marks a calibration date that was not reported.
            if (value == null) return DateTime.MinValue;
            return (DateTime)value;
        }

        /// <summary>
        /// Gets whether a resource supports external calibration.
        /// </summary>
        public bool SupportsExternalCalibration
        {
            get
            {
                return GetBoolProperty((int)HardwareResourceProperties.SupportsExternalCalibration);
            }
        }

        /// <summary>
        /// Gets or sets whether external calibration can only adjust values between upper and 
        /// lower limits. You can only set this value to false.
        /// </summary>
        public bool ExternalCalibrationLimited
        {
            set
            {
                SetProperty((int)HardwareResourceProperties.ExternalCalibrationLimited, value);
            }

            get
            {
                return GetBoolProperty((int)HardwareResourceProperties.ExternalCalibrationLimited);
            }
        }

        /// <summary>
        /// Gets a string that describes the type and value of the checksum(s) calculated 
        /// for the given hardware's external calibration area. 
        /// </summary>
        /// <remarks>
        /// Format: Algorithm=&lt;algo&gt;|&lt;hex value&gt;[|Algorithm=&lt;algo2&gt;|&lt;hexvalue2&gt;[|...]]
        /// You can use this function if you need to check or replicate the string format.
        /// </remarks>
        public string ExternalCalibrationChecksum
        {
            get
            {
                return GetStringProperty((int)HardwareResourceProperties.ExternalCalibrationChecksum);
            }
        }

        /// <summary>
        /// Gets whether the device supports calibration write. Calibration functionality is in NI-DCPower.
        /// </summary>
        public bool SupportsCalibrationWrite
        {
            get
            {
                return GetBoolProperty((int)HardwareResourceProperties.SupportsCalibration);
            }
        }

        /// <summary>
        /// Gets the device's recommended calibration interval.
        /// </summary>
        public int RecommendedCalibrationInterval
        {
            get
            {
                return GetIntegerProperty((int)HardwareResourceProperties.CalibrationInterval);
            }
        }

        /// <summary>
        /// Gets or sets the device's external calibration date.
        /// </summary>
        public DateTime ExternalCalibrationDate
        {
            get
            {
                return GetTimeProperty((int)HardwareResourceProperties.ExternalCalibrationDate);
            }
            set
            {
                SetProperty((int)HardwareResourceProperties.ExternalCalibrationDate, value);
            }
        }

        /// <summary>
        /// Gets or sets the most recent adjustment date.
        /// </summary>
        public DateTime ExternalCalibrationAdjustDate
        {
            get
            {
                return GetTimeProperty((int)HardwareResourceProperties.ExternalCalibrationAdjustDate);
            }
            set
            {
                SetProperty((int)HardwareResourceProperties.ExternalCalibrationAdjustDate, value);
            }
        }

        /// <summary>
        /// Gets the device's external calibration temperature.
        /// </summary>
        public double ExternalCalibrationTemperature
        {
            get
            {
                return GetDoubleProperty((int)HardwareResourceProperties.ExternalCalibrationTemperature);
            }
        }

        /// <summary>
        /// Gets or sets a due date for the next external calibration for the device.
        /// </summary>
        public DateTime ExternalCalibrationDueDate
        {
            get
            {
                return GetTimeProperty((int)HardwareResourceProperties.ExternalCalibrationDueDate);
            }
            set
            {
                SetProperty((int)HardwareResourceProperties.ExternalCalibrationDueDate, value);
            }
        }

        /// <summary>
        /// Gets the comment added by the user during an external calibration of the device.
        /// </summary>
        public string CalibrationComments
        {
            get
            {
                return GetStringProperty((int)HardwareResourceProperties.CalibrationComments);
            }
        }

        /// <summary>
        /// Gets the PCI bus number for a device.
        /// </summary>
        public int PxiPciBusNumber
        {
            get
            {
                return GetIntegerProperty((int)HardwareResourceProperties.PxiPciBusNumber);
            }
        }

        /// <summary>
        /// Gets the PCI device number for a device.
        /// </summary>
        public int PxiPciDeviceNumber
        {
            get
            {
                return GetIntegerProperty((int)HardwareResourceProperties.PxiPciDeviceNumber);
            }
        }

        /// <summary>
        /// Gets the PCI function number for a device.
        /// </summary>
        public int PxiPciFunctionNumber
        {
            get
            {
                return GetIntegerProperty((int)HardwareResourceProperties.PxiPciFunctionNumber);
            }
        }

        /// <summary>
        /// Gets the PCI Express link width for a device.
        /// </summary>
        public int PxiPciLinkWidth
        {
            get
            {
                return GetIntegerProperty((int)HardwareResourceProperties.PxiPciLinkWidth);
            }
        }

        /// <summary>
        /// Gets the PCI Express link width maximum for a device.
        /// </summary>
        public int PxiPciMaxLinkWidth
        {
            get
            {
                return GetIntegerProperty((int)HardwareResourceProperties.PxiPciMaxLinkWidth);
            }
        }

        /// <summary>
        /// Gets the PCI Express link width provided by the slot the device is inserted in.
        /// </summary>
        [Obsolete("2016-03: PxiPciSlotLinkWidth is not implemented", false)]
        public int PxiPciSlotLinkWidth
        {
            get
            {
                return GetIntegerProperty((int)HardwareResourceProperties.PxiPciSlotLinkWidth);
            }
        }

        /// <summary>
        /// Gets the USB resource interface.
        /// </summary>
        public int UsbInterface
        {
            get
            {
                return GetIntegerProperty((int)HardwareResourceProperties.UsbInterface);
            }
        }

        /// <summary>
        /// Gets the GPIB board's primary address.
        /// </summary>
        public int GpibPrimaryAddress
        {
            get
            {
                return GetIntegerProperty((int)HardwareResourceProperties.GpibPrimaryAddress);
            }
        }

        /// <summary>
        /// Gets the GPIB board's secondary  address.
        /// </summary>
        public int GpibSecondaryAddress
        {
            get
            {
                return GetIntegerProperty((int)HardwareResourceProperties.GpibSecondaryAddress);
            }
        }

        /// <summary>
        /// Gets the device's serial port string.
        /// </summary>
        public String SerialPortBinding
        {
            get
            {
                return GetStringProperty((int)HardwareResourceProperties.SerialPortBindingString);
            }
        }

        /// <summary>
        /// Gets the device's fully qualified host name.
        /// </summary>
        public String TcpHostname
        {
            get
            {
                return GetStringProperty((int)HardwareResourceProperties.TcpHostname);
            }
        }

        /// <summary>
        /// Gets the current program mode.
        ///
        /// This will always be Normal unless the module has entered program mode.
        /// </summary>
        public ModuleProgramMode ModuleProgramMode
        {
            get
            {
                return (ModuleProgramMode)GetIntegerProperty((int)HardwareResourceProperties.ModuleProgramMode);
            }
        }

        /// <summary>
        /// Gets a value indicating if the device is simulated
        /// </summary>
        public bool IsSimulated
        {
            get
            {
                return GetBoolProperty((int)HardwareResourceProperties.IsSimulated);
            }
        }

        internal int NumberOfFans
        {
            get
            {
                return GetIntegerPropertyWithDefault((int)HardwareResourceProperties.NumberOfFans, 0);
            }
        }

        /// <summary>
        /// Gets a collection of fan objects. The property can be empty.
        /// </summary>
        [Obsolete("2017-12: Use the method QueryFanSensors to get an array instead.", false)]
        public FanCollection Fans
        {
            get
            {
                return new FanCollection(this);
            }
        }

        int FromUintToIntOrDefault(object value)
        {
            // Only a boxed uint survives the 'as' test. A missing reading, or one boxed as another
            // type, gives -1. A uint above int.MaxValue wraps to a negative number in the cast
            // below.
            var nullableValue = value as uint?;
            if (nullableValue == null) return -1;
            return (int)nullableValue;
        }

        /// <summary>
        /// Returns a set of fan sensors read from the device, and chassis. The set can be empty.
        /// </summary>
        /// <param name="sensorInfo">specify the required sensor information you want to read from the device.</param>
        public Fan[] QueryFanSensors(SensorInfo sensorInfo)
        {
            var propertyIds = new List<int>();
            propertyIds.Add((int)HardwareResourceProperties.NumberOfFans);
            if ((sensorInfo & SensorInfo.Reading) != 0)
                propertyIds.Add((int)HardwareResourceProperties.FanSensorReading1);
            if ((sensorInfo & SensorInfo.Name) != 0)
                propertyIds.Add((int)HardwareResourceProperties.FanSensorName1);
            // The count ID is always present, so a count of 1 means neither Reading nor Name was
            // requested.
            if (propertyIds.Count == 1)
                throw new ArgumentException("You must request at least 1 valid field for fans.", "sensorInfo");
            
            var fans = PopulateOrRefreshProperties(propertyIds);

            object value;

            // A missing fan count gives an empty array.
            var numberOfFans = (fans.TryGetValue((int)HardwareResourceProperties.NumberOfFans, out value)) ? (int)value : 0;
            var result = new Fan[numberOfFans];

            for (var i = 0; i < numberOfFans; ++i)
            {
                // Fan i's fields are at the first fan's ID plus i. A missing reading becomes -1
                // and a missing name becomes null.
                fans.TryGetValue((int)HardwareResourceProperties.FanSensorReading1 + i, out value);
                var reading = value;
                fans.TryGetValue((int)HardwareResourceProperties.FanSensorName1 + i, out value);
                var name = value;

                result[i] = new Fan((string)name, FromUintToIntOrDefault(reading));
            }

            return result;
        }

        /// <summary>
        /// Sets the current password to use when doing calibration operations on supported devices.
        /// </summary>
        public void EnterCalibrationPassword(String currentPassword)
        {
            SetProperty((int)HardwareResourceProperties.CurrentPassword, currentPassword);
        }

        /// <summary>
        /// Sets the current and new password to be used when doing calibration operations on supported devices.
        /// The specified new password may be saved to the device if the device requires it.
        /// </summary>
        public void EnterCalibrationPassword(String currentPassword, String newPassword)
        {
            // The current password is set before the new one. If the first set throws, the new
            // password is never sent.
            SetProperty((int)HardwareResourceProperties.CurrentPassword, currentPassword);
            SetProperty((int)HardwareResourceProperties.NewPassword, newPassword);
        }

        /// <summary>
        /// Performs the self-calibration operation on the device.
        /// </summary>
        public void SelfCalibrate()
        {
            String detailedResult;
            SelfCalibrate(out detailedResult);
        }

        /// <summary>
        /// Performs the self-calibration operation on the device.
        /// </summary>
        /// <param name="detailedResult">Returns a detailed description of the success or failure of the self-calibration operation.</param>
        public void SelfCalibrate(out String detailedResult)
        {
            ThrowExceptionIfResourceInvalid();
            IntPtr detailedResultHandle;
            var status = Restricted.SystemConfiguration.NativeMethods.NISysCfgSelfCalibrateHardware(Handle, out detailedResultHandle);
            // Freed before the status check so the native string is released whether or not the
            // call fails.
            detailedResult = SysCfgUtil.MarshalStringAndFree(detailedResultHandle);
            ExceptionBuilder.CheckErrorAndThrow(status, SessionHandle, detailedResult);
        }

        /// <summary>
        /// Resets the device to a state that will perform as expected in future sessions.
        /// </summary>
        public void Reset()
        {
            // With no mode given, the hardware is reinitialized.
            Reset(ResetMode.ReinitializeHardware);
        }

        /// <summary>
        /// Resets the device to a state that will perform as expected in future sessions.
        /// </summary>
        /// <param name="mode">The mode of operation for the reset function.</param>
        public void Reset(ResetMode mode)
        {
            ThrowExceptionIfResourceInvalid();
            var status = Restricted.SystemConfiguration.NativeMethods.NISysCfgResetHardware(Handle, (int)mode);
            ExceptionBuilder.CheckErrorAndThrow(status, SessionHandle);
        }

        /// <summary>
        /// Erases all firmware on the specified device.
        ///
        /// If the device has any active tasks and autoStopTasks is not set, a SysCfgWarningDeviceHasActiveTasks warning will
        /// be returned.
        ///
        /// If force is not set and the device has dependent devices or controls any linked devices, a
        /// SysCfgDeviceIsInUse warning will be returned.
        /// </summary>
        /// <param name="autoStopTasks">
        /// Specifies whether the device should stop any active tasks when erasing the firmware.
        /// </param>
        /// <returns>Status of the firmware.</returns>
        public FirmwareStatusResult EraseFirmware(bool autoStopTasks)
        {
            ThrowExceptionIfResourceInvalid();
            FirmwareStatus status;
            IntPtr updateDetailsPtr;
            var returnValue = Restricted.SystemConfiguration.NativeMethods.NISysCfgEraseFirmware(Handle, autoStopTasks, out status, out updateDetailsPtr);
            // Freed before the status check so the native details string is released whether or
            // not the call fails.
            var updateDetails = SysCfgUtil.MarshalStringAndFree(updateDetailsPtr);
            ExceptionBuilder.CheckErrorAndThrow(returnValue, SessionHandle);

            return new FirmwareStatusResult(status, updateDetails);
        }
    }
}
