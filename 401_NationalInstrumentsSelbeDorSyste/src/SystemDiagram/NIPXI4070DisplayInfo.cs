/*
 * Supplies the palette, icon and context help metadata for NIPXI4070CatalogItem through its
 * attributes. The PXI 4070 model appears in the DMMs palette category with the same generic images
 * as every other DMM entry.
 */
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SelbeDor.SystemDesigner.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.SelbeDor.SystemDesigner.SystemDiagram
{
    /// <summary>
    /// Weight 0.05 follows PCI-4070 at 0.04 and precedes PXI-4071 at 0.06, so a new model inserted
    /// here needs a weight between these values. The help key "PXI-4070" is registered under the
    /// "Model" topic kind.
    /// </summary>
    [AddMetadataToCatalog(typeof(NIPXI4070DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIPXI4070DisplayInfo), "NIPXI4070", Weight = 0.05, PaletteIconPath = "pack://application:,,,/NationalInstruments.SelbeDorSystemDesigner;component/NineGridImages/Palette_GenericImage40x40.xml", ParentCategory = typeof(SelbeDorDMMsPaletteCategory), SmallIconPath = "pack://application:,,,/NationalInstruments.SelbeDorSystemDesigner;component/NineGridImages/Palette_GenericImage40x40.xml")]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.SelbeDorSystemDesigner;component/NineGridImages/Palette_GenericImage40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.SelbeDor.SystemDesigner;component/NineGridImages/PartsView_GenericImage32x32.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.SelbeDor.SystemDesigner;component/NineGridImages/IconView_GenericImage.xml")]
    [WithContextHelpMetadata("PXI-4070", "Model")]
    public class NIPXI4070DisplayInfo : ICatalogMetadataAddendum<NIPXI4070CatalogItem>
    {
    }
}
