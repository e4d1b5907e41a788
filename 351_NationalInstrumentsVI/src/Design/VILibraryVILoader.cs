using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.Design
{
	/// <summary>
	/// Derives the loader so that SourceModel can load the .xml file for Designer controls
	/// </summary>
	[ExportPaletteLoader("VILibrary")]
	[PartCreationPolicy(CreationPolicy.NonShared)]
	[PartMetadata("ExportIdentifier", "ProductLevel:Elemental")]
	[PartMetadata("RootContainer", "")]
	public class VILibraryVILoader : ResourcePaletteLoader
	{
		/// <inheritdoc />
		protected override string ResourcePath => "NationalInstruments.VI.Designer.Resources.VILibraryVIs.xml";
	}
}
