/*
 * Adds the PXIe-5164 palette entry, with the common scope-module icons and the "PXIe-5164" help
 * topic, to JalmeTec5164CatalogItem purely through attributes on a memberless addendum class.
 */
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Scope.SystemDesign.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.Scope.SystemDesign.SystemDiagram
{
    /// <summary>
    /// Weight .21 places it right after the PXIe-5163 entry at .20 and before the 5170 four-channel
    /// entry at .22; the ParentCategory typeof decides which palette category lists it, here the
    /// same PxiOscilloscopesPaletteCategory as every other scope module here.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec5164DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec5164DisplayInfo), "NI_PXIe_5164", SmallIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_40x40.xml", ParentCategory = typeof(PxiOscilloscopesPaletteCategory), Weight = .21)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_40x40.xml",
    PartsViewIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_24x24.xml",
    IconViewIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_40x40.xml")]
    [WithContextHelpMetadata("PXIe-5164", "Model")]
    public class JalmeTec5164DisplayInfo : ICatalogMetadataAddendum<JalmeTec5164CatalogItem>
    { }
}
