using NationalInstruments.Shell;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.ThemeEditor.SourceModel;

namespace NationalInstruments.ThemeEditor.Design
{
    // Written new (named only in 319's composition cache: the document type of theme files, ".gtheme", default name
    // "Theme"): the shell opens a theme file in a ThemeEditorDocument through it.

    /// <summary>
    /// The document type of theme files.
    /// </summary>
    [ExportDocumentAndFileType(typeof(ThemeEditorDocument), ThemeEditorDefinition.ModelDefinitionTypeString, typeof(ThemeEditorDocumentType), "Theme", FileExtension, UserAddableState.DefaultToUserCreatable)]
    public sealed class ThemeEditorDocumentType : SourceFileDocumentType
    {
        /// <summary>The extension of theme files.</summary>
        public const string FileExtension = ".gtheme";

        /// <inheritdoc />
        public override Document CreateDocument(Envoy envoy)
        {
            return new ThemeEditorDocument { Host = Host };
        }
    }
}
