/*
 * Attaches palette, icon and "PXIe-5171" help metadata to JalmeTec5171CatalogItem with attributes
 * on an empty addendum class; no code runs here, so any change to the entry is an attribute edit.
 */
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Scope.SystemDesign.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.Scope.SystemDesign.SystemDiagram
{
    /// <summary>
    /// Weight .24 is the highest in this set of scope entries and comes after the 5170
    /// eight-channel entry at .23; the palette key "NI_PXIe_5171" and the help key "PXIe-5171"
    /// follow the same naming as the other PXIe modules.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec5171DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec5171DisplayInfo), "NI_PXIe_5171", SmallIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_40x40.xml", ParentCategory = typeof(PxiOscilloscopesPaletteCategory), Weight = .24)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_40x40.xml",
    PartsViewIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_24x24.xml",
    IconViewIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_40x40.xml")]
    [WithContextHelpMetadata("PXIe-5171", "Model")]
    public class JalmeTec5171DisplayInfo : ICatalogMetadataAddendum<JalmeTec5171CatalogItem>
    { }
}
