/*
 * Adds display metadata to NIPXI4071CatalogItem without any code, only through catalog attributes
 * that name this class and its parent palette category. The metadata gives the entry a palette
 * label, icons and a help key.
 */
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SelbeDor.SystemDesigner.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.SelbeDor.SystemDesigner.SystemDiagram
{
    /// <summary>
    /// Weight 0.06 places this entry between PXI-4070 at 0.05 and PXI-4072 at 0.07. The icon view
    /// uses the IconView_GenericImage XML and the parts view uses the 32x32 XML, the same files
    /// that NineGridImages exposes by name.
    /// </summary>
    [AddMetadataToCatalog(typeof(NIPXI4071DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIPXI4071DisplayInfo), "NIPXI4071", Weight = 0.06, PaletteIconPath = "pack://application:,,,/NationalInstruments.SelbeDorSystemDesigner;component/NineGridImages/Palette_GenericImage40x40.xml", ParentCategory = typeof(SelbeDorDMMsPaletteCategory), SmallIconPath = "pack://application:,,,/NationalInstruments.SelbeDorSystemDesigner;component/NineGridImages/Palette_GenericImage40x40.xml")]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.SelbeDorSystemDesigner;component/NineGridImages/Palette_GenericImage40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.SelbeDor.SystemDesigner;component/NineGridImages/PartsView_GenericImage32x32.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.SelbeDor.SystemDesigner;component/NineGridImages/IconView_GenericImage.xml")]
    [WithContextHelpMetadata("PXI-4071", "Model")]
    public class NIPXI4071DisplayInfo : ICatalogMetadataAddendum<NIPXI4071CatalogItem>
    {
    }
}
