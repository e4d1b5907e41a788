using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.InstrumentFramework.Debug;

namespace NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal
{
    /// <summary>
    /// Common device description shared by the DMM capability types; subclasses supply sources,
    /// product name lookup, expert name and support flags.
    /// </summary>
    internal abstract class BaseDeviceCapabilities : IDeviceCapabilities, IRemoteDebugAttributeAccessor
    {
        private const string NIPrefix = "NI ";
        private readonly IDeviceManager deviceManager;
        private readonly IHelpSource helpSource;

        protected abstract string GetProductNameFromStaticCapabilities();

        /// <summary>
        /// Subclass fields are not yet initialized while this runs, so only the shared attributes
        /// are copied here and no abstract member is called.
        /// </summary>
        protected internal BaseDeviceCapabilities(
            IDeviceManager deviceManager,
             IDeviceCreationInformation deviceCreationInformation)
        {
            this.deviceManager = deviceManager;

            DeviceName = deviceCreationInformation.DeviceName;
            helpSource = deviceCreationInformation.HelpSource;

            SetDeviceAttributes(deviceCreationInformation);
        }

        public string DeviceName { get; private set; }
        public string SerialNumber { get; private set; }
        public string ProductName { get; protected set; }
        public ulong ProductIdentifier { get; private set; }
        public string ChassisOrParentName { get; private set; }
        public ulong ChassisNumber { get; private set; }
        public ulong ChassisOrParentSlot { get; private set; }
        public abstract IEnumerable<string> Sources { get; }

        /// <summary>
        /// Builds a new list on every read, pairing each source with the one ProductIdentifier; an
        /// empty Sources gives an empty list.
        /// </summary>
        public IEnumerable<SourceIdentificationInformation> SourceIdentificationInformations
        {
            get
            {
                var result = new List<SourceIdentificationInformation>();
                foreach (var source in Sources)
                {
                    var info = new SourceIdentificationInformation(source, ProductIdentifier);
                    result.Add(info);
                }

                return result;
            }
        }

        /// <summary>
        /// An empty string rather than null when the device has no sources.
        /// </summary>
        public string DefaultSource => Sources.FirstOrDefault() ?? String.Empty;

        /// <summary>
        /// Worked out on each read from the current ProductName, so it throws if ProductName is
        /// still null.
        /// </summary>
        public BusType BusType => GetBusTypeFromProductName(ProductName);

        public ulong ProductCategory => 0;

        public ulong DeviceSlot => 0;

        /// <summary>
        /// Gets the type of device
        /// </summary>
        public DeviceType DeviceType => DeviceType.PXI;

        /// <summary>
        /// Each debug query builds a new accessor, which searches the configuration store again;
        /// the result reflects the current DeviceName and ExpertName.
        /// </summary>
        public bool IsDebugSessionSupported()
        {
            var debugAttributeAccessor = new SystemApiStaticDebugAttributeAccessor(DeviceName, ExpertName);
            return debugAttributeAccessor.IsDebugSessionSupported();
        }

        public bool IsDebugSessionEnabled()
        {
            var debugAttributeAccessor = new SystemApiStaticDebugAttributeAccessor(DeviceName, ExpertName);
            return debugAttributeAccessor.IsDebugSessionEnabled();
        }

        public bool IsDebugSessionServerOutOfProcess()
        {
            var debugAttributeAccessor = new SystemApiStaticDebugAttributeAccessor(DeviceName, ExpertName);
            return debugAttributeAccessor.IsDebugSessionServerOutOfProcess();
        }

        /// <summary>
        /// The write goes through the configuration store and then refreshes the changed attribute
        /// before the task completes.
        /// </summary>
        public async Task SetDebugSessionEnabledAsync(bool newValue)
        {
            var debugAttributeAccessor = new SystemApiStaticDebugAttributeAccessor(DeviceName, ExpertName);
            await debugAttributeAccessor.SetDebugSessionEnabledAsync(newValue);
        }

        public async Task SetDebugSessionServerOutOfProcessAsync(bool newValue)
        {
            var debugAttributeAccessor = new SystemApiStaticDebugAttributeAccessor(DeviceName, ExpertName);
            await debugAttributeAccessor.SetDebugSessionServerOutOfProcessAsync(newValue);
        }

        public IHelpSource GetPinoutHelpSourceForChannelSource(SourceIdentificationInformation sourceIdentificationInformation)
        {
            return helpSource;
        }

        /// <summary>
        /// Update the name of the device.  This will invalidate/refresh all capabilities 
        /// for the device; which is important for querying such things as pinnouts, modelname
        /// etc which are device sensitive.
        /// </summary>
        /// <param name="newDeviceName">The new name of the device.</param>
        public void UpdateName(string newDeviceName)
        {
            DeviceName = newDeviceName;
            UpdateDeviceCapabilities();
        }

        public void UpdateChassisOrParentName(string newChassisOrParentName)
        {
            ChassisOrParentName = newChassisOrParentName;
        }

        public void UpdateChassisNumber(ulong newNumber)
        {
            ChassisNumber = newNumber;
        }

        /// <summary>
        /// This returns true if we can start a session between these 2 devices.
        /// </summary>
        /// <param name="otherDevice">The other device.</param>
        /// <returns>True if we can start a session and false otherwise.</returns>
        public bool IsDeviceCompatible(string otherDevice)
        {
            return true;
        }

        /// <summary>
        /// Update all capabilities for the device since this includes things like pinouts.
        /// </summary>
        protected abstract void UpdateDeviceCapabilities();

        /// <summary>
        /// Gets the sources of the device that are available for a session.
        /// </summary>
        /// <param name="activeSourceIdInformationSources">A list of sourceIdentificationInformation objects that are reserved.</param>
        /// <param name="returnAllSourcesForSingleChannel">True if we want to return all sources even those already in use.</param>
        /// <returns>All sources of the device.</returns>
        public IEnumerable<string> GetAvailableCompatibleSources(
            IEnumerable<SourceIdentificationInformation> activeSourceIdInformationSources,
            bool returnAllSourcesForSingleChannel)
        {
            return Sources;
        }

        public void GetModelNamesForSource(
          SourceIdentificationInformation sourceIdentificationInformation,
          out string deviceModelName,
          out string accessoryModelName)
        {
            deviceManager.GetModelNamesForSource(sourceIdentificationInformation, out deviceModelName, out accessoryModelName);
        }

        /// <summary>
        /// Check to see if we can expand the current device across the chassis.
        /// </summary>
        /// <param name="otherDeviceInformation">The device to check if we can expand.</param>
        /// <returns>True if we can expand and false otherwise.</returns>
        public bool CanExpandAcrossChassis(IDeviceInformation otherDeviceInformation)
        {
            return false;
        }

        public abstract ISourceCapabilities CapabilitiesForSource(SourceIdentificationInformation sourceIdentificationInformation);

        public abstract bool SupportsMultipleChannels(SourceIdentificationInformation sourceIdentificationInformation);

        public abstract bool IsDeviceSupported { get; }

        public abstract bool IsDeviceInUse { get; }

        public abstract string ExpertName { get; }

        /// <summary>
        /// Gets the Product name from the IDeviceManager (resource static capabilities in some cases) when device is attached.
        /// Otherwise, we get the product name from the Mojo creation information.
        /// </summary>
        /// <returns>Product name with a leading "NI " removed</returns>
        protected string GetProductName(IDeviceCreationInformation deviceCreationInformation)
        {
            var productName = deviceCreationInformation.DevicePresence != DevicePresence.NotPresent
                ? GetProductNameFromStaticCapabilities()
                : deviceCreationInformation.ProductName;

            // Strip off 'NI ' only if the product name begins with 'NI '
            productName = productName.StartsWith(NIPrefix) ? productName.Substring(NIPrefix.Length) : productName;

            return productName;
        }

        /// <summary>
        /// Checked in order PXI, PCI, USB, so "PXIe" maps to PXI; the check is case-sensitive
        /// substring matching.
        /// </summary>
        private static BusType GetBusTypeFromProductName(string productName)
        {
            if (productName.Contains("PXI"))
            {
                return BusType.Pxi;
            }

            if (productName.Contains("PCI"))
            {
                return BusType.Pci;
            }

            if (productName.Contains("USB"))
            {
                return BusType.Usb;
            }

            return BusType.Unspecified;
        }

        private void SetDeviceAttributes(IDeviceCreationInformation deviceCreationInformation)
        {
            SerialNumber = deviceCreationInformation.SerialNumber;
            ProductIdentifier = deviceCreationInformation.ProductIdentifier;
            ChassisOrParentName = deviceCreationInformation.ChassisOrParentName;
            ChassisNumber = deviceCreationInformation.ChassisNumber;
            ChassisOrParentSlot = deviceCreationInformation.ChassisOrParentSlot;
        }
    }
}
