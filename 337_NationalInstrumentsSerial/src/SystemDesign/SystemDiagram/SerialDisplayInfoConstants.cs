namespace NationalInstruments.Serial.SystemDesign.SystemDiagram
{
    /// <summary>
    /// This class defines relative URIs for all the icons used in Serial.
    /// 
    /// Note: .xml file specification in the URIs below is not a typo.
    /// In SystemDesigner, all custom icons are declared in .xml files, instead of the .ico or .png file directly.
    /// </summary>
    internal static class SerialDisplayInfoConstants
    {
        /// <summary>
        /// URI relative to NationalInstruments.Serial.SystemDesign.Plugin assembly
        /// which defines the palette icon used for all Serial modules.
        /// </summary>
        public const string SerialBoardPaletteIcon = @"pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_40x40.xml";
        /// <summary>
        /// URI relative to NationalInstruments.Serial.SystemDesign.Plugin assembly
        /// which defines the icon used for all Serial modules in the parts view.
        /// </summary>
        public const string SerialBoardPartsViewIcon = @"pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_24x24.xml";
        /// <summary>
        /// URI relative to NationalInstruments.Serial.SystemDesign.Plugin assembly
        /// which defines the icon used for all Serial modules appearing on the System Diagram.
        /// </summary>
        public const string SerialBoardSmallIcon = @"pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_16x16.xml";
        /// <summary>
        /// URI relative to NationalInstruments.Serial.SystemDesign.Plugin assembly
        /// which defines the palette icon used for all Serial USB modules.
        /// </summary>
        public const string UsbDevicePaletteIcon = @"pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialUSB_40x40.xml";
        /// <summary>
        /// URI relative to NationalInstruments.Serial.SystemDesign.Plugin assembly
        /// which defines the icon used for all Serial USB modules appearing on the System Diagram.
        /// </summary>
        public const string UsbDeviceSmallIcon = @"pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialUSB_16x16.xml";
        /// <summary>
        /// URI relative to NationalInstruments.Serial.SystemDesign.Plugin assembly
        /// which defines the icon used for all Serial USB modules in the parts view.
        /// </summary>
        public const string UsbDeviceIconViewIcon = @"pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialUSBInterface_40x40.xml";
    }
}
