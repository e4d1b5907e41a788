/*
 * Declares the PXI-5922 palette entry for NIPXI5922CatalogItem, using attributes on an empty
 * class, with the same icon set and parent category as the PXIe modules.
 */
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Scope.SystemDesign.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.Scope.SystemDesign.SystemDiagram
{
    /// <summary>
    /// Its keys drop the "e" used by the PXIe modules: "NI_PXI_5922" for the palette and "PXI-5922"
    /// for help. Its weight of .09 is the lowest in this set, one step below the PXIe-5105's .10.
    /// </summary>
    [AddMetadataToCatalog(typeof(NIPXI5922DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIPXI5922DisplayInfo), "NI_PXI_5922", SmallIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_40x40.xml", ParentCategory = typeof(PxiOscilloscopesPaletteCategory), Weight = .09)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_40x40.xml",
    PartsViewIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_24x24.xml",
    IconViewIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_40x40.xml")]
    [WithContextHelpMetadata("PXI-5922", "Model")]
    public class NIPXI5922DisplayInfo : ICatalogMetadataAddendum<NIPXI5922CatalogItem>
    { }
}
