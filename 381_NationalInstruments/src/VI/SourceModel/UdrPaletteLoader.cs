using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Palette loader populate function palettes with the UDR Native Target Node.
    /// </summary>
    [ExportPaletteLoader("Diagram")]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [BindsToKeyword("NativeTarget")]
    [PartMetadata("ExportIdentifier", "ProductLevel:Elemental")]
    public sealed class UdrPaletteLoader : ResourcePaletteLoader
    {
        /// <summary>
        /// Manifest resource name; it must match the embedded palette XML exactly, or the palette
        /// will not load.
        /// </summary>
        private const string DiagramPaletteLocation = "NationalInstruments.LabVIEW.VI.UserDefinedRefnums.PluginNodes.Resources.DiagramPalette.xml";

        /// <summary>
        /// The ResourcePath property
        /// </summary>
        protected override string ResourcePath => DiagramPaletteLocation;
    }
}
