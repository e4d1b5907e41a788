/*
 * Extends the constraint lookup with try-pattern queries for the single source terminal, or the
 * several source terminals, of a reference on a terminal.
 */
using System.Collections.Generic;

namespace NationalInstruments.Dfir
{
    public interface ITerminalReferenceProvider : ITerminalConstraintProvider
    {
        bool TryGetReferenceSourceOnTerminal(Terminal terminal, out Terminal sourceTerminal);

        bool TryGetReferenceSourcesOnTerminal(Terminal terminal, out IEnumerable<Terminal> sourceTerminals);
    }
}
