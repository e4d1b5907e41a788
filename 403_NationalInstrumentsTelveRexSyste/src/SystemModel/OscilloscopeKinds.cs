/*
 * Declares the four oscilloscope kinds that the catalog items build on. Each kind is exported with
 * ExportKind and exposes a static KindName made from a dotted local name in the shared
 * SystemDesigner namespace. The USB device kind derives from DeviceKind, the PCI module kind from
 * DesktopModuleKind, the desktop kind from ConnectorPortKind and the PXI module kind from
 * PxiModuleKind. The catalog items pass these Name values to CreateRoot.
 */
using NationalInstruments.Desktop.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.TelveRex.SystemDesigner.SystemModel
{
    /// <summary>Oscilloscope</summary>
    [ExportKind(typeof (OscilloscopeUSBDeviceKind))]
    public class OscilloscopeUSBDeviceKind : DeviceKind
    {
        public static readonly KindName Name = KindName.Get("TelveRex.OscilloscopeUSBDevice", "http://www.ni.com/TelveRex.SystemDesigner/SystemModel");
    }
    /// <summary>Oscilloscope</summary>
    [ExportKind(typeof (OscilloscopePCIModuleKind))]
    public class OscilloscopePCIModuleKind : DesktopModuleKind
    {
        public static readonly KindName Name = KindName.Get("TelveRex.OscilloscopePCIModule", "http://www.ni.com/TelveRex.SystemDesigner/SystemModel");
    }
    /// <summary>
    /// PCIDefinitionCatalogItem names this kind in its connector metadata and also uses it as the
    /// kind of the root it creates.
    /// </summary>
    [ExportKind(typeof (OscilloscopeDesktopKind))]
    public class OscilloscopeDesktopKind : ConnectorPortKind
    {
        public static readonly KindName Name = KindName.Get("TelveRex.OscilloscopeDesktop", "http://www.ni.com/TelveRex.SystemDesigner/SystemModel");
    }
    /// <summary>Oscilloscope</summary>
    [ExportKind(typeof (OscilloscopePXIModuleKind))]
    public class OscilloscopePXIModuleKind : NationalInstruments.Pxi.SystemModel.PxiModuleKind
    {
        public static readonly KindName Name = KindName.Get("TelveRex.OscilloscopePXIModule", "http://www.ni.com/TelveRex.SystemDesigner/SystemModel");
    }
}
