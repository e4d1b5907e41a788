namespace NationalInstruments.Pxi.Platform.SystemDiagram.Design
{
    /// <summary>
    /// Shared display constants for the platform plugin
    /// </summary>
    static class PxiDisplayInfoConstants
    {
        /// <summary>PXI Chassis palette icon</summary>
        public const string PxiChassisPaletteIcon = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Palette_PartsView_PxiChassis_40x40.xml";
        /// <summary>PXI Chassis parts view icon</summary>
        public const string PxiChassisPartsViewIcon = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Palette_PartsView_PxiChassis_40x40.xml";
        /// <summary>PXI Chassis table icon</summary>
        public const string PxiChassisTableIcon = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Table_PxiChassis_16x16.xml";
        /// <summary>PXI Chassis icon view icon</summary>
        public const string PxiChassisIconViewIcon = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/IconView_PxiChassis.xml";

        /// <summary>PXI Controller palette icon</summary>
        public const string PxiControllerPaletteIcon = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Palette_PxiController_40x40.xml";
        /// <summary>PXI Controller parts view icon</summary>
        public const string PxiControllerPartsViewIcon = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiController_24x24.xml";
        /// <summary>PXI Controller table icon</summary>
        public const string PxiControllerTableIcon = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Table_PxiController_16x16.xml";


        /// <summary>PXI RT Controller palette icon</summary>
        public const string PxiRTControllerPaletteIcon = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Palette_PxiRTController_40x40.xml";
        /// <summary>PXI RT Controller parts view icon</summary>
        public const string PxiRTControllerPartsViewIcon = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiRTController_24x24.xml";
        /// <summary>PXI RT Controller table icon</summary>
        public const string PxiRTControllerTableIcon = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Table_PxiRTController_16x16.xml";
        
        /// <summary>MXI module palette icon</summary>
        public const string MxiModulePaletteIcon = "pack://application:,,,/NationalInstruments.Mxi.Design.Plugin;component/SystemDiagram/Images/Palette_Mxi_40x40.xml";
        /// <summary>MXI module parts view icon</summary>
        public const string MxiModulePartsViewIcon = "pack://application:,,,/NationalInstruments.Mxi.Design.Plugin;component/SystemDiagram/Images/PartsView_Mxi_24x24.xml";
        /// <summary>MXI module table icon</summary>
        public const string MxiModuleTableIcon = "pack://application:,,,/NationalInstruments.Mxi.Design.Plugin;component/SystemDiagram/Images/Table_Mxi_16x16.xml";
        
        /// <summary>PXI module palette icon</summary>
        public const string PxiGenericModulePaletteIcon = "pack://application:,,,/NationalInstruments.Pxi.Design.Plugin;component/SystemDiagram/Images/Palette_PxiModule_40x40.xml";
        /// <summary>PXI module parts view icon</summary>
        public const string PxiGenericModulePartsViewIcon = "pack://application:,,,/NationalInstruments.Pxi.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiModule_24x24.xml";
        /// <summary>PXI module table icon</summary>
        public const string PxiGenericModuleTableIcon = "pack://application:,,,/NationalInstruments.Pxi.Design.Plugin;component/SystemDiagram/Images/Table_PxiModule_16x16.xml";
        
        /// <summary>PXI Ethernet module palette icon</summary>
        public const string PxiEthernetModulePaletteIcon = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Palette_PxiEthernetModule_40x40.xml";
        /// <summary>PXI Ethernet module parts view icon</summary>
        public const string PxiEthernetModulePartsViewIcon = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiEthernetModule_24x24.xml";
        /// <summary>PXI Ethernet module table icon</summary>
        public const string PxiEthernetModuleTableIcon = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Table_PxiEthernetModule_16x16.xml";
    }
}
