using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using NationalInstruments.Core;
using NationalInstruments.Restricted.CCode.Text.Lexing;
using NationalInstruments.Restricted.CCode.Text.Parsing;
using NationalInstruments.TextCode.Text;

namespace NationalInstruments.Restricted.CCode.Text.Formatting
{
    /// <summary>
    /// Class used to format C text.
    /// </summary>
    public class CCodeFormatter : ITextCodeAutoTextFormatter
    {
        /// <summary>
        /// These markers start with '#' so C reads them as preprocessor lines. They are looked up
        /// by ordinal search in the formatted output, so they must come back unchanged. The insert
        /// marker is an identifier that stands in for the text about to be typed.
        /// </summary>
        private const string LineDelimiter = "#<linedelimiter>";
        private const string BeginCodeMarker = "#<begincodemarker>";
        private const string InsertCodeHereMarker = "insert_code_here";

        /// <inheritdoc />
        public IEnumerable<char> TriggerCharacters
        {
            get
            {
                yield return '{';
                yield return '}';
                yield return '#';
                yield return ':';
            }
        }

        /// <inheritdoc />
        public void Format(ITextCodeTextChange textChange, ITextCodeTokenReader reader, ITextCodeAutoTextFormatterData data, IParseResult parseResult)
        {
            // Any other trigger type makes no change.
            if (data.TriggerType == FormatterTriggerType.CharacterTyped)
            {
                Format_CharacterTypedTrigger(textChange, reader, data, parseResult);
            }
            else if (data.TriggerType == FormatterTriggerType.Selection)
            {
                Format_SelectionTrigger(textChange, reader, data, parseResult);
            }
            else if (data.TriggerType == FormatterTriggerType.FullDocument)
            {
                Format_FullDocumentTrigger(textChange, reader, data);
            }
        }

        /// <summary>
        /// Gets the indent amount used when the user is auto indenting (via typing a new line).
        /// </summary>
        /// <param name="reader">Reader used to read the text being formatted.</param>
        /// <param name="triggerNewLineOffset">Offset into <paramref name="reader"/> where the trigger new line started (0 for first line).</param>
        /// <param name="forNode">True if this auto-indent is for a node.</param>
        /// <param name="tabSize">Size of one level of indent.</param>
        /// <param name="indentAmount">The amount to indent (in terms of units in <paramref name="tabSize"/>).</param>
        /// <returns>True if the indent amount could be computed, false if it failed.</returns>
        public static bool GetAutoIndentAmount(ITextCodeTokenReader reader, int triggerNewLineOffset, bool forNode, int tabSize, out int indentAmount)
        {
            indentAmount = 0;

            // Do not indent lines that are supposed to be at the very beginning of the line.
            reader.Offset = triggerNewLineOffset;
            // Lines forced to column 0 succeed with an indent of 0 without running the formatter.
            if (IsNoIndentLine(reader, triggerNewLineOffset))
            {
                return true;
            }

            int numLines, numContinueLinesInUnfinishedLastLine;
            var input = GetAStyleInputString(reader, true, triggerNewLineOffset, triggerNewLineOffset, forNode, out numLines, out numContinueLinesInUnfinishedLastLine);
            string formatted;
            if (!AStyle.Format(input, out formatted))
            {
                return false;
            }

            indentAmount = GetIndenterAmount(input, numLines, numContinueLinesInUnfinishedLastLine, formatted, tabSize);

            return true;
        }

        private void Format_CharacterTypedTrigger(ITextCodeTextChange textChange, ITextCodeTokenReader reader, ITextCodeAutoTextFormatterData data, IParseResult parseResult)
        {
            bool forNode = parseResult != null && 
                           parseResult.ParseContext.ParseElementType == typeof(Build.Dfir.CNodeDfirNode); 

            // Extend the end of the formatted text to the end for the current snapshot.
            reader.Offset = data.StartOffset;
            reader.GoToCurrentSnapshotLineStart();
            int replacementStart = reader.Offset;
            // The typed character is just before the caret.
            int triggerCharacterOffset = data.StartOffset - 1;

            // Get the correct indentation of the line.
            ITextCodeBufferReader bufferReader = reader.BufferReader;
            int indentationColumn = 0;
            bufferReader.ReadUntilFalse(ch =>
            {
                // Only leading spaces and tabs add width.
                indentationColumn += GetWhiteSpaceCharDisplayColumnWidth(ch, data.TabSize); 
                return char.IsWhiteSpace(ch);
            });
            int originalIndentationTextEnd = bufferReader.Offset;

            string formatted = GetFormattedIndentationStringOfLine(reader, replacementStart, originalIndentationTextEnd, triggerCharacterOffset, forNode, data.TabSize);
            // null means the line is left alone. The edit is made only when the column changes, so
            // typing does not create edits that change nothing.
            if (formatted != null && GetIndentationColumnOfLine(formatted, 0, data.TabSize) != indentationColumn)
            {
                textChange.ReplaceText(replacementStart, originalIndentationTextEnd - replacementStart, formatted);

                // Commit the change.
                textChange.Apply();
            }
        }

        private void Format_SelectionTrigger(ITextCodeTextChange textChange, ITextCodeTokenReader reader, ITextCodeAutoTextFormatterData data, IParseResult parseResult)
        {
            bool forNode = parseResult != null && 
                           parseResult.ParseContext.ParseElementType == typeof(Build.Dfir.CNodeDfirNode); 

            // Extend the end of the formatted text to the end for the current snapshot.
            reader.Offset = data.StartOffset;
            reader.GoToCurrentSnapshotLineStart();
            int replacementStart = reader.Offset;

            reader.Offset = data.EndOffset;
            // A selection ending right after a newline does not pull in the line that follows.
            // Otherwise the end extends to the line end.
            if (data.EndOffset > data.StartOffset &&
                (reader.PeekCharacterReverse()) == '\n')
            {
                // If the last line in the selection just has a new line, then don't reformat 
                // the line it was on.  This is to support formatting when auto-indenting after a new line.
                reader.ReadTokenReverse();
            }
            else
            {
                reader.GoToCurrentSnapshotLineEnd();
            }
            int replacementEnd = reader.Offset;

            string formatted;
            if (replacementEnd > replacementStart &&
                FormatLines(reader, replacementStart, replacementEnd, forNode, data.TabSize, out formatted))
            {
                ReplaceText(textChange, reader, replacementStart, replacementEnd, formatted);

                // Commit the change.
                textChange.Apply();
            }
        }

        private void Format_FullDocumentTrigger(ITextCodeTextChange textChange, ITextCodeTokenReader reader, ITextCodeAutoTextFormatterData data)
        {
            string formatted;
            if (AStyle.Format(data.DocumentText, out formatted))
            {
                // Only the lines that differ are replaced.
                ReplaceText(textChange, reader, 0, data.EndOffset, formatted);

                // Commit the change.
                textChange.Apply();
            }
        }

        /// <summary>
        /// Compares buffer lines with formatted lines and replaces each run of differing lines with
        /// one edit, so unchanged lines are never touched.
        /// </summary>
        private void ReplaceText(ITextCodeTextChange textChange, ITextCodeTokenReader reader, int offset, int replacementEndOffset, string text)
        {
            ITextCodeBufferReader bufferReader = reader.BufferReader;
            bufferReader.Offset = offset;

            int textOffset = 0;
            int replacementStart = -1;
            int replacementLength = 0;
            StringBuilder sb = new StringBuilder();
            do
            {
                int bufferReaderTokenOffset = bufferReader.Offset;
                string bufferLine = bufferReader.ReadLine();
                string textLine = GetLineStartingAtIndex(text, textOffset);

                if (String.CompareOrdinal(bufferLine, textLine) != 0)
                {
                    if (replacementStart < 0)
                    {
                        replacementStart = bufferReaderTokenOffset;
                        replacementLength = bufferLine.Length;
                        sb.Append(textLine);
                    }
                    else
                    {
                        // Counts one character for the line break between buffer lines.
                        replacementLength += 1 + bufferLine.Length; // 1 for the newline
                        sb.Append(Environment.NewLine + textLine);
                    }
                }
                else if (replacementStart >= 0)
                {
                    textChange.ReplaceText(replacementStart, replacementLength, sb.ToString());
                    replacementStart = -1;
                    replacementLength = 0;
                    sb.Clear();
                }

                // Formatted lines are assumed to be separated by Environment.NewLine.
                textOffset += textLine.Length + Environment.NewLine.Length;
            } while (textOffset < text.Length && bufferReader.Offset < replacementEndOffset); //if bufferReader.Offset is greater than replacementEndOffset; than previous line is same as current line and doesn't need formatting

            // If necessary, handled remaining replacements
            if (replacementStart >= 0)
            {
                textChange.ReplaceText(replacementStart, replacementLength, sb.ToString());
            }

            // If there is text in A-Style formatted that extends beyond the original text, then we need to append it to the end.
            if (textOffset < text.Length)
            {
                String diff = Environment.NewLine;
                diff += text.Substring(textOffset);
                //remove the new line before appending if it exists -(excess new line)
                if (bufferReader.PeekReverse() == '\n')
                {
                    bufferReader.ReadReverse();
                }
                textChange.InsertText(bufferReader.Offset, diff);
            }
        }

        private static string GetFormattedIndentationStringOfLine(ITextCodeTokenReader reader, int lineStartOffset, int lineFirstNonWhitespaceOffset, int triggerCharacterOffset, bool forNode, int tabSize)
        {
            reader.Offset = lineStartOffset;
            if (DoNotFormatInToken(reader.Token))
            {
                return null;
            }

            reader.Offset = triggerCharacterOffset;
            // Only the first character of a line, or a label colon, can change the line's indent.
            if (triggerCharacterOffset == lineFirstNonWhitespaceOffset ||
                IsLabelColon(reader, triggerCharacterOffset, lineStartOffset))
            {
                // The user typed the first character of a line.  These characters
                // may cause the entire line indentation to be different.  Reformat
                // the entire beginning of the line to match what the auto-indenter
                // would give.
                string formatted;
                if (FormatLines(reader, lineStartOffset, triggerCharacterOffset, forNode, tabSize, out formatted))
                {
                    int firstNonWhiteSpaceCharIndex = formatted.IndexOf(c => !char.IsWhiteSpace(c));
                    // A line with no leading whitespace, or only whitespace, gives an empty
                    // indent, meaning column 0.
                    return firstNonWhiteSpaceCharIndex <= 0 ? string.Empty : formatted.Substring(0, firstNonWhiteSpaceCharIndex);
                }
            }
            return null;
        }

        /// <summary>
        /// Returns true if the character at <paramref name="triggerCharacterOffset"/> is a label colon.
        /// </summary>
        /// <param name="reader">Token reader used to determine if the character is part of a label.</param>
        /// <param name="triggerCharacterOffset">Offset that we are examining.</param>
        /// <param name="lineStartOffset">Offset in the line that starts the label region.</param>
        /// <returns>True if the colon is part of label region.</returns>
        private static bool IsLabelColon(ITextCodeTokenReader reader, int triggerCharacterOffset, int lineStartOffset)
        {
            // The text up to the triggerCharacterOffset is some kind of label.  That is,
            // the colon could be a label colon, a case colon, or a default colon.
            reader.Offset = triggerCharacterOffset;
            if (reader.PeekCharacter() != ':')
            {
                return false;
            }

            reader.Offset = lineStartOffset;
            ITextCodeToken token;
            do
            {
                token = reader.ReadToken();
            } while (token != null && token.LexicalState is DefaultStateLexer && token.Id == (int)DefaultStateLexer.TokenIds.Default);

            if (token == null || !(token.LexicalState is DefaultStateLexer))
            {
                return false;
            }

            bool isLabel = false;
            switch (token.Id)
            {
                case (int)DefaultStateLexer.TokenIds.Identifier:
                    isLabel = true;
                    break;
                // case and default accept any expression before the colon, while a plain label
                // must be a single identifier.
                case (int)DefaultStateLexer.TokenIds.Keyword:
                    if (token.TokenText != "case" && token.TokenText != "default")
                        return false;
                    break;
                default:
                    return false;
            }

            while (true)
            {
                token = reader.ReadToken();
                // Stops at the token that reaches the trigger colon.
                if (token.EndOffset > triggerCharacterOffset)
                    break;

                if (token.LexicalState is MultiLineCommentStateLexer)
                {
                    continue;
                }

                if (!(token.LexicalState is DefaultStateLexer))
                {
                    return false;
                }

                if (token.Id == (int)DefaultStateLexer.TokenIds.Default)
                {
                    continue;
                }

                // An earlier colon on the line means this colon belongs to a ternary operator.
                if (token.Id == (int)DefaultStateLexer.TokenIds.Operator && token.TokenText == ":")
                {
                    // Not a label colon - it is the trailing portion of the "?:" ternary operator.
                    return false;
                }

                if (isLabel)
                {
                    // A label is a single identifier directly followed by the colon.
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Gets whether or not user-typed characters in the given token should cause auto-format-on-type,
        /// since we don't want to screw up multi-line strings and comments. Used to guard replacements
        /// that may affect the formatting of code elsewhere, as with escape characters.
        /// </summary>
        private static bool DoNotFormatInToken(ITextCodeToken token)
        {
            if (token != null)
            {
                if (token.LexicalState is MultiLineCommentStateLexer)
                {
                    return true;
                }
                if (token.LexicalState is StringStateLexer)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Determines whether or not a line must be indented. Used when the user hits Enter after the given line.
        /// </summary>
        /// <remarks>
        /// This method softly determines if the first non-whitespace token is supposed to be the first token in
        /// the line by examining this token in addition to the text up to this token.  No white space characters are in this text.
        /// If the leading token is preceeded by a label, a periods, or a brace, then this function returns false.  Otherwise
        /// it returns true.
        /// </remarks>
        /// <param name="reader">Token reader that reads in the text being formatted.</param>
        /// <param name="offset">Offset into <paramref name="reader"/> to check.</param>
        /// <returns>True if the line must begin at column 0.</returns>
        private static bool IsNoIndentLine(ITextCodeTokenReader reader, int offset)
        {
            int origOffset = reader.Offset;

            reader.Offset = offset;
            if (reader.IsAtSnapshotEnd)
            {
                return false;
            }
            ITextCodeToken token = reader.Token;

            // Check to see if I'm still in multiline token
            if (token != null && token.LexicalState is MultiLineCommentStateLexer)
            {
                return false;
            }

            reader.GoToCurrentSnapshotLineStart();
            // A line starting in a comment or string is never forced to column 0.
            if (reader.IsAtSnapshotEnd || reader.Token == null ||
                reader.Token.LexicalState is MultiLineCommentStateLexer || reader.Token.LexicalState is SingleLineCommentStateLexer || reader.Token.LexicalState is StringStateLexer)
            {
                return false;
            }

            string firstLine = reader.BufferReader.ReadLine();
            reader.Offset = origOffset;
            return IsNoIndentLine(firstLine);
        }

        private static bool IsNoIndentLine(string line)
        {
            StringBuilder inputString = new StringBuilder();
            // One open brace nests the line one level, so labels and closing braces land at column 0. A line
            // still at column 0 after formatting is one the formatter always puts at column 0.
            inputString.AppendLine("{");
            inputString.AppendLine(BeginCodeMarker);
            inputString.AppendLine(line);

            string formatted;
            if (!AStyle.Format(inputString.ToString(), out formatted))
            {
                return false;
            }
            
            // Skip the "{" and everything afterwards that aren't code.
            int firstChar = formatted.IndexOf(BeginCodeMarker, StringComparison.Ordinal);
            // Moves past the marker and its newline to the first character of the line under test.
            firstChar += BeginCodeMarker.Length + Environment.NewLine.Length;

            return !Char.IsWhiteSpace(formatted[firstChar]);
        }
        
        /// <summary>
        /// Returns the offset just after the last top-level closing brace before offset, past any
        /// whitespace, or 0 when there is none. For example, in "void f() { }\nvoid g() {" with
        /// offset inside g, the result is the start of "void g".
        /// </summary>
        internal static int GetGlobalContextOffset(ITextCodeBufferReader bufferReader, int offset)
        {
            int globalContextOffset = 0;

            bufferReader.Offset = 0;
            while (bufferReader.GoToNextOpenCurlyBrace(offset))
            {
                if (!bufferReader.GoToMatchingCloseCurlyBrace(offset))
                {
                    break;
                }
                
                // A brace pair that closes at the end of the buffer is not used as the context
                // start.
                if (bufferReader.IsAtEnd)
                {
                    return globalContextOffset;
                }
                globalContextOffset = bufferReader.Offset;
            }
            if (globalContextOffset != 0)
            {
                bufferReader.Offset = globalContextOffset;
                bufferReader.ReadUntilFalse(Char.IsWhiteSpace);
                // If only whitespace follows, the offset stays just after the brace.
                if (!bufferReader.IsAtEnd)
                {
                    globalContextOffset = bufferReader.Offset;
                }
            }
            return globalContextOffset;
        }

        /// <summary>
        /// Joins a physical line with the following ones while its last significant token is a
        /// backslash, so a continued line is handled as one logical line.
        /// </summary>
        private static string ReadEntireLine(ITextCodeTokenReader reader, ITextCodeBufferReader bufferReader, bool calledFromIndenter, int endOffset, out int numContinueLinesInUnfinishedLine)
        {
            numContinueLinesInUnfinishedLine = 0;
            StringBuilder line = new StringBuilder();
            bool continueToNextLine;
            do
            {
                continueToNextLine = false;

                // Read a line
                string bufferLine = bufferReader.ReadLine();
                // When indenting, the text after endOffset moves to the new line, so it is cut
                // from this line.
                if (calledFromIndenter && bufferReader.Offset > endOffset)
                {
                    bufferReader.Offset = endOffset;
                    string afterMarker = bufferReader.ReadLine();
                    if (afterMarker.Length > 0)
                    {
                        bufferLine = bufferLine.Substring(0, bufferLine.LastIndexOf(afterMarker, StringComparison.Ordinal));
                    }
                }
                
                line.Append(bufferLine);

                // Set up the token reader to read tokens from the location we are at in the buffer reader
                // See if this line has a token that ends in the line continuation character ('\')
                if (bufferLine.TrimStart().Length > 0)
                {
                    reader.Offset = bufferReader.Offset;
                    ITextCodeToken currentToken;
                    do
                    {
                        currentToken = reader.ReadTokenReverse();
                    } while (currentToken != null && (currentToken.LexicalState is MultiLineCommentStateLexer || (currentToken.LexicalState is DefaultStateLexer &&
                             (currentToken.Id == (int)DefaultStateLexer.TokenIds.Default || currentToken.Id == (int)DefaultStateLexer.TokenIds.Newline))));

                    if (currentToken != null && currentToken.LexicalState is DefaultStateLexer && currentToken.TokenText == "\\")
                    {
                        // Continues only while still before endOffset. The continuation count
                        // counts only backslashes that end at or before endOffset.
                        if (bufferReader.Offset < endOffset)
                        {
                            continueToNextLine = true;
                            line.AppendLine();
                        }
                        if (currentToken.EndOffset <= endOffset)
                        {
                            numContinueLinesInUnfinishedLine++;
                        }
                    }
                    else
                    {
                         //Line doesn't continue, so we reset
                        numContinueLinesInUnfinishedLine = 0;
                    }
                }
            } while (continueToNextLine);
            // Keeps the token reader in step with the buffer reader for the caller's loop.
            reader.Offset = bufferReader.Offset;
            return line.ToString();
        }

        /// <summary>
        /// Builds the formatter input: an optional wrapper function, the begin code marker before
        /// the first context line, a line delimiter before each later line up to formatStartOffset,
        /// and then the text being indented or formatted. numLines counts the delimited lines and
        /// the lines added after them.
        /// </summary>
        private static string GetAStyleInputString(ITextCodeTokenReader reader, bool forIndenter, int formatStartOffset, int endOffset, bool forNode, out int numLines, out int numContinueLinesInUnfinishedLastLine)
        {
            numLines = 0;
            numContinueLinesInUnfinishedLastLine = 0;
            bool insertAfterLastLine = true;
            string lineDelimiter = BeginCodeMarker;

            StringBuilder inputString = new StringBuilder();

            if (forNode)
            {
                reader.Offset = 0;

                // Use "__cnode_dummy_function_for_formatting" for the node since it
                // will not clash with user-defined nodes.
                inputString.AppendLine(string.Format(CultureInfo.InvariantCulture, "void {0}dummy_function_for_formatting(void)", "__cnode_"));
                inputString.AppendLine("{");
            }
            else
            {
                // Find enclosing curly brace
                reader.Offset = GetGlobalContextOffset(reader.BufferReader, formatStartOffset);
            }

            // Put string contents into buffer so I can put marker strings to denote where a line begins/ends
            ITextCodeBufferReader bufferReader = reader.BufferReader;
            do
            {
                inputString.AppendLine(lineDelimiter);
                string bufferLine = ReadEntireLine(reader, bufferReader, forIndenter, formatStartOffset, out numContinueLinesInUnfinishedLastLine);
                inputString.AppendLine(bufferLine);
                numLines++;
                lineDelimiter = LineDelimiter;
            } while (!reader.IsAtSnapshotEnd && reader.Offset < formatStartOffset);

            // We'll always get the begin code marker since we don't enforce that the line is complete (i.e. ends with a semicolon, etc.)
            if (reader.Offset == formatStartOffset && (reader.PeekCharacterReverse()) == '\n' && 
                numContinueLinesInUnfinishedLastLine == 0)
            {
                inputString.AppendLine(lineDelimiter);
            }

            if (forIndenter)
            {
                // Inside an unfinished continuation the marker goes on the same logical line
                // without a newline, which is why the trailing newline is then not removed.
                if (numContinueLinesInUnfinishedLastLine > 0)
                {
                    // Put a marker in where the indentation of the text that is going to be inserted, so that
                    // the total indentation of the beginning of that line can be determined once the code
                    // is formatted.
                    inputString.Append(InsertCodeHereMarker);
                    insertAfterLastLine = false;
                    numLines += numContinueLinesInUnfinishedLastLine;
                }
                else
                {
                    // If only whitespace follows the caret, the marker stands for the new line's
                    // first token. Otherwise the real rest of the line is used, since its first
                    // token decides the indent.
                    bufferReader.Offset = endOffset;
                    if (bufferReader.IsWhiteSpaceOnlyAfterOnLine)
                    {
                        // Put a marker in where the indentation of the text that is going to be inserted, so that
                        // the total indentation of the beginning of that line can be determined once the code
                        // is formatted.
                        inputString.AppendLine(LineDelimiter);
                        inputString.AppendLine(InsertCodeHereMarker);
                        numLines++;
                    }
                    else if (!bufferReader.IsAtEnd)
                    {
                        // Queue up the rest of the line to see what is remaining on that line after the newline
                        inputString.AppendLine(LineDelimiter);
                        inputString.AppendLine(bufferReader.ReadLine());
                        numLines++;
                    }
                }
            }
            else
            {
                // This is for text that already exists, so put all of the remaining text into the string
                while (!reader.IsAtSnapshotEnd && reader.Offset <= endOffset)
                {
                    int temp;
                    string bufferLine = ReadEntireLine(reader, bufferReader, false, endOffset, out temp);
                    inputString.AppendLine(bufferLine);
                    numLines++;
                }
            }

            if (insertAfterLastLine)
            {
                // Remove the last newline
                inputString.Remove(inputString.Length - Environment.NewLine.Length, Environment.NewLine.Length);
            }

            return inputString.ToString();
        }

        /// <summary>
        /// Prefers the user's own indentation style. The result is the input anchor's indent plus
        /// the formatter's step between the last two anchors, and only falls back to the
        /// formatter's absolute indent when that step is negative.
        /// </summary>
        private static int GetIndenterAmount(string input, int numInputLines, int numContinueLinesInUnfinishedLastLine, string formattedOutput, int tabSize)
        {
            //Get the amount of indentation that needs to be added to the end of input text
            int indentationDelta = GetIndentationDeltaOfFormattedTextLastLine(formattedOutput, numInputLines, numContinueLinesInUnfinishedLastLine, tabSize);

            // If the delta is >= 0, then we know where the input text indentation anchor is located
            // in the formatted text.  The indentation to be put on the final line is based on the
            // indentation of that anchor in the input text plus change between that anchor and
            // the final line in the formatted output.
            if (indentationDelta >= 0)
            {
                return GetBaseIndentationFromInputText(input, numInputLines, numContinueLinesInUnfinishedLastLine, tabSize) + indentationDelta;
            }


            //  Otherwise, just use AStyle's suggestion as the indenter result.  To compute this,
            //  we put together the input string with the formatted string so that AStyle has
            //  the latest code.
            string formattedInput = FormatTextLines(input, formattedOutput, numContinueLinesInUnfinishedLastLine, tabSize);
            // Counts the display columns of the leading whitespace of the rebuilt text.
            return GetIndentationColumnOfLine(formattedInput, 0, tabSize);
        }

        private static int GetBaseIndentationFromInputText(string input, int numInputLines, int numContinueLinesInUnfinishedLastLine, int tabSize)
        {
            int[] indenterArray = GetIndenterArray(input, numInputLines, numContinueLinesInUnfinishedLastLine, tabSize);
            if (indenterArray[0] >= 0)
            {
                return indenterArray[0];
            }

            return 0;
        }

        private static int GetIndentationDeltaOfFormattedTextLastLine(string formattedOutput, int numInputLines, int numContinueLinesInUnfinishedLastLine, int tabSize)
        {
            int[] indenterArray = GetIndenterArray(formattedOutput, numInputLines, numContinueLinesInUnfinishedLastLine, tabSize);

            var lastLine = indenterArray.Length - 1;
            for (; lastLine >= 0; lastLine--)
            {
                if (indenterArray[lastLine] >= 0)
                    break;
            }
            int lastLineIndent = lastLine >=0 ? indenterArray[lastLine] : -1;

            int previousLine;
            if (lastLine > 0)
            {
                previousLine = lastLine - 1;
                for (; previousLine >= 0; previousLine--)
                {
                    if (indenterArray[previousLine] >= 0)
                        break;
                }
            }
            else
            {
                previousLine = -1;
            }
            int previousLineIndent = previousLine >= 0 ? indenterArray[previousLine] : -1;

            // Fewer than two anchors gives a delta of 0.
            if (lastLineIndent < 0 || previousLineIndent < 0)
            {
                return 0;
            }

            return lastLineIndent - previousLineIndent;
        }

        private static short GetIndentationColumnOfLine(string text, int lineBeginOffset, int tabSize)
        {
            short indentationColumn = 0;
            int charIndex = lineBeginOffset;
            short charDisplayCount;
            while (charIndex < text.Length && (charDisplayCount = GetWhiteSpaceCharDisplayColumnWidth(text[charIndex++], tabSize)) > 0)
            {
                indentationColumn += charDisplayCount;
            }

            return indentationColumn;
        }

        private static int[] GetIndenterArray(string text, int numInputLines, int numContinueLinesInUnfinishedLastLine, int tabSize)
        {
            // If there are more lines than three, we don't need all of them.  To see this, lets
            // compute the indentation deltas based on the new A-Style output string by computing
            // the difference between the indentation between the third anchor to the last anchor.
            // If we called this function with the input string, then we would use
            // indentationDeltaFromInputToLastAnchor + lastAnchorIndentation of third line as the
            // indentation anchor.  But, in the case of the formatted input string, we are using the
            // third anchor and not the first anchor, and test that the computed indentation delta is
            // not negative.  Now, since indentationDeltaFromInputToLastAnchor can be equivalent
            // to (formattedOutput[thirdAnchor] - input[firstAnchor]) == (formattedOutput[lastAnchor] - input[anchor2])
            // In the above statement, anchor2 could be  either the first or the second anchor, but
            // we don't need to be sure of this fact as long as we don't use the first anchor.
            int numUsedLines = numInputLines >= 2 ? 2 : numInputLines;
            int[] indenterArray = new int[numUsedLines];

            int indenterCounter = numUsedLines - 1;
            int cursor = text.Length;
            int prevCursor = cursor;
            // For a continued last line the delimiters do not split its physical lines, so the
            // last lines are found by newline instead.
            if (numContinueLinesInUnfinishedLastLine > 0)
            {
                while ((cursor = text.LastIndexOf(Environment.NewLine, prevCursor, StringComparison.Ordinal)) >= 0)
                {
                    prevCursor = cursor;
                    cursor += Environment.NewLine.Length;
                    indenterArray[indenterCounter--] = GetIndentationColumnOfLine(text, cursor, tabSize);
                    if (indenterCounter < 0)
                        break;
                }

                return indenterArray;
            }
            
            // If a line is preceeded by a label (i.e. case XXX: or XXX:), a make period, or a right brace,
            // then we do not want to use this as an anchor for indentation.

            while ((cursor = text.LastIndexOf(LineDelimiter, prevCursor, StringComparison.Ordinal)) >= 0)
            {
                prevCursor = cursor;
                cursor += LineDelimiter.Length + Environment.NewLine.Length;
                var line = GetLineStartingAtIndex(text, cursor);
                if (line.TrimEnd().IsEmpty() || IsNoIndentLine(line))
                {
                    continue;
                }
                
                // This is the indentation anchor
                indenterArray[indenterCounter--] = GetIndentationColumnOfLine(text, cursor, tabSize);
                if (indenterCounter < 0)
                    break;
            }

            Log.Assert(2059062976u, indenterCounter <= 0,
                String.Format(CultureInfo.InvariantCulture, "There should be at most only one more slot to fill in the array: i={0}, text=\r\n{1}\r\n, numInputLines={2}, numContinueLinesInUnfinishedLastLine={3}",
                              indenterCounter, text, numInputLines,
                              numContinueLinesInUnfinishedLastLine));

            // Use the existing text of the line itself
            if(indenterCounter == 0)
            {
                cursor = text.IndexOf(BeginCodeMarker, StringComparison.Ordinal);
                Log.Assert(908401778u, cursor >= 0, "didn't find the begin code marker");
                cursor += BeginCodeMarker.Length + Environment.NewLine.Length;

                // If the line is preceeded by the label (case XXX:), a make period, or a right brace,
                // then we need to indent it to the beginning of the line.
                var line = GetLineStartingAtIndex(text, cursor);
                if (line.TrimStart().IsEmpty() || IsNoIndentLine(line))
                {
                    // -1 means the first line gives no anchor; callers treat it as "no base
                    // indent".
                    indenterArray[0] = -1;
                }
                else
                {
                    indenterArray[0] = GetIndentationColumnOfLine(text, cursor, tabSize);
                }
            }

            return indenterArray;
        }

        private static string GetLineStartingAtIndex(string text, int lineStartIndex)
        {
            int lineEnd = text.IndexOf(Environment.NewLine, lineStartIndex, StringComparison.Ordinal);
            if (lineEnd < 0)
            {
                return text.Substring(lineStartIndex);
            }
            return text.Substring(lineStartIndex, lineEnd - lineStartIndex);
        }

        /// <summary>
        /// A tab counts a full tabSize, not up to the next tab stop. Any other non-space character
        /// counts 0, which ends the indentation scan. For example, "\t \t" with tabSize 4 is 9.
        /// </summary>
        private static short GetWhiteSpaceCharDisplayColumnWidth(char ch, int tabSize)
        {
            if(ch == '\t')
            {
                return (short)tabSize;
            }

            return (short)((ch == ' ') ? 1 : 0);
        }

        /// <summary>
        /// Counts lines by '\n' but skips delimiter lines, so the result matches the number of
        /// content lines. For example, "a\nb" gives 2.
        /// </summary>
        private static int CountFormattedTextLines(string formattedText)
        {
            int numLines = -1;
            int currentPosition = -1;
            do
            {
                numLines++;
                currentPosition = formattedText.IndexOf('\n', currentPosition + 1);

                // Continue onto new lines if the current line is a continued line by an unclosed line-continuation character
                if (currentPosition > 0 && string.CompareOrdinal(formattedText, currentPosition + 1, LineDelimiter, 0, LineDelimiter.Length) == 0 )
                {
                    currentPosition += 1 + LineDelimiter.Length + Environment.NewLine.Length;
                }
            } while (currentPosition != -1 && currentPosition < formattedText.Length);
            return numLines + 1;
        }

        private static string RemoveBeginCodeMarker(string text)
        {
            // Skip to the start of the line that BeginCodeMarker starts on.  This marker had better be in the string.  If not, there is a bug somewhere.
            int inputStringStart = text.IndexOf(BeginCodeMarker, StringComparison.Ordinal);
            Log.Assert(2153651633u, inputStringStart >= 0, "didn't find the begin code marker");
            // Drops everything through the marker line, including the wrapper function header for
            // nodes. The marker must be present.
            inputStringStart += BeginCodeMarker.Length + Environment.NewLine.Length;
            return text.Substring(inputStringStart);
        }

        /// <summary>
        /// Scans with the comment and string state carried across lines. It returns true only when
        /// a backslash is the last non-whitespace character outside a comment, and a "//" comment
        /// ends the line as not continued.
        /// </summary>
        private static bool IsLineContinued(string line, ref bool inMultiLineComment, ref bool inString)
        {
            for (int i = 0; i < line.Length; i++)
            {
                if (inMultiLineComment)
                {
                    if (line[i] == '*' && i < line.Length - 1 && line[i + 1] == '/')
                    {
                        inMultiLineComment = false;
                        i++;
                    }
                }
                else if (line[i] == '\\')
                {
                    if (line.TrimEnd().Length - 1 == i)
                    {
                        return true;
                    }
                    else
                    {
                        i++;
                    }
                }
                else if (inString)
                {
                    if (line[i] == '"')
                    {
                        inString = false;
                    }
                }
                else if (line[i] == '/' &&
                         i < line.Length - 1)
                {
                    if (line[i + 1] == '*')
                    {
                        inMultiLineComment = true;
                        i++;
                    }
                    else if (line[i+1] == '/')
                    {
                        return false;
                    }
                }
                else if (line[i] == '"')
                {
                    inString = true;
                }
            }
            return false;
        }

        /// <summary>
        /// Format the text of the lines from offset <paramref name="formatStartLineBeginOffset"/> to offset <paramref name="formatFinishLineEndOffset"/>.
        /// </summary>
        /// <remarks>
        /// This method works by constructing the surrounding code and marking the desired section.  It then gets A-Style
        /// to format it.  It finally sifts out the formatted segment and returns that back to the caller.
        /// </remarks>
        /// <param name="reader">Buffer reader.</param>
        /// <param name="formatStartLineBeginOffset">Marker of start of region to format.</param>
        /// <param name="formatFinishLineEndOffset">Marker of end of region to format.</param>
        /// <param name="formattedLines">Formatted result of the buffer text between the two offsets (ordered for output returned).</param>
        /// <returns>True if the output is formatted, false otherwise.</returns>
        private static bool FormatLines(ITextCodeTokenReader reader, int formatStartLineBeginOffset, int formatFinishLineEndOffset, bool forNode, int tabSize, out string formattedLines)
        {
            // Initialize the output
            formattedLines = string.Empty;

            int numLines, numContinueLinesInUnfinishedLastLine;
            string inputString = GetAStyleInputString(reader, false, formatStartLineBeginOffset, formatFinishLineEndOffset, forNode, out numLines, out numContinueLinesInUnfinishedLastLine);

            // Format the string
            string aStylePreFormattedString;
            if (!AStyle.Format(inputString, out aStylePreFormattedString))
            {
                return false;
            }

            formattedLines = FormatTextLines(inputString, aStylePreFormattedString, numContinueLinesInUnfinishedLastLine, tabSize);

            return true;
        }

        /// <summary>
        /// Rebuilds the lines after the begin code marker, keeping the user's own indentation for
        /// the context lines and shifting each formatted line by how far the formatter moved it
        /// from its nearest earlier anchor. Input and output are lined up by counting line
        /// delimiters, so the markers must come through formatting unchanged and in order.
        /// </summary>
        private static string FormatTextLines(string input, string formatted, int numContinueLinesInUnfinishedLastLine, int tabSize)
        {
            input = RemoveBeginCodeMarker(input);
            formatted = RemoveBeginCodeMarker(formatted);

            // Get this count once, since it's somewhat expensive to compute each loop
            var numFormattedLines = CountFormattedTextLines(formatted);

            // Keep track of the indentation offsets of inout text and formatted text in an array for use in GetIndenterLines.
            //   inputIndents[i] gives the indentation of the ith line in input
            //   formattedLinesIndents[i] gives the indentation of the ith line in formatted
            //   Note that on the first pass this lines included will be the lines not in any kind of unfinished expression.
            short[] inputIndents = new short[numFormattedLines];
            short[] formattedLinesIndents = new short[numFormattedLines];

            // Keep track of the positions of the inputA and formatted text in the strings
            //   Constantly index into the strings to find lines of LineDelimiter that mark the start of each line in input
            //   Constantly index into the strings to find each newline and deal with the corresponding lines in formatted
            int inputPosition = 0;
            int formattedPosition = 0;
            int inputDelimiterPosition;

            // Find the indentation to suggests for formatting the final line
            short formattedLineIndent;
            int newlinePosition;
            int lineDelimiterPosition = -1;
            bool inMultiLineComment = false;
            bool inString = false;

            // First pass setting the first array of indentations.  Looks at lines not at the end of a continued expression.
            while ((inputDelimiterPosition = input.IndexOf(LineDelimiter, inputPosition, StringComparison.Ordinal)) >= 0)
            {
                short inputIndent = GetIndentationColumnOfLine(input, inputPosition, tabSize);

                // Advance past the line delimiter to the next line in input
                inputPosition = inputDelimiterPosition + LineDelimiter.Length + Environment.NewLine.Length;
                int indexOfNextLineDelimiter = formatted.IndexOf(LineDelimiter, formattedPosition, StringComparison.Ordinal);

                while (formattedPosition < indexOfNextLineDelimiter)
                {
                    formattedLineIndent = GetIndentationColumnOfLine(formatted, formattedPosition, tabSize);

                    // Move to the next line in formatted
                    string formattedLine = GetLineStartingAtIndex(formatted, formattedPosition);
                    // -1 marks empty lines and lines the formatter forces to column 0 (labels,
                    // preprocessor lines, closing braces), so later lines never use them as
                    // anchors.
                    if (formattedLine.Length == 0 || (formattedLineIndent == 0 && IsNoIndentLine(formattedLine)))
                    {
                        formattedLineIndent = -1;
                    }

                    // Both arrays are sized by CountFormattedTextLines, which skips delimiter
                    // lines, so one slot per formatted line is always enough.
                    inputIndents[++lineDelimiterPosition] = inputIndent;
                    formattedLinesIndents[lineDelimiterPosition] =  formattedLineIndent;

                    // Go forward in the formatted text
                    newlinePosition = formatted.IndexOf('\n', formattedPosition);  // Find last place in previous line
                    formattedPosition = newlinePosition + 1;        // Move to first place in next line
                }

                // Go forward in the original string
                formattedPosition = indexOfNextLineDelimiter + LineDelimiter.Length + Environment.NewLine.Length;
            }


            // Loop setting the last indentation arrays.  Looks at lines at the end of the
            // continued expression, and set all these lines to the same amount of indentation
            // of the indent of the first line.
            short indentationOfOriginalLine = 0;
            short previousLineIndent = 0;
            int desiredIndent = 0;
            int formattedIndent = 0;
            bool innerExpressionDetected = false;
            // An unfinished backslash-continued last line is walked line by line. Only the final
            // iteration records the indent difference between input and formatted text, and every
            // later line keeps that same difference.
            while (numContinueLinesInUnfinishedLastLine > 0)
            {
                // Store some information about the first line of the continued expression
                if (numContinueLinesInUnfinishedLastLine == 1)
                {
                    indentationOfOriginalLine = GetIndentationColumnOfLine(input, inputPosition, tabSize);
                    formattedIndent = indentationOfOriginalLine;
                    formattedLineIndent = GetIndentationColumnOfLine(formatted, formattedPosition, tabSize);
                    // The user's own indent minus the formatter's indent. For example, the user
                    // has 6 and the formatter has 4, so each following line is shifted by +2.
                    desiredIndent = indentationOfOriginalLine - formattedLineIndent;
                    innerExpressionDetected = true;
                }

                // Move onto the next line
                newlinePosition = input.IndexOf('\n', inputPosition);
                inputPosition = newlinePosition < 0 ? -1 : newlinePosition + 1;
                newlinePosition = formatted.IndexOf('\n', formattedPosition);
                formattedPosition = newlinePosition < 0 ? -1 : newlinePosition + 1;
                numContinueLinesInUnfinishedLastLine--;
            }

            // Loop to replace the other lines, running to the end of the formatted text
            StringBuilder sb = new StringBuilder();
            do
            {
                // Compute the formatted indent.  If we haven't processed an inner multi-line expression, then
                // use the original indent.
                formattedLineIndent = GetIndentationColumnOfLine(formatted, formattedPosition, tabSize);
                string lastLine = GetLineStartingAtIndex(formatted, formattedPosition);
                if (innerExpressionDetected)
                {
                    // Clamped at 0 because a negative shift would ask for a negative count of
                    // spaces.
                    formattedIndent = Math.Max(formattedLineIndent + desiredIndent, 0);
                }
                else
                {
                    if (lastLine.Length == 0 || (formattedLineIndent == 0 && IsNoIndentLine(lastLine)))
                    {
                        formattedLineIndent = -1;
                        formattedIndent = 0;
                    }
                    else
                    {
                        previousLineIndent = 0;
                        desiredIndent = 0;
                        // Compute the desired indent from the last inner expression in that direction
                        for (int i = lineDelimiterPosition; i >= 0; i--)
                        {
                            if (formattedLinesIndents[i] >= 0)
                            {
                                desiredIndent = formattedLineIndent - formattedLinesIndents[i];
                                previousLineIndent = inputIndents[i];
                                break;
                            }
                        }

                        if (desiredIndent >= 0)
                        {
                            formattedIndent = previousLineIndent + desiredIndent; // previous line indent = inputIndent of last line
                        }
                        else
                        {
                            // We have a negative desiredIndent.  This means that the previous line's
                            // characters per tab count is less than this line's characters per tab count
                            // We will have to find the last non-negative lineDelimiterPosition, and find the
                            // preceeding non-negative lineDelimiterPosition postition, subtracting the
                            // two to figure out the indentation and add it to the characters per tab count of
                            // the previous line
                            for (int i = lineDelimiterPosition; i >= 0; i--)
                            {
                                // Skip the lines labeled case: and lines after a period or left brace
                                if (formattedLinesIndents[i] == formattedLineIndent)
                                {
                                    formattedIndent = inputIndents[i];
                                    break;
                                }
                                else if ((formattedLinesIndents[i] >= 0) &&
                                         (formattedLinesIndents[i] < formattedLineIndent))
                                {
                                    formattedIndent = formattedLineIndent + inputIndents[i] - formattedLinesIndents[i];
                                    break;
                                }
                            }
                        }
                    }
                    // Record this line so that following lines can be indented relative to it.
                    formattedLinesIndents[++lineDelimiterPosition] = formattedLineIndent;
                    inputIndents[lineDelimiterPosition] = (short)formattedIndent;
                }

                if (formattedIndent == formattedLineIndent)
                {
                    sb.AppendLine(lastLine);
                }
                else
                {
                    // Re-indented lines always use spaces. Unchanged lines keep the formatter's
                    // own whitespace, tabs included.
                    string line = new String(' ', formattedIndent) + lastLine.TrimStart();
                    sb.AppendLine(line);
                }

                // The continuation and comment/string state carries over to decide how the next
                // line is shifted.
                innerExpressionDetected = IsLineContinued(lastLine, ref inMultiLineComment, ref inString);

                newlinePosition = formatted.IndexOf('\n', formattedPosition);
                formattedPosition = newlinePosition < 0 ? -1 : newlinePosition + 1;
            } while (formattedPosition >= 0);
            
            // The do-while always appends at least one line, so a trailing newline is always there
            // to remove.
            sb.Remove(sb.Length - Environment.NewLine.Length, Environment.NewLine.Length);
            return sb.ToString();
        }
    }
}
