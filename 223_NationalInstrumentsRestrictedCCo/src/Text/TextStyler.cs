using NationalInstruments.Restricted.CCode.Text.Lexing;
using NationalInstruments.TextCode.SourceModel;
using NationalInstruments.TextCode.Text;

namespace NationalInstruments.Restricted.CCode.Text
{
    /// <summary>
    /// Provides styles for ITextTokens.
    /// </summary>
    public class TextStyler : ITextCodeTokenStyler, INamedLanguageService
    {
        /// <summary>
        /// Constructs an instance of TextStyler.
        /// </summary>
        /// <param name="lexerProvider">This is used to access the lexers.</param>
        public TextStyler(IStateLexerProvider lexerProvider)
        {
            _stateLexerProvider = lexerProvider;
        }

        private IStateLexerProvider _stateLexerProvider;

        /// <summary>
        /// Given an ITextCodeToken, provides a TextHighlightingStyle for it.
        /// </summary>
        /// <param name="token"></param>
        /// <returns></returns>
        public TextHighlightingStyle StyleToken(ITextCodeToken token)
        {
            // The style comes from the lexer for the token's lexical state, so the same Id can get
            // a different style in another state.
            return _stateLexerProvider[token.LexicalState.GetType()].StyleToken(token.Id);
        }

        /// <summary>
        /// Holds the language identifier characterizing that this language service is doing the semantic
        /// parsing for.
        /// </summary>
        public string LanguageIdentifier
        {
            // Must match the identifier used by TokenIdProvider and by the HighlightingStyles
            // styles.
            get { return "NationalInstruments.C.Implementation"; }
        }
    }
}
