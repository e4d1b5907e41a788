using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.LabVIEW.SemanticAnalysis
{
    /// <summary>
    /// Describes semantic user messages specific to string node such as the scan from string node.
    /// </summary>
    public static class StringNodesUserMessages
    {
        /// <summary>
        /// Describe that there are too few format specifiers for the number of terminal.
        /// </summary>
        public static readonly SemanticUserMessage TooFewFormatSpecifiers = new SemanticUserMessage(
            SemanticUserMessageSeverity.Error,
            SemanticUserMessageCategory.TypeOrSemantic,
            0,
            "Too few format specifiers for the number of elements.");

        /// <summary>
        /// Describes that an invalid element was wired.
        /// </summary>
        public static readonly SemanticUserMessage InvalidElementWired = new SemanticUserMessage(
            SemanticUserMessageSeverity.Error,
            SemanticUserMessageCategory.Connection,
            0,
            "Too many element terminals wired for the given format specifiers.");
    }
}
