using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Restricted.CCode.Resources;
using NationalInstruments.TextCode.Text;

namespace NationalInstruments.Restricted.CCode.Text.Lexing
{
    /// <summary>
    /// Base class for a lexer, which is a state of the lexer. Each lexer defines all the rules for
    /// lexing an atomic.
    /// Lexers can have children and parents. Lexers always have a DefaultStateLexer as a parent.
    /// </summary>
    public abstract class StateLexer : ITextCodeLexicalState
    {
        /// <summary>
        /// The C syntax
        /// </summary>
        public static readonly string CSyntaxGroupName = CNodeStrings.CSyntaxGroupName;

        /// <summary>
        /// Built on the first read of Children and then kept, so StateLexerProvider must be
        /// assigned before any lexing starts.
        /// </summary>
        private IEnumerable<StateLexer> _children;
        /// <summary>
        /// Parent lexer types this lexer was entered from, with the most recent on top.
        /// </summary>
        private readonly Stack<Type> _previousParents = new Stack<Type>();

        /// <summary>
        /// Each state must have a name so it can be identified.
        /// </summary>
        public abstract string LexicalStateName { get; }

        /// <summary>
        /// Gets an enumeration of all the possible parents for the lexer.
        /// </summary>
        public abstract IEnumerable<Type> ParentLexerTypes { get; }

        /// <summary>
        /// The main state is the one that starts and ends the process.
        /// </summary>
        /// <param name="reader">The buffer reader.</param>
        /// <param name="currentLexer">The lexer.</param>
        /// <returns>True if the main state can begin for this lexer.</returns>
        public abstract bool CanBeginState(ITextCodeBufferReader reader, StateLexer currentLexer);
        public abstract TextHighlightingStyle StyleToken(int tokenId);

        protected abstract LexingResult GetNextTokenCore(ITextCodeBufferReader reader, StateLexer lastLexer);

        /// <summary>
        /// All the possible children for this state.
        /// </summary>
        public IEnumerable<StateLexer> Children
        {
            get
            {
                // ToList copies the provider's list once per instance, so later changes to that
                // list are not seen here.
                return _children ?? (_children = StateLexerProvider.GetChildrenOfState(GetType()).ToList());
            }
        }

        /// <summary>
        /// The identifier of the lexical state.
        /// </summary>
        public int LexicalStateId
        {
            // Every state reports -1, so this id cannot tell states apart.
            get { return -1; }
        }

        /// <summary>
        /// The style provider.
        /// </summary>
        public IDefaultTextStyleProvider StyleProvider
        {
            get { return DefaultTextStyleProvider.Instance; }
        }

        /// <summary>
        /// The current parent of the lexer.
        /// </summary>
        public StateLexer CurrentParentLexer { get; internal set; }

        /// <summary>
        /// A dictionary containing the styles of all the tokens.
        /// </summary>
        public virtual IEnumerable<TextHighlightingStyle> TextStyles
        {
            get
            {
                return Enumerable.Empty<TextHighlightingStyle>();
            }
        }

        /// <summary>
        /// A stack of previously lexed parent lexers.
        /// </summary>
        internal Stack<Type> PreviousParents
        {
            get { return _previousParents; }
        }

        /// <summary>
        /// The provider of the state lexers and their children.
        /// </summary>
        internal IStateLexerProvider StateLexerProvider { get; set; }

        /// <summary>
        /// Lexes the tokens.
        /// </summary>
        /// <param name="reader">The text code buffer reader.</param>
        /// <param name="lastLexer">The last lexer.</param>
        /// <returns>The resulting lex</returns>
        public LexingResult GetNextToken(ITextCodeBufferReader reader, StateLexer lastLexer)
        {
            // A child that can begin at the current position takes precedence over this lexer's
            // own rules.
            StateLexer child = CanBeginChildState(reader);
            if (child != null)
            {
                // pushing the current state so entering and exiting child states
                // properly returns to the base parent when it ends
                child.PreviousParents.Push(lastLexer.GetType());
                // The child is handed the outer lexer as lastLexer, so on its first token
                // lastLexer differs from the child itself. StringStateLexer relies on this to
                // consume the opening quote.
                child.CurrentParentLexer = lastLexer;

                return child.GetNextTokenCore(reader, lastLexer);
            }

            // No child matched, so this state handles the token itself.
            return GetNextTokenCore(reader, lastLexer);
        }

        /// <summary>
        /// Determines if any children can start begin lexing
        /// </summary>
        /// <param name="reader">The reader</param>
        /// <returns>The state lexer that can begin, null otherwise</returns>
        protected StateLexer CanBeginChildState(ITextCodeBufferReader reader)
        {
            // Children are asked in order and only the first that returns true is used.
            // CanBeginState should only peek, because the reader is shared with later children and
            // with this lexer.
            return Children.FirstOrDefault(lexer => lexer.CanBeginState(reader, this));
        }

        /// <summary>
        /// Returns true if the given parent lexer type occurs anywhere in the PreviousParents collection
        /// </summary>
        /// <param name="parentType">The parent type to check against</param>
        public bool HasPreviousParent(Type parentType)
        {
            // True if the type was pushed at any depth, not only for the immediate parent.
            return PreviousParents.Any(p => p == parentType);
        }
    }
}
