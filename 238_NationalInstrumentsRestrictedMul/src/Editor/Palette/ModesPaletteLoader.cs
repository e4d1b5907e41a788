/*
 * Loads the Modes palette content for the "DspDiagram" palette type from an embedded XML resource,
 * passing its name to GenericPaletteLoader, which returns it as ResourcePath.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.MultirateDiagram.Editor.Palette
{
    /// <summary>
    /// Shared MEF export that also binds to the "Modes" keyword.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ExportPaletteLoader("DspDiagram")]
    [BindsToKeyword("Modes")]
    [PartMetadata("ExportIdentifier", "ProductLevel:Base")]
    public class ModesPaletteLoader : GenericPaletteLoader
    {
        /// <summary>
        /// Creates a new instance of the ModesPaletteLoader class.
        /// </summary>
		public ModesPaletteLoader() : base("NationalInstruments.Restricted.MultirateDiagram.Editor.Palette.ModesPalette.xml")
		{
		}
    }
}
