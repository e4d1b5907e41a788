/*
 * Accepts transaction items whose target element is system model content or a cable wire, and
 * rejects every other item, including one with a null target.
 */
using NationalInstruments.Restricted.MetaDiagram.Compiler;
using NationalInstruments.Restricted.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.Restricted.SystemDiagram.Compiler
{
    internal class SystemDiagramMocPluginTransactionItemFilter : IRelevanceFilter<TransactionItem>
    {
        public bool IsRelevant(TransactionItem value)
        {
            return value.TargetElement is SystemModelContentBase ||
                value.TargetElement is CableWire;
        }
    }
}
