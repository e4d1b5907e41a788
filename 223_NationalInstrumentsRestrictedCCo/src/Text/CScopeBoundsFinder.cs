using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.TextCode.Text;
using System;
using NationalInstruments.Restricted.CCode.Text.Parsing;
using NationalInstruments.Restricted.CCode.Text.Lexing;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.Restricted.CCode.Text
{
    /// <summary>
    /// This class is responsible for highlighting the paranthesis {},[],().
    /// Matching paranthesis from TextCodeEditorControl code is used.
    /// </summary>
    public class CScopeBoundsFinder : IScopeBoundsFinder
    {
        #region Public Methods
        /// <summary>
        /// This function reads the token at a given offset  and find out the matching brace pair depending on the position of the caret in the text editor
        /// </summary>
        /// <param name="reader">An instance of the editor</param>
        /// <param name="parseResult"></param>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Parsing code. Any exception should be handled gracefully.")]
        public ScopeBoundsData GetOffsets(ITextCodeTokenReader reader, IParseResult parseResult)
        {

            // Returns NoScope unless the caret token is one of the delimiters below, is in the
            // default lexical state and lies outside excluded code. Otherwise it returns the
            // offsets of the matching pair.
            bool foundOpeningBrace;

            if (reader.Token == null)
            {
                return ScopeBoundsData.NoScope;
            }
            else if (!IsOpenCloseDelimiter(reader.Token, out foundOpeningBrace))
            {
                return ScopeBoundsData.NoScope;
            }

            // We want to prevent the matched-helix parens from getting triggered for parens within a comment or string literal, etc
            // When that happens we do not try anything to do any matching
            if (!IsTokenEnabled(reader.Token, parseResult))
            {
                return ScopeBoundsData.NoScope;
            }

            // Initialize the result.
            string delimiterProvided = reader.TokenText; // Get the token
            // Offset of the delimiter under the caret. The search begins at the token next to it.
            int startOffset = reader.Offset;
            int endOffset = startOffset;


            // Figure out whether we're going left or right
            int numInnerNeeded;
            // An opener scans forward with one open level counted in numInnerNeededOpposite. A
            // closer scans backward with one open level counted in numInnerNeeded. The scan ends
            // when both are zero.
            int numInnerNeededOpposite;
            bool goingNext;
            if (foundOpeningBrace)
            {
                numInnerNeededOpposite = 1;
                numInnerNeeded = 0;
                goingNext = true;
            }
            else
            {
                numInnerNeeded = 1;
                numInnerNeededOpposite = 0;
                goingNext = false;
            }

            var getTokenSuccessful = goingNext ? reader.GoToNextToken() : reader.GoToPreviousToken();
            bool getTokenSuccess;
            while (getTokenSuccessful && (numInnerNeeded != 0 || numInnerNeededOpposite != 0))
            {
                // Records each visited token, so when the counters reach zero this holds the
                // offset of the matching delimiter.
                endOffset = reader.Offset;
                // Only delimiters of the same kind count; from "(" only "(" and ")" are
                // considered. Scanning backward from the last ")" in "f(a(b))", the counter
                // becomes 2 at the inner ")", 1 at the inner "(", and 0 at the outer "(".
                if (IsMatchingCloseDelimiter(reader.Token, delimiterProvided) && IsTokenEnabled(reader.Token, parseResult))
                {
                    if (numInnerNeededOpposite == 0)
                    {
                        numInnerNeeded++;
                    }
                    else
                    {
                        numInnerNeededOpposite--;
                    }
                }

                // Scanning forward, an opener nests one level deeper; scanning backward, it closes
                // one level.
                if (IsMatchingOpenDelimiter(reader.Token, delimiterProvided) && IsTokenEnabled(reader.Token, parseResult))
                {
                    if (goingNext)
                    {
                        numInnerNeededOpposite++;
                    }
                    else
                    {
                        numInnerNeeded--;
                    }
                }
                getTokenSuccess = goingNext ? reader.GoToNextToken() : reader.GoToPreviousToken();
                getTokenSuccessful = getTokenSuccess;
            }

            // Check if we found matching braces
            // If the number of open and close brackets didnt match: the token does not exist. StartOffSet and EndOffSet should be the same.
            bool areNumVariablesTrue = !getTokenSuccessful && (numInnerNeeded != 0 || numInnerNeededOpposite != 0);
            // If the number of open and close brackets matched: return the tokenFound, with the offsets of the indices..
            if (!areNumVariablesTrue == true)
            {
                // XOR swap of the two offsets. With the argument order below, the result always
                // lists the opening delimiter first and the closing one second.
                if (goingNext)
                {
                    // Swap the opening and closing braces if we're going next.
                    endOffset ^= startOffset;
                    startOffset ^= endOffset;
                    endOffset ^= startOffset;
                }
            }
            else
            {
                // If there is no token at the end of current caret position.
                return ScopeBoundsData.NoScope;
            }
            // For "{" at 10 matched by "}" at 40, this is (true, 10, 40) whether the caret was on
            // the brace at 10 or the one at 40.
            return new ScopeBoundsData(true, endOffset, startOffset);
        }
        #endregion

        /// <summary>
        /// Check if the provided token equals the defined open or close braces
        /// </summary>
        /// <param name="token"> The ITextToken to be checked</param>
        /// <param name="isOpenDelimiter">if the provided token is an openingBrace</param>
        /// <returns>True if the provided token is either an open or close delimiter</returns>
        private bool IsOpenCloseDelimiter(ITextCodeToken token, out bool isOpenDelimiter)
        {
            isOpenDelimiter = false;

            foreach (var pair in _allowedDelimiters)
            {
                if (pair.Item1 == token.TokenText)
                {
                    isOpenDelimiter = true;
                    return true;
                }
                else if (pair.Item2 == token.TokenText)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Checks if a given token is a matching open delimiter of the supplied one
        /// </summary>
        /// <param name="token">The ITextToken to be checked</param>
        /// <param name="originalDelimiter">The token to be checked against</param>
        /// <returns>True if the provided token is a matching open delimiter of the supplied one</returns>
        private bool IsMatchingOpenDelimiter(ITextCodeToken token, string originalDelimiter)
        {
            // Finds the pair whose opener equals the token text, then checks that it is the same
            // pair as the original delimiter.
            var pair = _allowedDelimiters.FirstOrDefault(ad => token.TokenText == ad.Item1);
            return pair != null && (pair.Item1 == originalDelimiter || pair.Item2 == originalDelimiter);
        }

        /// <summary>
        /// Checks if a given token is a matching close delimiter of the supplied one
        /// </summary>
        /// <param name="token">The SourceToken corresponding to a specific offset within a TextCodeSnapshot to be checked</param>
        /// <param name="originalDelimiter">The token to be checked against</param>
        /// <returns>True if the provided token is a matching close delimiter of the supplied one</returns>
        private bool IsMatchingCloseDelimiter(ITextCodeToken token, string originalDelimiter)
        {
            var pair = _allowedDelimiters.FirstOrDefault(ad => token.TokenText == ad.Item2);
            return pair != null && (pair.Item1 == originalDelimiter || pair.Item2 == originalDelimiter);
        }

        /// <summary>
        /// Checks if the token is enabled by looking for the 'inactive region visualizer' semantic range in the parse result.
        /// </summary>
        /// <param name="token"></param>
        /// <param name="parseResult"></param>
        /// <returns></returns>
        private static bool IsTokenEnabled(ITextCodeToken token, IParseResult parseResult)
        {
            // Only offer this information for default lexer states (since we don't care in comments, strings, etc )
            if (!(token.LexicalState is DefaultStateLexer))
            {
                // Comments, strings and other non-default states never take part in matching.
                return false;
            }

            // Check if the token is in an overlapping range
            ParseResult parseResultCCode = parseResult as ParseResult;
            // Excluded ranges are read only from the C parse result; any other parse result skips
            // this check.
            if (parseResultCCode != null)
            {
                // Check if the token falls within an above range
                if (parseResultCCode.Analyzer.SemanticRanges.GetRanges(CSemanticRangeType.Excluded).
                   Any(range => range.Contains(token.StartOffset)))
                {
                    // we dont want braces from inactive regions will not be highlighted!
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Each entry is (opener, closer). A pair added here is used by all three delimiter checks.
        /// </summary>
        private static readonly List<Tuple<string, string>> _allowedDelimiters = new List<Tuple<string, string>>
        {
         Tuple.Create("{","}"),
         Tuple.Create("(",")"),
         Tuple.Create("[","]")
     };
    }
}
