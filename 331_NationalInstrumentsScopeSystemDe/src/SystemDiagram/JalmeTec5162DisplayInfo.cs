/*
 * Registers three palette entries: the PXIe-5162 in two-channel and four-channel forms, and the
 * PXIe-5163, each as an empty class whose attributes carry the catalog metadata for its own
 * catalog item. The two 5162 variants get distinct palette keys, "NI_PXIe_5162_2CH" and
 * "NI_PXIe_5162_4CH", and distinct catalog items, but the same "PXIe-5162" help topic, so both
 * lead to identical help. All three reuse the icon resources of the other scope modules. Their
 * weights run .18, .19 and .20, continuing the sequence from the 5160 four-channel entry at .17 up
 * to the 5164 at .21.
 */
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Scope.SystemDesign.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.Scope.SystemDesign.SystemDiagram
{
    /// <summary>
    /// Each of the three classes repeats the same four attributes. The typeof in
    /// AddMetadataToCatalog and in WithPaletteDisplayInfoMetadata must name the class it sits on,
    /// and the ICatalogMetadataAddendum type argument must name the matching catalog item. A class
    /// copied from a neighbour for a new channel count therefore needs all three changed together,
    /// along with the palette key and the weight. Weight .18 keeps the two-channel variant ahead of
    /// the four-channel one at .19.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec51622CHDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec51622CHDisplayInfo), "NI_PXIe_5162_2CH", SmallIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_40x40.xml", ParentCategory = typeof(PxiOscilloscopesPaletteCategory), Weight = .18)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_40x40.xml",
    PartsViewIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_24x24.xml",
    IconViewIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_40x40.xml")]
    [WithContextHelpMetadata("PXIe-5162", "Model")]
    public class JalmeTec51622CHDisplayInfo : ICatalogMetadataAddendum<JalmeTec51622CHCatalogItem>
    { }

    ////////////////////////////////////////////////////////////////////////////////////////////////////

    [AddMetadataToCatalog(typeof(JalmeTec51624CHDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec51624CHDisplayInfo), "NI_PXIe_5162_4CH", SmallIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_40x40.xml", ParentCategory = typeof(PxiOscilloscopesPaletteCategory), Weight = .19)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_40x40.xml",
    PartsViewIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_24x24.xml",
    IconViewIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_40x40.xml")]
    [WithContextHelpMetadata("PXIe-5162", "Model")]
    public class JalmeTec51624CHDisplayInfo : ICatalogMetadataAddendum<JalmeTec51624CHCatalogItem>
    { }

    ////////////////////////////////////////////////////////////////////////////////////////////////////

    [AddMetadataToCatalog(typeof(JalmeTec5163DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec5163DisplayInfo), "NI_PXIe_5163", SmallIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_40x40.xml", ParentCategory = typeof(PxiOscilloscopesPaletteCategory), Weight = .20)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_40x40.xml",
    PartsViewIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_24x24.xml",
    IconViewIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_40x40.xml")]
    [WithContextHelpMetadata("PXIe-5163", "Model")]
    public class JalmeTec5163DisplayInfo : ICatalogMetadataAddendum<JalmeTec5163CatalogItem>
    { }
}
