using NationalInstruments.Pxi.Platform.Resources;
using NationalInstruments.Pxi.Platform.SystemDiagram.Design;
using NationalInstruments.Pxi.Platform.SystemModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.Pxi.Platform.SystemDiagram.Design
{
    /// <summary>
    /// Defines the display information for the PXIe-1095 chassis.
    /// </summary>
    [ExportDisplayInfo(
        typeof(Pxie1095DisplayInfo),
        typeof(Pxie1095ChassisCatalogItem),
        DisplayNameResourceKey = "JalmeTec1095",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Palette_PartsView_PxiChassis_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Palette_PartsView_PxiChassis_40x40.xml",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Table_PxiChassis_16x16.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/IconView_PxiChassis.xml",
        Weight = 0.49)]
    public class Pxie1095DisplayInfo : DisplayInfoExport<PXIChassisPaletteCategory>
    {
    }
}
