using NationalInstruments.Restricted.VI.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Loads and registers the unplaced items palette category of a front panel: the panel's controls that are not placed
    /// yet. Written new (declared in no part): the base of the native and the web front panels' loaders, the counterpart
    /// of the block diagram's loader, which makes the block diagram's category the same way.
    /// </summary>
    public abstract class FrontPanelUnplacedItemsPaletteLoader : UnplacedItemsPaletteLoader
    {
        /// <inheritdoc/>
        protected override UnplacedItemsPaletteCategory CreateUnplacedItemsPaletteCategory(Envoy envoyForPalette)
        {
            return new FrontPanelUnplacedItemsPaletteCategory(envoyForPalette.Host, envoyForPalette);
        }
    }
}
