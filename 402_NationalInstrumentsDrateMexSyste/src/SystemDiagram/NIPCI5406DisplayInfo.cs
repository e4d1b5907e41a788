/*
 * Attaches palette, diagram icon and context help metadata to NIPCI5406CatalogItem through
 * attributes alone. The empty class exists only to carry them, and the generic argument of
 * ICatalogMetadataAddendum names the catalog item the metadata is for.
 */
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SourceModel;
using NationalInstruments.DrateMex.SystemDesigner.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.DrateMex.SystemDesigner.SystemDiagram
{
    /// <summary>
    /// A weight of 0.17 places this card between NIPCI5402 (0.16) and NIPCI5412 (0.18) within
    /// DrateMexFGensPaletteCategory. The parts view and icon view paths use their own generic
    /// images, while the other three icons share the 40x40 palette image. Help resolves through
    /// "PCI-5406" under "Model".
    /// </summary>
    [AddMetadataToCatalog(typeof(NIPCI5406DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
        typeof(NIPCI5406DisplayInfo),
        "NIPCI5406",
        ParentCategory = typeof(DrateMexFGensPaletteCategory),
        SmallIconPath = @"pack://application:,,,/NationalInstruments.DrateMex.SystemDesigner;component/NineGridImages/Palette_GenericImage40x40.xml",
        PaletteIconPath = @"pack://application:,,,/NationalInstruments.DrateMex.SystemDesigner;component/NineGridImages/Palette_GenericImage40x40.xml",
        Weight = 0.17)]
    [WithDiagramIconsMetadata(
        PartsViewIconPath = @"pack://application:,,,/NationalInstruments.DrateMex.SystemDesigner;component/NineGridImages/PartsView_GenericImage32x32.xml",
        IconViewIconPath = @"pack://application:,,,/NationalInstruments.DrateMex.SystemDesigner;component/NineGridImages/IconView_GenericImage.xml",
        SearchIconPath = @"pack://application:,,,/NationalInstruments.DrateMex.SystemDesigner;component/NineGridImages/Palette_GenericImage40x40.xml")]
    [WithContextHelpMetadata("PCI-5406", "Model")]
    public class NIPCI5406DisplayInfo : ICatalogMetadataAddendum<NIPCI5406CatalogItem>
    {
    }
}
