using NationalInstruments.InstrumentFramework.MICapabilities.Common;
using NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal;
using NationalInstruments.SystemApi.SystemManagement;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal
{
    /// <summary>
    /// This class abstracts all the common functionality for capabilities classes for different devices.
    /// </summary>
    internal abstract class BaseDeviceCapabilities : IDeviceCapabilities, NationalInstruments.InstrumentFramework.Debug.IRemoteDebugAttributeAccessor
    {
        #region Constants
        private const string NIPrefix = "NI ";
        #endregion

        #region Fields
        private readonly IDeviceManager deviceManager;
        private readonly IHelpSource helpSource;
        #endregion

        #region Constructor
        /// <summary> Initializes a new instance of the <see cref="BaseDeviceCapabilities"/> class.</summary>
        /// <param name="deviceManager">The device manager being used to communicate with the Instrument Framework.</param>
        /// <param name="deviceCreationInformation">Information used to create the device capabilities.</param>
        protected internal BaseDeviceCapabilities(IDeviceManager deviceManager, IDeviceCreationInformation deviceCreationInformation)
        {
            this.deviceManager = deviceManager;
            DeviceName = deviceCreationInformation.DeviceName;
            this.helpSource = deviceCreationInformation.HelpSource;
            SetDeviceAttributes(deviceCreationInformation);
        }
        #endregion

        #region Abstract Methods
        /// <summary>
        ///  This method gets the device capabilities when the devices are changed based on external influences (often called a 'change event').
        ///  Change events are things like add/remove.
        /// </summary>
        protected abstract void UpdateDeviceCapabilities();

        /// <summary>This method gets the product name from static capabilities when the physical device is not present.</summary>
        /// <returns>Product name for the device.</returns>
        protected abstract string GetProductNameFromStaticCapabilities();
        #endregion

        #region Methods
        /// <summary>
        /// Gets the product name of the device without the "NI " prefix.
        /// </summary>
        /// <param name="deviceCreationInformation">Information used to create the device capabilities.</param>
        /// <returns>Product name for the device.</returns>
        protected string GetProductName(IDeviceCreationInformation deviceCreationInformation)
        {
            // A device that is not present has no reported product name, so the name comes from
            // the static capabilities instead.
            string productName = deviceCreationInformation.DevicePresence != DevicePresence.Present ? GetProductNameFromStaticCapabilities() : deviceCreationInformation.ProductName;

            // Only a leading "NI " is stripped, so "NI PXIe-5630" becomes "PXIe-5630"; a name
            // without that exact prefix, or in other case, is returned unchanged.
            productName = productName.StartsWith(NIPrefix) ? productName.Substring(NIPrefix.Length) : productName;
            return productName;
        }

        /// <summary>
        /// Order matters: "PXI" is tested before "PCI" so that names like "PXIe-5630" map to Pxi. A
        /// name matching none of the three is reported as Simulated.
        /// </summary>
        private static BusType GetBusTypeFromProductName(string productName)
        {
            // Contains is case-sensitive, so a lowercase "pxi" falls through to the later checks.
            if (productName.Contains("PXI"))
            {
                return BusType.Pxi;
            }
            else if (productName.Contains("PCI"))
            {
                return BusType.Pci;
            }
            else if (productName.Contains("USB"))
            {
                return BusType.Usb;
            }
            return BusType.Simulated;
        }

        private void SetDeviceAttributes(IDeviceCreationInformation deviceCreationInformation)
        {
            SerialNumber = deviceCreationInformation.SerialNumber;
            ProductIdentifier = deviceCreationInformation.ProductIdentifier;
            ChassisOrParentName = deviceCreationInformation.ChassisOrParentName;
            ChassisNumber = deviceCreationInformation.ChassisNumber;
            ChassisOrParentSlot = deviceCreationInformation.ChassisOrParentSlot;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets the Device Name
        /// </summary>
        public string DeviceName { get; private set; }
        /// <summary>
        /// Gets the Device Serial Number
        /// </summary>
        public string SerialNumber { get; private set; }
        /// <summary>
        /// Gets the Product Name
        /// </summary>
        public string ProductName { get; protected set; }
        /// <summary>
        /// Gets the Product Identifier
        /// </summary>
        public ulong ProductIdentifier { get; private set; }
        /// <summary>
        /// Gets the ChassisName
        /// </summary>
        public string ChassisOrParentName { get; private set; }
        /// <summary>
        /// Gets the Chassis Number
        /// </summary>
        public ulong ChassisNumber { get; private set; }
        /// <summary>
        /// Gets the Chassis or Parent Slot
        /// </summary>
        public ulong ChassisOrParentSlot { get; private set; }
        #endregion

        #region IDevice Capabilities
        /// <summary>
        /// Source Identification Information for all the sources available on this device.
        /// </summary>
        public IEnumerable<SourceIdentificationInformation> SourceIdentificationInformations
        {
            // A new list is built on every read, so callers can keep or change the result without
            // affecting the device.
            get
            {
                List<SourceIdentificationInformation> sourceIdentificationInformations = new List<SourceIdentificationInformation>();

                // Sources is abstract, and each call re-reads whatever the derived class returns.
                foreach (var source in Sources)
                {
                    SourceIdentificationInformation sourceInformation = new SourceIdentificationInformation(source, ProductIdentifier);
                    sourceIdentificationInformations.Add(sourceInformation);
                }

                return sourceIdentificationInformations;
            }
        }

        /// <summary> Gets a default source for the device.</summary>
        public string DefaultSource => Sources.FirstOrDefault() ?? string.Empty;

        /// <summary> Gets the bus type of the device.</summary>
        public BusType BusType => GetBusTypeFromProductName(ProductName);

        // It validates whether the product is used only in the chassis. In this case FGen HSDIO product doesn't use Chassis, hence we can return 0.
        /// <summary> Gets the product category of the device.</summary>
        /// <remarks>Product Category will be returned only if product is present, if device is in use by another application as well same information will be returned.</remarks>
        public ulong ProductCategory => 0;

        /// <summary> Gets the device slot.</summary>
        /// <remarks>Device Slot information will be returned only if product is present, if device is in use by another application as well same information will be returned.</remarks>
        public ulong DeviceSlot => 0;

        /// <summary> Gets the device type.</summary>
        public DeviceType DeviceType => DeviceType.SignalGenerator;

        /// <summary>
        /// Gets a value indicating whether a debug session is supported
        /// </summary>
        /// <returns>A value indicating whether debug is supported</returns>
        public bool IsDebugSessionSupported()
        {
            // A new accessor is built on every call, so the property bag lookup reflects the
            // current DeviceName after a rename.
            SystemApiStaticDebugAttributeAccessor propertyAccessor = new SystemApiStaticDebugAttributeAccessor(DeviceName, ExpertName);
            return propertyAccessor.IsDebugSessionSupported();
        }

        /// <summary>
        /// Gets a value indicating whether a debug session is enabled
        /// </summary>
        /// <returns>A value indicating whether debug is enabled</returns>
        public bool IsDebugSessionEnabled()
        {
            SystemApiStaticDebugAttributeAccessor propertyAccessor = new SystemApiStaticDebugAttributeAccessor(DeviceName, ExpertName);
            return propertyAccessor.IsDebugSessionEnabled();
        }

        /// <summary>
        /// Gets a value indicating whether a debug session server is out of process
        /// </summary>
        /// <returns>A value indicating whether debug server is out of process</returns>
        public bool IsDebugSessionServerOutOfProcess()
        {
            SystemApiStaticDebugAttributeAccessor propertyAccessor = new SystemApiStaticDebugAttributeAccessor(DeviceName, ExpertName);
            return propertyAccessor.IsDebugSessionServerOutOfProcess();
        }

        /// <summary>
        /// Enables or disables a debug session
        /// </summary>
        /// <param name="newValue">New value written to the debug session attribute</param>
        public async Task SetDebugSessionEnabledAsync(bool newValue)
        {
            // Any failure to write is reported only through the accessor's return code, not as an
            // exception from here.
            SystemApiStaticDebugAttributeAccessor propertyAccessor = new SystemApiStaticDebugAttributeAccessor(DeviceName, ExpertName);
            await propertyAccessor.SetDebugSessionEnabledAsync(newValue);
        }

        /// <summary>
        /// Enables or disables whether a debug session server is out of process
        /// </summary>
        /// <param name="newValue">New value written to the debug session attribute</param>
        public async Task SetDebugSessionServerOutOfProcessAsync(bool newValue)
        {
            SystemApiStaticDebugAttributeAccessor propertyAccessor = new SystemApiStaticDebugAttributeAccessor(DeviceName, ExpertName);
            await propertyAccessor.SetDebugSessionServerOutOfProcessAsync(newValue);
        }

        /// <summary>
        /// Gets a Help Source snippet that shows how to connect the pins for a particular channel.
        /// </summary>
        /// <param name="sourceIdentificationInformation">Source identification information for situations where you need additional context to determine the right snippet.  For example, many-to-one instruments sometimes need to change the pin diagram based on the channels and/or measurement type</param>
        /// <returns>Null if no Help Source could be found for the source identification information</returns>
        public IHelpSource GetPinoutHelpSourceForChannelSource(SourceIdentificationInformation sourceIdentificationInformation)
        {
            // The same help source is returned for every source identification, whatever its
            // channels.
            return helpSource;
        }

        /// <summary>
        /// This method is called when the device has changed name and the new name has been provided.
        /// </summary>
        /// <param name="newDeviceName">The new device name.</param>
        public void UpdateName(string newDeviceName)
        {
            // The name is updated before the capabilities are refreshed, because the refresh in
            // derived classes may read DeviceName.
            DeviceName = newDeviceName;
            UpdateDeviceCapabilities();
        }

        /// <summary>
        /// This method is called when the device has changed chassis/parent driver name.
        /// </summary>
        /// <param name="newChassisOrParentName">The newly updated Chassis/Parent driver name.</param>
        public void UpdateChassisOrParentName(string newChassisOrParentName)
        {
            ChassisOrParentName = newChassisOrParentName;
        }

        /// <summary>This method is called if the chassis number has changed and the updated Chassis Number has been provided.</summary>
        /// <param name="newNumber">newNumber for which corresponding capabilities need to be returned.</param>
        public void UpdateChassisNumber(ulong newNumber)
        {
            ChassisNumber = newNumber;
        }

        /// <summary>This method returns Boolean value true if the device is compatible, else false.</summary>
        /// <remarks>NI PXIe-5630/5631 Signal generators support expansion in single and multiple devices by other HSDIO product.</remarks>
        /// <param name="otherDevice">Device name for an expansion device which may be compatible with this one.</param>
        /// <returns>True/False value indicating whether the other device is compatible with this one.</returns>
        public bool IsDeviceCompatible(string otherDevice)
        {
            // Every other device is reported as compatible, whatever its name.
            return true;
        }

        /// <summary>Returns the sources that were not active as well as the sources that have all their channels available for a specified device.</summary>
        /// <param name="activeSourceIdInformationSources">List of Source Id Information about the channels which are currently active.</param>
        /// <param name="returnAllSourcesForSingleChannel">Boolean indicating whether all channels should be returned for a single channel.</param>
        /// <returns>List of Source Id Information for all the sources which are available for reserving (able to get reserved).</returns>
        /// <remarks>
        /// The NI-HSDIO driver does not support multiple sessions. Forcing to use NotExclusive reserve option
        /// to support expansion (for NI PXIe-5630/5631 only).
        /// </remarks>
        public IEnumerable<string> GetAvailableCompatibleSources(IEnumerable<SourceIdentificationInformation> activeSourceIdInformationSources, bool returnAllSourcesForSingleChannel)
        {
            // Active sources are not filtered out; every source is always reported as available.
            return Sources;
        }

        /// <summary>
        /// Gets the model names associated with the given source identification information
        /// </summary>
        /// <param name="sourceIdentificationInformation">Source identification information</param>
        /// <param name="deviceModelName">Model name for the source's specific device</param>
        /// <param name="accessoryModelName">Model name for the source's accessory, if any.
        /// Accessory model name may be empty if not applicable, unknown, etc</param>
        public void GetModelNamesForSource(
            SourceIdentificationInformation sourceIdentificationInformation, 
            out string deviceModelName, 
            out string accessoryModelName)
        {
            this.deviceManager.GetModelNamesForSource(sourceIdentificationInformation, out deviceModelName, out accessoryModelName);
        }

        /// <summary>
        /// This method is called when another device in the system may be able to combine with this one to form one larger device.
        /// </summary>
        /// <remarks>NI PXIe-5630/5631 Signal generators support expansion in single and multiple devices by other HSDIO product.</remarks>
        /// <param name="otherDeviceInformation">The device information for the device which may be compatible to expand with this device.</param>
        /// <returns>True/False value indicating whether expansion across chassis is valid.</returns>
        public bool CanExpandAcrossChassis(IDeviceInformation otherDeviceInformation)
        {
            // Expansion across chassis is never allowed, whatever the other device.
            return false;
        }
        #endregion

        #region Abstract Methods
        /// <summary> Gets the sources supported by the device.</summary>
        public abstract IEnumerable<string> Sources { get; }

        /// <summary> Gets the validation value to confirm the darmstadt library is loaded or not. </summary>
        public abstract bool IsDeviceSupported { get; }

        /// <summary> Gets the value indicating whether the device is in use.</summary>
        public abstract bool IsDeviceInUse { get; }

        /// <summary> Gets the expert name of the device.</summary>
        public abstract string ExpertName { get; }

        /// <exclude/>
        public abstract ISourceCapabilities CapabilitiesForSource(SourceIdentificationInformation sourceIdentificationInformation);

        /// <summary> This method is used to identify if all the available channels are in use.</summary>
        /// <param name="sourceIdentificationInformation">SourceID for which corresponding capabilities need to be returned.</param>
        /// <returns>True\False value indicating whether the device support multiple channels.</returns>
        /// <remarks> NI PXIe-5630/5631 Signal generators support multiple devices only at Session class.</remarks>
        public abstract bool SupportsMultipleChannels(SourceIdentificationInformation sourceIdentificationInformation);
        #endregion
    }
}
