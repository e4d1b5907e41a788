/*
 * Lets a node report an unsigned token count for each of its source model terminals.
 */
using NationalInstruments.Compiler;
using NationalInstruments.SourceModel;


namespace NationalInstruments.Restricted.MultirateDiagram.Interfaces.DocumentModel
{
    public interface IMultipleRateNode
    {
        uint TokenCountForTerminal(NodeTerminal nodeTerminal);
    }
}
