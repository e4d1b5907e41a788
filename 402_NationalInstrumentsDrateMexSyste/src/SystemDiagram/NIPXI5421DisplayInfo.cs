/*
 * Attaches palette, diagram icon and context help metadata to NIPXI5421CatalogItem through
 * attributes alone. The empty class only carries them, and ICatalogMetadataAddendum's generic
 * argument names the catalog item being described.
 */
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SourceModel;
using NationalInstruments.DrateMex.SystemDesigner.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.DrateMex.SystemDesigner.SystemDiagram
{
    /// <summary>
    /// A weight of 0.13 is the lowest of the FGens weights set by the sibling DisplayInfo classes,
    /// and NIPXI5422 follows at 0.14. The help key "PXI-5421" shares its number with the PCI card's
    /// "PCI-5421", so only the prefix tells them apart.
    /// </summary>
    [AddMetadataToCatalog(typeof(NIPXI5421DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
        typeof(NIPXI5421DisplayInfo),
        "NIPXI5421",
        ParentCategory = typeof(DrateMexFGensPaletteCategory),
        SmallIconPath = @"pack://application:,,,/NationalInstruments.DrateMex.SystemDesigner;component/NineGridImages/Palette_GenericImage40x40.xml",
        PaletteIconPath = @"pack://application:,,,/NationalInstruments.DrateMex.SystemDesigner;component/NineGridImages/Palette_GenericImage40x40.xml",
        Weight = 0.13)]
    [WithDiagramIconsMetadata(
        PartsViewIconPath = @"pack://application:,,,/NationalInstruments.DrateMex.SystemDesigner;component/NineGridImages/PartsView_GenericImage32x32.xml",
        IconViewIconPath = @"pack://application:,,,/NationalInstruments.DrateMex.SystemDesigner;component/NineGridImages/IconView_GenericImage.xml",
        SearchIconPath = @"pack://application:,,,/NationalInstruments.DrateMex.SystemDesigner;component/NineGridImages/Palette_GenericImage40x40.xml")]
    [WithContextHelpMetadata("PXI-5421", "Model")]
    public class NIPXI5421DisplayInfo : ICatalogMetadataAddendum<NIPXI5421CatalogItem>
    {
    }
}
