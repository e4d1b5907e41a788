/*
 * Holds string and integer constants for the Vision plugin: the NI-IMAQdx expert name, a help
 * domain, command identifiers, pack URIs for camera icons, two bus values and the example category
 * GUID. Being const, each value is inlined wherever it is used, so a change takes effect only
 * after the callers are rebuilt. The GUID here is the same literal that the catalog display-info
 * attributes repeat inline, so a change to it must be made in both places.
 */
namespace NationalInstruments.Vision.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Contains the PSP name of NI-IMAQdx, and other constants related to the Vision SD Plugin.
    /// </summary>
    internal static class VisionConstants
    {
        #region Resource Constants
        internal const string NiImaqDxSysApiExpertName = "niimaqdx";
        internal const string VisionSystemDesignerHelpDomain = "NI.Vision.Design";
        /// <summary>
        /// Each command identifier is a distinct string. Two commands given the same id could not
        /// be told apart by id.
        /// </summary>
        internal const string PciBusCommandId = "VisionPciBusCommand";
        internal const string PciDeviceCommandId = "VisionPciDeviceCommand";
        internal const string SignalTypeCommandId = "VisionSignalTypeCommand";
        internal const string OnBoardMemoryCommandId = "VisionOnBoardMemoryCommand";
        internal const string MaxPcieLaneWidthCommandId = "VisionMaxPcieLaneWidthCommand";
        internal const string CurrentPcieLaneWidthCommandId = "VisionCurrentPcieLaneWidthCommand";
        internal const string MaxPcieLinkSpeedCommandId = "VisionMaxPcieLinkSpeedCommand";
        internal const string CurrentPcieLinkSpeedCommandId = "VisionCurrentPcieLinkSpeedCommand";
        internal const string HostnameCommandId = "VisionHostnameCommand";
        internal const string IpAddressCommandId = "VisionIPAddressCommand";
        /// <summary>
        /// Each camera kind gets a small, a part and an icon-view image, resolved as XML resources
        /// inside the plugin assembly. USB and Ethernet cameras use 16, 40 and 160 pixel files.
        /// </summary>
        internal const string UsbCameraSmallIcon = "pack://application:,,,/NationalInstruments.Vision.SystemDesigner.Plugin;component/resources/machinevisionusb_16x16.xml";
        internal const string UsbCameraPartIcon = "pack://application:,,,/NationalInstruments.Vision.SystemDesigner.Plugin;component/resources/machinevisionusb40x40.xml";
        internal const string UsbCameraIcon = "pack://application:,,,/NationalInstruments.Vision.SystemDesigner.Plugin;component/resources/iconview_machinevisionusb160x160.xml";
        internal const string EthernetCameraSmallIcon = "pack://application:,,,/NationalInstruments.Vision.SystemDesigner.Plugin;component/resources/smartcameragige_16x16.xml";
        internal const string EthernetCameraPartIcon = "pack://application:,,,/NationalInstruments.Vision.SystemDesigner.Plugin;component/resources/smartcameragige40x40.xml";
        internal const string EthernetCameraIcon = "pack://application:,,,/NationalInstruments.Vision.SystemDesigner.Plugin;component/resources/iconview_machinevisionethernet160x160.xml";
        /// <summary>
        /// The built-in camera's three images are 16, 24 and 40 pixel files instead.
        /// </summary>
        internal const string BuiltInCameraSmallIcon = "pack://application:,,,/NationalInstruments.Vision.SystemDesigner.Plugin;component/resources/simulatedcamera_16x16.xml";
        internal const string BuiltInCameraPartIcon = "pack://application:,,,/NationalInstruments.Vision.SystemDesigner.Plugin;component/resources/simulatedcamera24x24.xml";
        internal const string BuiltInCameraIcon = "pack://application:,,,/NationalInstruments.Vision.SystemDesigner.Plugin;component/resources/simulatedcamera40x40.xml";

        /// <summary>
        /// These bus values are integer constants rather than strings, unlike the other identifiers
        /// in this class.
        /// </summary>
        internal const int ImaqDxSimulatedBus = 0x2073696D;
        internal const int ImaqDxDirectShowBus = 0x64736877;

        /// <summary>
        /// Category GUID for examples on the platform
        /// </summary>
        internal const string ImaqDxExampleCategoryId = "{2221B481-9781-4AE8-9E69-99990CF9C4B8}";
        #endregion
    }
}
