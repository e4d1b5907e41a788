using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Deletes, with a control that a transaction removed from its panel, the elements that refer to it or to the controls
    /// inside it and are deleted with their control (<see cref="IVisualModelReference.ShouldDeleteWhenSourceVisualIsDeleted"/>).
    /// A control that another rule replaced has handed its references to its replacement first
    /// (<see cref="VisualModel.ReparentAssociatedElements"/>), so none are left on it. Written new: declared in no part; the
    /// definitions whose diagrams refer to their panel's controls add it to their rules.
    /// </summary>
    public class AssociatedElementsBatchRule : ModelBatchRule
    {
        /// <inheritdoc />
        public override void ExecuteRule(IEnumerable<TransactionItem> items, IRuleExecuteContext context)
        {
            var removed = items
                .Select(item => item.AsComponentRemove<VisualModel, Element>())
                .Where(visualModel => visualModel != null && visualModel.Owner == null)
                .Distinct()
                .ToList();
            foreach (var visualModel in removed)
            {
                visualModel.DeleteAssociatedElementsFromSelfAndDescendants();
            }
        }
    }
}
