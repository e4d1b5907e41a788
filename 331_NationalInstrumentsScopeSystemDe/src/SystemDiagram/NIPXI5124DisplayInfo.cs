/*
 * Supplies palette, diagram-icon and context-help metadata for the NIPXI5124CatalogItem entry
 * through attributes alone. The class body is empty, and it is tied to that catalog item only by
 * the generic argument of ICatalogMetadataAddendum.
 */
using System.ComponentModel.Composition;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Scope.SystemDesign.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;


namespace NationalInstruments.Scope.SystemDesign.SystemDiagram
{
    /// <summary>
    /// Weight .03 ranks this entry fourth of the nine PXI oscilloscope entries here, which run from
    /// 0.0 to .08. Only the parts view uses the medium icon; the palette, search and icon views use
    /// the large one.
    /// </summary>
    [AddMetadataToCatalog(typeof(NIPXI5124DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIPXI5124DisplayInfo), "NI_PXI_5124", SmallIconPath = ScopeDeviceLibrary.ScopeModuleSmallIconResourcePath
                    , PaletteIconPath = ScopeDeviceLibrary.ScopeModuleLargeIconResourcePath
                    , ParentCategory = typeof(PxiOscilloscopesPaletteCategory), Weight = .03)]
    [WithDiagramIconsMetadata(
                    SearchIconPath = ScopeDeviceLibrary.ScopeModuleLargeIconResourcePath,
                    PartsViewIconPath = ScopeDeviceLibrary.ScopeModuleMediumIconResourcePath,
                    IconViewIconPath = ScopeDeviceLibrary.ScopeModuleLargeIconResourcePath)]
    [WithContextHelpMetadata("PXI-5124", "Model")] 
    public class NIPXI5124DisplayInfo : ICatalogMetadataAddendum<NIPXI5124CatalogItem>
    {
    }
}
