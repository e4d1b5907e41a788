using System.Collections.Generic;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
   /// <summary>
   /// A wiring batching rule for the system diagram.
   /// </summary>
   internal sealed class SystemDiagramWiringBatchRule : WiringBatchRule
   {
      /// <inheritdoc/>
      protected override IEnumerable<BoundsChange<Node>> GetNodesToShape(TransactionItemCollection transactionItems, IEnumerable<OwnerComponentChange<Node, Diagram>> nodeParentChanges)
      {
         // Every collapsed bounds change is reshaped. Node parent changes are not used to pick
         // which nodes to shape.
         return transactionItems.CollapseBoundsChanges<Node>();
      }
   }
}
