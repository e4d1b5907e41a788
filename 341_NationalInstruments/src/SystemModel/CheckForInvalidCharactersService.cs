using System.Globalization;
using System.Text.RegularExpressions;
using NationalInstruments.SourceModel;
using NationalInstruments.Restricted.SystemDesigner.Resources;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// This class implements IValidateNameService to ensure that the specified name does not contains any invalid characters.
    /// </summary>
    public class CheckForInvalidCharactersService : IValidateNameService
    {
        /// <summary>
        /// Whole-name match: every character must be outside the set of quotes, angle brackets,
        /// pipe, tab, newline and backslash, and an empty name passes.
        /// </summary>
        private const string DefaultInvalidCharacterValidationRegex = @"^[^'""<>|\t\n\\]*\z";
        /// <summary>
        /// Used only for the error message, so it need not list every character the regex rejects,
        /// such as tab and newline.
        /// </summary>
        private const string DefaultInvalidCharacters = @"'""<>|\";

        private readonly Regex _regex;
        private readonly string _invalidChars;

        /// <summary>
        /// Initializes a new instance of the <see cref="CheckForInvalidCharactersService"/> class.
        /// </summary>
        public CheckForInvalidCharactersService()
        {
            _regex = new Regex(DefaultInvalidCharacterValidationRegex);
            _invalidChars = DefaultInvalidCharacters;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CheckForInvalidCharactersService"/> class.
        /// </summary>
        /// <param name="regexToValidate">The regex to validate.</param>
        /// <param name="invalidChars">The invalid chars.</param>
        public CheckForInvalidCharactersService(string regexToValidate, string invalidChars)
        {
            // The two arguments are independent; the listed characters are not derived from the
            // regex.
            _regex = new Regex(regexToValidate);
            _invalidChars = invalidChars;
        }

        /// <summary>
        /// Validates the name.
        /// </summary>
        /// <param name="requestedNewName">The requested new name.</param>
        /// <param name="process">The process.</param>
        /// <param name="errorMessage">The error message.</param>
        /// <returns></returns>
        public virtual bool ValidateName(string requestedNewName, IProcess process, out string errorMessage)
        {
            // A null name is passed straight to Regex.IsMatch, which throws ArgumentNullException.
            if(_regex.IsMatch(requestedNewName))
            {
                errorMessage = string.Empty;
                return true;
            }

            // InvariantCulture makes formatting independent of the current culture.
            errorMessage = string.Format(
                CultureInfo.InvariantCulture,
                LocalizedStrings.NameContainsInvalidCharacters_ErrorMessage,
                requestedNewName,
                _invalidChars);
            return false;
        }
    }
}
