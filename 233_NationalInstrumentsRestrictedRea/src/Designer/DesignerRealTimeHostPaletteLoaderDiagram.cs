using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using System.ComponentModel.Composition;

namespace NationalInstruments.Restricted.RealTime.Designer
{
    /// <summary>
    /// Loads Palette Entry for LabVIEW Real-Time Host Target in LabVIEW development only environments
    /// </summary>
    [ExportPaletteLoader("Diagram")]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [BindsToKeyword("NativeTarget")]
    [PartMetadata("ExportIdentifier", "ProductLevel:Base")]
    internal class DesignerRealTimeHostPaletteLoaderDiagram : ResourcePaletteLoader
    {
        /// <inheritdoc/>
        protected override string ResourcePath => "NationalInstruments.Restricted.RealTime.Resources.RealTimeDiagramPalette.xml";
    }
}
