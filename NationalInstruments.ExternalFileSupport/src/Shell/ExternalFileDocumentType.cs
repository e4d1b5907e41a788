using System.ComponentModel.Composition;
using System.IO;
using NationalInstruments.ExternalFileSupport.Modeling;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Naming;
using NationalInstruments.SourceModel.Shell;

// Written new (see the project file): the document type that 059's AddExternalFile and AddExternalFileAsCopy look for
// (one with dynamic file type support), which makes the project item of a file no other document type opens.
namespace NationalInstruments.ExternalFileSupport.Shell
{
    /// <summary>
    /// Makes project items for files of any kind: an item embedded in the project file (a file link, named after the
    /// file), whose <see cref="ExternalFileType"/> definition holds the file's contents. Such files open in no editor.
    /// </summary>
    [Export(typeof(IDocumentType))]
    [ExportMetadata("Name", "External File")]
    [NationalInstruments.SourceModel.Modeling.ModelDefinitionType(ExternalFileType.ModelDefinitionTypeString)]
    [DefaultDocumentName("")]
    [DynamicFileTypeSupport(true)]
    [UserCreatable(false)]
    // Last of the document types, so that it is never the default type of a new document (the first one is).
    [RelativeImportance(1)]
    public class ExternalFileDocumentType : IDocumentType
    {
        /// <inheritdoc />
        public Document CreateDocument()
        {
            return null;
        }

        /// <inheritdoc />
        public DefinitionReference CreateProjectItemForFile(Project project, string fileName, string filePath)
        {
            var item = project.AddNewEmbeddedProjectReference(ExternalFileType.ModelDefinitionTypeString, new QualifiedName(fileName));
            // The contents are read from the project's storage, where the file is.
            project.StorageManager.OpenReadStream(filePath, null, (stream, error) =>
            {
                if (stream != null)
                {
                    using (stream)
                    {
                        ((ExternalFileType)item.Definition).UpdateTemporaryStorageStream(stream);
                    }
                }
            });
            return item;
        }

        /// <inheritdoc />
        public DefinitionReference CreateProjectItemForStream(Project project, string fileName, string relativeFilePath, string fileExtension, Stream fileStream)
        {
            var item = project.AddNewEmbeddedProjectReference(ExternalFileType.ModelDefinitionTypeString, new QualifiedName(fileName));
            ((ExternalFileType)item.Definition).UpdateTemporaryStorageStream(fileStream);
            return item;
        }

        /// <inheritdoc />
        public string OverrideDefaultDocumentName
        {
            get { return null; }
        }
    }
}
