/*
 * Registers the PXIe-5170 under two palette entries, four-channel and eight-channel, each an empty
 * class binding attributes to its own catalog item. The two keep distinct palette keys,
 * "NI_PXIe_5170_4CH" and "NI_PXIe_5170_8CH", while sharing the "PXIe-5170" help topic and the
 * common scope-module icons. Weights .22 and .23 keep the four-channel entry first.
 */
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Scope.SystemDesign.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.Scope.SystemDesign.SystemDiagram
{
    /// <summary>
    /// The class name appears in AddMetadataToCatalog and in WithPaletteDisplayInfoMetadata, and
    /// the catalog item appears in the addendum's type argument. The eight-channel class below
    /// repeats that pattern. Adding a variant means copying the block and changing the class, the
    /// catalog item, the palette key and the weight, with weights kept in .01 steps up to the
    /// 5171's .24.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec51704CHDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec51704CHDisplayInfo), "NI_PXIe_5170_4CH", SmallIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_40x40.xml", ParentCategory = typeof(PxiOscilloscopesPaletteCategory), Weight = .22)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_40x40.xml",
    PartsViewIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_24x24.xml",
    IconViewIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_40x40.xml")]
    [WithContextHelpMetadata("PXIe-5170", "Model")]
    public class JalmeTec51704CHDisplayInfo : ICatalogMetadataAddendum<JalmeTec51704CHCatalogItem>
    { }

    ////////////////////////////////////////////////////////////////////////////////////////////////////

    [AddMetadataToCatalog(typeof(JalmeTec51708CHDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec51708CHDisplayInfo), "NI_PXIe_5170_8CH", SmallIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_40x40.xml", ParentCategory = typeof(PxiOscilloscopesPaletteCategory), Weight = .23)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_40x40.xml",
    PartsViewIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_24x24.xml",
    IconViewIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_40x40.xml")]
    [WithContextHelpMetadata("PXIe-5170", "Model")]
    public class JalmeTec51708CHDisplayInfo : ICatalogMetadataAddendum<JalmeTec51708CHCatalogItem>
    { }
}
