/*
 * Declares four exported kinds for a USB device, a PCI module, a desktop connector port and a PXI
 * module, each deriving from a different base kind. Each kind exposes a static KindName in the
 * same XML namespace.
 */
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.Desktop.SystemModel;
using NationalInstruments.Pxi.SystemModel;

namespace NationalInstruments.SelbeDor.SystemDesigner.SystemModel
{
    [ExportKind(typeof(DmmUSBDeviceKind))]
    public class DmmUSBDeviceKind : DeviceKind
    {
        public static readonly KindName Name = KindName.Get("SelbeDor.DmmUSBDevice", "http://www.ni.com/SelbeDor.SystemDesigner/SystemModel");
    }

    [ExportKind(typeof(DmmPCIModuleKind))]
    public class DmmPCIModuleKind : DesktopModuleKind
    {
        public static readonly KindName Name = KindName.Get("SelbeDor.DmmPCIModule", "http://www.ni.com/SelbeDor.SystemDesigner/SystemModel");
    }

    [ExportKind(typeof(DmmDesktopKind))]
    public class DmmDesktopKind : ConnectorPortKind
    {
        /// <summary>
        /// The PCI definition catalog item uses this name both as its connector metadata and as the
        /// kind of the root it creates.
        /// </summary>
        public static readonly KindName Name = KindName.Get("SelbeDor.DmmDesktop", "http://www.ni.com/SelbeDor.SystemDesigner/SystemModel");
    }

    [ExportKind(typeof(DmmPXIModuleKind))]
    public class DmmPXIModuleKind : PxiModuleKind
    {
        public static readonly KindName Name = KindName.Get("SelbeDor.DmmPXIModule", "http://www.ni.com/SelbeDor.SystemDesigner/SystemModel");
    }
}
