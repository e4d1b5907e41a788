using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

using NationalInstruments.TextCode.CLanguageParsing;
using NationalInstruments.TextCode.Text;

namespace NationalInstruments.Restricted.CCode.Text.Lexing
{
    #region Lexing Helper Extensions
    /// <summary>
    /// Extension methods to help lexing.
    /// </summary>
    internal static class LexingExtensions
    {
        /// <summary>
        /// Reads a word from a language lexer starting at the reader's current position. It is considered a word until the first whitespace or operator.
        /// </summary>
        /// <param name="reader">The current textcode reader.</param>
        public static string ReadAWord(this ITextCodeBufferReader reader)
        {
            var tokenStart = reader.Offset;
            // A word stops at whitespace, a brace, a default-lexer operator or a quote. The result
            // is empty when the reader already sits on one of those.
            reader.ReadUntilTrue(c => char.IsWhiteSpace(c) || c == '{' || c == '}' || DefaultStateLexer.Operators.Contains(c) || c == '"');
            var tokenEnd = reader.Offset;
            return reader.GetSubstring(tokenStart, tokenEnd - tokenStart);
        }
        #region Region Exploration

        /// <summary>
        /// Returns all the Preprocessor regions in the given lexer and reader.
        /// </summary>
        /// <param name="lexer">The lexer.</param>
        /// <param name="reader">The code buffer reader.</param>
        /// <returns>The preprocessor regions.</returns>
        public static IEnumerable<PreprocessorRegion> PreprocessorConditionalRegions(this PreprocessorStateLexer lexer, ITextCodeBufferReader reader)
        {
            // Each entry holds the directive's token id joined to the rest of its line. The flag
            // is true for #if, #ifdef or #ifndef and false for #elif or #else, so an #endif can
            // unwind one whole group.
            Stack<Tuple<string, bool>> regionsOpen = new Stack<Tuple<string, bool>>();
            // This holds the body-start offset of the current branch, one per open group when
            // directives are balanced.
            Stack<Int32> startRegions = new Stack<Int32>();
            List<PreprocessorRegion> regions = new List<PreprocessorRegion>();

            var defaultLexer = lexer.StateLexerProvider[typeof(DefaultStateLexer)];
            var singleLineLexer = lexer.StateLexerProvider[typeof(SingleLineCommentStateLexer)];
            var multiLineLexer = lexer.StateLexerProvider[typeof(MultiLineCommentStateLexer)];
            // The scan always covers the whole buffer from the start, whatever the reader's
            // position was, and leaves the reader at the end of the scan.
            reader.Offset = 0;

            while (reader.Offset < reader.LastVisibleOffset)
            {
                // Leading whitespace is skipped so a '#' indented on its line is seen by
                // CanBeginState.
                reader.ReadUntilFalse(char.IsWhiteSpace);

                // The default lexer is passed as the current state, as if at the top level, so the
                // child lexers are chosen as they are during normal lexing.
                if (lexer.CanBeginState(reader, defaultLexer))
                {
                    var preprocessorStart = reader.Offset;
                    lexer.GetNextToken(reader, defaultLexer);//This will tokenize the # initial token.
                    // The result's TokenLexicalState identifies the child lexer, which the
                    // Is*RegionResult helpers test along with the id.
                    var result = lexer.GetNextToken(reader, lexer);//This will tokenize the next token in the preprocessor.

                    if (IsOpenRegionResult(result))
                    {
                        // The condition is consumed with its line, so the region body starts on
                        // the following line.
                        var line = reader.ReadLine();
                        // The text of every open entry, innermost first and joined by "$", is
                        // hashed into the region id. Identical nesting and conditions therefore
                        // give the same id.
                        regionsOpen.Push(new Tuple<string, bool>(result.TokenId.ToString(CultureInfo.InvariantCulture) + line, true));
                        startRegions.Push(reader.Offset);
                    }
                    else if (IsOptionalRegionResult(result))
                    {
                        // An #elif or #else closes the previous branch at this directive's '#'.
                        // With no open start, no region is added, but the branch is still pushed.
                        if (startRegions.Any())
                        {
                            String allregions = string.Join("$", regionsOpen.Select(t => t.Item1));
                            regions.Add(new PreprocessorRegion(allregions.GetHashCode(), startRegions.Pop(), preprocessorStart));
                        }
                        var line = reader.ReadLine();
                        regionsOpen.Push(new Tuple<string, bool>(result.TokenId.ToString(CultureInfo.InvariantCulture) + line, false));
                        startRegions.Push(reader.Offset);
                    }
                    else if (IsCloseRegionResult(result))
                    {
                        // An #endif closes the last branch at the '#' of the #endif.
                        if (startRegions.Any())
                        {
                            String regions2 = string.Join("$", regionsOpen.Select(t => t.Item1));
                            regions.Add(new PreprocessorRegion(regions2.GetHashCode(), startRegions.Pop(), preprocessorStart));
                        }
                        if (regionsOpen.Any())
                        {
                            // The loop body is empty and the condition does the popping. It
                            // removes branch entries up to and including their opener. For
                            // example, the entries for #if, #elif and #else are all removed by one
                            // #endif. With nothing open, nothing happens.
                            do
                            {
                            }
                            while (regionsOpen.Any() && !regionsOpen.Pop().Item2);
                        }
                        // The rest of the #endif line is not part of any region.
                        reader.ReadThrough('\n');
                    }
                }
                else if (singleLineLexer.CanBeginState(reader, defaultLexer))
                {
                    // Comments are consumed whole so a '#' inside them is never taken as a
                    // directive.
                    singleLineLexer.GetNextToken(reader, defaultLexer);
                }
                else if (multiLineLexer.CanBeginState(reader, defaultLexer))
                {
                    multiLineLexer.GetNextToken(reader, defaultLexer);
                }
                else // Read until newline
                {
                    // Any other line is skipped whole. A '#' after code on the same line therefore
                    // never starts a region.
                    reader.ReadThrough('\n');
                }
            }
            // Consider any remaining #if \ #ifdef, etc to be open until the end of the string.
            while (startRegions.Any())
            {
                // The last flag marks a region left open. Each pass closes one group at the end of
                // the scan, innermost first, and its id uses the entries still open at that point.
                String allregions = string.Join("$", regionsOpen.Select(t => t.Item1));
                int start = startRegions.Pop();
                regions.Add(new PreprocessorRegion(allregions.GetHashCode(), start, reader.Offset, true));
                if (regionsOpen.Any())
                {
                    do
                    {
                    }
                    while (regionsOpen.Any() && !regionsOpen.Pop().Item2);
                }
            }
            // The list is fully built before returning, so the reader is already at the end of the
            // scan when the caller gets it.
            return regions;
        }

        /// <summary>
        /// Returns TRUE if the lexing result corresponds to a conditional region beginning (#if, #ifdef or #ifndef)
        /// </summary>
        /// <param name="result">The lexing result</param>
        /// <returns>True if it is a conditional region opening.</returns>
        private static bool IsOpenRegionResult(LexingResult result)
        {

            // Only #if counts here. #elif shares this lexer but is a branch.
            if (result.TokenLexicalState is IfPreprocessorStateLexer)
            {
                return result.TokenId == IfPreprocessorStateLexer.IfKeywordId;
            }
            else if(result.TokenLexicalState is DefinePreprocessorStateLexer)
            {
                return result.TokenId == DefinePreprocessorStateLexer.IfdefKeywordId || result.TokenId == DefinePreprocessorStateLexer.IfndefKeywordId;
            }
            return false;
        }

        /// <summary>
        /// Returns TRUE if the lexing result corresponds to a optional code block (#else or #elif)
        /// </summary>
        /// <param name="result">The lexing result</param>
        /// <returns>True if it is a conditional option for the regions started by open regions.</returns>
        private static bool IsOptionalRegionResult(LexingResult result)
        {

            if (result.TokenLexicalState is IfPreprocessorStateLexer)
            {
                return result.TokenId == IfPreprocessorStateLexer.ElifKeywordId;
            }
            else if (result.TokenLexicalState is DefinePreprocessorStateLexer)
            {
                return result.TokenId == DefinePreprocessorStateLexer.ElseKeywordId;
            }
            return false;
        }

        /// <summary>
        /// Returns TRUE if the lexing result corresponds to a conditional region ending (#endif)
        /// </summary>
        /// <param name="result">The lexing result</param>
        /// <returns>True if it is a conditional region closing.</returns>
        private static bool IsCloseRegionResult(LexingResult result)
        {
            // #endif is lexed by the define lexer, so only that lexer can close a region.
            if (result.TokenLexicalState is DefinePreprocessorStateLexer)
            {
                return result.TokenId == DefinePreprocessorStateLexer.EndifKeywordId;
            }

            return false;
        }
        #endregion

        /// <summary>
        /// Returns a bool that indicates whether the specified character is a hex digit [a-fA-F0-9].
        /// </summary>
        /// <param name="ch">The character.</param>
        /// <returns>True if a hex digit, false otherwise.</returns>
        public static bool IsHexDigit(this char ch)
        {
            // Only ASCII characters match. Other Unicode digit forms return false.
            switch (ch)
            {
                case '0':
                case '1':
                case '2':
                case '3':
                case '4':
                case '5':
                case '6':
                case '7':
                case '8':
                case '9':
                case 'A':
                case 'B':
                case 'C':
                case 'D':
                case 'E':
                case 'F':
                case 'a':
                case 'b':
                case 'c':
                case 'd':
                case 'e':
                case 'f':
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Returns a bool that indicates whether the specified character is an octal digit [0-7].
        /// </summary>
        /// <param name="ch">The character.</param>
        /// <returns>True if an octal digit, false otherwise.</returns>
        public static bool IsOctalDigit(this char ch)
        {
            switch (ch)
            {
                case '0':
                case '1':
                case '2':
                case '3':
                case '4':
                case '5':
                case '6':
                case '7':
                    return true;
                default:
                    return false;
            }
        }
    }
    #endregion

}
