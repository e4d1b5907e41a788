/*
 * Attaches palette, diagram icon and context help metadata to NIPCI5412CatalogItem through
 * attributes alone. The empty body only carries them, and ICatalogMetadataAddendum's generic
 * argument ties the metadata to that catalog item.
 */
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SourceModel;
using NationalInstruments.DrateMex.SystemDesigner.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.DrateMex.SystemDesigner.SystemDiagram
{
    /// <summary>
    /// The weight of 0.18 falls between NIPCI5406 (0.17) and NIPCI5421 (0.19) in
    /// DrateMexFGensPaletteCategory, and changing it moves the card among its neighbours. The help
    /// key "PCI-5412" under "Model" follows the same dash form as the sibling cards.
    /// </summary>
    [AddMetadataToCatalog(typeof(NIPCI5412DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
        typeof(NIPCI5412DisplayInfo),
        "NIPCI5412",
        ParentCategory = typeof(DrateMexFGensPaletteCategory),
        SmallIconPath = @"pack://application:,,,/NationalInstruments.DrateMex.SystemDesigner;component/NineGridImages/Palette_GenericImage40x40.xml",
        PaletteIconPath = @"pack://application:,,,/NationalInstruments.DrateMex.SystemDesigner;component/NineGridImages/Palette_GenericImage40x40.xml",
        Weight = 0.18)]
    [WithDiagramIconsMetadata(
        PartsViewIconPath = @"pack://application:,,,/NationalInstruments.DrateMex.SystemDesigner;component/NineGridImages/PartsView_GenericImage32x32.xml",
        IconViewIconPath = @"pack://application:,,,/NationalInstruments.DrateMex.SystemDesigner;component/NineGridImages/IconView_GenericImage.xml",
        SearchIconPath = @"pack://application:,,,/NationalInstruments.DrateMex.SystemDesigner;component/NineGridImages/Palette_GenericImage40x40.xml")]
    [WithContextHelpMetadata("PCI-5412", "Model")]
    public class NIPCI5412DisplayInfo : ICatalogMetadataAddendum<NIPCI5412CatalogItem>
    {
    }
}
