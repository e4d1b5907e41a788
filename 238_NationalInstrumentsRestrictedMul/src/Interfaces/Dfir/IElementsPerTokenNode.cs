/*
 * Lets a node report how many elements each token carries on a given terminal.
 */
using NationalInstruments.Dfir;

namespace NationalInstruments.Restricted.MultirateDiagram.Interfaces.Dfir
{
    public interface IElementsPerTokenNode
    {
        uint GetElementsPerTokenForTerminal(Terminal terminal);
    }
}
