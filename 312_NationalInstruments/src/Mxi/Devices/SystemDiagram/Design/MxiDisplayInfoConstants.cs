/*
 * Holds the WPF pack URIs that the display-info exports use for icons, each naming a resource
 * assembly and a component path inside it.
 */
namespace NationalInstruments.Mxi.Devices.SystemDiagram.Design
{
    internal static class MxiDisplayInfoConstants
    {
        /// <summary>
        /// MXI module images resolve from the NationalInstruments.Mxi.Design.Plugin assembly, while
        /// the switchbox images below come from NationalInstruments.Mxi.Devices.Design.Plugin.
        /// Moving an image therefore means editing the assembly segment of the URI as well as the
        /// path.
        /// </summary>
        public const string MxiModulePaletteIcon = "pack://application:,,,/NationalInstruments.Mxi.Design.Plugin;component/SystemDiagram/Images/Palette_Mxi_40x40.xml";
        public const string MxiModulePartsViewIcon = "pack://application:,,,/NationalInstruments.Mxi.Design.Plugin;component/SystemDiagram/Images/PartsView_Mxi_24x24.xml";
        public const string MxiModuleTableIcon = "pack://application:,,,/NationalInstruments.Mxi.Design.Plugin;component/SystemDiagram/Images/Table_Mxi_16x16.xml";

        /// <summary>
        /// This constant and SwitchboxPaletteIcon hold identical strings, so either name resolves
        /// to the same image.
        /// </summary>
        public const string SwitchboxPartsViewIcon = "pack://application:,,,/NationalInstruments.Mxi.Devices.Design.Plugin;component/SystemDiagram/Images/Palette_PartsView_Switchbox_40x40.xml";
        public const string SwitchboxPaletteIcon = "pack://application:,,,/NationalInstruments.Mxi.Devices.Design.Plugin;component/SystemDiagram/Images/Palette_PartsView_Switchbox_40x40.xml";
        public const string SwitchboxTableIcon = "pack://application:,,,/NationalInstruments.Mxi.Devices.Design.Plugin;component/SystemDiagram/Images/Table_Switchbox_16x16.xml";
        public const string SwitchboxIconViewIcon = "pack://application:,,,/NationalInstruments.Mxi.Devices.Design.Plugin;component/SystemDiagram/Images/IconView_Switchbox.xml";
    }
}
