/*
 * Supplies palette, diagram-icon and context-help metadata for the NIPXI5105CatalogItem entry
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
    /// Weight 0.0 is the lowest of the PXI oscilloscope entries here, which step by .01 up to .08.
    /// Only the parts view uses the medium icon; the palette, search and icon views use the large
    /// one.
    /// </summary>
    [AddMetadataToCatalog(typeof(NIPXI5105DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIPXI5105DisplayInfo), "NI_PXI_5105", SmallIconPath = ScopeDeviceLibrary.ScopeModuleSmallIconResourcePath
                    , PaletteIconPath = ScopeDeviceLibrary.ScopeModuleLargeIconResourcePath
                    , ParentCategory = typeof(PxiOscilloscopesPaletteCategory), Weight = 0.0)]
    [WithDiagramIconsMetadata(
                    SearchIconPath = ScopeDeviceLibrary.ScopeModuleLargeIconResourcePath,
                    PartsViewIconPath = ScopeDeviceLibrary.ScopeModuleMediumIconResourcePath,
                    IconViewIconPath = ScopeDeviceLibrary.ScopeModuleLargeIconResourcePath)]
    [WithContextHelpMetadata("PXI-5105", "Model")]
    public class NIPXI5105DisplayInfo : ICatalogMetadataAddendum<NIPXI5105CatalogItem>
    {
    }
}
