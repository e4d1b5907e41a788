using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Restricted.CCode.Resources;
using NationalInstruments.TextCode.SourceModel;
using NationalInstruments.TextCode.Text;

namespace NationalInstruments.Restricted.CCode.Text.Lexing
{
    /// <summary>
    /// Exported here only as IStateLexerProvider, which the state lexers use to find their
    /// children.
    /// </summary>
    [Export(typeof(IStateLexerProvider))]
    public class Lexer : ITextCodeLexer, INamedLanguageService, IStateLexerProvider
    {
        #region Constructors

        /// <summary>
        /// Builds the dictionary of lexers from the available MEFed lexers.
        /// </summary>
        [ImportingConstructor]
        public Lexer(ICompositionHost host)
        {
            // Each export is a separate non-shared instance keyed by its concrete type, so a
            // second export of the same type replaces the first. The provider is set here, before
            // any Children access.
            foreach (var lexer in host.GetNonSharedExportedValues<StateLexer>())
            {
                lexer.StateLexerProvider = this;    
                _stateLexers[lexer.GetType()] = lexer;
            }
        }
            
        #endregion
        
        #region Fields

        private StateLexer _defaultStateLexer;

        private readonly Dictionary<Type, StateLexer> _stateLexers = 
            new Dictionary<Type, StateLexer>();

        private readonly Dictionary<Type, List<StateLexer>> _stateLexerChildren = 
            new Dictionary<Type, List<StateLexer>>();

        #endregion
        #region Properties

        /// <summary>
        /// The language id
        /// </summary>
        public string LanguageIdentifier
        { 
            get { return "NationalInstruments.C.Implementation"; }
        }

        /// <summary>
        /// The default lexical state for the given language.
        /// </summary>
        public virtual ITextCodeLexicalState DefaultLexicalState
        {
            // Throws if no DefaultStateLexer was exported. The result is cached after the first
            // read.
            get { return _defaultStateLexer ?? (_defaultStateLexer = _stateLexers[typeof(DefaultStateLexer)]); }
        }

        /// <summary>
        /// Gets all of the lexers in the system.
        /// </summary>
        public StateLexer this[Type stateLexerType]
        {
            get 
            {
                StateLexer stateLexer;
                // Returns null for an unknown type instead of throwing.
                _stateLexers.TryGetValue(stateLexerType, out stateLexer);
                return stateLexer;
            }
        }

        /// <summary>
        /// An enumeration of the state lexers available in this lexer
        /// </summary>
        public IEnumerable<StateLexer> StateLexers
        {
            get
            {
                return _stateLexers.Values;
            }
        }
        
        #endregion
            
        #region Public Methods

        /// <summary>
        /// Gets the next token that exists from the buffer reader.
        /// </summary>
        /// <param name="reader">The reader.</param>
        /// <param name="state">The state.</param>
        /// <returns>The resulting lexer</returns>
        public ITextCodeLexingResult GetNextToken(ITextCodeBufferReader reader, ITextCodeLexicalState state)
        {
            // The state must be a StateLexer from this lexer, or the cast fails. At the top level,
            // the state passes itself as lastLexer.
            var stateLexer = (StateLexer) state;
            return stateLexer.GetNextToken(reader, stateLexer);
        }

        /// <summary>
        /// Gets an enumeration of the lexers that are allowable children of this parent.
        /// </summary>
        /// <param name="stateLexerType">Type of the parent.</param>
        public IEnumerable<StateLexer> GetChildrenOfState(Type stateLexerType)
        {
            // Results are cached per parent type, using the lexers registered at the time of the
            // first request.
            if (_stateLexerChildren.ContainsKey(stateLexerType))
            {
                return _stateLexerChildren[stateLexerType];
            }

            _stateLexerChildren[stateLexerType] = new List<StateLexer>();
            
            foreach (StateLexer lexer in _stateLexers.Values)
            {
                // Only the default lexer may have no parents. Any other parentless lexer is a
                // configuration error.
                if (!lexer.ParentLexerTypes.Any())
                {
                    // shouldn't happen, we have a unit test for it.
                    if (lexer.GetType() != DefaultLexicalState.GetType())
                    {
                        throw new InvalidOperationException(CNodeStrings.StateLexersMustHaveParent);
                    }

                }
                else if (lexer.ParentLexerTypes.Contains(stateLexerType))
                {
                    // Children keep the enumeration order of _stateLexers, and that order decides
                    // which child wins in CanBeginChildState.
                    _stateLexerChildren[stateLexerType].Add(lexer);
                }
            }
            
            return _stateLexerChildren[stateLexerType];
        }

        #endregion
    }
}
