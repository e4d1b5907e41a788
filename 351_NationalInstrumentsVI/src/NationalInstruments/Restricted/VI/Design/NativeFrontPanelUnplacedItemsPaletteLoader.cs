using System.ComponentModel.Composition;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.Design;

namespace NationalInstruments.Restricted.VI.Design
{
    /// <summary>
    /// Loads and registers the Unplaced Items Palette category for the front panel.
    /// </summary>
    [ExportPaletteLoader("Panel")]
    [PartMetadata("ExportIdentifier", "ProductLevel:Base")]
    [PartMetadata("RootContainer", "")]
    [PartCreationPolicy(CreationPolicy.Shared)]
    class NativeFrontPanelUnplacedItemsPaletteLoader : FrontPanelUnplacedItemsPaletteLoader
    {
    }
}
