using NationalInstruments.Desktop.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.Gpib.Resources;

namespace NationalInstruments.Gpib.SystemModel
{
    /// <summary>
    /// Defines a GPIB-PCI module
    /// </summary>
    [ExportKind(typeof(GpibDesktopModuleKind))]
    public class GpibDesktopModuleKind : DesktopModuleKind
    {
        /// <summary>
        /// XML name of kind
        /// </summary>
        public static readonly KindName Name = KindName.Get("GPIBDesktopModuleDefinition", @"http://www.ni.com/Gpib/SystemModel");
    }

    /// <summary>
    /// Defines a GPIB-PCI+ module
    /// </summary>
    [ExportKind(typeof(GpibPlusDesktopModuleKind))]
    public class GpibPlusDesktopModuleKind : GpibDesktopModuleKind
    {
        /// <summary>
        /// XML name of kind.
        /// </summary>
        public static new readonly KindName Name = KindName.Get("GPIBPlusDesktopModuleDefinition", @"http://www.ni.com/Gpib/SystemModel");
    }

    /// <summary>
    /// Defines a GPIB-PXI module
    /// </summary>
    [ExportKind(typeof(GpibPxiModuleKind))]
    public class GpibPxiModuleKind : PxiModuleKind
    {
        /// <summary>
        /// XML name of kind.
        /// </summary>
        public static readonly KindName Name = KindName.Get("GPIBPxiModuleDefinition", @"http://www.ni.com/Gpib/SystemModel");
    }

    /// <summary>
    /// Defines a GPIB-USB-B module
    /// </summary>
    [ExportKind(typeof(GpibUsbDeviceKind))]
    public class GpibUsbDeviceKind : DeviceKind
    {
        /// <summary>
        /// XML name of kind.
        /// </summary>
        public static readonly KindName Name = KindName.Get("GPIBUsbDeviceDefinition", @"http://www.ni.com/Gpib/SystemModel");
    }

    /// <summary>
    /// Defines a GPIB-USB-HS+ module
    /// </summary>
    [ExportKind(typeof(GpibUsbPlusDeviceKind))]
    public class GpibUsbPlusDeviceKind : GpibUsbDeviceKind
    {
        /// <summary>
        /// XML name of kind.
        /// </summary>
        public static new readonly KindName Name = KindName.Get("GPIBUsbPlusDeviceDefinition", @"http://www.ni.com/Gpib/SystemModel");
    }

    /// <summary>
    /// Defines a GPIB-Enet module
    /// </summary>
    [ExportKind(typeof(GpibEnetDeviceKind), IsAbstract = true)]
    public class GpibEnetDeviceKind : DeviceKind
    {
        /// <summary>
        /// XML name of kind.
        /// </summary>
        public static readonly KindName Name = KindName.Get("GPIBEnetDeviceDefinition", @"http://www.ni.com/Gpib/SystemModel");
    }

    /// <summary>
    /// Defines a GPIB-ENET/100 module
    /// </summary>
    [ExportKind(typeof(GpibEnet100DeviceKind))]
    public class GpibEnet100DeviceKind : GpibEnetDeviceKind
    {
        /// <summary>
        /// XML name of kind.
        /// </summary>
        public static new readonly KindName Name = KindName.Get("GPIBEnet100DeviceDefinition", @"http://www.ni.com/Gpib/SystemModel");
    }

    /// <summary>
    /// Defines a GPIB-ENET/1000 module
    /// </summary>
    [ExportKind(typeof(GpibEnet1000DeviceKind))]
    public class GpibEnet1000DeviceKind : GpibEnetDeviceKind
    {
        /// <summary>
        /// XML name of kind.
        /// </summary>
        public static new readonly KindName Name = KindName.Get("GPIBEnet1000DeviceDefinition", @"http://www.ni.com/Gpib/SystemModel");
    }
}
