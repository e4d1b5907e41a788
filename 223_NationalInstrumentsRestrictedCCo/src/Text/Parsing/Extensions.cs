namespace NationalInstruments.Restricted.CCode.Text.Parsing
{
    using System;
    using System.Diagnostics;

    using NationalInstruments.Core;
    using NationalInstruments.TextCode.Text;
    using NationalInstruments.TextCode.Text.Editor;

    /// <summary>
    /// This is a temporary class until all extensions referenced here are moved into the appropriate spot in core or somewhere else.
    /// It is a collection of helper methods available to all libraries.
    /// </summary>
    internal static class Extensions
    {
        /// <summary>
        /// Converts the offset into text into a 'TextPosition'.
        /// </summary>
        /// <param name="text">The text to look in.</param>
        /// <param name="offset">The offset to convert from.</param>
        /// <returns>The corresponding position.</returns>
        internal static TextPosition OffsetToPosition(this string text, int offset)
        {
            return OffsetToUserPosition(text, 0, offset, true);
        }

        /// <summary>
        /// Converts the text (indexed from offset) to put it in terms of the origin.
        /// </summary>
        /// <param name="text">Text to use to compute positioning.</param>
        /// <param name="origin">The offset the object lives at.</param>
        /// <param name="offset">The offset to start from.</param>
        /// <param name="offsetIsAbsolute">if set to true the offset is used as an absolute index into text.</param>
        /// <returns>The numbered line and column this text location is determined to have.</returns>
        /// <exception cref="System.ArgumentOutOfRangeException">offset must be valid in the specified snapshot. offset: Double check that your offset
        /// is for the given text. If the offset is really the absolute end of text, then you might try making sure to check for whether
        /// the text is empty.</exception>
        internal static TextPosition OffsetToUserPosition(this string text, int origin, int offset, bool offsetIsAbsolute)
        {
            // A negative offset returns Invalid before text is ever read, so it is accepted even
            // when text is null.
            if (offset < 0)
            {
                return TextPosition.Invalid;
            }

            Debug.Assert(text != null, "The given code was not supposed to be null.");

            int lineCount = 0;
            // origin only sets where line counting starts. The column is always measured from the
            // last LF before the absolute offset. Only LF ends a line, so a CR counts in the
            // column of its own line.
            int absoluteOffset = offsetIsAbsolute ? offset : origin + offset;
            int lineBeginnings = origin;
            int lastLineBeginning = lineBeginnings;

            while ((lineBeginnings = text.IndexOf(TextChars.LF, lineBeginnings)) != -1)
            {
                if (lineBeginnings >= absoluteOffset)
                {
                    break;
                }

                ++lineCount;
                lastLineBeginning = ++lineBeginnings;
            }

            int column = absoluteOffset - lastLineBeginning;
            return new TextPosition(lineCount, column);
        }

        /// <summary>
        /// Returns the offset of the given <paramref name="position"/> in <paramref name="text"/>.  Essentially the inverse
        /// of <see cref="OffsetToPosition"/>.
        /// </summary>
        /// <param name="text">The text to compute the position for.</param>
        /// <param name="position">The position to compute.</param>
        /// <returns>The offset of <paramref name="position"/>.</returns>
        internal static int PositionToOffset(this string text, TextPosition position)
        {
            int currentOffset = 0;
            for (int loop = 0; loop < position.DisplayLine - 1; loop++)
            {
                currentOffset = text.IndexOf(TextChars.LF, currentOffset);
                if (currentOffset == -1)
                {
                    return text.Length;
                }

                currentOffset++;
            }

            // the +1 means we are skipping over the '\n' character.
            int nextNewline = text.IndexOf(TextChars.LF, currentOffset);
            // The nextNewline > 0 guard keeps an LF at index 0 from reading index -1. A CR just
            // before the LF is left out of the line length.
            if (nextNewline > 0 && text[nextNewline - 1] == TextChars.CR)
            {
                nextNewline--;
            }
            
            int lineLength = nextNewline < 0 ? text.Length - currentOffset : nextNewline - currentOffset;
            if (position.Column == -1 || position.Column >= lineLength)
            {
                // If you try to double-click to select a token outside of a range of text, we would incorrectly
                // assume that there was no line number and error.  We fix this by changing the position's column to 0 in the Converted
                // Repository Adaptor.  If the value is still incorrect, we well return the end of the line.
                // the current offset is at the beginning of the offset.
                return currentOffset + lineLength;
            }

            return currentOffset + position.Column;
        }

        /// <summary>
        /// Gets the expression range from offset.  Assumes that the current token reader is in start state.
        /// This function expects to be called when straddling an identifier.  It
        /// functions like a ctrl+shift+right pressing, if that identifier was ended with a '.' or '->' then
        /// as many fields as can be found will be lumped into the expression.  If it starts running into brackets
        /// and parenthesis, then it will gather as many of those as it can.  Finished off with a given
        /// identifier.
        /// </summary>
        /// <param name="reader">.</param>
        /// <param name="offset">The absolute offset that the text reader operates off of.  The token reader is going to take
        /// into account however this is confingured with its offset property.</param>
        /// <returns>The range of the selected expression.</returns>
        internal static TextOffsetRange GetExpressionRangeFromOffset(this ITextCodeTokenReader reader, int offset)
        {
            // Caps how far back the scan walks from end. A result of this length or more is
            // rejected as invalid below.
            const int MaxIdentifierLength = 1000;

            // The token reader's offset is restored in the finally block even if the scan throws.
            // The buffer reader is left where the scan stopped.
            int origOffset = reader.Offset;
            int start = offset;
            int end = start;
            bool validExpression = false;
            try
            {
                ITextCodeBufferReader textCodeReader = reader.BufferReader;
                textCodeReader.Offset = start;
                char c = textCodeReader.Peek();
                // end is fixed here at the end of the identifier under the offset. From then on
                // only start moves, walking backwards.
                if (IsIdentifierChar(c))
                {
                    validExpression = true;
                    textCodeReader.ReadUntilFalse(IsIdentifierChar);
                    end = textCodeReader.Offset;
                }

                // at this point the start and end are descriptive of the identifier only
                // the do the normal stepping here
                textCodeReader.Offset = start;
                // Each pass steps back over one of four things: an identifier joined by '.' or
                // '->', a bracketed subscript, a call's argument list, or whitespace. Example: in
                // f(x.y) with the offset on y, the range is x.y. The '(' before x is not a member
                // operator, so the scan stops there.
                while (!textCodeReader.IsAtStart && (end - textCodeReader.Offset < MaxIdentifierLength))
                {
                    if (IsIdentifierChar(c))
                    {
                        // step to the other side of the identifier ready to read the '.' or '->'
                        validExpression = true;
                        textCodeReader.ReadReverseUntilFalse(IsIdentifierChar);
                        int origIdentifierOffset = textCodeReader.Offset;
                        c = textCodeReader.ReadReverse();

                        // KEEP IN MIND!!:  only valid case for using identifiers here is for struct/class/enum field selection here!!!.  This should not
                        // be the case elsewhere!  also, struct selection chaining is taken care of here.
                        if (char.IsWhiteSpace(c))
                        {
                            textCodeReader.ReadReverseUntilFalse(char.IsWhiteSpace);
                            c = textCodeReader.ReadReverse();
                        }

                        if (c == '.')
                        {
                            // on the "." - either for a single character or as part of a "->" block.  In either
                            // case we just want to keep moving on.
                            c = textCodeReader.ReadReverse();
                        }
                        else if (c == '>' && textCodeReader.PeekReverse() == '-')
                        {
                            textCodeReader.ReadReverse();
                            c = textCodeReader.ReadReverse();
                        }
                        else
                        {
                            // we didn't find a '.' or '->' before the identifier (i.e. f(x.y); would would select only x since we would stop reading at y because "." was not found
                            // reset and time to get out of here.
                            textCodeReader.Offset = origIdentifierOffset;
                            break;
                        }
                    }
                    else if (c == ']')
                    {
                        // When the scan begins on the closing bracket itself, end grows by one so
                        // the bracket is part of the range.
                        if (end == textCodeReader.Offset)
                        {
                            end = textCodeReader.Offset + 1;
                        }

                        if (!ReadReverseToMatchingChar(textCodeReader, '[', ']', end, MaxIdentifierLength))
                        {
                            break;
                        }

                        c = textCodeReader.ReadReverse();
                        if (IsIdentifierChar(c))
                        {
                            validExpression = true;
                        }
                    }
                    else if (c == ')')
                    {
                        // As with ']', a scan that starts on ')' grows end to include it. A
                        // parenthesized group makes the expression valid even when no function
                        // name comes before it.
                        if (end == textCodeReader.Offset)
                        {
                            end = textCodeReader.Offset + 1;
                        }

                        if (!ReadReverseToMatchingChar(textCodeReader, '(', ')', end, MaxIdentifierLength))
                        {
                            break;
                        }

                        // if this not turns out to be a function, then at least we are within a valid expression.
                        validExpression = true;

                        int origCharacter = textCodeReader.Offset;
                        c = textCodeReader.ReadReverse();

                        if (char.IsWhiteSpace(c))
                        {
                            textCodeReader.ReadReverseUntilFalse(char.IsWhiteSpace);
                            c = textCodeReader.ReadReverse();
                        }

                        // A call ends the scan: the name before the parentheses is included and
                        // nothing further back is taken.
                        if (IsIdentifierChar(c))
                        {
                            textCodeReader.ReadReverseUntilFalse(IsIdentifierChar);
                            break;
                        }
                        else
                        {
                            // there was no actual function.
                            textCodeReader.Offset = origCharacter;
                            break;
                        }
                    }
                    else
                    {
                        // time to await the arrival of the next token.
                        c = textCodeReader.Peek();
                        if (!char.IsWhiteSpace(c))
                        {
                            break;
                        }

                        textCodeReader.ReadReverseUntilFalse(char.IsWhiteSpace);
                        c = textCodeReader.ReadReverse();
                    }
                }

                // start moves only if the reader ended before end. Otherwise the original offset
                // is kept.
                if (textCodeReader.Offset < end)
                {
                    start = textCodeReader.Offset;
                }
            }
            finally
            {
                reader.Offset = origOffset;
            }

            if (end - start >= MaxIdentifierLength)
            {
                // this identifier is nuts.
                validExpression = false;
            }

            if (!validExpression)
            {
                return TextOffsetRange.Invalid;
            }

            return new TextOffsetRange(start, end);
        }

        // This is a temporary function here for the C language.  This makes no claim to adhere to the rules of C identifiers.
        private static bool IsIdentifierChar(char c)
        {
            // char.IsLetterOrDigit accepts any Unicode letter or digit, in any position, including
            // a leading digit.
            return char.IsLetterOrDigit(c) || c == '_';
        }

        /// <summary>
        /// Reads until hitting the maximum amount of characters, or until the matching
        /// close character is found.
        /// </summary>
        /// <param name="bufReader">.</param>
        /// <param name="openChar">.</param>
        /// <param name="closeChar">.</param>
        /// <param name="endOffset">.</param>
        /// <param name="maxCharactersToSearch">.</param>
        /// <returns></returns>
        private static bool ReadReverseToMatchingChar(ITextCodeBufferReader bufReader, char openChar, char closeChar, int endOffset, int maxCharactersToSearch)
        {
            // The reader must be sitting on closeChar. On success it is left on the matching
            // openChar. Nesting is counted, so "[a[1]]" matches its outer pair.
            if (bufReader.Peek() != closeChar)
            {
                return false;
            }

            int amountOfLevels = 1;
            char currentChar = bufReader.ReadReverse();
            while (endOffset - bufReader.Offset < maxCharactersToSearch)
            {
                if (currentChar == openChar)
                {
                    amountOfLevels--;
                }
                else if (currentChar == closeChar)
                {
                    amountOfLevels++;
                }

                if (amountOfLevels == 0)
                {
                    break;
                }

                // Reaching the buffer start or the character limit before the count returns to
                // zero gives false.
                if (bufReader.IsAtStart)
                {
                    break;
                }

                currentChar = bufReader.ReadReverse();
            }

            // done?
            if (amountOfLevels == 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Positions the text code reader at the next open curly brace from the current offset.  Assumes we are starting
        /// off within a valid code location (i.e. this should not start its operation within a comment (or maybe it could, if when it
        /// hit a '*' at the end of the comment, it tried using the '/' as the beginning of the next comment open marker)).
        /// Regardless, this method will operate to move through all the tokens regardless if they are placed within a comment.
        /// </summary>
        /// <param name="bufferReader">The text code buffer reader.</param>
        /// <param name="quitSearchingAtOffset">TThe offset to stop searching at.  Set to int.MaxValue to allow to never quit searching.</param>
        /// <returns>
        /// Whether the text code reader was positioned on a new open curly brace from the current offset.
        /// </returns>
        internal static bool GoToNextOpenCurlyBrace(this ITextCodeBufferReader bufferReader, int quitSearchingAtOffset)
        {
            char c;
            // Returns true with the reader just past the first '{' that is outside comments and
            // literals.
            while (GoToNextRealCharacter(bufferReader, quitSearchingAtOffset, out c))
            {
                if (c == '{')
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Reads up to the next character that is not inside a comment or a quoted literal.
        /// </summary>
        /// <param name="bufferReader">The buffer reader.</param>
        /// <param name="quitSearchingAtOffset">The quit searching at.</param>
        private static bool GoToNextRealCharacter(this ITextCodeBufferReader bufferReader, int quitSearchingAtOffset, out char character)
        {
            // All state is local and starts outside any comment or literal. Each call must
            // therefore begin in plain code, and one call consumes a whole comment or literal
            // before it returns a character.
            character = TextCharsCCode.Null;

            // we read forwards.
            bool isInMultilineComment = false;
            bool isInSinglelineComment = false;
            bool isInSingleQuoteString = false;
            bool isInDoubleQuoteString = false;
            bool wasEscapeCharacter = false;

            while (!bufferReader.IsAtEnd && (bufferReader.Offset < quitSearchingAtOffset))
            {
                char peek = bufferReader.Read();
                if (isInMultilineComment)
                {
                    if (peek == '*')
                    {
                        peek = bufferReader.Read();
                        if (peek == '/')
                        {
                            // out of multiline comment!
                            isInMultilineComment = false;
                        }
                    }
                }
                else if (isInSinglelineComment)
                {
                    if (peek == TextCharsCCode.LF)
                    {
                        isInSinglelineComment = false;
                    }
                }
                else if (isInSingleQuoteString)
                {
                    if (peek == TextCharsCCode.EscapeCharacter)
                    {
                        // Toggling means an escaped backslash ("\\") cancels itself, so a quote
                        // after it still closes the literal.
                        wasEscapeCharacter = !wasEscapeCharacter;
                    }
                    else if (peek == TextCharsCCode.SingleQuote && !wasEscapeCharacter)
                    {
                        isInSingleQuoteString = false;
                    }
                    else if (peek == TextCharsCCode.LF && !wasEscapeCharacter)
                    {
                        // string literals are single row only.
                        isInSingleQuoteString = false;
                    }
                    else if (wasEscapeCharacter)
                    {
                        wasEscapeCharacter = false;
                    }
                }
                else if (isInDoubleQuoteString)
                {
                    if (peek == TextCharsCCode.EscapeCharacter)
                    {
                        wasEscapeCharacter = !wasEscapeCharacter;
                    }
                    else if (peek == TextCharsCCode.DoubleQuote && !wasEscapeCharacter)
                    {
                        isInDoubleQuoteString = false;
                    }
                    else if (peek == TextCharsCCode.LF && !wasEscapeCharacter)
                    {
                        // string literals are single row only.
                        isInDoubleQuoteString = false;
                    }
                    else if (wasEscapeCharacter)
                    {
                        wasEscapeCharacter = false;
                    }
                }
                else
                {
                    if (peek == TextCharsCCode.Slash)
                    {
                        // A '/' that does not start a comment is consumed and never returned as a
                        // real character.
                        peek = bufferReader.Peek();
                        if (peek == '*')
                        {
                            isInMultilineComment = true;
                            bufferReader.Read();
                        }
                        else if (peek == '/')
                        {
                            isInSinglelineComment = true;
                            bufferReader.Read();
                        }
                    }
                    else if (peek == TextCharsCCode.SingleQuote)
                    {
                        isInSingleQuoteString = true;
                    }
                    else if (peek == TextCharsCCode.DoubleQuote)
                    {
                        isInDoubleQuoteString = true;
                    }
                    else
                    {
                        character = peek;
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Goes to the next matching close curly brace from the current offset in the Text Code Buffer Reader.  This algorithm
        /// escapes comments, open quotes, and chars just as the <see cref="GoToNextOpenCurlyBrace"/> method does.  Assumes that we are inside of a valid
        /// text area (optimizes to not keep track of whether we are inside of an opening bracket located in a comment).
        /// </summary>
        /// <param name="bufferReader">The buffer reader to use for positioning.</param>
        /// <param name="quitSearchingAtOffset">The offset to stop searching at.  If
        /// this offset is reached, the algorithm will return false (i.e. nothing was done with the buffer reader in this case).</param>
        /// <returns>Whether or not a new matching close curly brace was found, and put the text code buffer reader
        /// into reader state.</returns>
        internal static bool GoToMatchingCloseCurlyBrace(this ITextCodeBufferReader bufferReader, int quitSearchingAtOffset)
        {
            // start at 1 for the curly brace we start off with
            int openBrackets = 1;
            char character;
            while (GoToNextRealCharacter(bufferReader, quitSearchingAtOffset, out character))
            {
                // subtract first since the case where the user asks for this method to begin on a close curly brace should return false.
                if (character == '}')
                {
                    // Example: starting just after the first brace of "{ a { b } c }", the count
                    // goes 2, 1, 0 and returns true with the reader just past the last '}'.
                    if (--openBrackets <= 0)
                    {
                        return true;
                    }
                }
                else if (character == '{')
                {
                    openBrackets++;
                }
            }

            return false;
        }
    }
}
