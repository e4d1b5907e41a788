using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SourceModel;
using NationalInstruments.DrateMex.SystemDesigner.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.DrateMex.SystemDesigner.SystemDiagram
{
    /// <summary>
    /// Attaches palette, icon and help metadata to NIPXI5422CatalogItem. Its weight of 0.14 falls
    /// between the PXI-5421 (0.13) and the PXIe-5442 (0.15), and changing it moves the card within
    /// DrateMexFGensPaletteCategory. The help key "PXI-5422" under "Model" must match a help topic,
    /// or context help for this card has nothing to show.
    /// </summary>
    [AddMetadataToCatalog(typeof(NIPXI5422DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
        typeof(NIPXI5422DisplayInfo),
        "NIPXI5422",
        ParentCategory = typeof(DrateMexFGensPaletteCategory),
        SmallIconPath = @"pack://application:,,,/NationalInstruments.DrateMex.SystemDesigner;component/NineGridImages/Palette_GenericImage40x40.xml",
        PaletteIconPath = @"pack://application:,,,/NationalInstruments.DrateMex.SystemDesigner;component/NineGridImages/Palette_GenericImage40x40.xml",
        Weight = 0.14)]
    [WithDiagramIconsMetadata(
        PartsViewIconPath = @"pack://application:,,,/NationalInstruments.DrateMex.SystemDesigner;component/NineGridImages/PartsView_GenericImage32x32.xml",
        IconViewIconPath = @"pack://application:,,,/NationalInstruments.DrateMex.SystemDesigner;component/NineGridImages/IconView_GenericImage.xml",
        SearchIconPath = @"pack://application:,,,/NationalInstruments.DrateMex.SystemDesigner;component/NineGridImages/Palette_GenericImage40x40.xml")]
    [WithContextHelpMetadata("PXI-5422", "Model")]
    public class NIPXI5422DisplayInfo : ICatalogMetadataAddendum<NIPXI5422CatalogItem>
    {
    }
}
