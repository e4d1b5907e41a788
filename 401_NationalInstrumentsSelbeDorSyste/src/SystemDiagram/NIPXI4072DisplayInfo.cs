/*
 * Gives NIPXI4072CatalogItem its palette label key, weight, icons, DMMs parent category and
 * context help key, all as attribute arguments on an otherwise empty class typed to that catalog
 * item.
 */
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SelbeDor.SystemDesigner.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.SelbeDor.SystemDesigner.SystemDiagram
{
    /// <summary>
    /// Weight 0.07 is the last of the PXI entries shown, just below JalmeTec4080 at 0.08. The
    /// palette key "NIPXI4072" differs in form from the help key "PXI-4072", so the two must be
    /// edited separately.
    /// </summary>
    [AddMetadataToCatalog(typeof(NIPXI4072DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIPXI4072DisplayInfo), "NIPXI4072", Weight = 0.07, PaletteIconPath = "pack://application:,,,/NationalInstruments.SelbeDorSystemDesigner;component/NineGridImages/Palette_GenericImage40x40.xml", ParentCategory = typeof(SelbeDorDMMsPaletteCategory), SmallIconPath = "pack://application:,,,/NationalInstruments.SelbeDorSystemDesigner;component/NineGridImages/Palette_GenericImage40x40.xml")]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.SelbeDorSystemDesigner;component/NineGridImages/Palette_GenericImage40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.SelbeDor.SystemDesigner;component/NineGridImages/PartsView_GenericImage32x32.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.SelbeDor.SystemDesigner;component/NineGridImages/IconView_GenericImage.xml")]
    [WithContextHelpMetadata("PXI-4072", "Model")]
    public class NIPXI4072DisplayInfo : ICatalogMetadataAddendum<NIPXI4072CatalogItem>
    {
    }
}
