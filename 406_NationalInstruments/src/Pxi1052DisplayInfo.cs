using NationalInstruments.Pxi.Platform.SystemModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel; namespace NationalInstruments.Pxi.Platform.SystemDiagram.Design
{
/// <summary>
/// Describes the information required to present the <see cref="Pxi1052ChassisCatalogItem"/>.
/// </summary>
[ExportDisplayInfo(
    typeof(Pxi1052DisplayInfo),
    typeof(Pxi1052ChassisCatalogItem),
    DisplayNameResourceKey = nameof(NationalInstruments.Pxi.Platform.Resources.LocalizedStrings.NIPxi1052),
    PaletteIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Palette_PartsView_PxiChassis_40x40.xml",
    LargeIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Palette_PartsView_PxiChassis_40x40.xml",
    PartsViewIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Palette_PartsView_PxiChassis_40x40.xml",
    IconViewIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/IconView_PxiChassis.xml",
    SmallIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Table_PxiChassis_16x16.xml",
    Weight = 0.54)]
public class Pxi1052DisplayInfo : DisplayInfoExport<NotInPaletteCategory>
{
}
}
