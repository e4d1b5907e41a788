using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SelbeDor.SystemDesigner.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.SelbeDor.SystemDesigner.SystemDiagram
{
    /// <summary>
    /// This attaches display metadata to JalmeTec4080CatalogItem. Weight 0.08 starts the PXIe models
    /// after all PXI ones. The palette label key "JalmeTec4080" has a matching LocalizedStrings
    /// property. "PXIe-4080" is its context help topic key, looked up as "Model".
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec4080DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec4080DisplayInfo), "JalmeTec4080", Weight = 0.08, PaletteIconPath = "pack://application:,,,/NationalInstruments.SelbeDorSystemDesigner;component/NineGridImages/Palette_GenericImage40x40.xml", ParentCategory = typeof(SelbeDorDMMsPaletteCategory), SmallIconPath = "pack://application:,,,/NationalInstruments.SelbeDorSystemDesigner;component/NineGridImages/Palette_GenericImage40x40.xml")]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.SelbeDorSystemDesigner;component/NineGridImages/Palette_GenericImage40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.SelbeDor.SystemDesigner;component/NineGridImages/PartsView_GenericImage32x32.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.SelbeDor.SystemDesigner;component/NineGridImages/IconView_GenericImage.xml")]
    [WithContextHelpMetadata("PXIe-4080", "Model")]
    public class JalmeTec4080DisplayInfo : ICatalogMetadataAddendum<JalmeTec4080CatalogItem>
    {
    }
}
