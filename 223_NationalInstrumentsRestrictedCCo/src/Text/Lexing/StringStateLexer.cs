using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Restricted.CCode.Resources;
using NationalInstruments.TextCode.Text;

namespace NationalInstruments.Restricted.CCode.Text.Lexing
{
    /// <summary>
    /// A string state lexer
    /// </summary>
    [ExportStateLexer]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    internal class StringStateLexer : StateLexer
    {
        // These are ids for the build
        public const int StringContentsId = 0;
        /// <summary>
        /// Every id here must be handled in StyleToken, which throws for any other value.
        /// </summary>
        public const int EscapeSequenceId = 1;
        public const int InvalidEscapeSequenceId = 2;
        public const int FormatSpecifierId = 3;
        public const int InvalidFormatSpecifierId = 4;

        private const char EscapeChar = '\\';
        private const char FormatBeginChar = '%';

        private static readonly TextHighlightingStyle _escapeSequenceStyle = new TextHighlightingStyle(
            "NationalInstruments.C.Implementation",
            "C Escape Sequence Classification",
            "#FF0E674D",
            "#00000000",
            CSyntaxGroupName,
            CNodeStrings.SyntaxColor_EscapeSequence,
            false,
            false);

        private static readonly TextHighlightingStyle _formatSpecifierStyle = new TextHighlightingStyle(
            "NationalInstruments.C.Implementation",
            "C Format Specifier Classification",
            "#FF128F88",
            "#00000000",
            CSyntaxGroupName,
            CNodeStrings.SyntaxColor_FormatSpecifier,
            false,
            false);

        private Type[] _parentTypes;

        /// <summary>
        /// Scan states in the order a specifier is read. Each state either consumes the character
        /// or leaves it for the next state by clearing shouldContinue.
        /// </summary>
        private enum FormatSpecifierParseState
        {
            EscapedPercentCheck,
            Flags,
            Width,
            PrecisionDot,
            Precision,
            Size,
            Scanlist,
            Conversion
        }

        /// <summary>
        /// The name for the lexical state lexer.
        /// </summary>
        public override string LexicalStateName
        {
            get { return "string state lexer"; }
        }

        /// <summary>
        /// The parent lexer types.
        /// </summary>
        public override IEnumerable<Type> ParentLexerTypes
        {
            // Only the default lexer may start a string. The array is built on first use.
            get { return _parentTypes ?? (_parentTypes = new[] { typeof(DefaultStateLexer) }); }
        }

        /// <summary>
        /// The style for escape sequences.
        /// </summary>
        public static TextHighlightingStyle EscapeSequenceStyle
        {
            get { return _escapeSequenceStyle; }
        }

        /// <summary>
        /// The style for format specifiers.
        /// </summary>
        public static TextHighlightingStyle FormatSpecifierStyle
        {
            get { return _formatSpecifierStyle; }
        }

        /// <summary>
        /// The text styles.
        /// </summary>
        public override IEnumerable<TextHighlightingStyle> TextStyles
        {
            get
            {
               return base.TextStyles.Concat(new[] { EscapeSequenceStyle, FormatSpecifierStyle, StyleProvider.StringStyle});
            }
        }

        /// <summary>
        /// Determines if the main state for the lexer can begin.
        /// </summary>
        /// <param name="reader">The lexing buffer.</param>
        /// <param name="currentLexer">The lexer.</param>
        /// <returns>True if the main state can begin for this lexer.</returns>
        public override bool CanBeginState(ITextCodeBufferReader reader, StateLexer currentLexer)
        {
            char curChar = reader.Peek();
            // An L counts only when a quote follows it, so identifiers that start with L are not
            // taken as strings.
            return curChar == '\"' ||
                   curChar == 'L' && reader.Peek(2) == '\"';
        }

        /// <summary>
        /// Takes a token ID and returns a highlighting style.
        /// </summary>
        /// <param name="tokenId">The token ID.</param>
        /// <returns>The style.</returns>
        public override TextHighlightingStyle StyleToken(int tokenId)
        {
            // Invalid escapes still get escape styling, while invalid format specifiers fall back
            // to plain string styling.
            switch (tokenId)
            {
                case StringContentsId:
                case InvalidFormatSpecifierId:
                    return StyleProvider.StringStyle;
                case EscapeSequenceId:
                case InvalidEscapeSequenceId:
                    return EscapeSequenceStyle;
                case FormatSpecifierId:
                    return FormatSpecifierStyle;
                default:
                    throw new ArgumentOutOfRangeException("tokenId", CNodeStrings.UnexpectedLexicalTokenId);
            }
        }

        /// <summary>
        /// Gets the next token for the string.
        /// </summary>
        /// <param name="reader">The buffer reader.</param>
        /// <param name="lastLexer">The lexer.</param>
        /// <returns>The resulting lex</returns>
        protected override LexingResult GetNextTokenCore(ITextCodeBufferReader reader, StateLexer lastLexer)
        {
            LexingResult result;
            var curChar = reader.Peek();
            // Escapes and '%' sequences become separate tokens. Everything else goes to
            // ReadStringContents, including the opening quote on entry.
            if (curChar == EscapeChar)
            {
                result = ProcessEscapeSequence(reader);
            }
            else if (curChar == FormatBeginChar)
            {
                result = ProcessPotentialFormatSpecifier(reader);
            }
            else
            {
                result = ReadStringContents(reader, lastLexer);
            }

            return result;
        }

        /// <summary>
        /// Processes an escape sequence like \t
        /// </summary>
        /// <param name="reader">The reader</param>
        /// <returns>The lexing result</returns>
        private LexingResult ProcessEscapeSequence(ITextCodeBufferReader reader)
        {
            // Read past the escape char
            reader.Read();

            // Starts invalid and is upgraded only for a recognised sequence. For an unknown letter
            // such as \q, the token covers just the backslash and the letter is left for the
            // string contents.
            var tokenId = InvalidEscapeSequenceId;
            // Offset just past the backslash, used to bound the length of the octal run.
            int start = reader.Offset;

            if (!reader.IsAtEnd)
            {
                var c = reader.Peek();
                switch (c)
                {
                    // simple escape
                    case '"':
                    case '\'':
                    case '?':
                    case '\\':
                    case 'a':
                    case 'b':
                    case 'f':
                    case 'n':
                    case 'r':
                    case 't':
                    case 'v':
                        reader.Read();
                        tokenId = EscapeSequenceId;
                        break;
                    // octal value
                    case '0': case '1': case '2': case '3': case '4': case '5': case '6': case '7':
                        // The first octal digit has not been read yet, so the loop consumes it
                        // too. The offset test caps the run measured from just after the
                        // backslash.
                        reader.ReadUntilTrue((r, ch) => !ch.IsOctalDigit() || r.Offset - start > 3);
                        tokenId = EscapeSequenceId;
                        break;
                    // hex value
                    case 'x':
                        reader.Read(); // read off the 'x'
                        // An \x with no hex digit stays invalid, but the x is already consumed
                        // into the token. Hex digits have no length cap here, so \x41424344 is one
                        // token.
                        if (reader.Peek().IsHexDigit())
                        {
                            reader.ReadUntilFalse(p => p.IsHexDigit());
                            tokenId = EscapeSequenceId;
                        }
                        break;
                    // \U and \u extended escape sequence
                    case 'U':
                    case 'u':
                        reader.Read(); // read off the u or U
                        if (NextNumAreHex(reader, c == 'u' ? 4 : 8))
                            tokenId = EscapeSequenceId;
                        break;
                    // a backslash at the end of a line continues the string
                    case '\n':
                        // The newline is consumed as part of the escape, so the string state goes
                        // on to the next line instead of ending there.
                        reader.Read();
                        tokenId = EscapeSequenceId;
                        break;
                }
            }

            return new LexingResult(tokenId, this, reader);
        }

        /// <summary>
        /// Processes a potential format specifier like %*#0-10.18llf or %%
        /// </summary>
        /// <param name="reader">The reader</param>
        /// <returns>The lexing result</returns>
        private LexingResult ProcessPotentialFormatSpecifier(ITextCodeBufferReader reader)
        {
            // Order follows a conversion spec: flags, width, .precision, length modifier, then a
            // conversion letter or scanlist. '%%' is accepted in the first state.
            var state = FormatSpecifierParseState.EscapedPercentCheck;

            reader.Read();

            var valid = false;
            var ended = false;

            // These flags validate the syntax such as
            // correctly escaping brackets
            // correctly having either an h or an l
            // correctly having an l before an l and an h before an h
            var seenSize = false;
            var isSizeL = false;
            var isSizeH = false;
            var scanlistSeenChar = false;
            var scanlistHatFirst = false;
            // Reaching the end of the buffer leaves valid false, so an unterminated %[abc yields
            // an invalid token.
            while (!reader.IsAtEnd && !ended)
            {
                // When false, the character is not consumed and the next state examines it again.
                var shouldContinue = true;
                var curChar = reader.Peek();
                switch (state)
                {
                    case FormatSpecifierParseState.EscapedPercentCheck:
                        if (curChar == FormatBeginChar)
                        {
                            valid = true;
                            ended = true;
                        }
                        else
                        {
                            shouldContinue = false;
                            state = FormatSpecifierParseState.Flags;
                        }

                        break;
                    case FormatSpecifierParseState.Flags:
                        // Any number of flags may appear, in any order and repeated.
                        if (curChar != '-' && curChar != '+' &&
                            curChar != '0' && curChar != '#' && curChar != ' ')
                        {
                            shouldContinue = false;
                            state = FormatSpecifierParseState.Width;
                        }

                        break;
                    case FormatSpecifierParseState.Width:
                        if (curChar == '*')
                        {
                            state = FormatSpecifierParseState.PrecisionDot;
                        }
                        else if (curChar < '0' || curChar > '9')
                        {
                            shouldContinue = false;
                            state = FormatSpecifierParseState.PrecisionDot;
                        }

                        break;
                    case FormatSpecifierParseState.PrecisionDot:
                        // Precision is optional. Without a '.', the same character goes to Size.
                        if (curChar == '.')
                        {
                            state = FormatSpecifierParseState.Precision;
                        }
                        else
                        {
                            shouldContinue = false;
                            state = FormatSpecifierParseState.Size;
                        }

                        break;
                    case FormatSpecifierParseState.Precision:
                        if (curChar == '*')
                        {
                            state = FormatSpecifierParseState.Size;
                        }
                        else if (curChar < '0' || curChar > '9')
                        {
                            shouldContinue = false;
                            state = FormatSpecifierParseState.Size;
                        }

                        break;
                    case FormatSpecifierParseState.Size:

                        // if their a valid length modifier
                        if (curChar == 'l' || curChar == 'L' || curChar == 'h' || curChar == 'j' || curChar == 'z' || curChar == 't')
                        {
                            if (seenSize)
                            {
                                // it can only be seen once, or it can be seen twice if its h then
                                // h or l then l
                                if ((isSizeL && curChar == 'l') || (isSizeH && curChar == 'h'))
                                {
                                    // Clearing both flags makes a third l or h, as in %lll, reach
                                    // the else branch and end the scan.
                                    isSizeL = isSizeH = false;
                                }
                                else
                                {
                                    ended = true;
                                }
                            }
                            else
                            {
                                seenSize = true;
                                isSizeL = curChar == 'l';
                                isSizeH = curChar == 'h';
                            }
                        }
                        else
                        {
                            shouldContinue = false;
                            state = FormatSpecifierParseState.Conversion;
                        }

                        break;

                    case FormatSpecifierParseState.Conversion:
                        // '[' starts a scanf scanlist instead of a single conversion letter.
                        if (curChar == '[')
                        {
                            scanlistSeenChar = scanlistHatFirst = false;
                            state = FormatSpecifierParseState.Scanlist;
                        }
                        else
                        {
                            // A recognised letter is consumed into the token. Any other character
                            // is left for the string contents.
                            if (curChar == 'c' || curChar == 'd' || curChar == 'e' || curChar == 'E' ||
                                curChar == 'f' || curChar == 'a' || curChar == 'g' || curChar == 'G' || curChar == 'i' ||
                                curChar == 'n' || curChar == 'o' || curChar == 'p' || curChar == 's' ||
                                curChar == 'u' || curChar == 'x' || curChar == 'X')
                            {
                                valid = true;
                            }
                            else
                            {
                                shouldContinue = false;
                            }

                            // The conversion state always ends the scan, whether or not the letter
                            // was recognised.
                            ended = true;
                        }

                        break;
                    case FormatSpecifierParseState.Scanlist:
                        // https://www.securecoding.cert.org/confluence/display/seccode/FIO47-C.+Use+valid+format+strings
                        if (curChar == '^') // allowed only after the open bracket
                        {
                            // The first '^' is taken as the negation mark and is not counted as a
                            // member. Any later '^' is counted.
                            if (scanlistHatFirst)
                            {
                                scanlistSeenChar = true;
                            }
                            else
                            {
                                scanlistHatFirst = true;
                            }
                        }
                        else if (curChar == ']' & scanlistSeenChar) // you need at least one character 
                        {
                            valid = true;
                            ended = true;
                        }
                        else
                        {
                            // Any other character is counted as a member, including a ']' before
                            // any member, so %[]] is a set holding ']'.
                            scanlistSeenChar = true;
                        }

                        break;
                }

                if (shouldContinue)
                {
                    reader.Read();
                }
            }

            var nextStateAction = NextStateAction.Continue;

            // A newline right after the specifier is taken into this token and ends the string
            // state, the same as in ReadStringContents.
            if (reader.Peek() == '\n')
            {
                reader.Read();
                nextStateAction = NextStateAction.EndStateStack;
            }

            return new LexingResult(valid ? FormatSpecifierId : InvalidFormatSpecifierId, this, reader, nextStateAction);
        }

        /// <summary>
        /// Determines if the next numbers are hex digits.
        /// </summary>
        ///
        /// <param name="reader">The buffer reader</param>
        /// <param name="num">How many numbers to look ahead.</param>
        /// <returns>True if they're all hex digits.</returns>
        private bool NextNumAreHex(ITextCodeBufferReader reader, int num)
        {
            // Offset just after the u or U. It is restored on failure, so a short sequence
            // consumes nothing past the letter.
            var offset = reader.Offset;

            for (var i = 0; i < num; i++)
            {
                // Read advances even past the failing character, hence the reset below.
                if (!reader.Read().IsHexDigit())
                {
                    // reset the buffer reader
                    reader.Offset = offset;
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Reads the string between quotes.
        /// </summary>
        /// <param name="reader">The buffer reader.</param>
        /// <param name="lastLexer">The last lexer.</param>
        /// <returns>The lexing result</returns>
        private LexingResult ReadStringContents(ITextCodeBufferReader reader, StateLexer lastLexer)
        {
            // lastLexer differs from this only on the first token, when the opening quote or L" is
            // still unread.
            if (lastLexer != this)
            {
                // read off the quotes or 'L"' so we don't end up reading an entire string
                var forgetIt = reader.Peek();
                if (forgetIt == '\"')
                {
                    reader.Read();
                }
                else
                {
                    // Two reads cover L and its quote. CanBeginState admits only these two forms.
                    reader.Read();
                    reader.Read();
                }
            }

            // Stops before a quote, newline, backslash or '%', so the string "ab%dc" lexes as "ab,
            // then %d, then c".
            reader.ReadUntilTrue((c) => c == '\"' || c == '\n' || c == '\\' || c == '%');
            if (reader.IsAtEnd)
            {
                // Reaching the end of the buffer inside an unterminated string still ends the
                // state.
                return new LexingResult(StringContentsId, this, reader, NextStateAction.EndStateStack);
            }

            char tchar = reader.Peek();

            var shouldEnd = NextStateAction.Continue;

            // read off the end quote of a valid string
            if (tchar == '\n' || tchar == '\"')
            {
                reader.Read();
                shouldEnd = NextStateAction.EndStateStack;
            }

            // At a backslash or '%' the state continues, so the next call dispatches to the escape
            // or format scan.
            return new LexingResult(StringContentsId, this, reader, shouldEnd);
        }
    }
}
