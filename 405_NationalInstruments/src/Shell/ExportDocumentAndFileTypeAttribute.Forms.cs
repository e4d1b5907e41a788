using System;
using NationalInstruments.Core;

namespace NationalInstruments.Shell
{
    // Written new: the other forms of the export of a document and file type that 309's class type definition, 259's
    // distribution, 341's system and 307's script-node documents declare. Like the full form, they record the metadata the file type manager
    // reads (document, model definition type, document type, file name, extension, addability); the rest is the shell's
    // presentation of the type, which nothing in the tree reads.
    public sealed partial class ExportDocumentAndFileTypeAttribute
    {
        /// <summary>Initializes a new instance of the <see cref="ExportDocumentAndFileTypeAttribute"/> class in the full
        /// form without readiness and template arguments (341's shared resource collection).</summary>
        public ExportDocumentAndFileTypeAttribute(Type document, string modelDefinitionType, Type documentType, string modelNamespace, string baseDocumentType,
            bool requiresModelBase, string fileExtension, string defaultFileName, double relativeImportance, string fileIcon, bool showInProject,
            bool showInNewDialog, string openCommand, string smallImage, string largeImage, string paletteImage, bool isLocalizable,
            UserAddableState userAddable, bool canBeCopied, bool isHidden, string smallCreateImage, string largeCreateImage, bool supportsSave,
            bool supportsSaveAs)
            : this(document, modelDefinitionType, documentType, defaultFileName, fileExtension, userAddable)
        {
        }

        /// <summary>Initializes a new instance of the <see cref="ExportDocumentAndFileTypeAttribute"/> class in the full
        /// form with the flag of whether the project's add menu offers the type (341's system management document).</summary>
        public ExportDocumentAndFileTypeAttribute(Type document, string modelDefinitionType, Type documentType, string modelNamespace, string baseDocumentType,
            bool requiresModelBase, string fileExtension, string defaultFileName, double relativeImportance, string fileIcon, bool showInProject,
            bool showInAddMenu, bool showInNewDialog, string openCommand, string smallImage, string largeImage, string paletteImage, bool isLocalizable,
            UserAddableState userAddable, bool canBeCopied, bool isHidden, string smallCreateImage, string largeCreateImage, bool supportsSave,
            bool supportsSaveAs, CodeReadiness readiness, string featureToggle, CodeReadiness createReadiness, bool requiresModel, bool isTemplate)
            : this(document, modelDefinitionType, documentType, defaultFileName, fileExtension, userAddable)
        {
        }

        /// <summary>Initializes a new instance of the <see cref="ExportDocumentAndFileTypeAttribute"/> class in the full
        /// form's first seventeen arguments, addability and images set by name (307's script-node document).</summary>
        public ExportDocumentAndFileTypeAttribute(Type document, string modelDefinitionType, Type documentType, string modelNamespace, string baseDocumentType,
            bool requiresModelBase, string fileExtension, string defaultFileName, double relativeImportance, string fileIcon, bool showInProject,
            bool showInAddMenu, bool showInNewDialog, string openCommand, string smallImage, string largeImage, string paletteImage)
            : this(document, modelDefinitionType, documentType, defaultFileName, fileExtension, UserAddableState.DefaultToUserCreatable)
        {
            RelativeImportance = relativeImportance;
        }

        /// <summary>Gets or sets whether the user can make files of the type (the file type manager reads it as
        /// <see cref="UserCreatable"/>).</summary>
        public bool IsUserAddable
        {
            get { return UserCreatable; }
            set { UserCreatable = value; }
        }

        /// <summary>Gets or sets whether the type's display name is shown in its text (presentation; nothing reads it).</summary>
        public bool IncludeDisplayNameInText { get; set; }

        /// <summary>Gets or sets the type's 16x16 image (presentation; nothing reads it).</summary>
        public string Image16x16URI { get; set; }

        /// <summary>Gets or sets the type's 32x32 image (presentation; nothing reads it).</summary>
        public string Image32x32URI { get; set; }

        /// <summary>Gets or sets how ready the type is for users.</summary>
        public CodeReadiness CodeReadiness { get; set; }

        /// <summary>Initializes a new instance of the <see cref="ExportDocumentAndFileTypeAttribute"/> class in the form
        /// that names the model definition type first, with the display names of the document and file types (309's class
        /// type definition document).</summary>
        public ExportDocumentAndFileTypeAttribute(string modelDefinitionType, Type document, string displayName, Type documentType, string defaultFileNameKey,
            Type fileType, string fileTypeDisplayName, string menuDisplayName, string fileExtension, string modelNamespace, bool requiresModelBase,
            string defaultFileName, double relativeImportance, string fileIcon, bool showInProject, bool showInNewDialog, string openCommand,
            string smallImage, string largeImage, string paletteImage, bool isLocalizable, UserAddableState userAddable, bool canBeCopied, bool isHidden,
            string smallCreateImage, string largeCreateImage, bool supportsSave, bool supportsSaveAs, CodeReadiness readiness, string featureToggle,
            CodeReadiness createReadiness, bool requiresModel, bool isTemplate)
            : this(document, modelDefinitionType, documentType, defaultFileName, fileExtension, userAddable)
        {
        }

        /// <summary>Initializes a new instance of the <see cref="ExportDocumentAndFileTypeAttribute"/> class in the form
        /// that names the model definition type first, with the flag of whether the project's add menu offers the type
        /// (259's distribution document).</summary>
        public ExportDocumentAndFileTypeAttribute(string modelDefinitionType, Type document, string displayName, Type documentType, string defaultFileNameKey,
            Type fileType, string fileTypeDisplayName, string menuDisplayName, string fileExtension, string modelNamespace, bool requiresModelBase,
            string defaultFileName, double relativeImportance, string fileIcon, bool showInProject, bool showInAddMenu, bool showInNewDialog,
            string openCommand, string smallImage, string largeImage, string paletteImage, bool isLocalizable, UserAddableState userAddable,
            bool canBeCopied, bool isHidden, string smallCreateImage, string largeCreateImage, bool supportsSave, bool supportsSaveAs,
            CodeReadiness readiness, string featureToggle, CodeReadiness createReadiness, bool requiresModel, bool isTemplate)
            : this(document, modelDefinitionType, documentType, defaultFileName, fileExtension, userAddable)
        {
        }
    }
}
