/*
 * Splits plain text into tokens one call at a time. Each GetNextToken call peeks at the next
 * character and consumes one of three things: a run of whitespace, a single bracket-like
 * delimiter, or a run of non-whitespace characters. It reports either a whitespace token or an
 * identifier token. No state is carried from one token to the next, so every result returns the
 * same default lexical state.
 */
namespace NationalInstruments.Restricted.TextCode.Text
{
    internal class PlaintextLexer : NationalInstruments.TextCode.Text.ITextCodeLexer, NationalInstruments.TextCode.SourceModel.INamedLanguageService
    {
        readonly NationalInstruments.TextCode.Text.TextCodeLexicalState _defaultState =
            new NationalInstruments.TextCode.Text.TextCodeLexicalState(PlaintextTokenIdProvider.IdentifierTokenId, "Default State");
        /// <summary>
        /// Each of these characters becomes its own one-character token when it starts a token, but
        /// inside a word it is consumed with the word, e.g. "(bar) x" lexes as "(", "bar)", " ",
        /// "x".
        /// </summary>
        readonly string _wordDelimiters = "<{([])}>";

        public PlaintextLexer()
        {
            
        }
        public NationalInstruments.TextCode.Text.ITextCodeLexicalState DefaultLexicalState
        {
            get { return _defaultState; }
        }

        public string LanguageIdentifier
        {
            get { return "NationalInstruments.PlainText"; }
        }

        public NationalInstruments.TextCode.Text.ITextCodeLexingResult GetNextToken(NationalInstruments.TextCode.Text.ITextCodeBufferReader reader, NationalInstruments.TextCode.Text.ITextCodeLexicalState state)
        {
            var nextChar = reader.Peek();

            // format feed
            if (char.IsWhiteSpace(nextChar))
            {
                // The whole run of whitespace, line breaks included, becomes one token, and
                // reading stops before the first non-whitespace character.
                ReadUntil(reader, c => !char.IsWhiteSpace(c));
                return new NationalInstruments.TextCode.Text.TextCodeTokenResult(PlaintextTokenIdProvider.WhiteSpaceTokenId, DefaultLexicalState);
            }

            if (_wordDelimiters.Contains(nextChar.ToString(System.Globalization.CultureInfo.InvariantCulture)))
            {
                reader.Read();
                return new NationalInstruments.TextCode.Text.TextCodeTokenResult(PlaintextTokenIdProvider.IdentifierTokenId, DefaultLexicalState);
            }

            ReadUntil(reader, c => char.IsWhiteSpace(c));

            return new NationalInstruments.TextCode.Text.TextCodeTokenResult(PlaintextTokenIdProvider.IdentifierTokenId, DefaultLexicalState);
        }

        /// <summary>
        /// Reads characters until one satisfies the test, then steps back one so that character
        /// starts the next token; it also stops once the reader passes the last visible offset, so
        /// a word at the end of the text ends there.
        /// </summary>
        static void ReadUntil(NationalInstruments.TextCode.Text.ITextCodeBufferReader reader, System.Func<char, bool> test)
        {
            while (!reader.IsPastLastVisibleOffset)
            {
                if (test(reader.Read()))
                {
                    reader.ReadReverse();
                    break;
                }
            }
        }
    }
}
