using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Controls palette loader for common Panel controls.
    /// </summary>
    [ExportPaletteLoader("Panel")]
    [BindsToKeyword("NativeTarget"), BindsToKeyword("Hls"), BindsToKeyword("Fpga"), BindsToKeyword("VireoBrowserTarget")]
    [PartMetadata("ExportIdentifier", "ProductLevel:Elemental")]
    [PartMetadata("RootContainer", "")]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class CommonPanelControlPaletteLoader : ResourcePaletteLoader
    {
        /// <summary>
        /// The path to load the palette from.
        /// </summary>
        protected override string ResourcePath => @"NationalInstruments.MocCommon.Resources.CommonPanelPaletteControls.xml";
    }
}
