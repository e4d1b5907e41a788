using System.Text.RegularExpressions;

namespace NationalInstruments.NativeTarget.Design
{
    /// <summary>
    /// Utility class for CLibrary coding conventions
    /// </summary>
    static class CLibraryCodingConventions
    {
        /// <summary>
        /// Checks for a Valid C identifier name. Considers '_' as a valid first character as it is a reserved identifier.
        /// </summary>
        /// <param name="identifierName">Identifier name.</param>
        /// <returns>If the identifier is a valid C identifier.</returns>
        public static bool IsValidCIdentifierName(string identifierName)
        {
            // An empty string fails because one leading letter or underscore is required; digits
            // are allowed only after the first character. For example "_a1" passes and "1a" fails.
            const string pattern = @"^[a-zA-Z_][0-9a-zA-Z_]*$";
            return Regex.IsMatch(identifierName, pattern);
        }
    }
}
