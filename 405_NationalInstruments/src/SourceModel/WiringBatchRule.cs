using System.Collections.Generic;
using System.Linq;

// Written new (declared in no part of this generation; 094 holds the older one): the rule that keeps wires on the
// terminals they connect when the elements move.
namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Lays again the wires of the nodes whose bounds a transaction changed (<see cref="GetNodesToShape"/>), through their diagram's wiring behavior, and cleans
    /// up the wires handed to the transaction in a <see cref="ForceCleanUpWiresTag"/>.
    /// </summary>
    public class WiringBatchRule : ModelBatchRule
    {
        /// <inheritdoc />
        public override void ExecuteRule(IEnumerable<TransactionItem> items, IRuleExecuteContext context)
        {
            var nodeParentChanges = new OwnerChangeMerger<Node, Diagram>();
            foreach (var item in items)
            {
                nodeParentChanges.Merge(item);
            }
            var wires = GetNodesToShape(new TransactionItemCollection(items), nodeParentChanges)
                .Select(change => change.TargetElement).Where(node => node != null && node.Diagram != null)
                .SelectMany(node => node.GetConnectedWires()).Distinct().ToList();
            foreach (var wire in wires)
            {
                wire.GetWiringBehavior().RouteWire(wire);
            }

            // Comments attached to wires that left their diagram are detached from them.
            WireCommentBatchRule.DetachCommentsOfRemovedWires(items);

            // Wires an edit handed to the transaction to clean up (see ForceCleanUpWiresTag).
            var wiresToCleanUp = context.Tags?.OfType<ForceCleanUpWiresTag>().SelectMany(tag => tag.Wires)
                .Where(wire => wire.Owner != null).Distinct().ToList();
            foreach (var wire in wiresToCleanUp ?? new List<Wire>())
            {
                wire.GetWiringBehavior().CleanUpWire(wire);
            }
        }

        /// <summary>
        /// Gets the nodes whose wires are laid again: by default every node a transaction item changed the bounds of.
        /// </summary>
        /// <param name="transactionItems">The items of the transaction.</param>
        /// <param name="nodeParentChanges">The nodes the transaction moved to another diagram (or added or removed).</param>
        /// <returns>The nodes' bounds changes.</returns>
        protected virtual IEnumerable<BoundsChange<Node>> GetNodesToShape(TransactionItemCollection transactionItems, IEnumerable<OwnerComponentChange<Node, Diagram>> nodeParentChanges)
        {
            return transactionItems.Where(item => item.PropertyName == nameof(Node.Bounds) && item.TargetElement is Node)
                .Select(item => item.AsBoundsChange<Node>().IsValid ? item.AsBoundsChange<Node>() : new BoundsChange<Node>((Node)item.TargetElement, ((Node)item.TargetElement).Bounds, ((Node)item.TargetElement).Bounds));
        }
    }
}
