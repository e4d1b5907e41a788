using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.SourceModel.Modeling
{
    /// <summary>
    /// This batch rule is responsible for ensuring that wires are shaped correctly and that Nodes are parented correctly
    /// after they have been moved in the diagram.
    /// </summary>
    public class WiringBatchRule : ModelBatchRule
    {
        /// <summary>
        /// Runs as a batch rule over the whole transaction; any FatalError from the wire handling
        /// becomes part of the effective result returned here.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#", Justification = "TODO")]
        public override TransactionResultStatus Execute(List<TransactionItem> transactionItems, TransactionContext context)
        {
            List<TransactionResultStatus> results = new List<TransactionResultStatus>();

            // Only one step feeds the result list today, but collecting into a list lets further
            // steps be combined by GetEffectiveResult.
            results.Add(this.HandleWires(transactionItems, context));

            return context.TransactionHelper.GetEffectiveResult(results);
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Thereisnospecifictypeofexceptionthrown")]
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        private TransactionResultStatus HandleWires(List<TransactionItem> transactionItems, TransactionContext context)
        {
            TransactionResultStatus result = TransactionResultStatus.Success;

            // A connected border node moved to another structure is rejected outright, before any
            // wire parenting or shaping is attempted.
            var invalidNodeMoveChanges = transactionItems.ChildMoveChanges<BorderNode, Structure>().Where(c => c.Child.Connected);
            if (invalidNodeMoveChanges.Any())
            {
                // It is impossible to recover from this state as we would have to disconnect all the wires attached to the 
                // child node and then the node is no longer connected which defeats the purpose of tracking the connected state

                return TransactionResultStatus.FatalError;
            }

            // Only connected nodes matter here; unconnected nodes that changed diagrams have no
            // wires to carry along.
            var nodeMoveChanges = transactionItems.ChildMoveChanges<Node, Diagram>().Where(c => c.Child.Connected);
            if (nodeMoveChanges.Any())
            {
                var wireMoveChanges = transactionItems.ChildMoveChanges<Wire, Diagram>();

                // Collect the new parents of the moved nodes and wires
                var newDiagrams = nodeMoveChanges.Select(n => n.NewParent).Concat(wireMoveChanges.Select(c => c.NewParent)).Distinct();

                // Wires can only follow their nodes into one diagram, so zero or several distinct
                // targets abort the transaction. For example, two nodes moved into different
                // diagrams give a count of 2.
                if (newDiagrams.Count() != 1)
                {
                    //Any wire that should be parented correctly will have the proper new parent,
                    //but if it does not have exactly one new parent there is a real problem.
                    return TransactionResultStatus.FatalError;
                }

                // Parenting must happen before shaping so that the wires are laid out inside their
                // new diagram.
                WiringOperations.ParentWires(nodeMoveChanges, wireMoveChanges);

                // We need to layout any wires that needed to be relayout to compensate for the nodes
                // being moved around.  We exclude nodes that have changed parents because they are auto wiring
                // and auto wiring handles all of the layout for their wires.
                var boundsChanges = transactionItems.BoundsChanges<Node>();
                var nodesThatHaveChangedParents = nodeMoveChanges.Select(c => c.Child);
                // Nodes that changed parent are skipped because auto wiring lays out their wires;
                // shaping them here as well would lay them out twice.
                var boundsChangesWithoutParentMoves = boundsChanges.Where(c => !nodesThatHaveChangedParents.Contains(c.TargetElement));
                if (boundsChangesWithoutParentMoves.Any())
                {
                    // Re-wraps each Node bounds change as an IWireShapingElement change, keeping
                    // the old and new bounds and the originating transaction item.
                    WiringOperations.ShapeWires(boundsChangesWithoutParentMoves.Select(c => new BoundsChange<IWireShapingElement>(c.TargetElement, c.OldBounds, c.NewBounds, c.TransactionItem)));
                }
            }
            else
            {
                // we want to shape on all bounds changes unless we are starting to wire, or whenever we have declared
                // to always force shaping.
                try
                {
                    // Reads the tags of the parent transaction, so this rule depends on the caller
                    // having tagged that transaction rather than this batch.
                    var wiringTags = context.ParentTransaction.Tags.OfType<WiringTransactionTag>();
                    // Shaping is skipped only when StartWiring is present without
                    // ForceShapingAlways; with no wiring tags at all, every bounds change is
                    // shaped.
                    if (!wiringTags.Where(t => t.WiringTransaction == WiringTransaction.StartWiring).Any() ||
                        wiringTags.Where(t => t.WiringTransaction == WiringTransaction.ForceShapingAlways).Any())
                    {
                        WiringOperations.ShapeWires(transactionItems.BoundsChanges<IWireShapingElement>());
                    }
                }
                catch
                {
                    // Any exception while reading tags or shaping is reported as FatalError
                    // instead of propagating out of the rule.
                    return TransactionResultStatus.FatalError;
                }
            }

            return result;
        }
    }
}
