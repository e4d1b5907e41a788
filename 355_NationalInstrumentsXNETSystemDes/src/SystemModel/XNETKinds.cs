/*
 * Declares the kinds the catalog items build on: module kinds for cSeries, PCI and PXI hardware, a
 * dongle accessory kind, a USB device kind, and the SubD9 connector and port kinds. Each class
 * only adds an exported KindName whose local name begins with "XNET." in the plugin's system-model
 * namespace. Catalog items pass these names to CreateRoot to choose what kind of root they build.
 */
namespace NationalInstruments.XNET.SystemDesigner.Plugin.SystemModel
{
    using NationalInstruments.Desktop.SystemModel;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SystemModel;

    /// <summary>
    /// The base classes for this kind and the PXI kind are written with full namespaces from other
    /// plugins instead of a using directive.
    /// </summary>
    [ExportKind(typeof(XNETcSeriesModuleKind))]
    public class XNETcSeriesModuleKind : NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.CompactDAQModuleKind
    {
        public static readonly KindName Name = KindName.Get("XNET.XNETcSeriesModule", "http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel");
    }

    /// <summary>
    /// Root kind for all three transceiver cable items.
    /// </summary>
    [ExportKind(typeof(XNETDongleKind))]
    public class XNETDongleKind : AccessoryKind
    {
        public static readonly KindName Name = KindName.Get("XNET.XNETDongle", "http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel");
    }

    /// <summary>
    /// Root kind for the PCI and both PCIe module items.
    /// </summary>
    [ExportKind(typeof(XNETPCIModuleKind))]
    public class XNETPCIModuleKind : DesktopModuleKind
    {
        public static readonly KindName Name = KindName.Get("XNET.XNETPCIModule", "http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel");
    }

    [ExportKind(typeof(XNETPXIModuleKind))]
    public class XNETPXIModuleKind : NationalInstruments.Pxi.SystemModel.PxiModuleKind
    {
        public static readonly KindName Name = KindName.Get("XNET.XNETPXIModule", "http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel");
    }

    [ExportKind(typeof(XNETUSBDeviceKind))]
    public class XNETUSBDeviceKind : DeviceKind
    {
        public static readonly KindName Name = KindName.Get("XNET.XNETUSBDevice", "http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel");
    }

    /// <summary>
    /// Port kind passed to the SubD9 connector root and named in SubD9CatalogItem's connector
    /// metadata.
    /// </summary>
    [ExportKind(typeof(SubD9PortKind))]
    public class SubD9PortKind : ConnectorPortKind
    {
        public static readonly KindName Name = KindName.Get("XNET.SubD9Port", "http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel");
    }

    [ExportKind(typeof(SubD9ConnectorKind))]
    public class SubD9ConnectorKind : ConnectorKind
    {
        public static readonly KindName Name = KindName.Get("XNET.SubD9Connector", "http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel");
    }
}
