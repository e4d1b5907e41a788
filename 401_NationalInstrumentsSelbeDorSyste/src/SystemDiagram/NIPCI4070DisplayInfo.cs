/*
 * Declares, only through attributes on an empty class, how NIPCI4070CatalogItem appears in the
 * palette, on the diagram and in context help, under the same SelbeDorDMMsPaletteCategory parent
 * as the other DMM models.
 */
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SelbeDor.SystemDesigner.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.SelbeDor.SystemDesigner.SystemDiagram
{
    /// <summary>
    /// Weight 0.04 comes right after the four 4065 entries, which use 0.0 to 0.03, and right before
    /// PXI-4070 at 0.05. The palette, small and search icons all point at the generic 40x40 image,
    /// and the parts view points at the 32x32 one.
    /// </summary>
    [AddMetadataToCatalog(typeof(NIPCI4070DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIPCI4070DisplayInfo), "NIPCI4070", Weight = 0.04, PaletteIconPath = "pack://application:,,,/NationalInstruments.SelbeDorSystemDesigner;component/NineGridImages/Palette_GenericImage40x40.xml", ParentCategory = typeof(SelbeDorDMMsPaletteCategory), SmallIconPath = "pack://application:,,,/NationalInstruments.SelbeDorSystemDesigner;component/NineGridImages/Palette_GenericImage40x40.xml")]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.SelbeDorSystemDesigner;component/NineGridImages/Palette_GenericImage40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.SelbeDor.SystemDesigner;component/NineGridImages/PartsView_GenericImage32x32.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.SelbeDor.SystemDesigner;component/NineGridImages/IconView_GenericImage.xml")]
    [WithContextHelpMetadata("PCI-4070", "Model")]
    public class NIPCI4070DisplayInfo : ICatalogMetadataAddendum<NIPCI4070CatalogItem>
    {
    }
}
