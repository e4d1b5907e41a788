using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SelbeDor.SystemDesigner.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.SelbeDor.SystemDesigner.SystemDiagram
{
    /// <summary>
    /// This attaches display metadata to NIPXI4065CatalogItem. Weight 0.02 orders it after the PCI
    /// and PCIe 4065 entries. The "DMMs" label and parent category come from
    /// SelbeDorDMMsPaletteCategory. "PXI-4065" is its context help topic key.
    /// </summary>
    [AddMetadataToCatalog(typeof(NIPXI4065DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIPXI4065DisplayInfo), "NIPXI4065", Weight = 0.02, PaletteIconPath = "pack://application:,,,/NationalInstruments.SelbeDorSystemDesigner;component/NineGridImages/Palette_GenericImage40x40.xml", ParentCategory = typeof(SelbeDorDMMsPaletteCategory), SmallIconPath = "pack://application:,,,/NationalInstruments.SelbeDorSystemDesigner;component/NineGridImages/Palette_GenericImage40x40.xml")]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.SelbeDorSystemDesigner;component/NineGridImages/Palette_GenericImage40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.SelbeDor.SystemDesigner;component/NineGridImages/PartsView_GenericImage32x32.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.SelbeDor.SystemDesigner;component/NineGridImages/IconView_GenericImage.xml")]
    [WithContextHelpMetadata("PXI-4065", "Model")]
    public class NIPXI4065DisplayInfo : ICatalogMetadataAddendum<NIPXI4065CatalogItem>
    {
    }
}
