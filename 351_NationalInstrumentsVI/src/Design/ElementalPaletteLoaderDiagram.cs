using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.Design
{
	/// <summary>
	/// Derives the loader so that SourceModel can load the .xml file for Designer controls
	/// </summary>
	[ExportPaletteLoader("Diagram")]
	[PartCreationPolicy(CreationPolicy.NonShared)]
    //Do not change these keywords. This binds the XML to PaletteLoader for FPGA
    [BindsToKeyword("NativeTarget")]
    [BindsToKeyword("SCL")]
	[PartMetadata("ExportIdentifier", "ProductLevel:Elemental")]
	[PartMetadata("RootContainer", "")]
	public class ElementalPaletteLoaderDiagram : ResourcePaletteLoader
	{
		/// <inheritdoc />
		protected override string ResourcePath => "NationalInstruments.VI.Designer.Resources.ElementalVIPalette.xml";
	}
}
