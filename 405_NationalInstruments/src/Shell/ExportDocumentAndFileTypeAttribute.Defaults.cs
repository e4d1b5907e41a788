using System;

namespace NationalInstruments.Shell
{
    // Written new: the form of the export of a document and file type that gives the document, the model definition type
    // and the document type and names the rest as settable values, as 309's type definition document type declares it.
    // The extension, the new file's name and whether new files can be made are the metadata the file type manager reads
    // (FileExtension, DefaultFileName, UserCreatable); the others are the shell's presentation of the type (icons, the
    // open expression, organization and locking hints), kept as given.
    public sealed partial class ExportDocumentAndFileTypeAttribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ExportDocumentAndFileTypeAttribute"/> class whose other values are
        /// set by name.
        /// </summary>
        /// <param name="document">The document class that edits files of the type.</param>
        /// <param name="modelDefinitionType">The model definition type of the files.</param>
        /// <param name="documentType">The document type class.</param>
        public ExportDocumentAndFileTypeAttribute(Type document, string modelDefinitionType, Type documentType)
            : this(document, modelDefinitionType, documentType, null, null, UserAddableState.Addable)
        {
        }

        /// <summary>Gets or sets the extension of the files (with its dot).</summary>
        public string DefaultExtension
        {
            get => FileExtension;
            set => FileExtension = value;
        }

        /// <summary>Gets or sets the format of a new file's name.</summary>
        public string DefaultFileNameFormat
        {
            get => DefaultFileName;
            set => DefaultFileName = value;
        }

        /// <summary>Gets or sets whether the user can make new files of the type.</summary>
        public bool AllowCreateNew
        {
            get => UserCreatable;
            set => UserCreatable = value;
        }

        /// <summary>Gets or sets the small icon of the type's target.</summary>
        public string DefaultTargetIconSmallUri { get; set; }

        /// <summary>Gets or sets the large icon of the type's target.</summary>
        public string DefaultTargetIconLargeUri { get; set; }

        /// <summary>Gets or sets how much a resolved item of the type grows in the project view.</summary>
        public double ResolvedGrowthFactor { get; set; }

        /// <summary>Gets or sets the expression that opens a file of the type.</summary>
        public string DefaultOpenExpression { get; set; }

        /// <summary>Gets or sets the scalable icon of the type.</summary>
        public string DefaultIconScalableUri { get; set; }

        /// <summary>Gets or sets the large scalable icon of the type.</summary>
        public string DefaultIconLargeScalableUri { get; set; }

        /// <summary>Gets or sets the small scalable icon of the type.</summary>
        public string DefaultIconSmallScalableUri { get; set; }

        /// <summary>Gets or sets whether files of the type can be organized in a project.</summary>
        public bool AllowForProjectOrganization { get; set; }

        /// <summary>Gets or sets whether files of the type can be organized in a library.</summary>
        public bool AllowForLibraryOrganization { get; set; }

        /// <summary>Gets or sets the small scalable icon of a file of the type.</summary>
        public string IconSmallScalableUri { get; set; }

        /// <summary>Gets or sets the large scalable icon of a file of the type.</summary>
        public string IconLargeScalableUri { get; set; }

        /// <summary>Gets or sets whether the icons of a file of the type show the state of its built file.</summary>
        public bool UseBuildSoulFileStateOnIcons { get; set; }

        /// <summary>Gets or sets whether a file of the type holds a strong lock on its associated file.</summary>
        public bool TakesStrongLockOnAssociatedSoulFile { get; set; }
    }
}
