using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SelbeDor.SystemDesigner.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.SelbeDor.SystemDesigner.SystemDiagram
{
    /// <summary>
    /// This attaches display metadata to JalmeTec4081CatalogItem. Weight 0.09 places it between
    /// PXIe-4080 and PXIe-4082. The palette label key "JalmeTec4081" matches a LocalizedStrings
    /// entry. "PXIe-4081" is its context help topic key, looked up as "Model".
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec4081DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec4081DisplayInfo), "JalmeTec4081", Weight = 0.09, PaletteIconPath = "pack://application:,,,/NationalInstruments.SelbeDorSystemDesigner;component/NineGridImages/Palette_GenericImage40x40.xml", ParentCategory = typeof(SelbeDorDMMsPaletteCategory), SmallIconPath = "pack://application:,,,/NationalInstruments.SelbeDorSystemDesigner;component/NineGridImages/Palette_GenericImage40x40.xml")]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.SelbeDorSystemDesigner;component/NineGridImages/Palette_GenericImage40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.SelbeDor.SystemDesigner;component/NineGridImages/PartsView_GenericImage32x32.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.SelbeDor.SystemDesigner;component/NineGridImages/IconView_GenericImage.xml")]
    [WithContextHelpMetadata("PXIe-4081", "Model")]
    public class JalmeTec4081DisplayInfo : ICatalogMetadataAddendum<JalmeTec4081CatalogItem>
    {
    }
}
