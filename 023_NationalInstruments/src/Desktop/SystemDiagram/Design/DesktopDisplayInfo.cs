using NationalInstruments.Desktop.SystemModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.Desktop.Resources;

namespace NationalInstruments.Desktop.SystemDiagram.Design
{
    /// <summary>
    /// Defines display information for the LabVIEW development system.
    /// </summary>
    [ExportDisplayInfo(typeof(DesktopDisplayInfo), typeof(DesktopCatalogItem),
                   DisplayNameResourceKey = "DesktopComputerDisplayName",
                   SmallIconPath = "pack://application:,,,/NationalInstruments.Desktop.SystemDesign;component/Images/Palette_PC16x16.xml",
                   PaletteIconPath = "pack://application:,,,/NationalInstruments.Desktop.SystemDesign;component/Images/Palette_PC40x40.xml",
                   IconViewIconPath = "pack://application:,,,/NationalInstruments.Desktop.SystemDesign;component/Images/IconView_PC.xml",
                   PartsViewIconPath = "pack://application:,,,/NationalInstruments.Desktop.SystemDesign;component/Images/PartsView_PC40x40.xml",
                   Weight = 0.1)]
    public class DesktopDisplayInfo : DisplayInfoExport<DesktopPCPaletteCategory>
    { 
    }
}
