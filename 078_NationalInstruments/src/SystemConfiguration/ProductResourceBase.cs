using System;
using System.Linq;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using NationalInstruments.Restricted.SystemConfiguration;
using NationalInstruments.SystemConfiguration;

namespace NationalInstruments.SystemConfiguration
{
    /// <summary>
    /// This class is the base class for the devices and chassis represented in the SystemConfiguration.
    /// </summary>
    abstract public class ProductResourceBase : HardwareResource
    {
        internal ProductResourceBase(SessionHandle sessionHandle, ResourceHandle handle)
        : base(sessionHandle, handle)
        {
        }

        /// <summary>
        /// Gets a value indicating if the resource is a device
        /// </summary>
        public bool IsDevice
        {
            get
            {
                return GetBoolProperty((int)HardwareResourceProperties.IsDevice);
            }
        }

        /// <summary>
        /// Gets a value indicating if the resource is a chassis
        /// </summary>
        public bool IsChassis
        {
            get
            {
                return GetBoolProperty((int)HardwareResourceProperties.IsChassis);
            }
        }

        /// <summary>
        /// Gets the bus type of the downlink for the hardware through its ports.
        /// </summary>
        public BusType ProvidesBusType
        {
            get
            {
                return (BusType)GetIntegerProperty((int)HardwareResourceProperties.ProvidesBusType);
            }
        }

        /// <summary>
        /// Gets the name of the link that is provided by the specific product and slot number.
        /// </summary>
        public String ProvidesLinkName
        {
            get
            {
                return GetStringProperty((int)HardwareResourceProperties.ProvidesLinkName);
            }
        }

        /// <summary>
        /// Gets the number of slots available for other hardware to plug into.
        /// </summary>
        public int ProvidesNumberOfSlots
        {
            get
            {
                return GetIntegerProperty((int)HardwareResourceProperties.ProvidesNumberOfSlots);
            }
        }

        /// <summary>
        /// Gets the number of slots that the hardware uses.
        /// </summary>
        public int ConnectsToNumberOfSlots
        {
            get
            {
                return GetIntegerProperty((int)HardwareResourceProperties.ConnectsToNumberOfSlots);
            }
        }

        /// <summary>
        /// Gets an hardware's hardware revision if the hardware provides one
        /// </summary>
        public String HardwareRevision
        {
            get
            {
                return GetStringProperty((int)HardwareResourceProperties.HardwareRevision);
            }
        }

        /// <summary>
        /// Gets the slot number
        /// </summary>
        public int SlotNumber
        {
            get
            {
                return GetIntegerProperty((int)HardwareResourceProperties.SlotNumber);
            }
        }

        /// <summary>
        /// Gets the distance from the left edge of the chassis to this resource, in millimeters.
        /// </summary>
        public int SlotOffsetLeft
        {
            get
            {
                return GetIntegerProperty((int)HardwareResourceProperties.SlotOffsetFromLeftInMillimeters);
            }
        }

        /// <summary>
        /// Gets or sets the firmware update mode (Manual or Auto)
        /// </summary>
        public FirmwareUpdateMode FirmwareUpdateMode
        {
            get
            {
                return (FirmwareUpdateMode)GetIntegerProperty((int)HardwareResourceProperties.FirmwareUpdateMode);
            }
            set
            {
                SetProperty((int)HardwareResourceProperties.FirmwareUpdateMode, Convert.ToUInt32(value));
            }
        }

        /// <summary>
        /// Gets a value indicating if the device is operating with an unlocked feature
        /// </summary>
        public FeatureActivationState FeatureActivationState
        {
            get
            {
                return (FeatureActivationState)GetIntegerProperty((int)HardwareResourceProperties.FeatureActivationState);
            }
        }

        internal int NumberOfPowerSensors
        {
            get
            {
                return GetIntegerPropertyWithDefault((int)HardwareResourceProperties.NumberOfPowerSensors, 0);
            }
        }

        internal int NumberOfTemperatureSensors
        {
            get
            {
                return GetIntegerPropertyWithDefault((int)HardwareResourceProperties.NumberOfTemperatureSensors, 0);
            }
        }

        internal int NumberOfVoltageSensors
        {
            get
            {
                return GetIntegerPropertyWithDefault((int)HardwareResourceProperties.NumberOfVoltageSensors, 0);
            }
        }

        /// <summary>
        /// Gets a collection of power sensor objects. The property can be empty.
        /// </summary>
        [Obsolete("2017-12: Use the method QueryPowerSensors to get an array instead.", false)]
        public PowerSensorCollection PowerSensors
        {
            get
            {
                return new PowerSensorCollection(this);
            }
        }

        /// <summary>
        /// Gets a collection of temperature sensor objects. The property can be empty.
        /// </summary>
        [Obsolete("2017-12: Use the method QueryTemperatureSensors to get an array instead.", false)]
        public TemperatureSensorCollection TemperatureSensors
        {
            get
            {
                return new TemperatureSensorCollection(this);
            }
        }

        /// <summary>
        /// Gets a collection of voltage sensor objects. The property can be empty.
        /// </summary>
        [Obsolete("2017-12: Use the method QueryVoltageSensors to get an array instead.", false)]
        public VoltageSensorCollection VoltageSensors
        {
            get
            {
                return new VoltageSensorCollection(this);
            }
        }

        /// <summary>
        /// Reads the requested property IDs in one native call and returns them keyed by ID. Only
        /// properties the native side reports through the callback end up in the dictionary, so a
        /// caller must treat a missing key as "not available" rather than as an error.
        /// </summary>
        internal Dictionary<int, object> PopulateOrRefreshProperties(IEnumerable<int> propertyIDs)
        {
            var propertyValues = new Dictionary<int, object>();
            // The callback runs once per property the native side returns, with the address
            // pointing at native memory for that value. It only reads that memory while the
            // callback runs and copies each value into a managed object; the pointer is never
            // kept.
            Restricted.SystemConfiguration.NativeMethods.GetResourcePropertiesCallback callback = delegate(int propertyId, Restricted.SystemConfiguration.PropertyType propertyType, System.IntPtr address)
            {
                switch (propertyType)
                {
                    case Restricted.SystemConfiguration.PropertyType.Bool:
                        // Bool values arrive as a 32-bit integer, so any nonzero value counts as
                        // true.
                        propertyValues[propertyId] = Marshal.ReadInt32(address) != 0;
                        break;
                    case Restricted.SystemConfiguration.PropertyType.Int:
                        propertyValues[propertyId] = Marshal.ReadInt32(address);
                        break;
                    case Restricted.SystemConfiguration.PropertyType.UInt:
                        // The cast reinterprets the same 32 bits, so a native value above
                        // int.MaxValue becomes a large uint rather than a negative int. The fan
                        // code relies on this type, because it only accepts a boxed uint.
                        propertyValues[propertyId] = (uint)Marshal.ReadInt32(address);
                        break;
                    case Restricted.SystemConfiguration.PropertyType.Double:
                        // Marshal has no direct double reader here, so one element is copied into
                        // a one-element array to get the 8 bytes out as a double.
                        var doubleArray = new double[1];
                        Marshal.Copy(address, doubleArray, 0, 1);
                        propertyValues[propertyId] = doubleArray[0];
                        break;
                    case Restricted.SystemConfiguration.PropertyType.String:
                        // Strings are read as UTF-16 up to the first null character.
                        var stringValue = Marshal.PtrToStringUni(address);
                        propertyValues[propertyId] = stringValue;
                        break;
                    case Restricted.SystemConfiguration.PropertyType.Timestamp:
                        // A timestamp is two 64-bit values, the fraction first and then the
                        // seconds; keep this order in step with the CviTime fields set below.
                        long[] longArray = new long[2];
                        Marshal.Copy(address, longArray, 0, 2);
                        var timestamp = new CviTime{ Fraction = (ulong)longArray[0], Seconds = longArray[1]};
                        propertyValues[propertyId] = SysCfgUtil.ConvertToDateTime(SessionHandle, timestamp);
                        break;
                    default:
                        // An unknown property type throws from inside the callback, so it fails
                        // the whole call rather than leaving that property silently out of the
                        // result.
                        throw new ArgumentException(String.Format("Unexpected type {0}", propertyType), "propertyType");
                }
            };

            // Checked before the native call so an invalid handle fails with the library's own
            // exception instead of a native status code.
            ThrowExceptionIfResourceInvalid();
            var propertyIdArray = propertyIDs.ToArray();
            var status = Restricted.SystemConfiguration.NativeMethods.NISysCfgGetResourceProperties(Handle, callback, propertyIdArray.Length, propertyIdArray);
            // A failing status throws here, so a dictionary filled in part by the callback is
            // thrown away and never returned.
            ExceptionBuilder.CheckErrorAndThrow(status, SessionHandle);

            return propertyValues;
        }

        /// <summary>
        /// A sensor field that was not requested, or that the device did not report, comes back as
        /// null and maps to NaN. Any non-null value must be a boxed double, or the unboxing cast
        /// throws InvalidCastException.
        /// </summary>
        protected double ToDoubleOrDefault(Object value)
        {
            if (value == null) return System.Double.NaN;
            return (double)value;
        }

        /// <summary>
        /// Returns a set of power sensors read from the device, and chassis. The set can be empty.
        /// </summary>
        /// <param name="sensorInfo">specify the required sensor information you want to read from the device.</param>
        public PowerSensor[] QueryPowerSensors(SensorInfo sensorInfo)
        {
            // The count property always goes first, so the list holds at least one entry. That is
            // why the check below compares against 1 to tell whether any field was actually
            // requested.
            var propertyIds = new List<int>();
            propertyIds.Add((int)HardwareResourceProperties.NumberOfPowerSensors);
            if ((sensorInfo & SensorInfo.Reading) != 0)
                propertyIds.Add((int)HardwareResourceProperties.PowerSensorReading1);
            if ((sensorInfo & SensorInfo.UpperCritical) != 0)
                propertyIds.Add((int)HardwareResourceProperties.PowerSensorUpperCritical1);
            if ((sensorInfo & SensorInfo.Name) != 0)
                propertyIds.Add((int)HardwareResourceProperties.PowerSensorName1);
            // The count alone carries no sensor data, so a SensorInfo holding no flags that apply
            // to power sensors is rejected. Flags such as Nominal or LowerCritical do not apply
            // here and add nothing.
            if (propertyIds.Count == 1)
                throw new ArgumentException("You must request at least 1 valid field for power sensors.", "sensorInfo");
            var powerSensors = PopulateOrRefreshProperties(propertyIds);

            object value;
            // If the device does not report a count, the result is an empty array rather than an
            // error.
            var numberOfSensors = (powerSensors.TryGetValue((int)HardwareResourceProperties.NumberOfPowerSensors, out value)) ? (int)value : 0;
            var result = new PowerSensor[numberOfSensors];

            for (var i = 0; i < numberOfSensors; ++i)
            {
                // Sensor i's value lives at the first sensor's ID plus i. For example, with 3
                // sensors the readings are at PowerSensorReading1, +1 and +2. When a key is
                // missing, TryGetValue sets value to null, so no value carries over from the
                // previous lookup.
                powerSensors.TryGetValue((int)HardwareResourceProperties.PowerSensorReading1 + i, out value);
                var reading = value;
                powerSensors.TryGetValue((int)HardwareResourceProperties.PowerSensorUpperCritical1 + i, out value);
                var upperCritical = value;
                powerSensors.TryGetValue((int)HardwareResourceProperties.PowerSensorName1 + i, out value);
                var name = value;

                // The name cast stays null when names were not requested. A number field that is
                // missing becomes NaN.
                result[i] = new PowerSensor((string)name, ToDoubleOrDefault(reading), ToDoubleOrDefault(upperCritical));
            }

            return result;
        }

        /// <summary>
        /// Returns a set of temperature sensors read from the device, and chassis. The set can be empty.
        /// </summary>
        /// <param name="sensorInfo">specify the required sensor information you want to read from the device.</param>
        public TemperatureSensor[] QueryTemperatureSensors(SensorInfo sensorInfo)
        {
            var propertyIds = new List<int>();
            propertyIds.Add((int)HardwareResourceProperties.NumberOfTemperatureSensors);
            if ((sensorInfo & SensorInfo.Reading) != 0)
                propertyIds.Add((int)HardwareResourceProperties.TemperatureSensorReading1);
            if ((sensorInfo & SensorInfo.LowerCritical) != 0)
                propertyIds.Add((int)HardwareResourceProperties.TemperatureSensorLowerCritical1);
            if ((sensorInfo & SensorInfo.UpperCritical) != 0)
                propertyIds.Add((int)HardwareResourceProperties.TemperatureSensorUpperCritical1);
            if ((sensorInfo & SensorInfo.Name) != 0)
                propertyIds.Add((int)HardwareResourceProperties.TemperatureSensorName1);
            // The count ID is always in the list, so a count of 1 means no applicable field was
            // requested.
            if (propertyIds.Count == 1)
                throw new ArgumentException("You must request at least 1 valid field for temperature sensors.", "sensorInfo");
            
            var temperatureSensors = PopulateOrRefreshProperties(propertyIds);

            object value;
            // If no count is reported but a first reading exists, the device is treated as having
            // exactly one temperature sensor. If neither is present, the result is empty.
            var numberOfSensors = (temperatureSensors.TryGetValue((int)HardwareResourceProperties.NumberOfTemperatureSensors, out value)) ? (int)value : (temperatureSensors.ContainsKey((int)HardwareResourceProperties.TemperatureSensorReading1)) ? 1 : 0;
            var result = new TemperatureSensor[numberOfSensors];

            for (var i = 0; i < numberOfSensors; ++i)
            {
                // Each field for sensor i is read at the first sensor's ID plus i. A missing entry
                // gives null, which then becomes NaN, or a null name.
                temperatureSensors.TryGetValue((int)HardwareResourceProperties.TemperatureSensorReading1 + i, out value);
                var reading = value;
                temperatureSensors.TryGetValue((int)HardwareResourceProperties.TemperatureSensorLowerCritical1 + i, out value);
                var lowerCritical = value;
                temperatureSensors.TryGetValue((int)HardwareResourceProperties.TemperatureSensorUpperCritical1 + i, out value);
                var upperCritical = value;
                temperatureSensors.TryGetValue((int)HardwareResourceProperties.TemperatureSensorName1 + i, out value);
                var name = value;

                result[i] = new TemperatureSensor((string)name, ToDoubleOrDefault(reading), ToDoubleOrDefault(lowerCritical), ToDoubleOrDefault(upperCritical));
            }

            return result;
        }

        /// <summary>
        /// Returns a set of voltage sensors read from the device, and chassis. The set can be empty.
        /// </summary>
        /// <param name="sensorInfo">specify the required sensor information you want to read from the device.</param>
        public VoltageSensor[] QueryVoltageSensors(SensorInfo sensorInfo)
        {
            var propertyIds = new List<int>();
            propertyIds.Add((int)HardwareResourceProperties.NumberOfVoltageSensors);
            if ((sensorInfo & SensorInfo.Reading) != 0)
                propertyIds.Add((int)HardwareResourceProperties.VoltageSensorReading1);
            if ((sensorInfo & SensorInfo.Nominal) != 0)
                propertyIds.Add((int)HardwareResourceProperties.VoltageSensorNominal1);
            if ((sensorInfo & SensorInfo.LowerCritical) != 0)
                propertyIds.Add((int)HardwareResourceProperties.VoltageSensorLowerCritical1);
            if ((sensorInfo & SensorInfo.UpperCritical) != 0)
                propertyIds.Add((int)HardwareResourceProperties.VoltageSensorUpperCritical1);
            if ((sensorInfo & SensorInfo.Name) != 0)
                propertyIds.Add((int)HardwareResourceProperties.VoltageSensorName1);
            // Nominal applies only to voltage sensors; as with the other queries, a count of 1
            // means no usable field was requested.
            if (propertyIds.Count == 1)
                throw new ArgumentException("You must request at least 1 valid field for voltage sensors.", "sensorInfo");
            
            var voltageSensors = PopulateOrRefreshProperties(propertyIds);

            object value;

            // A missing count gives an empty array, and there is no fallback to a single sensor
            // here, unlike the temperature query.
            var numberOfSensors = (voltageSensors.TryGetValue((int)HardwareResourceProperties.NumberOfVoltageSensors, out value)) ? (int)value : 0;
            var result = new VoltageSensor[numberOfSensors];

            for (var i = 0; i < numberOfSensors; ++i)
            {
                // Each field for sensor i is read at the first sensor's ID plus i; missing fields
                // give NaN or a null name.
                voltageSensors.TryGetValue((int)HardwareResourceProperties.VoltageSensorReading1 + i, out value);
                var reading = value;
                voltageSensors.TryGetValue((int)HardwareResourceProperties.VoltageSensorNominal1 + i, out value);
                var nominal = value;
                voltageSensors.TryGetValue((int)HardwareResourceProperties.VoltageSensorLowerCritical1 + i, out value);
                var lowerCritical = value;
                voltageSensors.TryGetValue((int)HardwareResourceProperties.VoltageSensorUpperCritical1 + i, out value);
                var upperCritical = value;
                voltageSensors.TryGetValue((int)HardwareResourceProperties.VoltageSensorName1 + i, out value);
                var name = value;

                result[i] = new VoltageSensor((string)name, ToDoubleOrDefault(reading), ToDoubleOrDefault(nominal), ToDoubleOrDefault(lowerCritical), ToDoubleOrDefault(upperCritical));
            }

            return result;
        }

        /// <summary>
        /// Renames the resource.  This is a convenience overload that specifies
        /// that dependent resources should be updated.
        /// </summary>
        /// <param name="newName">
        /// Specifies a new name for the resource.  If you specify a name currently
        /// used by another resource through the resource's <see cref="IResource.Name"/>
        /// property, the operation fails unless <paramref name="overwriteConflict"/> is true.
        /// </param>
        /// <param name="overwriteConflict">
        /// Specifies whether the name assigned to a resource overwrites another 
        /// resources use of it.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// The <paramref name="newName"/> parameter is <see langword="null"/>.
        /// </exception>
        /// <exception cref="SystemConfigurationException">
        /// There are many error conditions that can cause a <see cref="SystemConfigurationException"/>.
        /// Some of the more common reasons include:
        /// - the name is already used by another resource and you did not specify the overwrite option
        /// - the resource is not valid
        /// </exception>
        /// <returns>
        /// The resource that was renamed.  This is useful because renaming
        /// with the overwrite option will cause the previous resource to be deleted,
        /// resulting in an invalid resource handle.
        /// </returns>
        public HardwareResourceBase Rename(string newName, bool overwriteConflict)
        {
            // This overload always updates dependent resources as well.
            return Rename(newName, overwriteConflict, true);
        }

        /// <summary>
        /// Renames the resource.
        /// </summary>
        /// <param name="newName">
        /// Specifies a new name for the resource.  If you specify a name currently
        /// used by another resource through the resource's <see cref="IResource.Name"/>
        /// property, the operation fails unless <paramref name="overwriteConflict"/> is true.
        /// </param>
        /// <param name="overwriteConflict">
        /// Specifies whether the name assigned to a resource overwrites another 
        /// resources use of it.
        /// </param>
        /// <param name="updateDependencies">
        /// Specifies whether a resources dependent resources rename with the parent resource.
        /// Dependent resources share the same base name as the parent resource.  For example,
        /// if you rename an NI 6281 from PXI2Slot2 to PXI1Slot13, a dependent NI 6509 on the same
        /// device would rename from PXI2Slot2_TRIG to PXI1Slot13_TRIG.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// The <paramref name="newName"/> parameter is <see langword="null"/>.
        /// </exception>
        /// <exception cref="SystemConfigurationException">
        /// There are many error conditions that can cause a <see cref="SystemConfigurationException"/>.
        /// Some of the more common reasons include:
        /// - the name is already used by another resource and you did not specify the overwrite option
        /// - the resource is not valid
        /// </exception>
        /// <returns>
        /// The resource that was renamed.  This is useful because renaming
        /// with the overwrite option will cause the previous resource to be deleted,
        /// resulting in an invalid resource handle.
        /// </returns>
        public HardwareResourceBase Rename(string newName, bool overwriteConflict, bool updateDependencies)
        {
            // Checked before the validity check, so a null name always throws
            // ArgumentNullException, even on an invalid resource.
            if (newName == null)
                throw ExceptionBuilder.ArgumentNull("newName");

            ThrowExceptionIfResourceInvalid();

            ResourceHandle renamedResource;
            bool deletedOriginalResource;
            // The native call may delete the original resource when it overwrites a name conflict,
            // which leaves this object's handle unusable. The deletedOriginalResource flag is
            // received but not passed on to the caller.
            var status = Restricted.SystemConfiguration.NativeMethods.NISysCfgRenameResource(Handle, newName, overwriteConflict, updateDependencies, out deletedOriginalResource, out renamedResource);

            ExceptionBuilder.CheckErrorAndThrow(status, SessionHandle);

            // A successful call can still return no usable handle; in that case the method returns
            // null instead of throwing.
            if (renamedResource.IsInvalid)
                return null;

            // The renamed resource is always wrapped as a ProductResource, whatever the concrete
            // type of this object.
            return new ProductResource(SessionHandle, renamedResource);
        }

        /// <summary>
        /// Runs the basic self-test operation on the resource.
        /// </summary>
        public void SelfTest()
        {
            // The detailed result is thrown away, but a failing self-test still throws.
            String detailedResult;
            SelfTest(SelfTestMode.Basic, out detailedResult);
        }

        /// <summary>
        /// Runs the basic self-test operation on the resource.
        /// </summary>
        /// <param name="detailedResult">Returns a detailed description of the success or failure of the self-test operation.</param>
        public void SelfTest(out String detailedResult)
        {
            SelfTest(SelfTestMode.Basic, out detailedResult);
        }

        /// <summary>
        /// Runs the self-test operation on the resource.
        /// </summary>
        /// <param name="mode">Specifies the mode of the self-test operation to run on the resource. </param>
        /// <param name="detailedResult">Returns a detailed description of the success or failure of the self-test operation.</param>
        public void SelfTest(SelfTestMode mode, out String detailedResult)
        {
            ThrowExceptionIfResourceInvalid();
            IntPtr detailedResultHandle;
            var status = Restricted.SystemConfiguration.NativeMethods.NISysCfgSelfTestHardware(Handle, (int)mode, out detailedResultHandle);
            // The native string is marshaled and freed before the status is checked, so the native
            // memory is released on both paths and the text can be put into the exception.
            detailedResult = SysCfgUtil.MarshalStringAndFree(detailedResultHandle);
            ExceptionBuilder.CheckErrorAndThrow(status, SessionHandle, detailedResult);
        }

        /// <summary>
        /// Gets a collection of features activated on the device.
        /// </summary>
        public ActivatedFeatureCollection ActivatedFeatures
        {
            get
            {
                return new ActivatedFeatureCollection(this);
            }
        }

        /// <summary>
        /// Unlocks features on a resource.
        /// </summary>
        /// <param name="activationCode">A string representing how to unlock the product.</param>
        /// <param name="featureId">An integer representing which feature to unlock.</param>
        public void ActivateFeature(String activationCode, int featureId)
        {
            ThrowExceptionIfResourceInvalid();
            IntPtr ptrUpdateDetails;
            // Casting featureId to uint turns a negative value into a large unsigned value rather
            // than rejecting it.
            var status = Restricted.SystemConfiguration.NativeMethods.NISysCfgActivateFeature(Handle, (uint)featureId, activationCode, out ptrUpdateDetails);

            // Freed before the status check so the native details string is not leaked when the
            // call fails, and so its text can go into the exception.
            var result = SysCfgUtil.MarshalStringAndFree(ptrUpdateDetails);
            ExceptionBuilder.CheckErrorAndThrow(status, SessionHandle, result);
        }

        /// <summary>
        /// Unlocks features on a resource.
        /// </summary>
        /// <param name="activationCode">A string representing how to unlock the product.</param>
        public void ActivateFeature(String activationCode)
        {
            // A feature ID of 0 is passed when no feature is named.
            ActivateFeature(activationCode, 0);
        }
    }
}
