using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Keeps each vertical grow node that a transaction changed as tall as its chunks (its margins plus the heights of its
    /// chunks, <see cref="VerticalGrowNodeExtensions.RecalculateNodeHeight"/>). Written new in this generation (094 holds the
    /// older one): the diagrams' definitions (309's literal builder, 351/381's VI, 238) add it to their rules.
    /// </summary>
    public class VerticalGrowNodeBoundsRule : ModelBatchRule
    {
        /// <inheritdoc />
        public override void ExecuteRule(IEnumerable<TransactionItem> items, IRuleExecuteContext context)
        {
            foreach (var node in items.Select(item => item.TargetElement).OfType<IViewVerticalGrowNode>().Distinct().ToList())
            {
                if (((Element)node).Owner != null)
                {
                    node.RecalculateNodeHeight();
                }
            }
        }
    }
}
