using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SourceModel;
using NationalInstruments.DrateMex.SystemDesigner.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.DrateMex.SystemDesigner.SystemDiagram
{
    /// <summary>
    /// Attaches palette, icon and help metadata to JalmeTec5442CatalogItem. The palette name
    /// "JalmeTec5442" keeps the lowercase "e" used in the catalog item type name. The weight of 0.15
    /// follows the PXI-5422 in the FGens category. The help key is "PXI-5442" with the same "e",
    /// and the small, palette and search icons all share one generic image.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec5442DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
        typeof(JalmeTec5442DisplayInfo),
        "JalmeTec5442",
        ParentCategory = typeof(DrateMexFGensPaletteCategory),
        SmallIconPath = @"pack://application:,,,/NationalInstruments.DrateMex.SystemDesigner;component/NineGridImages/Palette_GenericImage40x40.xml",
        PaletteIconPath = @"pack://application:,,,/NationalInstruments.DrateMex.SystemDesigner;component/NineGridImages/Palette_GenericImage40x40.xml",
        Weight = 0.15)]
    [WithDiagramIconsMetadata(
        PartsViewIconPath = @"pack://application:,,,/NationalInstruments.DrateMex.SystemDesigner;component/NineGridImages/PartsView_GenericImage32x32.xml",
        IconViewIconPath = @"pack://application:,,,/NationalInstruments.DrateMex.SystemDesigner;component/NineGridImages/IconView_GenericImage.xml",
        SearchIconPath = @"pack://application:,,,/NationalInstruments.DrateMex.SystemDesigner;component/NineGridImages/Palette_GenericImage40x40.xml")]
    [WithContextHelpMetadata("PXIe-5442", "Model")]
    public class JalmeTec5442DisplayInfo : ICatalogMetadataAddendum<JalmeTec5442CatalogItem>
    {
    }
}
