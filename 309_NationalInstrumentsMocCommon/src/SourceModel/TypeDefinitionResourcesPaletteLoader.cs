using System.ComponentModel.Composition;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.MocCommon.SourceModel
{
	/// <summary>
	/// Provides the type definition resource palette loader.
	/// </summary>
	[ExportPaletteLoader("TypeDefinitionResources")]
	[PartMetadata("ExportIdentifier", "ProductLevel:Elemental")]
	[PartCreationPolicy(CreationPolicy.Shared)]
	[PartMetadata("RootContainer", "")]
	public class TypeDefinitionResourcesPaletteLoader : ResourcePaletteLoader
	{
		/// <summary>
		/// The type definition literal icon.
		/// </summary>
		public const string LiteralIconUniqueId = "TypeDefinitionLiteralIcon";

		/// <summary>
		/// The TypeDefinitionResources palette identifier.
		/// </summary>
		public const string PaletteIdentifier = "TypeDefinitionResources";

		/// <summary>
		/// The type definition terminal icon.
		/// </summary>
		public const string TerminalIconUniqueId = "TypeDefinitionTerminalIcon";

		/// <summary>
		/// The type definition control icon.
		/// </summary>
		public const string ControlIconUniqueId = "TypeDefinitionGenericControlIcon";

		/// <summary>
		/// The resource path to get the palette elements from.
		/// </summary>
		protected override string ResourcePath
		{
			get
			{
				// Embedded resource name; it must match the assembly's manifest resource name
				// exactly.
				return "NationalInstruments.MocCommon.Resources.TypeDefinitionResourcesPalette.xml";
			}
		}

		/// <summary>
		/// Gets a paletteElement from the TypeDefinitionResourcesPalette resource palette.
		/// </summary>
		public static PaletteElement GetPaletteElement(ICompositionHost host, string uniqueId)
		{
			// Looks up the shared palette by PaletteIdentifier; the unique id should be one of the
			// constants above.
			return host.GetSharedExportedValue<PaletteController>().GetPalette(null, PaletteIdentifier, null).GetPaletteElement(uniqueId);
		}
	}
}
