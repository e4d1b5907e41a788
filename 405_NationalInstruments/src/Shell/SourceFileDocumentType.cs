using System;
using System.ComponentModel.Composition;
using NationalInstruments.Composition;
using NationalInstruments.SourceModel.Envoys;

// Written new (declared in no part of this generation): the base of the document types of source files and the export
// of a document and file type, from the modes palette's document type; the export's metadata are those the file type
// manager reads (Name, ModelDefinitionType, FileExtension) and those 206, this assembly's MEF cache, records beside
// them for the document types (DefaultFileName, RelativeImportance, UserCreatable).
namespace NationalInstruments.Shell
{
    /// <summary>
    /// The document type of a kind of source file: makes the document that a file of that kind is opened in.
    /// </summary>
    public abstract partial class SourceFileDocumentType : IDocumentType
    {
        /// <inheritdoc />
        [Import(AllowDefault = true)]
        public ICompositionHost Host { get; set; }

        /// <summary>Makes the document of an envoy.</summary>
        /// <param name="envoy">The envoy of the file.</param>
        /// <returns>The document.</returns>
        public abstract Document CreateDocument(Envoy envoy);

        /// <inheritdoc />
        public virtual Envoy SelectAlternateEnvoyForDocument(Envoy envoy) => envoy;
    }

    /// <summary>
    /// Exports a document type with the kind of file it opens, under the contract the file type manager imports
    /// (<see cref="FileTypeManager.ExportDocumentAndFileTypeKey"/>).
    /// </summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed partial class ExportDocumentAndFileTypeAttribute : ExportAttribute
    {
        /// <summary>Initializes a new instance of the <see cref="ExportDocumentAndFileTypeAttribute"/> class.</summary>
        /// <param name="name">The name of the document type.</param>
        /// <param name="modelDefinitionType">The model definition type of the files.</param>
        /// <param name="defaultFileName">The name a new file gets.</param>
        /// <param name="fileExtensions">The extension of the files.</param>
        /// <param name="requiresModel">Whether the document needs the file's model loaded.</param>
        /// <param name="bundleDefaultPriority">The importance of the type among the types of the same files.</param>
        /// <param name="isUserCreatable">Whether the user can make new files of the type.</param>
        public ExportDocumentAndFileTypeAttribute(string name, string modelDefinitionType, string defaultFileName, string fileExtensions = null, bool requiresModel = true, double bundleDefaultPriority = 0, bool isUserCreatable = true)
            : base(FileTypeManager.ExportDocumentAndFileTypeKey)
        {
            Name = name;
            ModelDefinitionType = modelDefinitionType;
            DefaultFileName = defaultFileName;
            FileExtension = fileExtensions;
            RequiresModel = requiresModel;
            RelativeImportance = bundleDefaultPriority;
            UserCreatable = isUserCreatable;
        }

        /// <summary>Initializes a new instance of the <see cref="ExportDocumentAndFileTypeAttribute"/> class for a
        /// document type of its own class, named after the document it makes.</summary>
        /// <param name="document">The type of the document made.</param>
        /// <param name="modelDefinitionType">The model definition type of the files.</param>
        /// <param name="documentType">The type of the document type.</param>
        /// <param name="defaultFileName">The name a new file gets.</param>
        /// <param name="fileExtension">The extension of the files.</param>
        /// <param name="userAddable">Whether the user can make new files of the type.</param>
        public ExportDocumentAndFileTypeAttribute(Type document, string modelDefinitionType, Type documentType, string defaultFileName, string fileExtension, UserAddableState userAddable)
            : this(document.Name, modelDefinitionType, defaultFileName, fileExtension, isUserCreatable: userAddable != UserAddableState.NotAddable)
        {
            Document = document;
            DocumentType = documentType;
            UserAddable = userAddable;
        }

        /// <summary>Gets the name of the document type.</summary>
        public string Name { get; }

        /// <summary>Gets the model definition type of the files.</summary>
        public string ModelDefinitionType { get; }

        /// <summary>Gets the name a new file gets.</summary>
        public string DefaultFileName { get; private set; }

        /// <summary>Gets the extension of the files.</summary>
        public string FileExtension { get; private set; }

        /// <summary>Gets whether the document needs the file's model loaded.</summary>
        public bool RequiresModel { get; }

        /// <summary>Gets the importance of the type among the types of the same files.</summary>
        public double RelativeImportance { get; }

        /// <summary>Gets whether the user can make new files of the type.</summary>
        public bool UserCreatable { get; private set; }

        /// <summary>Gets the type of the document made, when the export names it.</summary>
        public Type Document { get; }

        /// <summary>Gets the type of the document type, when the export names it.</summary>
        public Type DocumentType { get; }

        /// <summary>Gets whether the user can add files of the type.</summary>
        public UserAddableState UserAddable { get; }

        /// <summary>Gets or sets the name of the file the type stands for, when it stands for one file.</summary>
        public string FileName { get; set; }
    }
}
