using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.Core.IO;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// Namespace validation helper functions.
    /// </summary>
    public static partial class NamespaceValidation
    {
        /// <summary>
        /// These characters are rejected inside each namespace identifier; "::" is the level
        /// separator, so it is handled by qualified name parsing instead.
        /// </summary>
        private static readonly char[] _invalidNamespaceCharacters = { '.', ',' };
            //We can't allow (.), but we cannot use Path.GetInvalidPathChars() to check for the invalid characters because (::) cannot be part of a file name.

        /// <summary>
        /// Ensures the rootNamespace is a valid n-level qualified name. If not, returns something close to the input rootNamespace that is valid, or returns the fallbackQualifiedName.
        /// </summary>
        public static QualifiedName CoerceRootNamespaceToValid(string rootNamespace, IStorageManager storageManager, QualifiedName fallbackRootNamespace)
        {
            QualifiedName validNamespace;
            NamespaceValidationResult error;
            if (TryCreateValidRootNamespace(rootNamespace, storageManager, out validNamespace, out error))
            {
                return validNamespace;
            }

            // cannot automatically fix length or empty errors, because the user may not edit to fix errors before they save, so 
            // if the copy is longer than 255 (e.g. Copy of That component with the overly long name (11)), then the copy can never be edited to fix the problem
            // Additionally, Silently modifying the name for the user can cause weird errors, like the resulting copy having the same name as the file 
            // that was being copied.  extra characters above the maximum may result in the copy being named the same as the thing it
            // was copied from (e.g. copy of x of thing_with_a_really_long_name (1) -> "copy of x of thing_with_a_really_long_name", [which
            // may  also still be too long]).  Similar things may happen with the empty error.

            // Try to scrub the namespace if the error is only about scrubbable characters
            if (error == NamespaceValidationResult.InvalidCharacters)
            {
                // Everything invalid in a file name plus '.' and ',' is stripped; ':' is then kept
                // back so "::" separators survive. For example "My.Comp::Sub" becomes
                // "MyComp::Sub".
                var safeReplacementChars = new HashSet<char>(LongPath.GetInvalidFileNameChars().Concat(_invalidNamespaceCharacters));
                const string characterReplacement = "::"; //can't use with file names, but OK for n level qualified name
                foreach (var c in characterReplacement) //remove the characters that would be OK to replace with
                {
                    safeReplacementChars.Remove(c);
                }
                var tempNamespaceWithoutErrorCharacters = rootNamespace.Where(c => !safeReplacementChars.Contains(c));

                // Only the character error is repaired; if the scrubbed text still fails for any
                // reason the fallback is returned.
                if (TryCreateValidRootNamespace(new string(tempNamespaceWithoutErrorCharacters.ToArray()), storageManager, out validNamespace, out error))
                {
                    return validNamespace;
                }
            }
            // Empty, too long and default-name conflicts are never repaired and always yield the
            // fallback.
            return fallbackRootNamespace;
        }

        /// <summary>
        /// For simple "store new top level component" window, and for rename top level component window only Check if the name is valid. PopUp error msg if invalid.
        /// </summary>
        internal static bool CheckInnerNamespaceAndNotifyUserIfInvalid(string innerNamespaceToValidate, IStorageManager storageManager)
        {
            // Validates a single level only; a string holding "::" is judged as one file or folder
            // name by the storage manager.
            if (!ValidateInnerNamespace(storageManager, innerNamespaceToValidate, out var validationResult))
            {
                ShowAppropriateUserMessage(validationResult);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Get the Default Component Conflict formatted error message
        /// </summary>
        internal static string GetFormattedDefaultNamespaceConflictMessage()
        {
            return string.Format(CultureInfo.CurrentCulture, LocalizedStrings.NamespaceValidation_DefaultComponentConflictMessage, DefaultComponentHelpers.DefaultComponentName);
        }

        /// <summary>
        /// This function is intended for general use cases when validating a rootNamespace. If possible the result of this function will be placed in validRootNamespace.
        /// </summary>
        /// <param name="rootNamespaceToValidate">The n-level qualified name to validate.</param>
        /// <param name="storageManager"></param>
        /// <param name="validRootNamespace">An out parameter in which upon success, will be set to the new validated qualified name.</param>
        /// <param name="validationResult">The validation result.</param>
        /// <returns>True if successful and a valid root namespace was created, false if an error occurred while validating the namespace.</returns>
        public static bool TryCreateValidRootNamespace(string rootNamespaceToValidate, IStorageManager storageManager, out QualifiedName validRootNamespace, out NamespaceValidationResult validationResult)
        {
            validRootNamespace = QualifiedName.Empty;
            validationResult = NamespaceValidationResult.NoError;
            // Null, empty and whitespace-only input is reported as NameEmpty before any parsing.
            if (String.IsNullOrWhiteSpace(rootNamespaceToValidate))
            {
                validationResult = NamespaceValidationResult.NameEmpty;
                return false;
            }

            // parse the n-level qualified name, catch any illegal operations as invalid character errors
            if (!QualifiedName.TryParse(rootNamespaceToValidate, out validRootNamespace))
            {
                validationResult = NamespaceValidationResult.InvalidCharacters;
                return false;
            }

            // prevent the default component name from being used
            if (validRootNamespace.Equals(DefaultComponentHelpers.DefaultComponentName))
            {
                validationResult = NamespaceValidationResult.DefaultComponentNameConflict;
                return false;
            }

            //validate the name by validating each individual identifier in the namepsace
            validationResult = ValidateIdentifiers(validRootNamespace, storageManager);
            return validationResult == NamespaceValidationResult.NoError;
        }

        /// <summary>
        /// Validates each identifier of the qualified name.
        /// </summary>
        /// <param name="qualifiedName"></param>
        /// <param name="storageManager"></param>
        /// <returns>The first validation failure found, or NoError if all identifiers are valid.</returns>
        private static NamespaceValidationResult ValidateIdentifiers(QualifiedName qualifiedName, IStorageManager storageManager)
        {
            var validationResult = NamespaceValidationResult.NoError;
            foreach (var identifier in qualifiedName.Identifiers)
            {
                // Stops at the first failing identifier, so only one error is ever reported even
                // if several levels are bad.
                if (!ValidateInnerNamespace(storageManager, identifier, out validationResult))
                {
                    // An empty level, as in "A::::B", is reported separately from a wholly empty
                    // name so callers can tell them apart.
                    if (validationResult == NamespaceValidationResult.NameEmpty)
                    {
                        validationResult = NamespaceValidationResult.NamespaceElementEmpty;
                    }
                    return validationResult;
                }
            }
            return NamespaceValidationResult.NoError;
        }

        /// <summary>
        /// This function is intended for use cases when only simple componet types are supported creation,
        /// example: Create new simple component wizard. When storing a new component an popup will appear 
        /// if the rootNamespace was found to be invalid, and store new rmc button click will be aborted. 
        /// </summary>
        /// <param name="namespaceToValidate"></param>
        /// <param name="storageManager"></param>
        /// <param name="validNamespace"></param>
        /// <returns></returns>
        internal static bool TryCreateValidRootNamespaceAndNotifyUserIfInvalid(string namespaceToValidate, IStorageManager storageManager, out QualifiedName validNamespace)
        {
            if (!TryCreateValidRootNamespace(namespaceToValidate, storageManager, out validNamespace, out NamespaceValidationResult validationResult))
            {
                ShowAppropriateUserMessage(validationResult);
                return false;
            }

            return true;
        }

        private static void ShowAppropriateUserMessage(NamespaceValidationResult validationResult)
        {
            var errorMessageText = GetErrorStringForNamespaceValidationResult(validationResult);
            // NoError maps to an empty string, so no message box is shown for it.
            if (!string.IsNullOrEmpty(errorMessageText))
            {
                var cap = LocalizedStrings.NamespaceValidation_InvalidNamespaceTitle;
                NIMessageBox.Show(errorMessageText, cap);
            }
        }

        /// <summary>
        /// Gets the user-facing error message for a namespace validation result.
        /// </summary>
        /// <param name="validationResult"></param>
        /// <returns></returns>
        public static string GetErrorStringForNamespaceValidationResult(NamespaceValidationResult validationResult)
        {
            switch (validationResult)
            {
                case NamespaceValidationResult.NoError:
                    return string.Empty;
                case NamespaceValidationResult.InvalidCharacters:
                    return LocalizedStrings.NamespaceValidation_InvalidWindowsFilename;
                case NamespaceValidationResult.NamespaceTooLong:
                    return LocalizedStrings.NamespaceValidation_TooLongMessage;
                // Empty names and empty levels share the invalid file name message with invalid
                // characters.
                case NamespaceValidationResult.NameEmpty:
                    return LocalizedStrings.NamespaceValidation_InvalidWindowsFilename;
                case NamespaceValidationResult.NamespaceElementEmpty:
                    return LocalizedStrings.NamespaceValidation_InvalidWindowsFilename;
                case NamespaceValidationResult.DefaultComponentNameConflict:
                    return GetFormattedDefaultNamespaceConflictMessage();
                case NamespaceValidationResult.Unspecified:
                    return LocalizedStrings.NamespaceValidation_InvalidNamespaceMessage;
                default:
                    // Any new NamespaceValidationResult value must get a case here or this throws.
                    throw new ArgumentOutOfRangeException(nameof(validationResult), validationResult, null);
            }
        }

        private static NamespaceValidationResult TranslateStoragePathErrorToNamespaceError(StoragePathValidationResult fileOrFolderValidationResult)
        {
            switch (fileOrFolderValidationResult)
            {
                case StoragePathValidationResult.InvalidCharacters:
                case StoragePathValidationResult.InvalidPath:
                    return NamespaceValidationResult.InvalidCharacters;
                case StoragePathValidationResult.PathTooLong:
                    return NamespaceValidationResult.NamespaceTooLong;
                case StoragePathValidationResult.PathEmpty:
                    return NamespaceValidationResult.NameEmpty;
                case StoragePathValidationResult.NoError:
                    return NamespaceValidationResult.NoError;
                default:
                    // Storage results with no mapping become Unspecified, which shows the generic
                    // invalid namespace message.
                    return NamespaceValidationResult.Unspecified;
            }
        }

        internal static bool ValidateInnerNamespace(IStorageManager storageManager, string innerNamespace, out NamespaceValidationResult validationResult)
        {
            // The '.' and ',' check comes first, since the storage manager could accept those
            // characters in a folder name.
            if (ContainsIllegalCharacters(innerNamespace))
            {
                validationResult = NamespaceValidationResult.InvalidCharacters;
                return false;
            }

            validationResult = TranslateStoragePathErrorToNamespaceError(storageManager.ValidateFileOrFolderName(innerNamespace));
            return validationResult == NamespaceValidationResult.NoError;
        }

        /// <summary>
        /// Will remove invalid namespace characters and replace them with the replacement character (Kind of like removing spaces and replacing
        /// them will underscores).
        /// </summary>
        /// <param name="innerNamespace"></param>
        /// <param name="replacementChar"></param>
        /// <returns></returns>
        public static string ReplaceInvalidNamespaceCharacters(string innerNamespace, char replacementChar)
        {
            // Only '.' and ',' are replaced; other file name characters are left for validation to
            // report.
            foreach (var c in _invalidNamespaceCharacters)
            {
                innerNamespace = innerNamespace.Replace(c, replacementChar);
            }
            return innerNamespace;
        }

        /// <summary>
        /// Similar to quialifieldname pop, but the input is an unencoded unqualified name. If it is invalid, the name will become the <see cref="QualifiedName.Empty"/>
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static QualifiedName ParseUnencodedName(string name)
        {
            // Empty segments are kept, so "A::::B" yields three identifiers with an empty middle
            // one; only an empty first segment makes the whole result Empty.
            var results = name.Split(new[] { "::" }, StringSplitOptions.None);

            // this mimics the c++ s_accessorPropName branch of QualifiedName.Parse
            if (results.Length == 0 || string.IsNullOrEmpty(results[0]))
            {
                return QualifiedName.Empty;
            }
            return new QualifiedName(results);
        }
    }
}
