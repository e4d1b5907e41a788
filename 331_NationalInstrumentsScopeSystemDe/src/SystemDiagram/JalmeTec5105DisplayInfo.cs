using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Scope.SystemDesign.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;


namespace NationalInstruments.Scope.SystemDesign.SystemDiagram
{
    /// <summary>
    /// Add metadata to catalog.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec5105DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec5105DisplayInfo), "NI_PXIe_5105", SmallIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_40x40.xml", ParentCategory = typeof(PxiOscilloscopesPaletteCategory), Weight = .10)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_40x40.xml",
    PartsViewIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_24x24.xml",
    IconViewIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_40x40.xml")]
    [WithContextHelpMetadata("PXIe-5105", "Model")]
    public class JalmeTec5105DisplayInfo : ICatalogMetadataAddendum<JalmeTec5105CatalogItem>
    { }
}
