using NationalInstruments.TextCode.CLanguageParsing;

namespace NationalInstruments.Restricted.CCode.Text.AutoCompletion
{
    /// <summary>
    /// Represents a cursor declaration and documentation in a clang languge.
    /// </summary>
    /// <remarks>
    /// This will let us move forward on implement meta data for clang documentation.
    /// </remarks>
    internal interface IDeclarationHelpInfo
    {
        /// <summary>
        /// Gets a string containing the name of the JSON documentation.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Gets a markdown string containing documentation of the provided declaration.
        /// </summary>
        string Help { get; }

        /// <summary>
        /// Gets the declaration of the provided cursor.
        /// </summary>
        string Declaration { get; }
    }
}
