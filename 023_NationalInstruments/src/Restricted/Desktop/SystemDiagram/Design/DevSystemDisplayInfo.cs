using NationalInstruments.Restricted.Desktop.SystemModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.Restricted.Desktop.SystemDiagram.Design
{
    /// <summary>
    /// Display information for the DevSystem catalog item.
    /// </summary>
    [ExportDisplayInfo(
        typeof(DevSystemDisplayInfo),
        typeof(DevSystemCatalogItem),
        DisplayNameResourceKey = "DevSystemDisplayName",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Desktop.SystemDesign;component/Images/Palette_PC16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Desktop.SystemDesign;component/Images/Palette_PC40x40.xml")]
    internal class DevSystemDisplayInfo : DisplayInfoExport<NotInPaletteCategory>
    {
    }
}
