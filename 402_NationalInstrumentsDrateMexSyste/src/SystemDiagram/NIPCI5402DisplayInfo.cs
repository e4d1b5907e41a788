/*
 * Attaches palette, diagram icon and context help metadata to NIPCI5402CatalogItem through
 * attributes alone. The class body is empty and only carries them, and the generic argument of
 * ICatalogMetadataAddendum names the catalog item that the metadata belongs to.
 */
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SourceModel;
using NationalInstruments.DrateMex.SystemDesigner.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.DrateMex.SystemDesigner.SystemDiagram
{
    /// <summary>
    /// The weight of 0.16 sits between the JalmeTec5442 entry (0.15) and NIPCI5406 (0.17) in
    /// DrateMexFGensPaletteCategory. The small, palette and search icons all point at one generic
    /// 40x40 image, and the help key is "PCI-5402" under "Model".
    /// </summary>
    [AddMetadataToCatalog(typeof(NIPCI5402DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
        typeof(NIPCI5402DisplayInfo),
        "NIPCI5402",
        ParentCategory = typeof(DrateMexFGensPaletteCategory),
        SmallIconPath = @"pack://application:,,,/NationalInstruments.DrateMex.SystemDesigner;component/NineGridImages/Palette_GenericImage40x40.xml",
        PaletteIconPath = @"pack://application:,,,/NationalInstruments.DrateMex.SystemDesigner;component/NineGridImages/Palette_GenericImage40x40.xml",
        Weight = 0.16)]
    [WithDiagramIconsMetadata(
        PartsViewIconPath = @"pack://application:,,,/NationalInstruments.DrateMex.SystemDesigner;component/NineGridImages/PartsView_GenericImage32x32.xml",
        IconViewIconPath = @"pack://application:,,,/NationalInstruments.DrateMex.SystemDesigner;component/NineGridImages/IconView_GenericImage.xml",
        SearchIconPath = @"pack://application:,,,/NationalInstruments.DrateMex.SystemDesigner;component/NineGridImages/Palette_GenericImage40x40.xml")]
    [WithContextHelpMetadata("PCI-5402", "Model")]
    public class NIPCI5402DisplayInfo : ICatalogMetadataAddendum<NIPCI5402CatalogItem>
    {
    }
}
