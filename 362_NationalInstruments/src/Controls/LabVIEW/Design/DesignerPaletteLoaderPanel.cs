using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Reflection;
using NationalInstruments.SourceModel.Designer;
using NationalInstruments.Controls.Primitives;
namespace NationalInstruments.Controls.LabVIEW.Design
{
	/// <summary>
	/// The class for loading a Panel palette for LabVIEW design experience.
	/// </summary>
	[Export(typeof(IDesignerPaletteLoader))]
	[ExportMetadata("PaletteName", "Panel")]
	[PartCreationPolicy(CreationPolicy.NonShared)]
	public class DesignerPaletteLoaderPanel : IDesignerPaletteLoader
	{
		/// <inheritdoc />
		public Stream GetPaletteXMLStream()
		{
			// Returns null when no resource of this name is embedded in the assembly.
			return Assembly.GetManifestResourceStream(ResourcePath);
		}

		/// <summary>
		/// Gets the path to the embedded XML palette resource.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1056:UriPropertiesShouldNotBeStrings", Justification = "parsing not required")]
		private string ResourcePath
		{
			get
			{
				return "NationalInstruments.Controls.LabVIEW.Design.Resources.PanelPaletteControls.xml";
			}
		}

		private Assembly Assembly
		{
			// Uses the runtime type, so a subclass defined in another assembly looks for the
			// resource there.
			get { return GetType().Assembly; }
		}
	}
}
