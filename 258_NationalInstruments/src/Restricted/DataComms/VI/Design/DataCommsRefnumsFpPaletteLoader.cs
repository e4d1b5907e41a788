using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.DataComms.VI.Design
{
    /// <summary>
    /// Provides the palette to load the DataComms refnums controls palette to the Front Panel
    /// </summary>
    [ExportPaletteLoader("Panel")]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [PartMetadata("ExportIdentifier", "ProductLevel:Base")]
    [BindsToKeyword("NativeTarget")]
    internal class DataCommsRefnumsFpPaletteLoader : ResourcePaletteLoader
    {
        /// <summary>
        /// The palette file corresponding to the designer controls.
        /// </summary>
        protected override string ResourcePath
        {
            get
            {
                // This is a full manifest resource name, so it has to follow the Resources folder
                // and namespace. This front-panel palette binds only to the NativeTarget keyword.
                return "NationalInstruments.Restricted.DataComms.VI.Design.Resources.DataCommsFrontPalette.xml";
            }
        }
    }
}
