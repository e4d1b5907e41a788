/*
 * Binds display metadata to NIPCIe4065CatalogItem through the generic argument of
 * ICatalogMetadataAddendum. The attributes supply the palette label key, sort weight, icons,
 * parent category and help key, and the empty class only carries them.
 */
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SelbeDor.SystemDesigner.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.SelbeDor.SystemDesigner.SystemDiagram
{
    /// <summary>
    /// Weight 0.01 sits between PCI-4065 at 0.0 and PXI-4065 at 0.02. The palette key "NIPCIe4065"
    /// is the same string the catalog item passes to CreateRoot and uses for its XName, so change
    /// all three together.
    /// </summary>
    [AddMetadataToCatalog(typeof(NIPCIe4065DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIPCIe4065DisplayInfo), "NIPCIe4065", Weight = 0.01, PaletteIconPath = "pack://application:,,,/NationalInstruments.SelbeDorSystemDesigner;component/NineGridImages/Palette_GenericImage40x40.xml", ParentCategory = typeof(SelbeDorDMMsPaletteCategory), SmallIconPath = "pack://application:,,,/NationalInstruments.SelbeDorSystemDesigner;component/NineGridImages/Palette_GenericImage40x40.xml")]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.SelbeDorSystemDesigner;component/NineGridImages/Palette_GenericImage40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.SelbeDor.SystemDesigner;component/NineGridImages/PartsView_GenericImage32x32.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.SelbeDor.SystemDesigner;component/NineGridImages/IconView_GenericImage.xml")]
    [WithContextHelpMetadata("PCIe-4065", "Model")]
    public class NIPCIe4065DisplayInfo : ICatalogMetadataAddendum<NIPCIe4065CatalogItem>
    {
    }
}
