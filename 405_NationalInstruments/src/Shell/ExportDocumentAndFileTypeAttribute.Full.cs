using System;
using NationalInstruments.Core;

namespace NationalInstruments.Shell
{
    // Written new: the full form of the export of a document and file type that the menu document type of part 318
    // declares. It records the metadata the file type manager and the MEF cache read (the rest of its arguments are the
    // shell's presentation of the type: icons, images, commands and readiness, which nothing in the tree reads).
    public sealed partial class ExportDocumentAndFileTypeAttribute
    {
        /// <summary>Initializes a new instance of the <see cref="ExportDocumentAndFileTypeAttribute"/> class in its full
        /// form.</summary>
        public ExportDocumentAndFileTypeAttribute(Type document, string modelDefinitionType, Type documentType, string modelNamespace, string baseDocumentType,
            bool requiresModelBase, string fileExtension, string defaultFileName, double relativeImportance, string fileIcon, bool showInProject,
            bool showInNewDialog, string openCommand, string smallImage, string largeImage, string defaultPath, bool addableToProject,
            UserAddableState userAddableState, bool isAddableInEmptyProject, bool isOpenable, string opensAs16X16Icon, string codeTemplateName, bool hasEditor,
            bool hasFileExtensionAssociation, CodeReadiness exemptedDevelopmentStates, string codeExplorerPathFormat, CodeReadiness headerIconState, bool requiresLayoutRight, bool isLegacy)
            : this(document, modelDefinitionType, documentType, defaultFileName, fileExtension, userAddableState)
        {
        }
    }
}
