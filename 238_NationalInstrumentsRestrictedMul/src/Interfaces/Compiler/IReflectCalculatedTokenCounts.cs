/*
 * Declares a hook that receives a DFIR root and a dictionary of calculated token counts, keyed by
 * terminal.
 */
using System.Collections.Generic;
using NationalInstruments.Dfir;

using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Dfir;

namespace NationalInstruments.Restricted.MultirateDiagram.Interfaces.Compiler
{
    public interface IReflectCalculatedTokenCounts
    {
        void ReflectTokenCounts(DfirRoot dfirRoot, Dictionary<Terminal, ITokenCount> calculatedTokenCounts);
    }
}
