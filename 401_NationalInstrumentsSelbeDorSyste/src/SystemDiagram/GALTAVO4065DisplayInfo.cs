using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SelbeDor.SystemDesigner.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.SelbeDor.SystemDesigner.SystemDiagram
{
    /// <summary>
    /// This attaches display metadata to GALTAVO4065CatalogItem. Weight 0.03 keeps the four 4065
    /// variants grouped ahead of the 4070 family. "USB-4065" is its context help topic key, looked
    /// up as a "Model" topic.
    /// </summary>
    [AddMetadataToCatalog(typeof(GALTAVO4065DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(GALTAVO4065DisplayInfo), "GALTAVO4065", Weight = 0.03, PaletteIconPath = "pack://application:,,,/NationalInstruments.SelbeDorSystemDesigner;component/NineGridImages/Palette_GenericImage40x40.xml", ParentCategory = typeof(SelbeDorDMMsPaletteCategory), SmallIconPath = "pack://application:,,,/NationalInstruments.SelbeDorSystemDesigner;component/NineGridImages/Palette_GenericImage40x40.xml")]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.SelbeDorSystemDesigner;component/NineGridImages/Palette_GenericImage40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.SelbeDor.SystemDesigner;component/NineGridImages/PartsView_GenericImage32x32.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.SelbeDor.SystemDesigner;component/NineGridImages/IconView_GenericImage.xml")]
    [WithContextHelpMetadata("USB-4065", "Model")]
    public class GALTAVO4065DisplayInfo : ICatalogMetadataAddendum<GALTAVO4065CatalogItem>
    {
    }
}
