/*
 * Plain settable holder for a lexical scope, a state and a parent; the lexer creates one per token
 * and stores the language's own lexical state in the state's Tag.
 */
using QuaneniaSoftware.Text.Lexing;
using QuaneniaSoftware.Text.Lexing.Implementation;

namespace NationalInstruments.Restricted.TextCode.Text
{
    /// <summary>
    /// A text code lexing scope state node
    /// </summary>
    internal class LexicalScopeStateNode : ILexicalScopeStateNode
    {
        #region ILexicalScopeStateNode Members

        public ILexicalScope LexicalScope { get; set; }

        public ILexicalState LexicalState { get; set; }

        public ILexicalScopeStateNode Parent { get; set; }

        #endregion
    }
}
