using System;
using System.Globalization;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.MocCommon.Components.Resources;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    /// <summary>
    /// A set of functions responsible for determining whether a namespace is valid or not.
    /// </summary>
    public static partial class NamespaceValidation
    {
        /// <summary>
        /// Removes illegal characters from a namespace if possible.
        /// </summary>
        /// <param name="rootNamespace">The namespace to replace illegal characters in.</param>
        /// <param name="storageManager">Used to determine whether a namespace is illegal.</param>
        /// <param name="fallbackRootNamespace">The value to return if removing illegal characters
        /// results in a bad namespace.</param>
        /// <returns>A cleaned up version of the namespace, or the fallback if this is not possible.</returns>
        public static QualifiedName CoerceRootNamespaceToValid(string rootNamespace, IStorageManager storageManager, QualifiedName fallbackRootNamespace)
        {
            QualifiedName validNamespace;
            NamespaceValidationResult result;
            if (TryCreateValidRootNamespace(rootNamespace, storageManager, out validNamespace, out result))
            {
                return validNamespace;
            }

            // Only a character problem can be repaired by stripping; empty, too long or
            // default-name conflicts go straight to the fallback.
            if (result == NamespaceValidationResult.InvalidCharacters)
            {
                // Strips both file-name-illegal characters and the namespace-specific '.' and ','.
                var illegalCharacters = LongPath.GetInvalidFileNameChars().Concat(_invalidNamespaceCharacters).ToArray();
                // Cleaning is done per "::" element so the separator itself is never treated as
                // illegal characters and removed.
                var namespaceElements = rootNamespace.Split(new[] { "::" }, StringSplitOptions.None);
                for (int i = 0; i < namespaceElements.Length; i++)
                {
                    // Splitting on every illegal character and joining with nothing deletes them,
                    // e.g. "a.b,c" becomes "abc".
                    namespaceElements[i] = string.Join(string.Empty, namespaceElements[i].Split(illegalCharacters));
                }

                // The cleaned string is validated again in full; if stripping left an element
                // empty, the fallback is used.
                if (TryCreateValidRootNamespace(string.Join("::", namespaceElements), storageManager, out validNamespace, out result))
                {
                    return validNamespace;
                }
            }
            return fallbackRootNamespace;
        }

        internal static bool CheckInnerNamespaceAndNotifyUserIfInvalid(string innerNamespaceToValidate, IStorageManager storageManager)
        {
            NamespaceValidationResult validationResult;
            if (!ValidateInnerNamespace(storageManager, innerNamespaceToValidate, out validationResult))
            {
                ShowAppropriateUserMessage(validationResult);
                return false;
            }
            return true;
        }

        internal static string GetFormattedDefaultNamespaceConflictMessage()
        {
            return string.Format(CultureInfo.CurrentCulture, LocalizedStrings.NamespaceValidation_DefaultComponentConflictMessage, DefaultComponentHelpers.DefaultComponentName);
        }

        /// <summary>
        /// Returns the proper result from attempting to validate the "root" namespace,
        /// which is the highest namespace qualifier for a file.
        /// </summary>
        public static bool TryCreateValidRootNamespace(string rootNamespaceToValidate, IStorageManager storageManager, out QualifiedName validRootNamespace, out NamespaceValidationResult validationResult)
        {
            validRootNamespace = QualifiedName.Empty;
            validationResult = NamespaceValidationResult.NoError;
            if (string.IsNullOrWhiteSpace(rootNamespaceToValidate))
            {
                validationResult = NamespaceValidationResult.NameEmpty;
                return false;
            }

            // Splitting with StringSplitOptions.None keeps empty elements, so "A::::B" yields an
            // empty middle element that the constructor can reject.
            string[] namespaceElements = rootNamespaceToValidate.Split(new[] { "::" }, StringSplitOptions.None);
            QualifiedName parsedQualifiedName;
            try
            {
                parsedQualifiedName = new QualifiedName(namespaceElements);
            }
            catch (ArgumentException)
            {
                // An ArgumentException from QualifiedName is read as an empty element, not as bad
                // characters.
                validationResult = NamespaceValidationResult.NamespaceElementEmpty;
                return false;
            }
            // The name is round-tripped through its serialized form so TryParse checks exactly
            // what would be stored.
            rootNamespaceToValidate = parsedQualifiedName.ToSerializedString();

            if (!QualifiedName.TryParse(rootNamespaceToValidate, out validRootNamespace))
            {
                validationResult = NamespaceValidationResult.InvalidCharacters;
                return false;
            }
            // A root namespace may not equal the default component's name, because that name is
            // reserved for the default component.
            if (validRootNamespace.Equals(DefaultComponentHelpers.DefaultComponentName))
            {
                validationResult = NamespaceValidationResult.DefaultComponentNameConflict;
                return false;
            }
            // Each identifier must also pass the storage manager's file or folder name rules,
            // since namespaces map to names on disk.
            validationResult = ValidateIdentifiers(validRootNamespace, storageManager);
            return validationResult == NamespaceValidationResult.NoError;
        }

        private static NamespaceValidationResult ValidateIdentifiers(QualifiedName qualifiedName, IStorageManager storageManager)
        {
            NamespaceValidationResult validationResult = NamespaceValidationResult.NoError;
            foreach (var identifier in qualifiedName.Identifiers)
            {
                if (!ValidateInnerNamespace(storageManager, identifier, out validationResult))
                {
                    // Inside a qualified name, an empty identifier is reported as an empty element
                    // rather than an empty name.
                    if (validationResult == NamespaceValidationResult.NameEmpty)
                    {
                        validationResult = NamespaceValidationResult.NamespaceElementEmpty;
                    }
                    return validationResult;
                }
            }
            return NamespaceValidationResult.NoError;
        }

        internal static bool TryCreateValidRootNamespaceAndNotifyUserIfInvalid(string namespaceToValidate, IStorageManager storageManager,
            out QualifiedName validNamespace)
        {
            NamespaceValidationResult validationResult;
            if (!TryCreateValidRootNamespace(namespaceToValidate, storageManager, out validNamespace, out validationResult))
            {
                ShowAppropriateUserMessage(validationResult);
                return false;
            }
            return true;
        }

        private static void ShowAppropriateUserMessage(NamespaceValidationResult validationResult)
        {
            var message = GetErrorStringForNamespaceValidationResult(validationResult);
            // NoError maps to an empty string, so no dialog is shown when there is nothing to
            // report.
            if (!string.IsNullOrEmpty(message))
            {
                NIMessageBox.Show(message, LocalizedStrings.NamespaceValidation_InvalidNamespaceTitle);
            }
        }

        /// <summary>
        /// Returns the error state string that corresponds to a namespace validation result.
        /// </summary>
        public static string GetErrorStringForNamespaceValidationResult(NamespaceValidationResult validationResult)
        {
            switch (validationResult)
            {
                // Several results share the file-name message; an unlisted enum value throws
                // instead of returning silently.
                case NamespaceValidationResult.NoError: return "";
                case NamespaceValidationResult.InvalidCharacters: return LocalizedStrings.NamespaceValidation_InvalidWindowsFilename;
                case NamespaceValidationResult.NamespaceTooLong: return LocalizedStrings.NamespaceValidation_TooLongMessage;
                case NamespaceValidationResult.NameEmpty: return LocalizedStrings.NamespaceValidation_InvalidWindowsFilename;
                case NamespaceValidationResult.NamespaceElementEmpty: return LocalizedStrings.NamespaceValidation_InvalidWindowsFilename;
                case NamespaceValidationResult.DefaultComponentNameConflict: return GetFormattedDefaultNamespaceConflictMessage();
                case NamespaceValidationResult.Unspecified: return LocalizedStrings.NamespaceValidation_InvalidNamespaceMessage;
                default: throw new ArgumentOutOfRangeException(nameof(validationResult), validationResult, null);
            }
        }

        /// <summary>
        /// The list of characters that cannot be used in namespaces,
        /// in addition to those defined as not valid in windows file names.
        /// </summary>
        private static readonly char[] _invalidNamespaceCharacters = { '.', ',' };

        private static NamespaceValidationResult TranslateStoragePathErrorToNamespaceError(StoragePathValidationResult fileOrFolderValidationResult)
        {
            switch (fileOrFolderValidationResult)
            {
                case StoragePathValidationResult.ContainsInvalidCharacters:
                // A path outside the root folder is reported to the user as invalid characters.
                case StoragePathValidationResult.NotInRootFolder:
                    return NamespaceValidationResult.InvalidCharacters;
                case StoragePathValidationResult.TooLong:
                    return NamespaceValidationResult.NamespaceTooLong;
                case StoragePathValidationResult.NameIsEmpty:
                    return NamespaceValidationResult.NameEmpty;
                case StoragePathValidationResult.NoError:
                    return NamespaceValidationResult.NoError;
                // Any storage result not listed maps to Unspecified, which has its own generic
                // message.
                default:
                    return NamespaceValidationResult.Unspecified;
            }
        }

        /// <summary>
        /// Returns the proper result from attempting to validate a namespace identifier.
        /// </summary>
        internal static bool ValidateInnerNamespace(IStorageManager storageManager, string innerNamespace, out NamespaceValidationResult validationResult)
        {
            // Namespace-specific characters are checked first because the storage manager accepts
            // '.' and ',' in file names.
            if (ContainsIllegalCharacters(innerNamespace))
            {
                validationResult = NamespaceValidationResult.InvalidCharacters;
                return false;
            }

            var fileOrFolderValidationResult = storageManager.ValidateFileOrFolderName(innerNamespace);
            validationResult = TranslateStoragePathErrorToNamespaceError(fileOrFolderValidationResult);
            return validationResult == NamespaceValidationResult.NoError;
        }

        /// <summary>
        /// Gets whether a namespace name holds a character no namespace may (a '.' or a ','); the characters a file or
        /// folder name may not hold are the storage manager's to check.
        /// </summary>
        public static bool ContainsIllegalCharacters(string name)
        {
            return !string.IsNullOrEmpty(name) && name.IndexOfAny(_invalidNamespaceCharacters) >= 0;
        }

        /// <summary>
        /// Replaces characters that are invalid in namespaces with a specified replacement character.
        /// </summary>
        public static string ReplaceInvalidNamespaceCharacters(string innerNamespace, char replacementChar)
        {
            foreach (var c in _invalidNamespaceCharacters)
            {
                innerNamespace = innerNamespace.Replace(c, replacementChar);
            }
            return innerNamespace;
        }

        public static QualifiedName ParseUnencodedName(string name)
        {
            //workaround: old upgraded targets could have agly component names in theire names e.g. Target [WEB Server +-+] so we need to parse the strings using the unencoded namespace string not the encoded one
            var namespaceElements = name.Split(new[] { "::" }, StringSplitOptions.None);
            // A leading empty element, including an empty input, yields QualifiedName.Empty
            // instead of a constructor exception.
            return namespaceElements.Length > 0 && !string.IsNullOrEmpty(namespaceElements[0])
                ? new QualifiedName(namespaceElements)
                : QualifiedName.Empty;
        }
    }
}
