using NationalInstruments.SourceModel;
using NationalInstruments.Core;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// Public extension methods for <see cref="ICatalogItemBuilder"/>
    /// that can be used for defining hardware catalog items in a .Net drawing catalog.
    /// </summary>
    public static class CatalogItemBuilderExtensions
    {
        /// <summary>
        /// Builds a catalog item for a type-specific kind derived from Device
        /// that can have a USB cable connected to it.
        /// </summary>
        /// <param name="builder">Instance of the catalog item builder.</param>
        /// <param name="deviceKind">Kind for the new device.</param>
        /// <param name="localizedHardwareName">Localized name for the new hardware.</param>
        /// <param name="catalogItemLocalName">Name of the catalog item for the device.</param>
        /// <returns>Root process of the new USB device.</returns>
        [StableApi]
        public static IProcess BuildUsbDevice(this ICatalogItemBuilder builder, KindName deviceKind, string localizedHardwareName, string catalogItemLocalName)
        {
            // The device is given one required upstream USB connector; see BuildUsbHardware.
            return BuildUsbHardware<IDeviceHighLevelHelper>(builder, deviceKind, localizedHardwareName, catalogItemLocalName);
        }

        /// <summary>
        /// Builds a catalog item for a type-specific kind derived from Chassis
        /// that can have a USB cable connected to it.
        /// </summary>
        /// <param name="builder">Instance of the catalog item builder.</param>
        /// <param name="chassisKind">Kind for the new chassis.</param>
        /// <param name="localizedHardwareName">Localized name for the new hardware.</param>
        /// <param name="catalogItemLocalName">Name of the catalog item for the chassis.</param>
        /// <returns>Root process of the new USB chassis.</returns>
        [StableApi]
        public static IProcess BuildUsbChassis(this ICatalogItemBuilder builder, KindName chassisKind, string localizedHardwareName, string catalogItemLocalName)
        {
            // Same layout as BuildUsbDevice, but the root is created through the chassis helper.
            return BuildUsbHardware<IChassisHighLevelHelper>(builder, chassisKind, localizedHardwareName, catalogItemLocalName);
        }

        /// <summary>
        /// Builds a catalog item for a type-specific kind derived from Device
        /// that has a configurable network.
        /// </summary>
        /// <param name="builder">Instance of the catalog item builder.</param>
        /// <param name="deviceKind">Kind for the new device.</param>
        /// <param name="localizedHardwareName">Localized name for the new hardware.</param>
        /// <param name="catalogItemLocalName">Name of the catalog item for the device.</param>
        /// <param name="supportsConfiguration">Whether the network supports configuration.</param>
        /// <returns>Root process of the new network device.</returns>
        [StableApi]
        public static IProcess BuildNetworkDevice(this ICatalogItemBuilder builder,
            KindName deviceKind,
            string localizedHardwareName,
            string catalogItemLocalName,
            bool supportsConfiguration = false)
        {
            // Adds an upstream network interface rather than a USB connector, and records whether
            // it can be configured.
            return BuildNetworkHardware<IDeviceHighLevelHelper>(builder, deviceKind, localizedHardwareName, catalogItemLocalName, supportsConfiguration);
        }

        /// <summary>
        /// Builds a catalog item for a type-specific kind derived from Chassis
        /// that has a configurable network.
        /// </summary>
        /// <param name="builder">Instance of the catalog item builder.</param>
        /// <param name="chassisKind">Kind for the new chassis.</param>
        /// <param name="localizedHardwareName">Localized name for the new hardware.</param>
        /// <param name="catalogItemLocalName">Name of the catalog item for the chassis.</param>
        /// <param name="supportsConfiguration">Whether the network supports configuration.</param>
        /// <returns>Root process of the new network chassis.</returns>
        [StableApi]
        public static IProcess BuildNetworkChassis(this ICatalogItemBuilder builder,
            KindName chassisKind,
            string localizedHardwareName,
            string catalogItemLocalName,
            bool supportsConfiguration)
        {
            return BuildNetworkHardware<IChassisHighLevelHelper>(builder, chassisKind, localizedHardwareName, catalogItemLocalName, supportsConfiguration);
        }

        /// <summary>
        /// T selects which helper creates the root, so the kind must suit that helper. The root is
        /// created without a hardware identifier.
        /// </summary>
        private static IProcess BuildUsbHardware<T>(ICatalogItemBuilder builder, KindName kind, string localizedHardwareName, string catalogItemLocalName)
            where T : IHardwareHighLevelHelper

        {
            var hardwareHelper = builder.GetHighLevelHelper<T>();
            var rootProcess = hardwareHelper.CreateRoot(kind, localizedHardwareName, catalogItemLocalName, null);

            var connectorHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            // The connector is upstream, so these devices link toward a host, and the cable loop
            // check applies to them.
            var connector = connectorHelper.AddConnector(rootProcess, UsbConnectorCatalogItem.Name, UsbConnectorCatalogItem.DisplayName, ConnectorDirection.Upstream);
            // The USB connector is marked required.
            connectorHelper.SetRequired(connector, true);
            return rootProcess;
        }

        private static IProcess BuildNetworkHardware<T>(ICatalogItemBuilder builder,
            KindName kind,
            string localizedHardwareName,
            string catalogItemLocalName,
            bool supportsConfiguration)
            where T : IHardwareHighLevelHelper
        {
            var hardwareHelper = builder.GetHighLevelHelper<T>();
            var rootProcess = hardwareHelper.CreateRoot(kind, localizedHardwareName, catalogItemLocalName, null);

            var connectorHelper = builder.GetHighLevelHelper<INetworkInterfaceHighLevelHelper>();
            // The network interface is not marked required, unlike the USB connector.
            IProcess connector = connectorHelper.AddNetworkInterface(rootProcess, NetworkInterfaceCatalogItem.DisplayName, ConnectorDirection.Upstream);

            // The setting is stored on the interface process, not the root, so readers must look
            // it up there.
            builder.SetValue(connector, NetworkConfigurationSymbols.SupportsConfiguration, supportsConfiguration);
            return rootProcess;
        }
    }
}
