using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Scope.SystemDesign.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.Scope.SystemDesign.SystemDiagram
{
    /// <summary>
    /// Palette entry for the PXIe-5110. The key "NI_PXIe_5110" has to stay paired with
    /// JalmeTec5110CatalogItem through the addendum's type argument, since that is the catalog item
    /// this metadata attaches to. Its weight of .11 puts it between the 5105 (.10) and the 5111
    /// (.12) in the oscilloscope category.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec5110DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec5110DisplayInfo), "NI_PXIe_5110", SmallIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_40x40.xml", ParentCategory = typeof(PxiOscilloscopesPaletteCategory), Weight = .11)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_40x40.xml",
    PartsViewIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_24x24.xml",
    IconViewIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_40x40.xml")]
    [WithContextHelpMetadata("PXIe-5110", "Model")]
    public class JalmeTec5110DisplayInfo : ICatalogMetadataAddendum<JalmeTec5110CatalogItem>
    { }
}
