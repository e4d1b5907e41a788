using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Lexing;
using QuaneniaSoftware.Text.Lexing.Implementation;
using NationalInstruments.Core;
using NationalInstruments.TextCode.SourceModel;
using TextPosition = QuaneniaSoftware.Text.TextPosition;

namespace NationalInstruments.Restricted.TextCode.Text
{
    /// <summary>
    /// A text code lexer
    /// </summary>
    internal class TextCodeLexer : ILexer
    {
        /// <summary>
        /// Null when the language registers no lexer service; Parse then emits no tokens.
        /// </summary>
        private readonly NationalInstruments.TextCode.Text.ITextCodeLexer _lexer;
        /// <summary>
        /// Null when the language registers no token id provider, so TokenIdProvider can return
        /// null.
        /// </summary>
        private readonly TextCodeTokenIdProvider _idProvider;

        /// <summary>
        /// Initializes a new instance of the <see cref="TextCodeLexer"/> class.
        /// </summary>
        /// <param name="serviceProvider">The <see cref="ILanguageServiceProvider"/>
        /// to find the
        /// <see cref="NationalInstruments.TextCode.Text.ITextCodeLexer"/> and
        /// <see cref="NationalInstruments.TextCode.Text.ITextCodeTokenIdProvider"/>
        /// language services on.</param>
        public TextCodeLexer(ILanguageServiceProvider serviceProvider)
        {
            _lexer = serviceProvider.GetLanguageService<NationalInstruments.TextCode.Text.ITextCodeLexer>();

            var codeLanguageIdProvider =
                serviceProvider.GetLanguageService<NationalInstruments.TextCode.Text.ITextCodeTokenIdProvider>();
            if (codeLanguageIdProvider != null)
            {
                _idProvider = new TextCodeTokenIdProvider(codeLanguageIdProvider);
            }
        }

        /// <summary>
        /// Parses the tokens of a snapshot range and outputs them to a parse target
        /// </summary>
        /// <param name="snapshotRange">The snapshot range to parse</param>
        /// <param name="parseTarget">The parse target to which tokens are output</param>
        /// <returns>The actual <see cref="TextRange">text range</see> that was parsed</returns>
        public TextRange Parse(TextSnapshotRange snapshotRange, ILexerTarget parseTarget)
        {
            // With no lexer, the whole range is reported as parsed without emitting any tokens or
            // calling OnPreParse or OnPostParse.
            if (_lexer == null)
            {
                return snapshotRange.TextRange;
            }
            
            var startOffset = snapshotRange.StartOffset;

            // startOffset is passed by ref, so the target can move it. Reading, lexing and the
            // returned range all use the adjusted value, not snapshotRange.StartOffset.
            var context = parseTarget.OnPreParse(ref startOffset);

            var tokenStartOffset = startOffset;

            // The state is resumed from the Tag set in ParseTokenToTarget. It falls back to the
            // default state when there is no scope state, no lexical state, or a Tag of another
            // type (including the null Tag of a state-less token).
            NationalInstruments.TextCode.Text.ITextCodeLexicalState parseLexicalState = _lexer.DefaultLexicalState;
            if (context.ScopeState != null && context.ScopeState.LexicalState != null)
            {
                if (context.ScopeState.LexicalState.Tag is NationalInstruments.TextCode.Text.ITextCodeLexicalState)
                {
                    parseLexicalState = context.ScopeState.LexicalState.Tag as NationalInstruments.TextCode.Text.ITextCodeLexicalState;
                }
            }

            var bufferReader = new TextCodeBufferReader(snapshotRange.Snapshot, startOffset);
            var activeBufferReader = bufferReader.QuaneniaReader;
            var tokenStartPosition = activeBufferReader.Position;

            // Parsing that starts exactly at the end of the snapshot, such as an empty document,
            // never calls GetNextToken. It emits a single zero-length token with id -1 in the
            // default state, so the target still gets a token at that offset.
            if (activeBufferReader.Offset == snapshotRange.Snapshot.Length)
            {
                parseTarget.OnTokenParsed(new TextCodeToken(activeBufferReader.Offset, 
                    activeBufferReader.Offset, activeBufferReader.Position, activeBufferReader.Position, 
                    snapshotRange.Snapshot, -1, _lexer.DefaultLexicalState), null);

                parseTarget.OnPostParse(activeBufferReader.Offset);

                return new TextRange(tokenStartOffset, activeBufferReader.Offset);
            }

            // The first token is lexed before the loop so that each pass can take its starting
            // state from the previous result.
            var result = _lexer.GetNextToken(bufferReader, parseLexicalState);
            bool continueParsing = ParseTokenToTarget(parseTarget, result, tokenStartOffset, tokenStartPosition,
                snapshotRange.Snapshot, activeBufferReader);

            // The loop stops at the end of the snapshot or as soon as the target returns false
            // from OnTokenParsed.
            while (!activeBufferReader.IsAtEnd && continueParsing)
            {
                tokenStartOffset = activeBufferReader.Offset;
                tokenStartPosition = activeBufferReader.Position;

                // NextLexicalState, when set, overrides the token's own state for the token that
                // follows.
                NationalInstruments.TextCode.Text.ITextCodeLexicalState nextLexicalState = result.NextLexicalState ?? result.TokenLexicalState;

                result = _lexer.GetNextToken(bufferReader, nextLexicalState);
                continueParsing = ParseTokenToTarget(parseTarget, result, tokenStartOffset, tokenStartPosition,
                    snapshotRange.Snapshot, activeBufferReader);
            }

            // Add a dummy token at the end if the buffer reader is at the end - this is to indicate that there should
            // be a lexical scope there (because otherwise this token wouldn't correspond to anything to do with snapshot range)
            if (activeBufferReader.Offset == snapshotRange.Snapshot.Length)
            {
                parseTarget.OnTokenParsed(new TextCodeToken(activeBufferReader.Offset,
                    activeBufferReader.Offset, activeBufferReader.Position, activeBufferReader.Position,
                    snapshotRange.Snapshot, -1, _lexer.DefaultLexicalState), null);
            }

            // OnPostParse receives the offset where lexing actually stopped. This can be short of
            // the range end when the target asked to stop.
            parseTarget.OnPostParse(activeBufferReader.Offset);

            // The result runs from the adjusted start to the stop offset. For example, with a
            // start moved back to 40 and a stop at 95, it is 40..95 even if the requested range
            // was 50..200.
            return new TextRange(startOffset, activeBufferReader.Offset);
        }

        /// <summary>
        /// Wraps one lexer result as a token plus a scope state node and hands both to the target.
        /// Returns whether the target wants parsing to continue.
        /// </summary>
        private static bool ParseTokenToTarget(ILexerTarget parseTarget, 
            NationalInstruments.TextCode.Text.ITextCodeLexingResult result,
            int startOffset, 
            TextPosition startPosition,
            ITextSnapshot snapshot,
            ITextBufferReader reader)
        {
            var state = new LexicalScopeStateNode();
            
            // Tokens without a language state get a placeholder state name. Their Tag is then
            // null, so a later Parse resuming here uses the default state.
            if (result.TokenLexicalState == null)
            {
                state.LexicalState = new ProgrammaticLexicalState(result.TokenId,
                    "Dummy state");
            }
            else
            {
                state.LexicalState = new ProgrammaticLexicalState(result.TokenId,
                    result.TokenLexicalState.LexicalStateName);
            }

            // The Tag carries the language's own state object so a later Parse can resume with it
            // (see the check on the scope state's Tag above).
            state.LexicalState.Tag = result.TokenLexicalState;

            // The token spans from its start to wherever GetNextToken left the reader, so the
            // lexer alone decides how much text one token consumes.
            var token = new TextCodeToken(startOffset, 
                reader.Offset, startPosition, reader.Position, snapshot,
                result.TokenId,
                result.TokenLexicalState);

            return parseTarget.OnTokenParsed(token, state);
        }

        /// <summary>
        /// Gets the <see cref="ITokenIdProvider">token id provider</see> for this lexer
        /// </summary>
        public ITokenIdProvider TokenIdProvider
        {
            get { return _idProvider; }
        }


        #region IKeyedObject Members

        public string Key
        {
            // A fixed, non-localized key that identifies this lexer.
            get { return "TextCodeLexer".NotLocalized(); }
        }

        #endregion
    }
}
