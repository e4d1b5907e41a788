/*
 * Validate checks a proposed member name against a GTypeDefinition and returns InvalidCharacters
 * for blank names, NameAlreadyExists for names the definition reports as not locally unique, and
 * NoError otherwise. ShowError takes a result of that kind and turns it into a localized message
 * box titled for the failure, with the member's current name and the proposed name formatted into
 * the text.
 */
using System.Globalization;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.Resources;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.SourceModel
{
    internal static class TypeDefinitionMemberNameValidation
    {
        /// <summary>
        /// Validates the name of the passed-in member.
        /// </summary>
        ///
        /// <param name="proposedName">      The proposed name.</param>
        /// <param name="typeDefinition">    The type definition containing the list of members to check
        ///                                  the name against.</param>
        public static MemberNameValidationResult Validate(string proposedName, GTypeDefinition typeDefinition)
        {
            // Null, empty and whitespace-only names all count as InvalidCharacters, and this check
            // runs first, so a blank name never reaches the uniqueness lookup.
            if (string.IsNullOrWhiteSpace(proposedName))
            {
                return MemberNameValidationResult.InvalidCharacters;
            }

            // The type definition itself decides uniqueness against its own members.
            if (!typeDefinition.IsProposedNameLocallyUnique(proposedName))
            {
                return MemberNameValidationResult.NameAlreadyExists;
            }

            return MemberNameValidationResult.NoError;
        }

        public static void ShowError(MemberNameValidationResult result, string memberName, string proposedName)
        {
            string message = string.Empty;
            string title = string.Empty;

            // A result matched by no case leaves message and title empty and still reaches the
            // message box.
            switch (result)
            {
                case MemberNameValidationResult.NoError:
                    // NoError returns before any dialog is built or shown.
                    return;
                case MemberNameValidationResult.NameAlreadyExists:
                    // The format string gets the current member name as argument 0 and the
                    // proposed name as argument 1.
                    message = string.Format(CultureInfo.CurrentCulture, LocalizedStrings.TypeDefinitionMemberEditor_NameConflictErrorMessage, memberName, proposedName);
                    title = LocalizedStrings.TypeDefinitionMemberEditor_NameConflictDialogTitle;
                    break;
                case MemberNameValidationResult.InvalidCharacters:
                    message = string.Format(CultureInfo.CurrentCulture, LocalizedStrings.TypeDefinitionMemberEditor_EmptyNameErrorMessage, memberName, proposedName);
                    title = LocalizedStrings.TypeDefinitionMemberEditor_EmptyNameDialogTitle;
                    break;
            }

            NIMessageBox.Show(message, title);
        }
    }
}
