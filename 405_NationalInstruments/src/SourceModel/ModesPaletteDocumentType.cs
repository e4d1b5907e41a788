using System.ComponentModel.Composition;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SourceModel
{
	/// <summary>
	/// DocumentType for the PaletteDefinition
	/// </summary>
	[ExportDocumentAndFileType("Multi Mode Editor", ModelDefinitionTypeString, "Untitled" + FileExtension,
	fileExtensions: ".gmme", requiresModel: false, bundleDefaultPriority: .5, isUserCreatable: false)]
	[PartMetadata("ExportIdentifier", "{17B4DB52-949C-43AC-B09B-97438EB983BD}")]
	public class ModesPaletteDocumentType : SourceFileDocumentType
	{
		#region Model Definition Constants

		/// <summary>
		/// The file extension for PaletteDefinition models.
		/// </summary>
		public const string FileExtension = ".gmme";

		/// <summary>
		/// Model type name for the PaletteDefinition.
		/// </summary>
		public const string ModelDefinitionTypeString = "NationalInstruments.SourceModel.ModesPaletteDocumentType";

		/// <summary>
		/// GUID of this DocumentType to be provided to ProviderInfo
		/// </summary>
		public const string ExportIdentifierKey = "{17B4DB52-949C-43AC-B09B-97438EB983BD}";

		#endregion

		#region Public

		/// <inheritdoc />
		public override Document CreateDocument(Envoy envoy) => new NationalInstruments.Design.ModesPaletteDocument() { Host = envoy.Host };

		#endregion
	}
}
