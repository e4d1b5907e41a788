using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.TextCode.Text;
using NationalInstruments.TextCode.CLanguageParsing;

namespace NationalInstruments.Restricted.CCode.Text.Lexing
{
    /// <summary>
    /// Provides a unique state lexer for each instance of a state lexer inheriting from provided base state stateToSeek.
    /// An example: if we have a StateLexer inheriting BasedStateLexer1, when request for state newState is made
    /// asking to seek for, say, BasedStateLexer1, an instance of BasedStateLexer1 will be returned.
    /// </summary>
    public interface IStateLexerProvider
    {
        /// <summary>
        /// Gets the state lexers handled by provider
        /// </summary>
        IEnumerable<StateLexer> StateLexers { get; }

        /// <summary>
        /// Gets a requested state lexer.
        /// </summary>
        /// <param name="stateLexerType">The type we are looking for.</param>
        /// <returns>A new instance of desired state lexer.</returns>
        StateLexer this[Type stateLexerType] { get; }

        /// <summary>
        /// Gets the child state lexers of our requested child type.
        /// </summary>
        IEnumerable<StateLexer> GetChildrenOfState(Type stateLexerType);
    }
}
