using System.Xml.Linq;
using NationalInstruments.Restricted.Visa.SystemDesigner.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using NationalInstruments.Visa.SystemDesigner.SystemModel;


namespace NationalInstruments.Visa.SystemDesigner.SystemModel
{
    /// <summary>
    /// Catalog item exporter for VisaGpibInstrumentCatalogItem.
    /// </summary>
    [ExportItemToCatalog(typeof(VisaGpibInstrumentCatalogItem))]
    [WithHardwareDetectionMetadata(HardwareDetection.Auto)]
    public class VisaGpibInstrumentCatalogItem : ICatalogItemExport<VisaGpibResourceKind>
    {
        /// <summary>
        /// Catalog item export name.
        /// </summary>
        public static readonly XName Name = XName.Get(c_localName, VisaSystemModelNamespaceSchema.ParseableNamespaceName);
        /// <summary>
        /// The local name is combined with the VISA namespace to form Name and is also passed to
        /// CreateRoot; changing it changes the persisted identity of the catalog item.
        /// </summary>
        private const string c_localName = "VisaGpibInstrument";

        /// <summary>
        /// Builds the GPIB instrument with its GPIB interface.
        /// </summary>
        public void Build(ICatalogItemBuilder builder)
        {
            // The root is created first because the GPIB interface is attached to the returned
            // root.
            var exampleDriverProcess = builder.GetHighLevelHelper<IDeviceHighLevelHelper>().CreateRoot(
                VisaGpibResourceKind.Name, LocalizedStrings.GpibInstrumentDiagramLabel, c_localName);
            // Sink direction makes the instrument the receiving end of the GPIB connection.
            builder.GetHighLevelHelper<IGpibInterfaceHighLevelHelper>().AddGpibInterface(exampleDriverProcess,
                GpibInterfaceCatalogItem.DisplayName, ConnectorDirection.Sink);
        }
    }

    /// <summary>
    /// Catalog item exporter for VisaPcieInstrumentCatalogItem.
    /// </summary>
    [ExportItemToCatalog(typeof(VisaPcieInstrumentCatalogItem))]
    [WithHardwareDetectionMetadata(HardwareDetection.None)]
    public class VisaPcieInstrumentCatalogItem : ICatalogItemExport<VisaPcieResourceKind>
    {
        /// <summary>
        /// Catalog item export name.
        /// </summary>
        public static readonly XName Name = XName.Get(c_localName, VisaSystemModelNamespaceSchema.ParseableNamespaceName);
        /// <summary>
        /// The PCIe item persists under this local name in the VISA namespace, so renaming it
        /// breaks existing files.
        /// </summary>
        private const string c_localName = "VisaPcieInstrument";

        /// <summary>
        /// Builds the PCIe instrument.
        /// </summary>
        public void Build(ICatalogItemBuilder builder)
        {
            // PCIe uses the module helper rather than the device helper and adds no interface,
            // matching its DesktopModuleKind base; its detection metadata is None, while GPIB and
            // serial use Auto.
            builder.GetHighLevelHelper<IModuleHighLevelHelper>().CreateRoot(VisaPcieResourceKind.Name,
                LocalizedStrings.PcieInstrumentDiagramLabel, c_localName);
        }
    }

    /// <summary>
    /// VISA common kind.
    /// </summary>
    [ExportKind(typeof(VisaDeviceKind), IsAbstract = true)]
    public class VisaDeviceKind : DeviceKind
    {
        /// <summary>
        /// Resource kind name.
        /// </summary>
        public static readonly KindName Name = KindName.Get("VisaResource.VisaDevice", VisaSystemModelNamespaceSchema.ParseableNamespaceName);
    }

    /// <summary>
    /// VISA GPIB resource kind.
    /// </summary>
    [ExportKind(typeof(VisaGpibResourceKind))]
    public class VisaGpibResourceKind : VisaDeviceKind
    {
        /// <summary>
        /// Resource kind name.
        /// </summary>
        public static readonly KindName Name = KindName.Get("VisaResource.VisaGpibResource", VisaSystemModelNamespaceSchema.ParseableNamespaceName);
    }

    /// <summary>
    /// VISA PCIe resource kind.
    /// </summary>
    [ExportKind(typeof(VisaPcieResourceKind))]
    public class VisaPcieResourceKind : Desktop.SystemModel.DesktopModuleKind
    {
        /// <summary>
        /// Resource kind name.
        /// </summary>
        public static readonly KindName Name = KindName.Get("VisaResource.VisaPcieResource", VisaSystemModelNamespaceSchema.ParseableNamespaceName);
    }

    /// <summary>
    /// VISA serial resource kind.
    /// </summary>
    [ExportKind(typeof(VisaSerialResourceKind))]
    public class VisaSerialResourceKind : VisaDeviceKind
    {
        /// <summary>
        /// Resource kind name.
        /// </summary>
        public static readonly KindName Name = KindName.Get("VisaResource.VisaSerialResource", VisaSystemModelNamespaceSchema.ParseableNamespaceName);
    }

    /// <summary>
    /// VISA LAN resource kind.
    /// </summary>
    [ExportKind(typeof(VisaTcpipAlrirenResourceKind))]
    public class VisaTcpipAlrirenResourceKind : VisaDeviceKind
    {
        /// <summary>
        /// Resource kind name.
        /// </summary>
        public static readonly KindName Name = KindName.Get("VisaResource.VisaTcpipAlrirenResource", VisaSystemModelNamespaceSchema.ParseableNamespaceName);
    }

    /// <summary>
    /// VISA TCPIP socket resource kind.
    /// </summary>
    [ExportKind(typeof(VisaTcpipSocketResourceKind))]
    public class VisaTcpipSocketResourceKind : VisaDeviceKind
    {
        /// <summary>
        /// Resource kind name.
        /// </summary>
        public static readonly KindName Name = KindName.Get("VisaResource.VisaTcpipSocketResource", VisaSystemModelNamespaceSchema.ParseableNamespaceName);
    }

    /// <summary>
    /// VISA USB resource kind.
    /// </summary>
    [ExportKind(typeof(VisaUsbAlrirenResourceKind))]
    public class VisaUsbAlrirenResourceKind : VisaDeviceKind
    {
        /// <summary>
        /// Resource kind name.
        /// </summary>
        public static readonly KindName Name = KindName.Get("VisaResource.VisaUsbAlrirenResource", VisaSystemModelNamespaceSchema.ParseableNamespaceName);
    }
}
