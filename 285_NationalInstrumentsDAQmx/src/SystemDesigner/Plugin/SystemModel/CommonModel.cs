namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    using NationalInstruments.PlatformFramework;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SourceModel.Persistence;
    using NationalInstruments.SystemModel;
    using System.Xml.Linq;

    /// <summary>
    /// Exports a catalog item that defines the Compact DAQ connector.
    /// </summary>
    [ExportItemToCatalog(typeof(CompactDAQDefinitionCatalogItem), AccessModifier = SourceModel.CatalogAccessModifier.Public)]
    [WithConnectorMetadata(typeof(CompactDAQKind))]
    public class CompactDAQDefinitionCatalogItem : ICatalogItemExport<ConnectorKind>, ICatalogItemExport
    {
        /// <summary>
        /// Gets the name of this source model element.
        /// </summary>
        public static readonly XName Name = XName.Get("CompactDAQDefinition", DAQmxSystemDesignerPluginSystemModelNamespaceSchema.ParsableNamespaceName);
        /// <summary>
        /// The name a C Series module gives the slot connector it plugs in by (the name the modules' catalog items write).
        /// </summary>
        public const string SymbolicName = "cSeries";
        /// <summary>
        /// Create the definition of the source model elements in this plugin.
        /// </summary>
        /// <param name="builder">The item builder.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // Creates the root element of the connector definition and ties it to
            // CompactDAQKind.Name, so connector metadata that names CompactDAQKind resolves to
            // this catalog item. The second argument, "CompactDAQDefinition", matches the local
            // part of the XName declared above. If either one is renamed alone, the catalog entry
            // and the element name no longer agree. Documents saved under the old name then stop
            // matching this definition, because names are compared by namespace and local part
            // together. The namespace string must also stay identical to the one every kind in
            // this file uses.
            builder.GetHighLevelHelper<IConnectorHighLevelHelper>().CreateRoot(CompactDAQKind.Name, "CompactDAQDefinition");
        }
    }

    /// <summary>
    /// Abstract base class for DAQ devices.
    /// </summary>
    [ExportKind(typeof(DAQDeviceKind), IsAbstract = true)]
    public class DAQDeviceKind : DeviceKind
    {
        /// <summary>
        /// Gets the name of this source model element.
        /// </summary>
        public static readonly KindName Name = KindName.Get("DAQmx.DAQDevice", DAQmxSystemDesignerPluginSystemModelNamespaceSchema.ParsableNamespaceName);
    }

    /// <summary>
    /// Represents a DAQ educational USB device.
    /// </summary>
    [ExportKind(typeof(EducationalUSBDeviceKind))]
    public class EducationalUSBDeviceKind : DAQDeviceKind
    {
        /// <summary>
        /// Gets the name of this source model element.
        /// </summary>
        public static readonly KindName Name = KindName.Get("DAQmx.EducationalUSBDevice", DAQmxSystemDesignerPluginSystemModelNamespaceSchema.ParsableNamespaceName);
    }

    /// <summary>
    /// Represents a DAQ x-series USB device.
    /// </summary>
    [ExportKind(typeof(XSeriesUSBDeviceKind))]
    public class XSeriesUSBDeviceKind : DAQDeviceKind
    {
        /// <summary>
        /// Gets the name of this source model element.
        /// </summary>
        public static readonly KindName Name = KindName.Get("DAQmx.XSeriesUSBDevice", DAQmxSystemDesignerPluginSystemModelNamespaceSchema.ParsableNamespaceName);
    }

    /// <summary>
    /// Represents a DAQ m-series USB device.
    /// </summary>
    [ExportKind(typeof(MSeriesUSBDeviceKind))]
    public class MSeriesUSBDeviceKind : DAQDeviceKind
    {
        /// <summary>
        /// Gets the name of this source model element.
        /// </summary>
        public static readonly KindName Name = KindName.Get("DAQmx.MSeriesUSBDevice", DAQmxSystemDesignerPluginSystemModelNamespaceSchema.ParsableNamespaceName);
    }

    /// <summary>
    /// Represents a DAQ low-cost USB device.
    /// </summary>
    [ExportKind(typeof(LowCostUSBDeviceKind))]
    public class LowCostUSBDeviceKind : DAQDeviceKind
    {
        /// <summary>
        /// Gets the name of this source model element.
        /// </summary>
        public static readonly KindName Name = KindName.Get("DAQmx.LowCostUSBDevice", DAQmxSystemDesignerPluginSystemModelNamespaceSchema.ParsableNamespaceName);
    }

    /// <summary>
    /// Represents a DAQ Digital USB device.
    /// </summary>
    [ExportKind(typeof(DigitalIOUSBDeviceKind))]
    public class DigitalIOUSBDeviceKind : DAQDeviceKind
    {
        /// <summary>
        /// Gets the name of this source model element.
        /// </summary>
        public static readonly KindName Name = KindName.Get("DAQmx.DigitalIOUSBDevice", DAQmxSystemDesignerPluginSystemModelNamespaceSchema.ParsableNamespaceName);
    }

    /// <summary>
    /// Represents a DAQ DSA USB device.
    /// </summary>
    [ExportKind(typeof(DSAUSBDeviceKind))]
    public class DSAUSBDeviceKind : DAQDeviceKind
    {
        /// <summary>
        /// Gets the name of this source model element.
        /// </summary>
        public static readonly KindName Name = KindName.Get("DAQmx.DSAUSBDevice", DAQmxSystemDesignerPluginSystemModelNamespaceSchema.ParsableNamespaceName);
    }

    /// <summary>
    /// Represents a DAQ B-series USB device.
    /// </summary>
    [ExportKind(typeof(BSeriesUSBDeviceKind))]
    public class BSeriesUSBDeviceKind : DAQDeviceKind
    {
        /// <summary>
        /// Gets the name of this source model element.
        /// </summary>
        public static readonly KindName Name = KindName.Get("DAQmx.BSeriesUSBDevice", DAQmxSystemDesignerPluginSystemModelNamespaceSchema.ParsableNamespaceName);
    }

    /// <summary>
    /// Represents a Compact DAQ network device.
    /// </summary>
    [ExportKind(typeof(NetworkDAQDeviceKind))]
    public class NetworkDAQDeviceKind : DAQDeviceKind
    {
        /// <summary>
        /// Gets the name of this source model element.
        /// </summary>
        public static readonly KindName Name = KindName.Get("DAQmx.NetworkDAQDevice", DAQmxSystemDesignerPluginSystemModelNamespaceSchema.ParsableNamespaceName);
    }

    /// <summary>
    /// Represents a DAQ accessory.
    /// </summary>
    [ExportKind(typeof(DAQAccessoryKind))]
    public class DAQAccessoryKind : AccessoryKind
    {
        /// <summary>
        /// Gets the name of this source model element.
        /// </summary>
        public static readonly KindName Name = KindName.Get("DAQmx.DAQAccessory", DAQmxSystemDesignerPluginSystemModelNamespaceSchema.ParsableNamespaceName);
    }

    /// <summary>
    /// Abstract base kind for DAQ PXI modules.
    /// </summary>
    [ExportKind(typeof(DAQPXIModuleKind), IsAbstract = true)]
    public class DAQPXIModuleKind : Pxi.SystemModel.PxiModuleKind
    {
        /// <summary>
        /// Gets the name of this source model element.
        /// </summary>
        public static readonly KindName Name = KindName.Get("DAQmx.DAQPXIModule", DAQmxSystemDesignerPluginSystemModelNamespaceSchema.ParsableNamespaceName);
    }

    #region DAQmx PXI modules

    /// <summary>
    /// Represents an AO Series PXI module.
    /// </summary>
    [ExportKind(typeof(AOSeriesPXIModuleKind))]
    public class AOSeriesPXIModuleKind : DAQPXIModuleKind
    {
        /// <summary>
        /// Gets the name of this source model element.
        /// </summary>
        public static readonly KindName Name = KindName.Get("DAQmx.AOSeriesPXIModule", DAQmxSystemDesignerPluginSystemModelNamespaceSchema.ParsableNamespaceName);
    }

    /// <summary>
    /// Represents an E Series PXI module.
    /// </summary>
    [ExportKind(typeof(ESeriesPXIModuleKind))]
    public class ESeriesPXIModuleKind : DAQPXIModuleKind
    {
        /// <summary>
        /// Gets the name of this source model element.
        /// </summary>
        public static readonly KindName Name = KindName.Get("DAQmx.ESeriesPXIModule", DAQmxSystemDesignerPluginSystemModelNamespaceSchema.ParsableNamespaceName);
    }

    /// <summary>
    /// Represents an M Series PXI module.
    /// </summary>
    [ExportKind(typeof(MSeriesPXIModuleKind))]
    public class MSeriesPXIModuleKind : DAQPXIModuleKind
    {
        /// <summary>
        /// Gets the name of this source model element.
        /// </summary>
        public static readonly KindName Name = KindName.Get("DAQmx.MSeriesPXIModule", DAQmxSystemDesignerPluginSystemModelNamespaceSchema.ParsableNamespaceName);
    }

    /// <summary>
    /// Represents an SC Series PXI module.
    /// </summary>
    [ExportKind(typeof(SCSeriesPXIModuleKind))]
    public class SCSeriesPXIModuleKind : DAQPXIModuleKind
    {
        /// <summary>
        /// Gets the name of this source model element.
        /// </summary>
        public static readonly KindName Name = KindName.Get("DAQmx.SCSeriesPXIModule", DAQmxSystemDesignerPluginSystemModelNamespaceSchema.ParsableNamespaceName);
    }

    /// <summary>
    /// Represents an S-Series PXI module.
    /// </summary>
    [ExportKind(typeof(SSeriesPXIModuleKind))]
    public class SSeriesPXIModuleKind : DAQPXIModuleKind
    {
        /// <summary>
        /// Gets the name of this source model element.
        /// </summary>
        public static readonly KindName Name = KindName.Get("DAQmx.SSeriesPXIModule", DAQmxSystemDesignerPluginSystemModelNamespaceSchema.ParsableNamespaceName);
    }

    /// <summary>
    /// Represents a TIO Series PXI module.
    /// </summary>
    [ExportKind(typeof(TIOSeriesPXIModuleKind))]
    public class TIOSeriesPXIModuleKind : DAQPXIModuleKind
    {
        /// <summary>
        /// Gets the name of this source model element.
        /// </summary>
        public static readonly KindName Name = KindName.Get("DAQmx.TIOSeriesPXIModule", DAQmxSystemDesignerPluginSystemModelNamespaceSchema.ParsableNamespaceName);
    }

    /// <summary>
    /// Represents a DSA PXI module.
    /// </summary>
    [ExportKind(typeof(DSAPXIModuleKind))]
    public class DSAPXIModuleKind : DAQPXIModuleKind
    {
        /// <summary>
        /// Gets the name of this source model element.
        /// </summary>
        public static readonly KindName Name = KindName.Get("DAQmx.DSAPXIModule", DAQmxSystemDesignerPluginSystemModelNamespaceSchema.ParsableNamespaceName);
    }

    /// <summary>
    /// Represents a Digital IO PXI module.
    /// </summary>
    [ExportKind(typeof(DigitalIOPXIModuleKind))]
    public class DigitalIOPXIModuleKind : DAQPXIModuleKind
    {
        /// <summary>
        /// Gets the name of this source model element.
        /// </summary>
        public static readonly KindName Name = KindName.Get("DAQmx.DigitalIOPXIModule", DAQmxSystemDesignerPluginSystemModelNamespaceSchema.ParsableNamespaceName);
        /// <summary>
        /// The catalog item name of the NIPXI6509_1710, a device of this kind.
        /// </summary>
        public const string NIPXI6509_1710 = "NIPXI6509_1710";
    }

    /// <summary>
    /// Represents an AOSeries PXIe Module.
    /// </summary>
    [ExportKind(typeof(AOSeriesPXIeModuleKind))]
    public class AOSeriesPXIeModuleKind : DAQPXIModuleKind
    {
        /// <summary>
        /// Gets the name of this source model element.
        /// </summary>
        public static readonly KindName Name = KindName.Get("DAQmx.AOSeriesPXIeModule", DAQmxSystemDesignerPluginSystemModelNamespaceSchema.ParsableNamespaceName);
    }

    /// <summary>
    /// Represents an XSeries PXIe Module.
    /// </summary>
    [ExportKind(typeof(XSeriesPXIeModuleKind))]
    public class XSeriesPXIeModuleKind : DAQPXIModuleKind
    {
        /// <summary>
        /// Gets the name of this source model element.
        /// </summary>
        public static readonly KindName Name = KindName.Get("DAQmx.XSeriesPXIeModule", DAQmxSystemDesignerPluginSystemModelNamespaceSchema.ParsableNamespaceName);
    }

    /// <summary>
    /// Represents an M Series PXIe Module.
    /// </summary>
    [ExportKind(typeof(MSeriesPXIeModuleKind))]
    public class MSeriesPXIeModuleKind : DAQPXIModuleKind
    {
        /// <summary>
        /// Gets the name of this source model element.
        /// </summary>
        public static readonly KindName Name = KindName.Get("DAQmx.MSeriesPXIeModule", DAQmxSystemDesignerPluginSystemModelNamespaceSchema.ParsableNamespaceName);
    }

    /// <summary>
    /// Represents an SCExpress PXIe Module.
    /// </summary>
    [ExportKind(typeof(SCExpressPXIeModuleKind))]
    public class SCExpressPXIeModuleKind : DAQPXIModuleKind
    {
        /// <summary>
        /// Gets the name of this source model element.
        /// </summary>
        public static readonly KindName Name = KindName.Get("DAQmx.SCExpressPXIeModule", DAQmxSystemDesignerPluginSystemModelNamespaceSchema.ParsableNamespaceName);
    }

    /// <summary>
    /// Represents an SSeries PXIe Module.
    /// </summary>
    [ExportKind(typeof(SSeriesPXIeModuleKind))]
    public class SSeriesPXIeModuleKind : DAQPXIModuleKind
    {
        /// <summary>
        /// Gets the name of this source model element.
        /// </summary>
        public static readonly KindName Name = KindName.Get("DAQmx.SSeriesPXIeModule", DAQmxSystemDesignerPluginSystemModelNamespaceSchema.ParsableNamespaceName);
    }

    /// <summary>
    /// Represents an TIOSeries PXIe Module.
    /// </summary>
    [ExportKind(typeof(TIOSeriesPXIeModuleKind))]
    public class TIOSeriesPXIeModuleKind : DAQPXIModuleKind
    {
        /// <summary>
        /// Gets the name of this source model element.
        /// </summary>
        public static readonly KindName Name = KindName.Get("DAQmx.TIOSeriesPXIeModule", DAQmxSystemDesignerPluginSystemModelNamespaceSchema.ParsableNamespaceName);
    }

    /// <summary>
    /// Represents an DSA PXIe Module.
    /// </summary>
    [ExportKind(typeof(DSAPXIeModuleKind))]
    public class DSAPXIeModuleKind : DAQPXIModuleKind
    {
        /// <summary>
        /// Gets the name of this source model element.
        /// </summary>
        public static readonly KindName Name = KindName.Get("DAQmx.DSAPXIeModule", DAQmxSystemDesignerPluginSystemModelNamespaceSchema.ParsableNamespaceName);
    }
    #endregion   

    /// <summary>
    /// Represents a DAQ (-mx) desktop module.
    /// </summary>
    [ExportKind(typeof(DAQDesktopModuleKind), IsAbstract = true)]
    public class DAQDesktopModuleKind : Desktop.SystemModel.DesktopModuleKind
    {
        /// <summary>
        /// Gets the name of this source model element.
        /// </summary>
        public static readonly KindName Name = KindName.Get("DAQmx.DAQDesktopModule", DAQmxSystemDesignerPluginSystemModelNamespaceSchema.ParsableNamespaceName);
    }

    #region DAQmx Desktop modules

    /// <summary>
    /// Represents an AO Series PCI device.
    /// </summary>
    [ExportKind(typeof(AOSeriesPCIModuleKind))]
    public class AOSeriesPCIModuleKind : DAQDesktopModuleKind
    {
        /// <summary>
        /// Gets the name of this source model element.
        /// </summary>
        public static readonly KindName Name = KindName.Get("DAQmx.AOSeriesPCIModule", DAQmxSystemDesignerPluginSystemModelNamespaceSchema.ParsableNamespaceName);
    }

    /// <summary>
    /// Represents a B Series PCI device.
    /// </summary>
    [ExportKind(typeof(BSeriesPCIModuleKind))]
    public class BSeriesPCIModuleKind : DAQDesktopModuleKind
    {
        /// <summary>
        /// Gets the name of this source model element.
        /// </summary>
        public static readonly KindName Name = KindName.Get("DAQmx.BSeriesPCIModule", DAQmxSystemDesignerPluginSystemModelNamespaceSchema.ParsableNamespaceName);
    }

    /// <summary>
    /// Represents an E Series PCI device.
    /// </summary>
    [ExportKind(typeof(ESeriesPCIModuleKind))]
    public class ESeriesPCIModuleKind : DAQDesktopModuleKind
    {
        /// <summary>
        /// Gets the name of this source model element.
        /// </summary>
        public static readonly KindName Name = KindName.Get("DAQmx.ESeriesPCIModule", DAQmxSystemDesignerPluginSystemModelNamespaceSchema.ParsableNamespaceName);
    }

    /// <summary>
    /// Represents an M Series PCI device.
    /// </summary>
    [ExportKind(typeof(MSeriesPCIModuleKind))]
    public class MSeriesPCIModuleKind : DAQDesktopModuleKind
    {
        /// <summary>
        /// Gets the name of this source model element.
        /// </summary>
        public static readonly KindName Name = KindName.Get("DAQmx.MSeriesPCIModule", DAQmxSystemDesignerPluginSystemModelNamespaceSchema.ParsableNamespaceName);
    }

    /// <summary>
    /// Represents an S Series PCI device.
    /// </summary>
    [ExportKind(typeof(SSeriesPCIModuleKind))]
    public class SSeriesPCIModuleKind : DAQDesktopModuleKind
    {
        /// <summary>
        /// Gets the name of this source model element.
        /// </summary>
        public static readonly KindName Name = KindName.Get("DAQmx.SSeriesPCIModule", DAQmxSystemDesignerPluginSystemModelNamespaceSchema.ParsableNamespaceName);
        /// <summary>
        /// The catalog item name of the NIPCI6111_14F0, a device of this kind.
        /// </summary>
        public const string NIPCI6111_14F0 = "NIPCI6111_14F0";
    }

    /// <summary>
    /// Represents a TIO Series PCI device.
    /// </summary>
    [ExportKind(typeof(TIOSeriesPCIModuleKind))]
    public class TIOSeriesPCIModuleKind : DAQDesktopModuleKind
    {
        /// <summary>
        /// Gets the name of this source model element.
        /// </summary>
        public static readonly KindName Name = KindName.Get("DAQmx.TIOSeriesPCIModule", DAQmxSystemDesignerPluginSystemModelNamespaceSchema.ParsableNamespaceName);
    }

    /// <summary>
    /// Represents a DSA PCI device.
    /// </summary>
    [ExportKind(typeof(DSAPCIModuleKind))]
    public class DSAPCIModuleKind : DAQDesktopModuleKind
    {
        /// <summary>
        /// Gets the name of this source model element.
        /// </summary>
        public static readonly KindName Name = KindName.Get("DAQmx.DSAPCIModule", DAQmxSystemDesignerPluginSystemModelNamespaceSchema.ParsableNamespaceName);
    }

    /// <summary>
    /// Represents a Digital IO PCI device.
    /// </summary>
    [ExportKind(typeof(DigitalIOPCIModuleKind))]
    public class DigitalIOPCIModuleKind : DAQDesktopModuleKind
    {
        /// <summary>
        /// Gets the name of this source model element.
        /// </summary>
        public static readonly KindName Name = KindName.Get("DAQmx.DigitalIOPCIModule", DAQmxSystemDesignerPluginSystemModelNamespaceSchema.ParsableNamespaceName);
        /// <summary>
        /// The catalog item name of the NIPCI6503_17D0, a device of this kind.
        /// </summary>
        public const string NIPCI6503_17D0 = "NIPCI6503_17D0";
    }

    /// <summary>
    /// Represents an MSeries PCIe device.
    /// </summary>
    [ExportKind(typeof(MSeriesPCIeModuleKind))]
    public class MSeriesPCIeModuleKind : DAQDesktopModuleKind
    {
        /// <summary>
        /// Gets the name of this source model element.
        /// </summary>
        public static readonly KindName Name = KindName.Get("DAQmx.MSeriesPCIeModule", DAQmxSystemDesignerPluginSystemModelNamespaceSchema.ParsableNamespaceName);
    }

    /// <summary>
    /// Represents an TIOSeries PCIe device.
    /// </summary>
    [ExportKind(typeof(TIOSeriesPCIeModuleKind))]
    public class TIOSeriesPCIeModuleKind : DAQDesktopModuleKind
    {
        /// <summary>
        /// Gets the name of this source model element.
        /// </summary>
        public static readonly KindName Name = KindName.Get("DAQmx.TIOSeriesPCIeModule", DAQmxSystemDesignerPluginSystemModelNamespaceSchema.ParsableNamespaceName);
    }

    /// <summary>
    /// Represents an XSeries PCIe device.
    /// </summary>
    [ExportKind(typeof(XSeriesPCIeModuleKind))]
    public class XSeriesPCIeModuleKind : DAQDesktopModuleKind
    {
        /// <summary>
        /// Gets the name of this source model element.
        /// </summary>
        public static readonly KindName Name = KindName.Get("DAQmx.XSeriesPCIeModule", DAQmxSystemDesignerPluginSystemModelNamespaceSchema.ParsableNamespaceName);
    }

    /// <summary>
    /// Represents a Digital IO PCIe device.
    /// </summary>
    [ExportKind(typeof(DigitalIOPCIeModuleKind))]
    public class DigitalIOPCIeModuleKind : DAQDesktopModuleKind
    {
        /// <summary>
        /// Gets the name of this source model element.
        /// </summary>
        public static readonly KindName Name = KindName.Get("DAQmx.DigitalIOPCIeModule", DAQmxSystemDesignerPluginSystemModelNamespaceSchema.ParsableNamespaceName);
    }

    /// <summary>
    /// Represents an AOSeries PCIe device.
    /// </summary>
    [ExportKind(typeof(AOSeriesPCIeModuleKind))]
    public class AOSeriesPCIeModuleKind : DAQDesktopModuleKind
    {
        /// <summary>
        /// Gets the name of this source model element.
        /// </summary>
        public static readonly KindName Name = KindName.Get("DAQmx.AOSeriesPCIeModule", DAQmxSystemDesignerPluginSystemModelNamespaceSchema.ParsableNamespaceName);
    }
    #endregion

    #region Compact DAQ Modules

    /// <summary>
    /// Represents a Compact DAQ or CompactRIO module.
    /// </summary>
    [ExportKind(typeof(CompactDAQModuleKind))]
    public class CompactDAQModuleKind : ModuleKind
    {
        /// <summary>
        /// Gets the name of this source model element.
        /// </summary>
        public static readonly KindName Name = KindName.Get("DAQmx.CompactDAQModule", DAQmxSystemDesignerPluginSystemModelNamespaceSchema.ParsableNamespaceName);
    }
    /// <summary>
    /// Represents an Field DAQ bank of modules.
    /// </summary>
    [ExportKind(typeof(FieldDAQBankKind))]
    public class FieldDAQBankKind : CompactDAQModuleKind
    {
        /// <summary>
        /// Gets the name of this source model element.
        /// </summary>
        public static readonly KindName Name = KindName.Get("DAQmx.FieldDAQBank", DAQmxSystemDesignerPluginSystemModelNamespaceSchema.ParsableNamespaceName);
    }

    #endregion
    /// <summary>
    /// Represents a general DAQ chassis.
    /// </summary>
    [ExportKind(typeof(DAQChassisKind), IsAbstract = true)]
    public class DAQChassisKind : ChassisKind
    {
        /// <summary>
        /// Gets the name of this source model element.
        /// </summary>
        public static readonly KindName Name = KindName.Get("DAQmx.DAQChassis", DAQmxSystemDesignerPluginSystemModelNamespaceSchema.ParsableNamespaceName);
    }
    #region Compact DAQ Chassis

    /// <summary>
    /// Represents a Compact DAQ USB chassis.
    /// </summary>
    [ExportKind(typeof(CompactDAQUSBChassisKind))]
    public class CompactDAQUSBChassisKind : DAQChassisKind
    {
        /// <summary>
        /// Gets the name of this source model element.
        /// </summary>
        public static readonly KindName Name = KindName.Get("DAQmx.CompactDAQUSBChassis", DAQmxSystemDesignerPluginSystemModelNamespaceSchema.ParsableNamespaceName);
    }

    /// <summary>
    /// Represents a Compact DAQ ethernet/WiFi chassis.
    /// </summary>
    [ExportKind(typeof(CompactDAQNetworkChassisKind))]
    public class CompactDAQNetworkChassisKind : DAQChassisKind
    {
        /// <summary>
        /// Gets the name of this source model element.
        /// </summary>
        public static readonly KindName Name = KindName.Get("DAQmx.CompactDAQNetworkChassis", DAQmxSystemDesignerPluginSystemModelNamespaceSchema.ParsableNamespaceName);
    }

    #endregion

    #region Field DAQ Device

    /// <summary>
    /// Represents a Field DAQ device.
    /// </summary>
    [ExportKind(typeof(FieldDAQDeviceKind))]
    public class FieldDAQDeviceKind : DAQChassisKind
    {
        /// <summary>
        /// Gets the name of this source model element.
        /// </summary>
        public static readonly KindName Name = KindName.Get("DAQmx.FieldDAQDevice", DAQmxSystemDesignerPluginSystemModelNamespaceSchema.ParsableNamespaceName);
    }

    #endregion

    /// <summary>
    /// Represents a Compact DAQ system
    /// </summary>
    [ExportKind(typeof(CompactDAQKind))]
    public class CompactDAQKind : ConnectorPortKind
    {
        /// <summary>
        /// Gets the name of this source model element.
        /// </summary>
        public static readonly KindName Name = KindName.Get("DAQmx.CompactDAQ", DAQmxSystemDesignerPluginSystemModelNamespaceSchema.ParsableNamespaceName);

    }
}
