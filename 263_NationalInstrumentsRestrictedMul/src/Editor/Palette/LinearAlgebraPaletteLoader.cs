using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.Restricted.MultirateDiagram.Editor.Palette;
using NationalInstruments.Restricted.MultirateDiagram.Nodes.LinearAlgebra;
using NationalInstruments.Restricted.MultirateDiagram.Nodes.LinearAlgebra.Editor.Palette;

namespace NationalInstruments.Restricted.MultirateDiagram.Nodes.LinearAlgebra.Editor.Palette
{
	/// <summary>
	/// Palette loader for the diagram
	/// </summary>
	[PartCreationPolicy(CreationPolicy.Shared)]
	[PartMetadata("ExportIdentifier", "ProductLevel:Base")]
	[ExportPaletteLoader("DspDiagram")]
	public class LinearAlgebraPaletteLoader : GenericPaletteLoader
	{
		/// <summary>
		/// Initializes a new instance of the palette.
		/// </summary>
		public LinearAlgebraPaletteLoader() : base(@"NationalInstruments.Restricted.MultirateDiagram.Nodes.LinearAlgebra.Editor.Palette.LinearAlgebraPalette.xml")
		{
		}
	}
}
