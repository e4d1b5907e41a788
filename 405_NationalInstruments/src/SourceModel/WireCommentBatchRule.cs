using System.Collections.Generic;
using System.Linq;

// Written new (declared in no part): the rule of the wire comments that 351's and 381's VIs, 238's diagrams and 341's
// resource collections add after the wiring rule; the wiring rule hands its comment step to it as well.
namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Detaches the comments attached to wires that a transaction took out of their diagram.
    /// </summary>
    public class WireCommentBatchRule : ModelBatchRule
    {
        /// <inheritdoc />
        public override void ExecuteRule(IEnumerable<TransactionItem> items, IRuleExecuteContext context)
        {
            DetachCommentsOfRemovedWires(items);
        }

        /// <summary>
        /// Detaches the comments attached to the wires the items took out of their diagram (a comment already detached
        /// has left the diagram, so a second pass finds nothing).
        /// </summary>
        /// <param name="items">The items of the transaction.</param>
        internal static void DetachCommentsOfRemovedWires(IEnumerable<TransactionItem> items)
        {
            foreach (var change in items.Select(item => item.AsOwnerChange<Wire, Diagram>()).Where(change => change.IsValid && change.NewOwner == null && change.OldOwner != null).ToList())
            {
                foreach (var comment in change.OldOwner.Components.OfType<WireComment>().Where(comment => comment.AttachedWire == change.Component).ToList())
                {
                    comment.Detach();
                }
            }
        }
    }
}
