/*
 * Registers palette, diagram-icon and context-help metadata for the PXIe-5111 catalog item through
 * attributes on an empty class, so everything the entry shows comes from attribute arguments
 * rather than code.
 */
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Scope.SystemDesign.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.Scope.SystemDesign.SystemDiagram
{
    /// <summary>
    /// The typeof argument in both the catalog and palette attributes must name this class, and the
    /// addendum's type argument picks the catalog item it decorates; Weight .12 falls between the
    /// 5110's .11 and the 5113's .13.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec5111DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec5111DisplayInfo), "NI_PXIe_5111", SmallIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_40x40.xml", ParentCategory = typeof(PxiOscilloscopesPaletteCategory), Weight = .12)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_40x40.xml",
    PartsViewIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_24x24.xml",
    IconViewIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_40x40.xml")]
    [WithContextHelpMetadata("PXIe-5111", "Model")]
    public class JalmeTec5111DisplayInfo : ICatalogMetadataAddendum<JalmeTec5111CatalogItem>
    { }
}
