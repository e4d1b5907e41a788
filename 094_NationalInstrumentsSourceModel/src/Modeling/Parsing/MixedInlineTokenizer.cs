using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Text;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Naming;
using QualifiedName = NationalInstruments.SourceModel.Naming.QualifiedName;

namespace NationalInstruments.SourceModel.Modeling.Parsing
{
    /// <summary>
    /// Tokenizes strings in the style of MixedInlineConverter
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Tokenizer", Justification="TODO")]
    public sealed class MixedInlineTokenizer : IDisposable
    {
        /// <summary>
        /// Gets the text reader used by the MixedInlineTokenizer
        /// </summary>
        private TextReader TextReader
        {
            // Owned by the tokenizer. Dispose closes it and sets it to null, including a reader
            // the caller passed in.
            get;
            set;
        }
        /// <summary>
        /// Gets whether a token has been peeked.
        /// </summary>
        private bool Peeked
        {
            // While true, the next ReadToken returns PeekedToken instead of reading, because that
            // token's characters have already been consumed.
            get;
            set;
        }
        /// <summary>
        /// Gets the token that was peeked.
        /// </summary>
        private InlineToken PeekedToken
        {
            get;
            set;
        }
        /// <summary>
        /// Gets the number of characters that have been parsed.
        /// </summary>
        private int Count
        {
            // Advanced only by Read(), so characters looked at with TextReader.Peek are not
            // counted until they are consumed. Every token and exception position is taken from
            // this count.
            get;
            set;
        }
        /// <summary>
        /// Gets whether the tokenizer should consider identifiers as numerics.
        /// </summary>
        private bool InterpretIdentifiersAsNumerics
        {
            get;
            set;
        }

        /// <summary>
        /// Creates a MixedInlineParser with the specified m_text reader.
        /// </summary>
        /// <param name="textReader">The text reader to parse over.</param>
        public MixedInlineTokenizer(TextReader textReader)
        {
            Verifier.VerifyArgumentIsNotNull(textReader, "textReader");
            TextReader = textReader;
            // Constructors without a mode always leave this off, so NaN and Infinity come back as
            // identifiers.
            InterpretIdentifiersAsNumerics = false;
        }

        /// <summary>
        /// Creates a MixedInlineParser with the specified m_text reader.
        /// </summary>
        /// <param name="stream">The stream to parser over.</param>
        public MixedInlineTokenizer(Stream stream)
        {
            Verifier.VerifyArgumentIsNotNull(stream, "stream");
            // StreamReader picks the encoding, UTF-8 by default with byte order mark detection.
            // Disposing the tokenizer also closes the stream through this reader.
            TextReader = new StreamReader(stream);
            InterpretIdentifiersAsNumerics = false;
        }

        /// <summary>
        /// Creates a MixedInlineParser with the specified m_text.
        /// </summary>
        /// <param name="text">The m_text to tokenizer over.</param>
        public MixedInlineTokenizer(string text) : this(text, InlineConverterModes.None)
        {
        }

        /// <summary>
        /// Creates a MixedInlineParser with the specified m_text and tokenizer mode.
        /// </summary>
        /// <param name="text">The m_text to tokenizer over.</param>
        /// <param name="tokenizerMode">The mode for the tokenizer.</param>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "tokenizer", Justification="TODO")]
        public MixedInlineTokenizer(string text, InlineConverterModes tokenizerMode)
        {
            Verifier.VerifyArgumentIsNotNull(text, "text");
            TextReader = new StringReader(text);
            // Only the IdentifiersAsNumerics bit is looked at; other mode bits have no effect
            // here.
            InterpretIdentifiersAsNumerics = ((tokenizerMode & InlineConverterModes.IdentifiersAsNumerics) == InlineConverterModes.IdentifiersAsNumerics);
        }

        /// <summary>
        /// Reads from the MixedInlineTokenizer until we have an entire m_token.
        /// </summary>
        /// <returns>The next complete m_token.</returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "TODO")]
        public InlineToken ReadToken()
        {
            // The flag is cleared so the call after this one reads fresh input instead of
            // returning the same token again.
            if (Peeked)
            {
                Peeked = false;
                return PeekedToken;
            }

            int start = Count;
            int c = Read();

            // eat up all the whitespace until we find the next non-whitespace character
            if (c != -1)
            {
                if (Char.IsWhiteSpace((char)c))
                {
                    for (; c != -1 && Char.IsWhiteSpace((char)c); c = Read())
                    {
                    }
                    start = Count - 1;
                }
            }

            if (c == -1)
            {
                // A zero-width token at the final count. Once the input is exhausted, every
                // further call returns EndOfStream rather than throwing.
                return new InlineToken(InlineTokenType.EndOfStream, string.Empty, Count, Count);
            }
            else if (c == ':')
            {
                // Single-character tokens span one character, End being one past it. For ":(" the
                // colon is Start 0, End 1 and the parenthesis Start 1, End 2.
                return new InlineToken(InlineTokenType.Colon, ":", start, Count);
            }
            else if (c == '`')
            {
                return new InlineToken(InlineTokenType.Backquote, "`", start, Count);
            }
            else if (c == '(')
            {
                return new InlineToken(InlineTokenType.ParenthesisBegin, "(", start, Count);
            }
            else if (c == ')')
            {
                return new InlineToken(InlineTokenType.ParenthesisEnd, ")", start, Count);
            }
            else if (c == '{')
            {
                return new InlineToken(InlineTokenType.CurlyBracketBegin, "{", start, Count);
            }
            else if (c == '}')
            {
                return new InlineToken(InlineTokenType.CurlyBracketEnd, "}", start, Count);
            }
            else if (c == '[')
            {
                return new InlineToken(InlineTokenType.SquareBracketBegin, "[", start, Count);
            }
            else if (c == ']')
            {
                return new InlineToken(InlineTokenType.SquareBracketEnd, "]", start, Count);
            }
            else if (c == '<')
            {
                return new InlineToken(InlineTokenType.AngleBracketBegin, "<", start, Count);
            }
            else if (c == '>')
            {
                return new InlineToken(InlineTokenType.AngleBracketEnd, ">", start, Count);
            }
            else if (c == '#')
            {
                return new InlineToken(InlineTokenType.PoundSign, "#", start, Count);
            }
            else if (c == ',')
            {
                return new InlineToken(InlineTokenType.Comma, ",", start, Count);
            }
            else if (c == '.')
            {
                if (Char.IsDigit((char)TextReader.Peek()))
                {
                    return ReadNumber(c);
                }
                else if (TextReader.Peek() == '.')
                {
                    // consume the '.'
                    Read();
                    // Two periods make one Range token, so "..." yields Range and then Period.
                    return new InlineToken(InlineTokenType.Range, "..", start, Count);
                }
                else
                {
                    return new InlineToken(InlineTokenType.Period, ".", start, Count);
                }
            }
            else if (c == ';')
            {
                return new InlineToken(InlineTokenType.SemiColon, ";", start, Count);
            }
            else if (c == '=')
            {
                return new InlineToken(InlineTokenType.Equals, "=", start, Count);
            }
            else if (c == '\'')
            {
                // Exactly one character or one escape sequence must sit between the quotes. End of
                // input inside the quotes throws from ReadLiteralCharacter.
                c = Read();
                int charRead = ReadLiteralCharacter(c);
                c = Read();
                if (c != '\'')
                {
                    throw new InvalidTokenException("missing ''' from literal character", start, Count);
                }
                return new InlineToken(InlineTokenType.LiteralCharacter, new string((char)charRead, 1), start, Count);
            }
            else if (c == '"')
            {
                StringBuilder sb = new StringBuilder();
                // The loop tests the raw character before unescaping, so an escaped \" is kept in
                // the text and only an unescaped quote ends the string. End of input throws inside
                // ReadLiteralCharacter, so an unterminated string never returns.
                for (c = Read(); c != '"'; c = Read())
                {
                    c = ReadLiteralCharacter(c);
                    sb.Append((char)c);
                }
                // Text holds the unescaped contents without the surrounding quotes.
                return new InlineToken(InlineTokenType.LiteralString, sb.ToString(), start, Count);
            }
            else if (c == '-' || c == '+' || Char.IsNumber((char)c))
            {
                // Char.IsNumber admits more characters than ReadNumber does. Anything that is not
                // a separator, a sign or a Char.IsDigit digit throws "invalid number" there.
                return ReadNumber(c);
            }
            else if (Char.IsLetter((char)c) || c == '_' || c == '\\')
            {
                StringBuilder sb = new StringBuilder();

                // continuing identifiers can be escaped with '\'
                if (c == '\\')
                {
                    // read the next char and skip it
                    c = Read();

                    // if the next is a termination mark, translate it to the actual character which will show up in the identifier such as '\n'
                    if( c == 'r' )
                    {
                        c = '\r';
                    }
                    else if( c == 'n' )
                    {
                        c = '\n';
                    }
                    else if (!QualifiedName.IsEscapableChar(true, c))
                    {
                        // The first character is checked with IsEscapableChar(true, ...), while
                        // later escaped characters are checked with false, so the two positions
                        // can accept different characters.
                        throw new InvalidTokenException("cannot end an identifier with '\\'", start, Count);
                    }
                }
                // Text stores the character the escape stands for, never the backslash. A
                // backslash followed by n becomes a single newline.
                sb.Append((char)c);

                // Peeking leaves the character that ends the identifier, such as '.' or ':',
                // unread for the next token. Char.IsLetterOrDigit only decides whether to keep
                // going; a character that QualifiedName.IsIdentifierChar then rejects throws
                // instead of ending the identifier.
                for (c = TextReader.Peek(); c != -1 && (Char.IsLetterOrDigit((char)c) || c == '_' || c == '\\'); c = TextReader.Peek())
                {
                    c = Read();
                    if (c == '\\')
                    {
                        c = Read();
                        if (c == -1)
                        {
                            throw new InvalidTokenException("cannot end an identifier with '\\'", start, Count);
                        }
                        // better be escaping a character nameof 'n' or 'r', which are termination marks
                        if (c == 'r')
                        {
                            c = '\r';
                            sb.Append((char)c);
                        }
                        else if (c == 'n')
                        {
                            c = '\n';
                            sb.Append((char)c);
                        }
                        else if( QualifiedName.IsEscapableChar( false, c ) )
                        {
                            sb.Append((char)c);
                        }
                        else
                        {
                            throw new InvalidTokenException("invalid escaped character in identifier", start, Count);
                        }
                    }
                    else if (QualifiedName.IsIdentifierChar(false, c))
                    {
                        sb.Append((char)c);
                    }
                    else
                    {
                        throw new InvalidTokenException("invalid character in identifier", start, Count);
                    }
                }

                string text = sb.ToString();

                // Case is ignored, so "TRUE" and "False" are boolean literals; Text keeps the
                // casing as written.
                if (String.Compare(text, "true", StringComparison.OrdinalIgnoreCase) == 0)
                {
                    return new InlineToken(InlineTokenType.LiteralTrue, text, start, Count);
                }
                else if (String.Compare(text, "false", StringComparison.OrdinalIgnoreCase) == 0)
                {
                    return new InlineToken(InlineTokenType.LiteralFalse, text, start, Count);
                }
                else if (InterpretIdentifiersAsNumerics)
                {
                    // Matched ordinally against the invariant symbols, so only "NaN" and
                    // "Infinity" become LiteralDouble; "nan" or "infinity" stay identifiers.
                    if (String.Equals(text, CultureInfo.InvariantCulture.NumberFormat.NaNSymbol, StringComparison.Ordinal))
                    {
                        return new InlineToken(InlineTokenType.LiteralDouble, text, start, Count);
                    }
                    else if (String.Equals(text, CultureInfo.InvariantCulture.NumberFormat.PositiveInfinitySymbol, StringComparison.Ordinal))
                    {
                        return new InlineToken(InlineTokenType.LiteralDouble, text, start, Count);
                    }
                    // can't interpret a signed infinity because it's broken up into two tokens, the sign and the symbol.
                }
                return new InlineToken(InlineTokenType.Identifier, text, start, Count);
            }

            // Any first character not handled above, such as '@', cannot start a token.
            throw new InvalidTokenException(string.Format(CultureInfo.InvariantCulture, "invalid token character '{0}'", (char)c), start, Count);
        }

        /// <summary>
        /// c is a character already read from inside quotes. The method returns the value it stands
        /// for, and a backslash consumes the following character as the escape code. Its exceptions
        /// carry a zero-width position at the current count.
        /// </summary>
        private int ReadLiteralCharacter( int c )
        {
            // -1 means the input ended before the closing quote.
            if (c == -1)
            {
                throw new InvalidTokenException("end of stream in the middle of a literal string", Count, Count);
            }
            else if (c == '\\')
            {
                c = Read();
                if (c == '"')
                {
                    c = '"';
                }
                else if (c == '\\')
                {
                    c = '\\';
                }
                else if (c == '0')
                {
                    c = '\0';
                }
                else if (c == 'a')
                {
                    c = '\a';
                }
                else if (c == 'b')
                {
                    c = '\b';
                }
                else if (c == 'f')
                {
                    c = '\f';
                }
                else if (c == 'n')
                {
                    c = '\n';
                }
                else if (c == 'r')
                {
                    c = '\r';
                }
                else if (c == 't')
                {
                    c = '\t';
                }
                else if (c == 'v')
                {
                    c = '\v';
                }
                else if (c == 'u')
                {
                    // read the 16-bit unicode number
                    int u0 = Read();
                    int u1 = Read();
                    int u2 = Read();
                    int u3 = Read();
                    ThrowIfNotDigit(u0);
                    ThrowIfNotDigit(u1);
                    ThrowIfNotDigit(u2);
                    ThrowIfNotDigit(u3);
                    int u = int.Parse(new string(new[] { (char)u0, (char)u1, (char)u2, (char)u3 }), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture);
                    return u;
                }
                else if (c == 'x')
                {
                    Read();
                }
                else if (c == 'U')
                {
                }
                else
                {
                    // An escape letter not listed above is rejected rather than passed through.
                    throw new InvalidTokenException("unknown escape sequence", Count, Count);
                }
            }
            return c;
        }

        /// <summary>
        /// Checks if the tokenizer is at the end of the stream
        /// </summary>
        public bool IsAtEnd
        {
            get
            {
                // Consumes leading whitespace as a side effect. ReadToken would skip the same
                // whitespace anyway.
                int c;
                for (c = TextReader.Peek(); c != -1 && Char.IsWhiteSpace((char)c); c = TextReader.Peek())
                {
                    Read();
                }
                return (TextReader.Peek() == -1);
            }
        }

        /// <summary>
        /// Peeks at the next token type.
        /// </summary>
        /// <returns>The token type of the next token.</returns>
        public InlineTokenType PeekTokenType()
        {
            return PeekToken().TokenType;
        }

        /// <summary>
        /// Peeks at the next token.
        /// </summary>
        /// <returns>The next token.</returns>
        public InlineToken PeekToken()
        {
            // Only the first peek reads input; repeated peeks return the same token until
            // ReadToken or EatToken consumes it. Invalid input therefore throws at peek time.
            if (!Peeked)
            {
                PeekedToken = ReadToken();
                Peeked = true;
            }
            return PeekedToken;
        }

        /// <summary>
        /// Consumes the next token.
        /// </summary>
        public void EatToken()
        {
            ReadToken();
        }

        /// <summary>
        /// Consumes the next token, ensuring that it is the specified token type.
        /// </summary>
        /// <param name="expectedTokenType">Expected token type.</param>
        public void EatToken(InlineTokenType expectedTokenType)
        {
            int start = Count;
            // The token is consumed even when its type does not match.
            if (ReadToken().TokenType != expectedTokenType)
            {
                throw new InvalidTokenException("unexpected token type", start, Count);
            }
        }

        /// <summary>
        /// Reads until the specified m_token is reached.
        /// </summary>
        /// <param name="inlineTokenType">Token type to skip to.</param>
        public void SkipToToken(InlineTokenType inlineTokenType)
        {
            InlineToken token;
            // Stops after consuming the first token of the requested type, or at EndOfStream.
            // Invalid characters on the way still throw.
            do
            {
                token = ReadToken();
            }
            while (token.TokenType != inlineTokenType && token.TokenType != InlineTokenType.EndOfStream);
        }

        /// <summary>
        /// Reads from the text reader, increasing the count of characters read.
        /// </summary>
        /// <returns>The character read.</returns>
        private int Read()
        {
            int c = TextReader.Read();
            // At end of input Count stays put, so repeated -1 reads never move positions past the
            // text length.
            if (c != -1)
            {
                ++Count;
            }
            return c;
        }

        /// <summary>
        /// Checks if the specified value is a digit.
        /// </summary>
        /// <param name="x1">Character to check.</param>
        private void ThrowIfNotDigit(int x1)
        {
            if (x1 == -1 || !Uri.IsHexDigit((char)x1))
            {
                throw new InvalidTokenException("invalid unicode escape character", Count, Count);
            }
        }

        #region IDisposable Members

        /// <summary>
        /// Disposes the MixedInlineTokenizer.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposes the MixedInlineTokenizer.
        /// </summary>
        /// <param name="disposing">Whether the MixedInlineTokeinizer is disposing.</param>
        public void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Nulling the reader makes a second Dispose call do nothing.
                if (TextReader != null)
                {
                    TextReader.Dispose();
                    TextReader = null;
                }
            }
        }

        #endregion

        /// <summary>
        /// Reads the specified number from the TextReader.
        /// </summary>
        /// <param name="c">Digit of the number to continue reading.</param>
        /// <returns>The Token representing the number type that was found.</returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "TODO")]
        private InlineToken ReadNumber(int c)
        {
            // c is the first character of the number and has already been consumed by the caller:
            // a separator, a sign or a digit. The sign is kept in Text, so "-12" gives
            // LiteralInteger "-12".
            int start = Count;
            InlineTokenType tokenType;
            string number;

            char digit = (char)c;

            // should have no sign, already put it in the string builder.
            if (digit.ToString() == CultureInfo.InvariantCulture.NumberFormat.NumberDecimalSeparator)
            {
                // read the mantissa if we need to
                number = ReadFloatingPointPart(c, out tokenType);
                // ".25f" gives LiteralFloat ".25f".
                return new InlineToken(tokenType, number, start, Count);
            }
            else if (c == '-' || c == '+')
            {
                digit = (char)c;
                // This only peeks, so a sign followed by neither a digit nor a separator consumes
                // nothing further here.
                c = TextReader.Peek();
                // no sign number
                if (((char)c).ToString() == CultureInfo.InvariantCulture.NumberFormat.NumberDecimalSeparator)
                {
                    c = Read();
                    number = ReadFloatingPointPart(c, out tokenType);
                    // "-.5" gives "-" + ".5", a LiteralDouble.
                    return new InlineToken(tokenType, digit + number, start, Count);
                }
                else if (Char.IsDigit((char)c))
                {
                    c = Read();
                    // read the mantissa if we need to
                    number = ReadNumberWithoutSign(c, out tokenType);
                    // "+7L" gives LiteralLong "+7L".
                    return new InlineToken(tokenType, digit + number, start, Count);
                }
                else if (InterpretIdentifiersAsNumerics)
                {
                    // The recursive call reads the next whole token and skips whitespace first, so
                    // "- Infinity" is accepted as well as "-Infinity".
                    InlineToken infinityToken = ReadToken();
                    bool positiveInfinity = String.Equals(infinityToken.Text, CultureInfo.InvariantCulture.NumberFormat.PositiveInfinitySymbol, StringComparison.Ordinal) ||
                        (String.Equals(infinityToken.Text, CultureInfo.InvariantCulture.NumberFormat.PositiveInfinitySymbol.Substring(1), StringComparison.Ordinal) && CultureInfo.InvariantCulture.NumberFormat.PositiveInfinitySymbol[0] == '+');

                    if (infinityToken.TokenType == InlineTokenType.LiteralDouble || infinityToken.TokenType == InlineTokenType.Identifier)
                    {
                        if (positiveInfinity)
                        {
                            if (digit == '-')
                            {
                                // The result carries the symbol's Start and End, not the sign's.
                                // Text is the invariant symbol, "-Infinity" or "Infinity", rather
                                // than the characters as typed.
                                return new InlineToken(InlineTokenType.LiteralDouble,
                                                      CultureInfo.InvariantCulture.NumberFormat.NegativeInfinitySymbol,
                                                      infinityToken.Start, infinityToken.End);
                            }
                            else
                            {
                                return new InlineToken(InlineTokenType.LiteralDouble,
                                                      CultureInfo.InvariantCulture.NumberFormat.PositiveInfinitySymbol,
                                                      infinityToken.Start, infinityToken.End);
                            }
                        }
                    }
                    // Anything other than the infinity symbol after the sign throws, NaN included.
                    throw new InvalidTokenException("expected Infinity after - or +", infinityToken.Start, infinityToken.End);
                }
            }
            else if (c == '0')
            {
                c = TextReader.Peek();
                // handle the simple 0 case
                if (c == -1)
                {
                    // A lone "0" at the end of input.
                    return new InlineToken(InlineTokenType.LiteralInteger, "0", start, Count);
                }
                // hex
                if (c == 'x' || c == 'X')
                {
                    StringBuilder hexString = new StringBuilder();
                    // already known the 0x indicator was seen
                    hexString.Append((char)'0');
                    hexString.Append((char)Read());
                    for (c = TextReader.Peek(); c != -1 && (
                        Char.IsDigit((char)c) ||
                        (c >= 'A' && c <= 'F') ||
                        (c >= 'a' && c <= 'f')); c = TextReader.Peek())
                    {
                        hexString.Append((char)Read());
                    }
                    string hs = hexString.ToString();
                    // "0x" without hex digits has length 2 and throws. "0x1F" is kept as written,
                    // prefix included, and takes no type suffix.
                    if (hs.Length < 3)
                    {
                        throw new InvalidTokenException("invalid hexadecimal number");
                    }
                    return new InlineToken(InlineTokenType.LiteralHexInteger, hexString.ToString(), start, Count);
                }
                // oct is deprecated!
                else if (Char.IsDigit((char)c))
                {
                    c = Read();
                    // Digits after a leading zero are read as decimal, with the zero kept: "007"
                    // gives LiteralInteger "007".
                    number = ReadNumberWithoutSign(c, out tokenType);
                    return new InlineToken(tokenType, "0" + number, start, Count);
                }
                // there is no sign, it is just '.' with a zero o
                else if (c == CultureInfo.InvariantCulture.NumberFormat.NumberDecimalSeparator[0])
                {
                    c = Read();
                    number = ReadFloatingPointPart(c, out tokenType);
                    // "0.5" gives "0" + ".5", a LiteralDouble.
                    return new InlineToken(tokenType, "0" + number, start, Count);
                }
                else
                {
                    // Any other character ends the literal and stays unread for the next token.
                    return new InlineToken(InlineTokenType.LiteralInteger, "0", start, Count);
                }
            }
            else if (Char.IsDigit((char)c))
            {
                // "42" gives LiteralInteger "42", and "42d" gives LiteralDouble "42d".
                number = ReadNumberWithoutSign(c, out tokenType);
                return new InlineToken(tokenType, number, start, Count);
            }
            // Reached for a character that passes Char.IsNumber but not Char.IsDigit, or for a
            // sign with nothing numeric after it when IdentifiersAsNumerics is off.
            throw new InvalidTokenException("invalid number", start, Count);
        }

        /// <summary>
        /// Reads a number that doesn't contain a sign.
        /// </summary>
        /// <param name="c">Current numeral character.</param>
        /// <param name="tokenType">The token type of the number being read.</param>
        /// <returns>String containing the number that was read.</returns>
        private string ReadNumberWithoutSign(int c, out InlineTokenType tokenType)
        {
            // nb don't use this function to handle negatives or +'s it won't read past them and they should have been read by the caller.
            if (!Char.IsDigit((char)c))
            {
                throw new InvalidTokenException("invalid number", Count, Count);
            }

            StringBuilder number = new StringBuilder();
            number.Append((char)c);
            // keep reading the digits until we run out or we see an '.', '(Ee)' or indicator in the mantissa
            for (c = TextReader.Peek(); c != -1 && Char.IsDigit((char)c); c = TextReader.Peek())
            {
                // from the peek, it has to be a digit, so read it in
                number.Append((char)Read());
            }

            // end of stream, the number is a plain integer
            if (c == -1)
            {
                tokenType = InlineTokenType.LiteralInteger;
                return number.ToString();
            }
            else if (((char)c).ToString() == CultureInfo.InvariantCulture.NumberFormat.NumberDecimalSeparator)
            {
                // it's a float, we will read it, any type indicator at the end of the numbers should be accounted for.
                c = Read();
                // "12.5f" gives "12" + ".5f", a LiteralFloat.
                string s = ReadFloatingPointPart(c, out tokenType);
                return number.ToString() + s;
            }
            else if (c == 'e' || c == 'E')
            {
                // number followed by an e or E should have been reading in the ReadFloatingPointPart, but there was no period...
                // so worst case int => double.
                // Read the 'e'
                c = Read();
                tokenType = InlineTokenType.LiteralDouble;
                // "12e3" gives LiteralDouble "12e3".
                number.Append(ReadNumberExponent(c));
            }
            else if (c == 'l' || c == 'L')
            {
                number.Append((char)Read());
                // Type suffixes stay in Text: "12L" gives LiteralLong "12L".
                tokenType = InlineTokenType.LiteralLong;
                return number.ToString();
            }
            else if (c == 'f' || c == 'F')
            {
                number.Append((char)Read());
                tokenType = InlineTokenType.LiteralFloat;
                return number.ToString();
            }
            else if (c == 'd' || c == 'D')
            {
                number.Append((char)Read());
                tokenType = InlineTokenType.LiteralDouble;
                return number.ToString();
            }
            else
            {
                // Any other following character, as in "12)", ends the integer and stays unread.
                tokenType = InlineTokenType.LiteralInteger;
            }
            return number.ToString();
        }

        /// <summary>
        /// Reads the floating point mantissa, including the trailing exponent.
        /// </summary>
        /// <param name="c">The first character of the floating point mantissa we are reading.</param>
        /// <param name="tokenType">The token type of the floating point mantissa.</param>
        /// <returns>String containing the floating point mantissa.</returns>
        private string ReadFloatingPointPart(int c, out InlineTokenType tokenType)
        {
            // c is the separator, already consumed. Callers reach here only after seeing it,
            // either from a leading '.' or after integral digits.
            int start = Count;

            // we really are using this to read numbers with no integral part like .023
            if (((char)c).ToString() != CultureInfo.InvariantCulture.NumberFormat.NumberDecimalSeparator)
            {
                throw new InvalidTokenException("expected numeric seperator for a floating point number", Count, Count);
            }

            StringBuilder number = new StringBuilder();
            number.Append((char)c);
            // what follows the '.' must be a number, the degenerate case is '.' only, which we should throw for
            c = TextReader.Peek();
            if (c == -1)
            {
                throw new InvalidTokenException("expected a number after numeric seperator, got end of stream", start, Count);
            }
            // At least one digit must follow the separator, so "1." and "-." throw.
            if (!Char.IsDigit((char)c))
            {
                throw new InvalidTokenException("expected a number after numeric seperator", start, Count);
            }

            for (; c != -1 && Char.IsDigit((char)c); c = TextReader.Peek())
            {
                number.Append((char)Read());
            }

            // in the case of <nInt where n in [0..9]+>.<n> there is no indicator or exponent and we are done reading.
            if (c == -1)
            {
                tokenType = InlineTokenType.LiteralDouble;
                return number.ToString();
            }

            // check if the part after the numeral seperator has an exponent
            if (c == 'e' || c == 'E')
            {
                c = Read();
                // ".5e-3" keeps the exponent exactly as written.
                number.Append(ReadNumberExponent(c));
            }

            c = TextReader.Peek();
            // similarly at the end of the exponent it is possible we are at the end of the stream, and we should just end
            if (c == -1)
            {
                tokenType = InlineTokenType.LiteralDouble;
                return number.ToString();
            }
            // if there is an indicator, accomodate it into our token type and number
            if (c == 'f' || c == 'F')
            {
                // A suffix may follow the digits or the exponent: ".5e-3f" gives LiteralFloat
                // ".5e-3f".
                number.Append((char)Read());
                tokenType = InlineTokenType.LiteralFloat;
                return number.ToString();
            }
            if (c == 'd' || c == 'D')
            {
                number.Append((char)Read());
                tokenType = InlineTokenType.LiteralDouble;
                return number.ToString();
            }
            // default to double if there was no indicator.
            tokenType = InlineTokenType.LiteralDouble;
            return number.ToString();
        }

        /// <summary>
        /// Reads the exponent portion of a floating point mantissa.
        /// </summary>
        /// <param name="c">Current character being read.</param>
        /// <returns>String containing the floating point exponent.</returns>
        private string ReadNumberExponent(int c)
        {
            // c is the 'e' or 'E' the caller has already consumed.
            int start = Count;
            if (c != 'e' && c != 'E')
            {
                throw new InvalidTokenException("expected 'e' or 'E' of an floating point exponent", start, Count);
            }

            StringBuilder number = new StringBuilder();
            number.Append((char)c);
            // the exponent might have a sign in it, don't need to worry about non-expected characters being inserted.
            c = TextReader.Peek();
            if (c == '-' || c == '+')
            {
                number.Append((char)Read());
            }
            c = TextReader.Peek();
            // At least one digit is required after the optional sign, so "1e" and "1e+" throw,
            // while "1e+05" is kept as written.
            if (c == -1 || !Char.IsDigit((char)c))
            {
                throw new InvalidTokenException("expected exponent number", start, Count);
            }
            for (; c != -1 && Char.IsDigit((char)c); c = TextReader.Peek())
            {
                number.Append((char)Read());
            }
            return number.ToString();
        }
    }
}
