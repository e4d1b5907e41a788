/*
 * Supplies the top-shelf palette category of discovered hardware for the system diagram palette.
 * It uses one DiscoveredHardwarePaletteHelper, built at import time from the discovery catalog,
 * metadata registry and discovery palette. Every envoy is accepted, and each request for the
 * category is forwarded to that helper. Dispose releases the helper and clears the field, so the
 * category must not be requested afterwards.
 */
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemManagement;
using System;
using System.ComponentModel.Composition;
using NationalInstruments.Core;

namespace NationalInstruments.SystemDiagram.Design;

/// <summary>
/// Exporting a TopShelfPaletteLoader adds a refresh button to the top two shelves that displays our discovered hardware
/// </summary>
[PartCreationPolicy(CreationPolicy.Shared)]
[ExportPaletteLoader("SystemDiagram")]
[ExcludedIfKeyword("Modes")]
[ExcludedIfKeyword("Replace")]
[PartMetadata("ExportIdentifier", "{4C55B88B-3E87-41B0-9FD5-5DDC8389D45F}")]
[PartMetadata("ExportIdentifier", "ProductLevel:Base")]
internal sealed class SystemDiagramUnplacedHardwareTopShelfPaletteLoader : TopShelfPaletteLoader, IDisposable
{
    private DiscoveredHardwarePaletteHelper? _discoverHardwareHelper;

    [ImportingConstructor]
    internal SystemDiagramUnplacedHardwareTopShelfPaletteLoader(
        IDiscoveryCatalog discoveryCatalog,
        ICurator curator,
        IMetadataRegistry metadataRegistry,
        IDiscoveryPalette discoveryPalette)
    {
        _discoverHardwareHelper = new DiscoveredHardwarePaletteHelper(discoveryCatalog, metadataRegistry, discoveryPalette);
    }

    /// <summary>
    /// Returning true offers this top shelf for every envoy, whatever its kind.
    /// </summary>
    protected override bool SupportsPaletteItem(Envoy envoyForPalette)
    {
        return true;
    }

    protected override PaletteElementCategory? CreateTopShelfPaletteCategory(Envoy envoyForPalette)
    {
        // After Dispose the field is null, and the null-forgiving access would then throw a
        // NullReferenceException.
        return _discoverHardwareHelper!.CreateDiscoveredHardwarePalette(envoyForPalette);
    }

    /// <summary>
    /// The DiscoveredHardwarePaletteHelper references the HardwareMatchingProcess which can cause memory leaks, so dispose it
    /// </summary>
    public void Dispose()
    {
        // The null-conditional call and the cleared field make a second Dispose call do nothing.
        _discoverHardwareHelper?.Dispose();
        _discoverHardwareHelper = null;
    }
}
