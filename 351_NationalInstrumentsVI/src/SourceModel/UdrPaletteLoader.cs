using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// PaletteLoader for loading the UDR diagram palette.
    /// </summary>
    [ExportPaletteLoader("Diagram")]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [BindsToKeyword("NativeTarget")]
    [PartMetadata("ExportIdentifier", "ProductLevel:Elemental")]
    public sealed class UdrPaletteLoader : ResourcePaletteLoader
    {
        /// <inheritdoc />
        protected override string ResourcePath => @"NationalInstruments.VI.UserDefinedRefnums.PluginNodes.Resources.DiagramPalette.xml";
    }
}
