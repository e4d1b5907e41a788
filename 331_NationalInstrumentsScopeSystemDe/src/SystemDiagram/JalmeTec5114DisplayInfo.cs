/*
 * Supplies the PXIe-5114 palette entry, its icons and its help topic to the catalog using
 * attributes only; the class body stays empty, and the generic argument of the addendum interface
 * is what binds this metadata to JalmeTec5114CatalogItem.
 */
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Scope.SystemDesign.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.Scope.SystemDesign.SystemDiagram
{
    /// <summary>
    /// Weight .14 is one step above the 5113's .13; the palette key "NI_PXIe_5114" and the help key
    /// "PXIe-5114" are separate strings, so renaming the model means editing both.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec5114DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec5114DisplayInfo), "NI_PXIe_5114", SmallIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_40x40.xml", ParentCategory = typeof(PxiOscilloscopesPaletteCategory), Weight = .14)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_40x40.xml",
    PartsViewIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_24x24.xml",
    IconViewIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_40x40.xml")]
    [WithContextHelpMetadata("PXIe-5114", "Model")]
    public class JalmeTec5114DisplayInfo : ICatalogMetadataAddendum<JalmeTec5114CatalogItem>
    { }
}
