/*
 * Supplies palette, diagram-icon and context-help metadata for the NIPXI5154CatalogItem entry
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
    /// Weight .07 ranks this entry eighth of the nine PXI oscilloscope entries here, which run from
    /// 0.0 to .08. Only the parts view uses the medium icon; the palette, search and icon views use
    /// the large one.
    /// </summary>
    [AddMetadataToCatalog(typeof(NIPXI5154DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIPXI5154DisplayInfo), "NI_PXI_5154", SmallIconPath = ScopeDeviceLibrary.ScopeModuleSmallIconResourcePath
                    , PaletteIconPath = ScopeDeviceLibrary.ScopeModuleLargeIconResourcePath
                    , ParentCategory = typeof(PxiOscilloscopesPaletteCategory), Weight = .07)]
    [WithDiagramIconsMetadata(
                    SearchIconPath = ScopeDeviceLibrary.ScopeModuleLargeIconResourcePath,
                    PartsViewIconPath = ScopeDeviceLibrary.ScopeModuleMediumIconResourcePath,
                    IconViewIconPath = ScopeDeviceLibrary.ScopeModuleLargeIconResourcePath)]
    [WithContextHelpMetadata("PXI-5154", "Model")] 
    public class NIPXI5154DisplayInfo : ICatalogMetadataAddendum<NIPXI5154CatalogItem>
    {
    }
}
