using NationalInstruments.Restricted.CCode.Build.Dfir;
using NationalInstruments.TextCode.SourceModel;
using NationalInstruments.TextCode.Text;

namespace NationalInstruments.Restricted.CCode.Text.Formatting
{
    /// <summary>
    /// Determines how much to indent a piece of code. Not to be confused with indentation itself which occurs in the text interface.
    /// </summary>
    public class CIndenter : ITextCodeIndent
    {
        /// <summary>
        /// Gets the amount to indent.
        /// </summary>
        /// <param name="codeContent">The code content for the document.</param>
        /// <param name="reader">The text code token reader</param>
        /// <param name="defaultAmount">The default amount.</param>
        /// <param name="tabSize">Size of the tab.</param>
        /// <param name="parseResult">The parse result. Only passed in when formatting on parse.</param>
        /// <returns>The indent amount.</returns>
        public int GetIndentAmount(ITextCodeContent codeContent, ITextCodeTokenReader reader, int defaultAmount, int tabSize, IParseResult parseResult)
        {
            // Without a parse result, which is only supplied when formatting on parse, the
            // caller's default amount is always used.
            if (parseResult != null)
            {
                int indentLevel;

                // Tells the formatter whether the parsed element is a CNodeDfirNode.
                var isDfir = parseResult.ParseContext.ParseElementType == typeof(CNodeDfirNode);

                // If the formatter cannot work out an amount, defaultAmount is returned instead of
                // indentLevel.
                if (CCodeFormatter.GetAutoIndentAmount(reader, reader.Offset, isDfir, tabSize, out indentLevel))
                {
                    return indentLevel;
                }
            }

            return defaultAmount;
        }
    }
}
