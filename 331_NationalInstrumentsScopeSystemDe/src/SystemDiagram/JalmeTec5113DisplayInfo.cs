/*
 * Attaches display metadata for the PXIe-5113 catalog item: palette key "NI_PXIe_5113", small and
 * palette icons, search, parts-view and icon-view icons, and the "PXIe-5113" context help topic,
 * all declared as attributes on a memberless class.
 */
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Scope.SystemDesign.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.Scope.SystemDesign.SystemDiagram
{
    /// <summary>
    /// Weight .13 sits after the 5111 entry's .12 and before the 5114's .14; the 24x24 parts-view
    /// icon is the only one that differs in size from the search and icon-view paths, which reuse
    /// the 40x40 resource.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec5113DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec5113DisplayInfo), "NI_PXIe_5113", SmallIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_40x40.xml", ParentCategory = typeof(PxiOscilloscopesPaletteCategory), Weight = .13)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_40x40.xml",
    PartsViewIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_24x24.xml",
    IconViewIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_40x40.xml")]
    [WithContextHelpMetadata("PXIe-5113", "Model")]
    public class JalmeTec5113DisplayInfo : ICatalogMetadataAddendum<JalmeTec5113CatalogItem>
    { }
}
