using System.ComponentModel.Composition;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Written new (declared in no part; 206's cache exports it as the document and file type of ".gpal" files, whose
    /// model definition type is <see cref="PaletteDocument"/>'s): the document type of palette files. A palette file's
    /// definition is a <see cref="PaletteDefinition"/>, made by the definition factory of the file's model definition type
    /// below; the file opens in a <see cref="PaletteDocument"/>.
    /// </summary>
    [ExportDocumentAndFileType("Palette Document", ModelDefinitionTypeString, "Untitled" + FileExtension,
        fileExtensions: FileExtension, requiresModel: true, bundleDefaultPriority: .5, isUserCreatable: false)]
    public class PaletteDocumentType : SourceFileDocumentType
    {
        /// <summary>The file extension of palette files.</summary>
        public const string FileExtension = ".gpal";

        /// <summary>The model definition type of palette files.</summary>
        public const string ModelDefinitionTypeString = "NationalInstruments.SourceModel.PaletteDocument";

        /// <summary>
        /// Makes the definition of a palette file: a palette definition (with the identifier and keywords of the
        /// <see cref="PaletteCreateInfo"/> its creator handed over, if any).
        /// </summary>
        /// <param name="elementCreateInfo">How the definition is made.</param>
        /// <returns>The new palette definition.</returns>
        [ExportDefinitionFactory(ModelDefinitionTypeString)]
        public static Element CreateDefinition(IElementCreateInfo elementCreateInfo) => PaletteDefinition.Create(elementCreateInfo);

        /// <inheritdoc />
        public override Document CreateDocument(Envoy envoy) => new PaletteDocument { Host = envoy.Host };
    }
}
