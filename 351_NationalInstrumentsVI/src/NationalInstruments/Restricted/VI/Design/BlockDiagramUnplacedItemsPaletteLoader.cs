/*
 * Exported as a shared part for the "Diagram" palette, this loader supplies the block-diagram
 * version of the unplaced-items category by overriding the base loader's factory method.
 */
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.Design;

namespace NationalInstruments.Restricted.VI.Design
{
    /// <summary>
    /// Loads and registers the Unplaced Items Palette category for the block diagram
    /// </summary>
    [ExportPaletteLoader("Diagram")]
    [PartMetadata("ExportIdentifier", "ProductLevel:Base")]
    [PartMetadata("RootContainer", "")]
    [PartCreationPolicy(CreationPolicy.Shared)]
    class BlockDiagramUnplacedItemsPaletteLoader : UnplacedItemsPaletteLoader
    {
        /// <inheritdoc/>
        protected override UnplacedItemsPaletteCategory CreateUnplacedItemsPaletteCategory(Envoy envoyForPalette)
        {
            // The category takes its composition host from the envoy itself, so it works within
            // the same host as the document it serves.
            return new BlockDiagramUnplacedItemsPaletteCategory(envoyForPalette.Host, envoyForPalette);
        }
    }
}
