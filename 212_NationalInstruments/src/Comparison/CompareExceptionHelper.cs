using System;
using System.Globalization;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Comparison.CompareEngine;
using NationalInstruments.Restricted.Comparison.CompareEngine.Resources;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Comparison
{
    /// <summary>
    /// Makes the compare errors, with their messages from the compare engine's string table.
    /// </summary>
    public static class CompareExceptionHelper
    {
        private const string InternalErrorTag = "[Internal Error] ";

        /// <summary>The two files' definitions are of different types.</summary>
        public static CompareException NoMatchedDefinitionException =>
            new CompareException(LocalizationHelpers.NotLocalized(InternalErrorTag + "The two files hold no definitions of the same type."));

        /// <summary>The user cancelled the operation (no message is shown).</summary>
        public static CompareException UserCancelOperationException =>
            new CompareException(LocalizationHelpers.NotLocalized(InternalErrorTag + "The operation was cancelled by the user."));

        /// <summary>The preferences argument of the command line is wrong.</summary>
        public static CompareException WrongPreferenceArgumentsException =>
            new CompareException(LocalizedStrings.ErrorMessage_WrongUsePreferencesArgument);

        /// <summary>The two files are of different types.</summary>
        public static CompareException FileTypeNotSameException =>
            new FileTypeNotSameCompareException(LocalizedStrings.ErrorMessage_FileTypeNotSame);

        /// <summary>The project can't be opened for comparison without being mutated.</summary>
        public static CompareException CannotOpenProjectWithMutationRequired(string filePath) =>
            new CompareException(Format(LocalizedStrings.ErrorMessage_ProjectMutationRequired, filePath));

        /// <summary>The file could not be loaded.</summary>
        public static CompareException FailedToLoadFileInvalidSourceFormat(string filePath, Exception innerException) =>
            new CompareException(Format(LocalizedStrings.ErrorMessage_OpenFileError, filePath), innerException);

        /// <summary>The filter argument of the command line is wrong.</summary>
        public static CompareException WrongFilterArgumentsException(string filterArgument) =>
            new CompareException(Format(LocalizedStrings.ErrorMessage_WrongFilterArgument, filterArgument));

        /// <summary>No wrapper stands for the content.</summary>
        public static CompareException ElementNotFoundException(string contentIdentifier) =>
            new CompareException(LocalizationHelpers.NotLocalized(InternalErrorTag + "No compare wrapper stands for the content " + contentIdentifier + "."));

        /// <summary>No compare engine compares the file's type.</summary>
        public static CompareException FileTypeNotSupportedException(ICompositionHost host, ICompareFile file) =>
            FileTypeNotSupportedException(host, file.OverridingModelDefinitionType, file.StoragePath);

        /// <summary>No compare engine compares the model definition type of the file.</summary>
        public static CompareException FileTypeNotSupportedException(ICompositionHost host, BindingKeyword modelDefinitionType, string filePath)
        {
            // The file type's name when the file type manager knows it, else the model definition type.
            var fileTypeName = host?.GetSharedExportedValue<IFileTypeManager>()?.GetFileTypeInfo(modelDefinitionType)?.Name ?? modelDefinitionType.ToString();
            return new CompareException(Format(LocalizedStrings.ErrorMessage_FileTypeNotSupported, fileTypeName, filePath));
        }

        private static string Format(string format, params object[] args) => string.Format(CultureInfo.CurrentCulture, format ?? string.Empty, args);
    }
}
