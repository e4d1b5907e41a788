/*
 * Registers a shared loader for the Diagram palette, which reads its definition from an embedded
 * resource. It binds to native targets and is excluded when the Fpga or RealTime keyword applies.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.ExternalCode.Design
{
    [ExportPaletteLoader("Diagram")]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [BindsToKeyword("NativeTarget")]
    [ExcludedIfKeyword("Fpga")]
    [ExcludedIfKeyword("RealTime")]
    [PartMetadata("ExportIdentifier", "ProductLevel:Base")]
    [PartMetadata("RootContainer", "")]
    internal class DotNetDiagramPaletteLoader : ResourcePaletteLoader
    {
        /// <summary>
        /// Fully qualified manifest resource name; it must exactly match the embedded resource's
        /// name.
        /// </summary>
        protected override string ResourcePath
        {
            get
            {
                return "NationalInstruments.ExternalCode.DotNetInterface.Resources.DiagramPalette.xml";
            }
        }
    }
}
