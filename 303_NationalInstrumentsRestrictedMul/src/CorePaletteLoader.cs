using System.ComponentModel.Composition;
using NationalInstruments.Restricted.MultirateDiagram.Editor.Palette;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.MultirateDiagram.Nodes.Memory
{
    /// <summary>
    /// Memory palette to append nodes to the DspDiagram Core Palette.
    /// </summary>
    [ExportPaletteLoader("DspDiagram")]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [PartMetadata("ExportIdentifier", "ProductLevel:Base")]
    public class CorePaletteLoader : GenericPaletteLoader
    {
        /// <summary>
        /// Create a new core palette loader (MEF) for DspDiagram Memory core palette
        /// </summary>
        public CorePaletteLoader()
            : base("NationalInstruments.Restricted.MultirateDiagram.Nodes.Memory.CorePalette.xml")
        {
        }
   }
}
