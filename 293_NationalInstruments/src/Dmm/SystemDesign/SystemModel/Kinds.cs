/*
 * Defines the DMM kind hierarchy, where each kind is exported with ExportKind and carries a static
 * KindName in the plugin's namespace with a "Dmm." prefix. Three base kinds extend the framework's
 * PXI module, desktop module and device kinds. DAQmx and 408x variants then derive from those
 * bases. Because each class declares its own static Name, code has to name the exact kind type to
 * get its KindName. Reading Name through a base type returns the base's name.
 */
using NationalInstruments.Desktop.SystemModel;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Dmm.SystemDesign.SystemModel
{
    /// <summary>
    /// Base for the PXI DMM kinds, and both the DAQmx and 408x PXI kinds derive from it.
    /// </summary>
    [ExportKind(typeof(DmmPxiModuleKind))]
    public class DmmPxiModuleKind : PxiModuleKind
    {
        public static readonly KindName Name = KindName.Get("Dmm.DmmPxiModule", "http://www.ni.com/DMM.SystemDesign.plugin/SystemModel");
    }

    /// <summary>
    /// Base for the desktop DMM kinds, from which the DAQmx and 408x desktop variants derive.
    /// </summary>
    [ExportKind(typeof(DmmDesktopModuleKind))]
    public class DmmDesktopModuleKind : DesktopModuleKind
    {
        public static readonly KindName Name = KindName.Get("Dmm.DmmDesktopModule", "http://www.ni.com/DMM.SystemDesign.plugin/SystemModel");
    }

    /// <summary>
    /// USB DMM base, derived from the generic device kind rather than from a module kind.
    /// </summary>
    [ExportKind(typeof(DmmUsbDeviceKind))]
    public class DmmUsbDeviceKind : DeviceKind
    {
        public static readonly KindName Name = KindName.Get("Dmm.DmmUsbDevice", "http://www.ni.com/DMM.SystemDesign.plugin/SystemModel");
    }

    [ExportKind(typeof(DmmPxiModuleDAQmxKind))]
    public class DmmPxiModuleDAQmxKind : DmmPxiModuleKind
    {
        public static readonly KindName Name = KindName.Get("Dmm.DmmPxiModuleDAQmx", "http://www.ni.com/DMM.SystemDesign.plugin/SystemModel");
    }

    [ExportKind(typeof(DmmDesktopModuleDAQmxKind))]
    public class DmmDesktopModuleDAQmxKind : DmmDesktopModuleKind
    {
        public static readonly KindName Name = KindName.Get("Dmm.DmmDesktopModuleDAQmx", "http://www.ni.com/DMM.SystemDesign.plugin/SystemModel");
    }

    [ExportKind(typeof(DmmUsbDeviceDAQmxKind))]
    public class DmmUsbDeviceDAQmxKind : DmmUsbDeviceKind
    {
        public static readonly KindName Name = KindName.Get("Dmm.DmmUsbDeviceDAQmx", "http://www.ni.com/DMM.SystemDesign.plugin/SystemModel");
    }

    [ExportKind(typeof(DmmPxiModule408xKind))]
    public class DmmPxiModule408xKind : DmmPxiModuleKind
    {
        public static readonly KindName Name = KindName.Get("Dmm.DmmPxiModule408x", "http://www.ni.com/DMM.SystemDesign.plugin/SystemModel");
    }

    [ExportKind(typeof(DmmDesktopModule408xKind))]
    public class DmmDesktopModule408xKind : DmmDesktopModuleKind
    {
        public static readonly KindName Name = KindName.Get("Dmm.DmmDesktopModule408x", "http://www.ni.com/DMM.SystemDesign.plugin/SystemModel");
    }

    /// <summary>
    /// Unlike the PXI and desktop 408x kinds, this one derives from the DAQmx USB kind, not from
    /// the USB base, so it inherits DAQmx USB behaviour.
    /// </summary>
    [ExportKind(typeof(DmmUsbDevice408xKind))]
    public class DmmUsbDevice408xKind : DmmUsbDeviceDAQmxKind
    {
        public static readonly KindName Name = KindName.Get("Dmm.DmmUsbDevice408x", "http://www.ni.com/DMM.SystemDesign.plugin/SystemModel");
    }
}
