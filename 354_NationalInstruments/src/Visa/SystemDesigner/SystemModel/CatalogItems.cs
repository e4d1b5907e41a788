using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Messaging;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System.Xml.Linq;

namespace NationalInstruments.Visa.SystemDesigner.SystemModel
{
    /// <summary>
    /// Catalog item for a TCPIP instrument
    /// </summary>
    [ExportItemToCatalog(typeof(VisaTcpipInstrumentCatalogItem))]
    [WithHardwareDetectionMetadata(HardwareDetection.Automatic)]
    public class VisaTcpipInstrumentCatalogItem : ICatalogItemExport<VisaTcpipAlrirenResourceKind>
    {
        /// <summary>
        /// The local name doubles as the namespaced catalog Name below and as the root's third
        /// argument in Build, so changing it renames the item in both places.
        /// </summary>
        private const string LocalName = "VisaTcpipInstrument";

        /// <summary>
        /// Catalog item name
        /// </summary>
        public static readonly XName Name = XName.Get(LocalName, "http://vendor.example/Visa.SystemDesigner/SystemModel");

        /// <summary>
        /// Builds the catalog item for a TCPIP instrument
        /// </summary>
        /// <param name="builder">The catalog item builder</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // The root is created first because the network interface in the next step is attached
            // to it.
            var rootContent = builder.GetHighLevelHelper<IDeviceHighLevelHelper>()
                .CreateRoot(VisaTcpipAlrirenResourceKind.Name,
                    LocalizedStrings.TcpipInstrumentDiagramLabel,
                    LocalName);
            var process = builder.GetHighLevelHelper<INetworkInterfaceHighLevelHelper>().AddNetworkInterface(
                rootContent,
                NetworkInterfaceCatalogItem.DisplayName,
                ConnectorDirection.ConnectsToSystem);
            // The network interface is marked as not supporting configuration, so the designer
            // offers no network settings for this instrument.
            builder.SetValue(process, NetworkConfigurationSymbols.SupportsConfiguration, false);
        }
    }

    /// <summary>
    /// Catalog item for a TCPIP socket
    /// </summary>
    [ExportItemToCatalog(typeof(VisaTcpipSocketCatalogItem))]
    [WithHardwareDetectionMetadata(HardwareDetection.Hidden)]
    public class VisaTcpipSocketCatalogItem : ICatalogItemExport<VisaTcpipSocketResourceKind>
    {
        /// <summary>
        /// The local name is shared by the catalog Name below and the root created in Build; keep
        /// the two in step.
        /// </summary>
        private const string LocalName = "VisaTcpipSocket";

        /// <summary>
        /// Catalog item name
        /// </summary>
        public static readonly XName Name = XName.Get(LocalName, "http://vendor.example/Visa.SystemDesigner/SystemModel");

        /// <summary>
        /// Builds the catalog item for a TCPIP socket
        /// </summary>
        /// <param name="builder">The catalog item builder</param>
        public void Build(ICatalogItemBuilder builder)
        {
            var rootContent = builder.GetHighLevelHelper<IDeviceHighLevelHelper>()
                .CreateRoot(VisaTcpipSocketResourceKind.Name,
                    LocalizedStrings.TcpipSocketDiagramLabel,
                    LocalName);
            // Sockets get the same system-facing network interface as TCPIP instruments; only the
            // resource kind, label and detection metadata differ.
            var process = builder.GetHighLevelHelper<INetworkInterfaceHighLevelHelper>().AddNetworkInterface(
                rootContent,
                NetworkInterfaceCatalogItem.DisplayName,
                ConnectorDirection.ConnectsToSystem);
            // As for TCPIP instruments, network configuration is switched off on this interface.
            builder.SetValue(process, NetworkConfigurationSymbols.SupportsConfiguration, false);
        }
    }

    /// <summary>
    /// Catalog item for a USB instrument
    /// </summary>
    [ExportItemToCatalog(typeof(VisaUsbInstrumentCatalogItem))]
    [WithHardwareDetectionMetadata(HardwareDetection.Standard)]
    public class VisaUsbInstrumentCatalogItem : ICatalogItemExport<VisaUsbAlrirenResourceKind>
    {
        private const string LocalName = "VisaUsbInstrument";

        /// <summary>
        /// Catalog item name
        /// </summary>
        public static readonly XName Name = XName.Get(LocalName, "http://vendor.example/Visa.SystemDesigner/SystemModel");

        /// <summary>
        /// Builds the catalog item for a USB instrument
        /// </summary>
        /// <param name="builder">The catalog item builder</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // The helper is kept in a local because it is needed twice: to create the root and
            // later to attach the USB connector.
            var deviceHighLevelHelper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();
            var rootContent = deviceHighLevelHelper                
                .CreateRoot(VisaUsbAlrirenResourceKind.Name,
                    LocalizedStrings.UsbInstrumentDiagramLabel,
                    LocalName);

            var connectorsHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            // The connector is created on its own, given a direction, and only then added to the
            // root.
            var usbConnector = connectorsHelper.CreateInstance(UsbConnectorCatalogItem.Name, UsbConnectorCatalogItem.DisplayName, "USB");
            connectorsHelper.SetConnectorDirection(usbConnector, ConnectorDirection.ConnectsToSystem);
            deviceHighLevelHelper.AddConnector(rootContent, usbConnector);
        }
    }
}
