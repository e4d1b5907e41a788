/*
 * Attaches palette, diagram icon and context help metadata to NIPCI5421CatalogItem through
 * attributes alone. The class has no members, and the generic argument of ICatalogMetadataAddendum
 * selects the catalog item the metadata decorates.
 */
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SourceModel;
using NationalInstruments.DrateMex.SystemDesigner.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.DrateMex.SystemDesigner.SystemDiagram
{
    /// <summary>
    /// Its weight of 0.19 is the highest of the FGens weights, which run from 0.13 to 0.19 across
    /// the sibling DisplayInfo classes. The help key "PCI-5421" differs from the PXI card's
    /// "PXI-5421" only by its prefix, so the two must not be swapped.
    /// </summary>
    [AddMetadataToCatalog(typeof(NIPCI5421DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
        typeof(NIPCI5421DisplayInfo),
        "NIPCI5421",
        ParentCategory = typeof(DrateMexFGensPaletteCategory),
        SmallIconPath = @"pack://application:,,,/NationalInstruments.DrateMex.SystemDesigner;component/NineGridImages/Palette_GenericImage40x40.xml",
        PaletteIconPath = @"pack://application:,,,/NationalInstruments.DrateMex.SystemDesigner;component/NineGridImages/Palette_GenericImage40x40.xml",
        Weight = 0.19)]
    [WithDiagramIconsMetadata(
        PartsViewIconPath = @"pack://application:,,,/NationalInstruments.DrateMex.SystemDesigner;component/NineGridImages/PartsView_GenericImage32x32.xml",
        IconViewIconPath = @"pack://application:,,,/NationalInstruments.DrateMex.SystemDesigner;component/NineGridImages/IconView_GenericImage.xml",
        SearchIconPath = @"pack://application:,,,/NationalInstruments.DrateMex.SystemDesigner;component/NineGridImages/Palette_GenericImage40x40.xml")]
    [WithContextHelpMetadata("PCI-5421", "Model")]
    public class NIPCI5421DisplayInfo : ICatalogMetadataAddendum<NIPCI5421CatalogItem>
    {
    }
}
