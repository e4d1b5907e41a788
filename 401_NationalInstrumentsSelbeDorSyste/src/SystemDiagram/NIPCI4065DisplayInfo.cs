/*
 * Attaches palette, diagram icon and context help metadata to NIPCI4065CatalogItem. The class body
 * is empty and all behaviour comes from its attributes. AddMetadataToCatalog and
 * WithPaletteDisplayInfoMetadata both name this same class with typeof, so a rename must change
 * both.
 */
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SelbeDor.SystemDesigner.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.SelbeDor.SystemDesigner.SystemDiagram
{
    /// <summary>
    /// Weight 0.0 is the lowest among the DMM entries and equals the weight of the DMMs category
    /// itself. The palette key "NIPCI4065" and the help key "PCI-4065" are plain strings that the
    /// compiler does not check against anything.
    /// </summary>
    [AddMetadataToCatalog(typeof(NIPCI4065DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIPCI4065DisplayInfo), "NIPCI4065", Weight = 0.0, PaletteIconPath = "pack://application:,,,/NationalInstruments.SelbeDorSystemDesigner;component/NineGridImages/Palette_GenericImage40x40.xml", ParentCategory = typeof(SelbeDorDMMsPaletteCategory), SmallIconPath = "pack://application:,,,/NationalInstruments.SelbeDorSystemDesigner;component/NineGridImages/Palette_GenericImage40x40.xml")]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.SelbeDorSystemDesigner;component/NineGridImages/Palette_GenericImage40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.SelbeDor.SystemDesigner;component/NineGridImages/PartsView_GenericImage32x32.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.SelbeDor.SystemDesigner;component/NineGridImages/IconView_GenericImage.xml")]
    [WithContextHelpMetadata("PCI-4065", "Model")]
    public class NIPCI4065DisplayInfo : ICatalogMetadataAddendum<NIPCI4065CatalogItem>
    {
    }
}
