/*
 * Lets a transaction item through only when its target element is system model content or a cable
 * wire.
 */
namespace NationalInstruments.SystemDiagram.Compiler
{
    /// <summary>
    /// Filters transaction items to System Diagram-relevant transactions.
    /// </summary>
    internal sealed class SystemDiagramMocPluginTransactionItemFilter : NationalInstruments.MetaDiagram.Compiler.IRelevanceFilter<NationalInstruments.SourceModel.TransactionItem>
    {
        public bool IsRelevant(NationalInstruments.SourceModel.TransactionItem value)
        {
            // The is tests return false for a null TargetElement, so such items count as
            // irrelevant.
            return
                value.TargetElement is NationalInstruments.SourceModel.SystemModelContentBase
                ||
                value.TargetElement is NationalInstruments.SystemDiagram.SourceModel.CableWire;
        }
    }
}
