// Written for this part: its copy of the shared device-capabilities base, with the members this part uses (375 carries the same).
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.Debug;

namespace NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal
{
    internal abstract class BaseDeviceCapabilities : IDeviceCapabilities, IRemoteDebugAttributeAccessor
    {
        private const string NIPrefix = "NI ";

        protected internal BaseDeviceCapabilities(IDeviceManager deviceManager, IDeviceCreationInformation deviceCreationInformation)
        {
            DeviceName = deviceCreationInformation.DeviceName;
            ProductIdentifier = deviceCreationInformation.ProductIdentifier;
        }

        public string DeviceName { get; }

        public ulong ProductIdentifier { get; }

        public string ProductName { get; protected set; }

        public abstract IEnumerable<string> Sources { get; }

        public abstract bool IsDeviceSupported { get; }

        public abstract bool IsDeviceInUse { get; }

        public abstract string ExpertName { get; }

        public abstract ISourceCapabilities CapabilitiesForSource(SourceIdentificationInformation sourceIdentificationInformation);

        public abstract bool SupportsMultipleChannels(SourceIdentificationInformation sourceIdentificationInformation);

        protected abstract void UpdateDeviceCapabilities();

        protected abstract string GetProductNameFromStaticCapabilities();

        /// <summary>
        /// The product name without a leading "NI ": the one the device reports, or for a device not present the one
        /// in the static capabilities.
        /// </summary>
        protected string GetProductName(IDeviceCreationInformation deviceCreationInformation)
        {
            string productName = deviceCreationInformation.DevicePresence != DevicePresence.Present
                ? GetProductNameFromStaticCapabilities()
                : deviceCreationInformation.ProductName;
            return productName.StartsWith(NIPrefix) ? productName.Substring(NIPrefix.Length) : productName;
        }
    }
}
