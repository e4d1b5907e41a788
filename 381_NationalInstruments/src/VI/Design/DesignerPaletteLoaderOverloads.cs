/*
 * Same as the Modes loader, but it is bound to the "Overloads" keyword and names the overloads
 * palette XML resource for its ResourcePaletteLoader base.
 */
using NationalInstruments.SourceModel;
using NationalInstruments.Core;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition;

namespace NationalInstruments.VI.Design
{
	[ExportPaletteLoader("Diagram")]	
	[PartCreationPolicy(CreationPolicy.Shared)]
	[BindsToKeyword("Overloads")]
	[PartMetadata("ExportIdentifier", "ProductLevel:Elemental")]
	public class DesignerPaletteLoaderOverloads : ResourcePaletteLoader
	{
		protected override string ResourcePath
		{
			get
			{
				// This is a manifest resource name, so dots separate namespace parts rather than
				// folders.
				return "NationalInstruments.LabVIEW.VI.Designer.Resources.OverloadsPalette.xml";
			}
		}
	}
}
