/*
 * Declares the PXIe-5122 catalog addendum, pairing JalmeTec5122CatalogItem with the palette key
 * "NI_PXIe_5122", the common scope-module icon set and the "PXIe-5122" help topic under
 * PxiOscilloscopesPaletteCategory.
 */
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Scope.SystemDesign.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.Scope.SystemDesign.SystemDiagram
{
    /// <summary>
    /// Weight .15 follows the 5114's .14 and precedes the 5160 two-channel entry's .16; every icon
    /// path is a WPF pack URI into the NationalInstruments.Scope.SystemDesign.Plugin assembly's
    /// resources, and every scope entry here uses the same paths, so moving those resource files
    /// affects all of them at once.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec5122DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec5122DisplayInfo), "NI_PXIe_5122", SmallIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_40x40.xml", ParentCategory = typeof(PxiOscilloscopesPaletteCategory), Weight = .15)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_40x40.xml",
    PartsViewIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_24x24.xml",
    IconViewIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_40x40.xml")]
    [WithContextHelpMetadata("PXIe-5122", "Model")]
    public class JalmeTec5122DisplayInfo : ICatalogMetadataAddendum<JalmeTec5122CatalogItem>
    { }
}
