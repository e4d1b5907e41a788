using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SelbeDor.SystemDesigner.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.SelbeDor.SystemDesigner.SystemDiagram
{
    /// <summary>
    /// This attaches display metadata to JalmeTec4082CatalogItem. Weight 0.1 is the highest in the
    /// DMM sequence, so it sorts last of these models. The palette label key "JalmeTec4082" matches a
    /// LocalizedStrings entry. "PXIe-4082" is its help topic key.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec4082DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec4082DisplayInfo), "JalmeTec4082", Weight = 0.1, PaletteIconPath = "pack://application:,,,/NationalInstruments.SelbeDorSystemDesigner;component/NineGridImages/Palette_GenericImage40x40.xml", ParentCategory = typeof(SelbeDorDMMsPaletteCategory), SmallIconPath = "pack://application:,,,/NationalInstruments.SelbeDorSystemDesigner;component/NineGridImages/Palette_GenericImage40x40.xml")]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.SelbeDorSystemDesigner;component/NineGridImages/Palette_GenericImage40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.SelbeDor.SystemDesigner;component/NineGridImages/PartsView_GenericImage32x32.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.SelbeDor.SystemDesigner;component/NineGridImages/IconView_GenericImage.xml")]
    [WithContextHelpMetadata("PXIe-4082", "Model")]
    public class JalmeTec4082DisplayInfo : ICatalogMetadataAddendum<JalmeTec4082CatalogItem>
    {
    }
}
