#region Using directives

using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.TextCode.CLanguageParsing;
using NationalInstruments.TextCode.Text;

#endregion

namespace NationalInstruments.Restricted.CCode.Text.Parsing
{
    /// <summary>
    /// Interface to a CSemanticAnalyzer.
    /// </summary>
    internal interface ICSemanticAnalyzer
    {
        /// <summary>
        /// Gets the source code.
        /// </summary>
        string SourceCode { get; }

        /// <summary>
        /// Gets the parsing context.
        /// </summary>
        TextCodeParseContext ParseContext { get; }

        /// <summary>
        /// Gets the parse errors.
        /// </summary>
        IEnumerable<IParserError> ParseErrors { get; }

        /// <summary>
        /// Gets the semantic ranges.
        /// </summary>
        ISemanticRanges SemanticRanges { get; }

        /// <summary>
        /// Gets the preprocessor regions.
        /// </summary>
        IEnumerable<PreprocessorRegion> PreprocessorRegions { get; }

        /// <summary>
        /// Code Completion for a given offset.
        /// </summary>
        IEnumerable<ClangCompletionResult> CodeCompleteAt(int offset, string code);

        /// <summary>
        /// Peek definition of an identifier
        /// </summary>
        /// <param name="position">The position where the peek function is invoked from </param>
        string GetExpressionFromPosition(TextPosition position);
    }
}
