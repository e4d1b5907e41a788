/*
 * Holds WPF pack URIs for the serial board and USB device icons, which point at image resources
 * inside this plugin's assembly. Renaming that assembly or moving the files under
 * SystemDiagram/Images breaks every path here.
 */
namespace NationalInstruments.Serial.SystemDiagram.SourceModel
{
    internal static class SerialDisplayInfoConstants
    {
        #region Image Path
        public const string SerialBoardPaletteIcon = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/SystemDiagram/Images/SerialModule_40x40.xml";
        public const string SerialBoardPartsViewIcon = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/SystemDiagram/Images/SerialModule_24x24.xml";
        public const string SerialBoardSmallIcon = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/SystemDiagram/Images/SerialModule_16x16.xml";
        /// <summary>
        /// The USB set has no 24x24 parts-view icon. Its icon view uses a separate interface image
        /// instead of the palette image.
        /// </summary>
        public const string UsbDevicePaletteIcon = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/SystemDiagram/Images/SerialUSB_40x40.xml";
        public const string UsbDeviceSmallIcon = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/SystemDiagram/Images/SerialUSB_16x16.xml";
        public const string UsbDeviceIconViewIcon = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/SystemDiagram/Images/SerialUSBInterface_40x40.xml";
        #endregion
    }
}
