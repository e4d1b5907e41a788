/*
 * Supplies palette, diagram-icon and context-help metadata for the NIPXI5114CatalogItem entry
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
    /// Weight .01 ranks this entry second of the nine PXI oscilloscope entries here, which run from
    /// 0.0 to .08. Only the parts view uses the medium icon; the palette, search and icon views use
    /// the large one.
    /// </summary>
    [AddMetadataToCatalog(typeof(NIPXI5114DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIPXI5114DisplayInfo), "NI_PXI_5114", SmallIconPath = ScopeDeviceLibrary.ScopeModuleSmallIconResourcePath
                    , PaletteIconPath = ScopeDeviceLibrary.ScopeModuleLargeIconResourcePath
                    , ParentCategory = typeof(PxiOscilloscopesPaletteCategory), Weight = .01)]
    [WithDiagramIconsMetadata(
                    SearchIconPath = ScopeDeviceLibrary.ScopeModuleLargeIconResourcePath,
                    PartsViewIconPath = ScopeDeviceLibrary.ScopeModuleMediumIconResourcePath,
                    IconViewIconPath = ScopeDeviceLibrary.ScopeModuleLargeIconResourcePath)]
    [WithContextHelpMetadata("PXI-5114", "Model")] 
    public class NIPXI5114DisplayInfo : ICatalogMetadataAddendum<NIPXI5114CatalogItem>
    {
    }
}
