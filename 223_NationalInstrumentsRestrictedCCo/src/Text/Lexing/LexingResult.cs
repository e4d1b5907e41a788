using System;
using System.Linq;

using NationalInstruments.TextCode.Text;

namespace NationalInstruments.Restricted.CCode.Text.Lexing
{
    /// <summary>
    /// The results of a state lexer tokenizing a string.
    /// </summary>
    public class LexingResult : ITextCodeLexingResult
    {
        /// <summary>
        /// Constructs a lexing result.
        /// </summary>
        /// <param name="tokenId">The token ID.</param>
        /// <param name="lexerUsed">The lexer that generated this result.</param>
        /// <param name="reader">The text code buffer reader.</param>
        public LexingResult(Int32 tokenId, StateLexer lexerUsed, ITextCodeBufferReader reader)
            : this(tokenId, lexerUsed, reader, NextStateAction.Continue)
        {
        }

        /// <summary>
        /// Constructs a lexing result.
        /// </summary>
        /// <param name="tokenId">The token ID.</param>
        /// <param name="lexerUsed">The lexer that generated this result.</param>
        /// <param name="reader">The text code buffer reader.</param>
        /// <param name="action">The next lexical state action.</param>
        public LexingResult(Int32 tokenId, StateLexer lexerUsed, ITextCodeBufferReader reader, NextStateAction action)
        {
            TokenId = tokenId;
            TokenLexicalState = lexerUsed;
            NextStateAction = action;
            // At the end of the buffer the stack is always cleared, whatever action was asked for,
            // so a new lexing pass starts in the default lexer.
            if (reader.IsAtEnd)
            {
                NextLexicalState = ClearStateStack(lexerUsed);
                return;
            }

            switch (action)
            {
                case NextStateAction.Continue:
                    // Continue keeps the same lexer for the next token.
                    NextLexicalState = lexerUsed;
                    break;
                case NextStateAction.PopToParent:
                    // This pops the lexer's recorded parent, so building a result changes lexer
                    // state and should happen once per token. With no recorded parent, the default
                    // lexer is used.
                    if (lexerUsed.PreviousParents.Any())
                    {
                        lexerUsed.PreviousParents.Pop();
                        NextLexicalState = lexerUsed.CurrentParentLexer;
                    }
                    else
                    {
                        NextLexicalState = lexerUsed.StateLexerProvider[typeof(DefaultStateLexer)];
                    }
                    break;
                case NextStateAction.EndStateStack:
                    NextLexicalState = ClearStateStack(lexerUsed);
                    break;
            }
        }

        /// <summary>
        /// Id of the current token.
        /// </summary>
        public Int32 TokenId { get; private set; }
        /// <summary>
        /// The state lexer that was processing the previous token.
        /// </summary>
        public ITextCodeLexicalState TokenLexicalState { get; private set; }
        /// <summary>
        /// The state lexer that will process the next token.
        /// </summary>
        public ITextCodeLexicalState NextLexicalState { get; private set; }
        /// <summary>
        /// Indicates what the action to take based on the token
        /// </summary>
        public NextStateAction NextStateAction { get; private set; }

        /// <summary>
        /// This walks up the chain, popping one recorded parent type from each lexer and making it
        /// that lexer's CurrentParentLexer, until a lexer has none. For example, include path, then
        /// include, then preprocessor. The default lexer is always returned.
        /// </summary>
        private StateLexer ClearStateStack(StateLexer lexer)
        {
            var defaultLexer = lexer.StateLexerProvider[typeof(DefaultStateLexer)];
            if (!lexer.PreviousParents.Any())
            {
                return defaultLexer;
            }

            var currentLexer = lexer;
            while (currentLexer.PreviousParents.Any())
            {
                // Parents are recorded as types and resolved to instances through the provider.
                var nextLexer = currentLexer.StateLexerProvider[currentLexer.PreviousParents.Pop()];
                currentLexer.CurrentParentLexer = nextLexer;
                currentLexer = nextLexer;
            }
            return defaultLexer;
        }
    }
}
