/*
 * Supplies palette, diagram-icon and context-help metadata for the NIPXI5900CatalogItem entry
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
    /// Weight .08 is the highest of the nine PXI oscilloscope entries here, so this entry ranks
    /// last after those from 0.0 upward. Only the parts view uses the medium icon; the palette,
    /// search and icon views use the large one.
    /// </summary>
    [AddMetadataToCatalog(typeof(NIPXI5900DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIPXI5900DisplayInfo), "NI_PXI_5900", SmallIconPath = ScopeDeviceLibrary.ScopeModuleSmallIconResourcePath
                    , PaletteIconPath = ScopeDeviceLibrary.ScopeModuleLargeIconResourcePath
                    , ParentCategory = typeof(PxiOscilloscopesPaletteCategory), Weight = .08)]
    [WithDiagramIconsMetadata(
                    SearchIconPath = ScopeDeviceLibrary.ScopeModuleLargeIconResourcePath,
                    PartsViewIconPath = ScopeDeviceLibrary.ScopeModuleMediumIconResourcePath,
                    IconViewIconPath = ScopeDeviceLibrary.ScopeModuleLargeIconResourcePath)]
    [WithContextHelpMetadata("PXI-5900", "Model")] 
    public class NIPXI5900DisplayInfo : ICatalogMetadataAddendum<NIPXI5900CatalogItem>
    {
    }
}
