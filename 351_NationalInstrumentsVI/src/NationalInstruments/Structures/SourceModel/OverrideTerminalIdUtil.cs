using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Structures.SourceModel
{
    // Written new (Search and Replace String names it through an alias; no part held it): the help identifier of a
    // node's terminal, taken from a list of identifiers for some of its terminals, else from the node's default.

    /// <summary>
    /// Gives some terminals of a node identifiers of their own.
    /// </summary>
    /// <typeparam name="T">The kind of terminal.</typeparam>
    public static class OverrideTerminalIdUtil<T>
        where T : Terminal
    {
        /// <summary>
        /// Gets the identifier of a terminal: the one at the terminal's place in <paramref name="terminals"/>, or, for a
        /// terminal not in that list, the default one.
        /// </summary>
        /// <param name="terminal">The terminal.</param>
        /// <param name="terminals">The terminals that have identifiers of their own.</param>
        /// <param name="terminalIds">Their identifiers, in the same order.</param>
        /// <param name="defaultTerminalId">Gives the identifier of any other terminal.</param>
        /// <returns>The identifier.</returns>
        public static string OverrideSpecificTerminalsId(Terminal terminal, IEnumerable<T> terminals, IList<string> terminalIds, Func<Terminal, string> defaultTerminalId)
        {
            int index = terminals.ToList().IndexOf(terminal as T);
            return index >= 0 && index < terminalIds.Count ? terminalIds[index] : defaultTerminalId(terminal);
        }
    }
}
