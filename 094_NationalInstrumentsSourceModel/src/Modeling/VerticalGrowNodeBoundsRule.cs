using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.SourceModel.Modeling
{
    /// <summary>
    /// Keeps each vertical grow node that a transaction changed as tall as its chunks (its margins plus its chunk count
    /// times the chunk height).
    /// </summary>
    /// <remarks>
    /// Written new: the VI model (050) lists it among its batch rules, and no part declares it.
    /// </remarks>
    public class VerticalGrowNodeBoundsRule : ModelBatchRule
    {
        /// <inheritdoc/>
        public override TransactionResultStatus Execute(List<TransactionItem> transactions, TransactionContext context)
        {
            foreach (IViewVerticalGrowNode node in transactions.Select(t => t.TargetElement).OfType<IViewVerticalGrowNode>().Distinct().ToList())
            {
                if (((Element)node).Parent != null)
                {
                    node.RecalculateNodeHeight();
                }
            }
            return TransactionResultStatus.Success;
        }
    }
}
