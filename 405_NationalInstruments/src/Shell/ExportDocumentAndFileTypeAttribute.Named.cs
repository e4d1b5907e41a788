using System;

namespace NationalInstruments.Shell
{
    // Written new: the short form of the export of a document and file type with named optional arguments, as the VI
    // document type (351) declares it. Like the other forms it records the metadata the file type manager reads
    // (document, model definition type, document type, extension, addability); the rest is the shell's presentation of
    // the type (icon, sort orders, images), which nothing in the tree reads.
    public sealed partial class ExportDocumentAndFileTypeAttribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ExportDocumentAndFileTypeAttribute"/> class.
        /// </summary>
        /// <param name="document">The document class that edits files of the type.</param>
        /// <param name="modelDefinitionType">The model definition type of the files.</param>
        /// <param name="documentType">The document type class.</param>
        /// <param name="fileExtension">The file extension (with its dot).</param>
        /// <param name="userAddable">Whether the user can add a file of the type.</param>
        /// <param name="fileIcon">The icon of the files.</param>
        /// <param name="keywordSortOrder">The place of the type among the keyword's types.</param>
        /// <param name="editorSortOrder">The place of the type among the editors.</param>
        /// <param name="executionMode">How documents of the type are run.</param>
        /// <param name="isSourceFileExclusive">Whether a file of the type is edited by this document alone.</param>
        /// <param name="supportsStartupConfiguration">Whether a file of the type can be a startup item.</param>
        /// <param name="resource16x16">The 16x16 image of the type.</param>
        /// <param name="resource32x32">The 32x32 image of the type.</param>
        /// <param name="resource40x40">The 40x40 image of the type.</param>
        public ExportDocumentAndFileTypeAttribute(Type document, string modelDefinitionType, Type documentType, string fileExtension, bool userAddable,
            string fileIcon, double keywordSortOrder = 0, double editorSortOrder = 0, DocumentExecutionMode executionMode = DocumentExecutionMode.None,
            bool isSourceFileExclusive = false, bool supportsStartupConfiguration = false, string resource16x16 = null, string resource32x32 = null,
            string resource40x40 = null)
            : this(document, modelDefinitionType, documentType, null, fileExtension, userAddable ? UserAddableState.Addable : UserAddableState.NotAddable)
        {
            RelativeImportance = keywordSortOrder;
            ExecutionMode = executionMode;
        }

        /// <summary>Gets how documents of the type are run.</summary>
        public DocumentExecutionMode ExecutionMode { get; }
    }

    /// <summary>
    /// How the documents of a document type are run.
    /// </summary>
    public enum DocumentExecutionMode
    {
        /// <summary>The document type names no run mode of its own.</summary>
        None,
    }
}
