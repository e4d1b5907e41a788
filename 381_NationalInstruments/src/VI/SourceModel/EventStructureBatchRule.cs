/*
 * Keeps the nodes on an event structure in place after their bounds change during a transaction.
 * InitializeForTransaction joins the transaction at the intermediate level only when the helper
 * reports the root edit element as unset or a BlockDiagram. OnBeginExecuteTransactionItems then
 * merges bounds changes for border nodes, event data nodes and event filter nodes. Event data
 * nodes are pinned to the left edge, and filter nodes to the diagram's right edge. The right
 * dynamic registration node follows the left one's height, and border nodes are kept from
 * overlapping, with the timeout node treated as a fixed obstacle. Items are never processed
 * lazily.
 */
using System.Linq;
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Batch rule for handling the event structure.
    /// </summary>
    public sealed class EventStructureBatchRule : BatchRule
    {
        /// <inheritdoc/>
        public override ModelBatchRuleExecuteLevels InitializeForTransaction(IRuleInitializeContext context)
        {
            if (RootEditElementTagHelpers.IsRootElementUnsetOrMatches<BlockDiagram>(context))
            {
                return ModelBatchRuleExecuteLevels.Intermediate;
            }
            // Any other root element returns None, so the rule takes no part in that transaction.
            return ModelBatchRuleExecuteLevels.None;
        }

        /// <inheritdoc/>
        protected override void OnBeginExecuteTransactionItems(IRuleExecuteContext context)
        {
            if (context.ShouldRunIntermediateRules)
            {
                // Border nodes are handled first, then data nodes, then filter nodes. Each call
                // receives only the merged bounds changes for its own element type.
                this.HandleEventRegistrationNodeBoundsChanges(context.MergeItems<BoundsChangeMerger<BorderNode>>());
                this.HandleEventDataNodeBoundsChanges(context.MergeItems<BoundsChangeMerger<EventDataNode>>());
                this.HandleEventFilterNodeBoundsChanges(context.MergeItems<BoundsChangeMerger<EventFilterNode>>());
            }

            // this batch rule doesn't lazily process items
            this.ProcessTransactionItems = false;
        }

        private void HandleEventDataNodeBoundsChanges(BoundsChangeMerger<EventDataNode> boundsChanges)
        {
            // event data nodes must always stay on the left edge of the event structure
            foreach (var change in boundsChanges)
            {
                // Only the horizontal position is corrected. A node dragged to Left 12 snaps back
                // to 0, and its Top is left as the user set it.
                if (change.NewBounds.Left != 0)
                {
                    change.TargetElement.Left = 0;
                }
            }
        }

        private void HandleEventFilterNodeBoundsChanges(BoundsChangeMerger<EventFilterNode> changes)
        {
            // event filter nodes must always stay on the right
            foreach (var change in changes)
            {
                var eventFilterNode = change.TargetElement;
                var diagram = eventFilterNode.Diagram;
                // The new width is kept and the node is shifted. For example, with a diagram width
                // of 300 and a node width of 20, Left becomes 280, so Right equals 300.
                if (change.NewBounds.Right != diagram.Width)
                {
                    eventFilterNode.Left = diagram.Width - change.NewBounds.Width;
                }
            }
        }

        private void HandleEventRegistrationNodeBoundsChanges(BoundsChangeMerger<BorderNode> boundsChanges)
        {
            foreach (var change in boundsChanges)
            {
                // The right dynamic node is aligned before overlap prevention runs, so the overlap
                // pass sees its updated Top.
                HandleEventRegistrationNodeBoundsChange(change);

                BorderNode borderNode = change.TargetElement;
                // Only border nodes on an EventStructure get the timeout-aware overlap pass. Every
                // change still reaches the core handler below.
                if (borderNode.Structure is EventStructure)
                {
                    // Prevent border nodes from overlapping when they're moved or resized.
                    ViewElementOverlapHelper.PreventBorderNodeOverlap(
                        borderNode.Structure,
                        g => PreventBorderNodeOverlap(g, ((EventStructure)borderNode.Structure).Timeout));
                }
            }

            CoreBatchRule.HandleBorderNodeChanges<EventStructure>(boundsChanges);
        }

        private void HandleEventRegistrationNodeBoundsChange(BoundsChange<BorderNode> change)
        {
            var node = change.TargetElement as LeftDynamicEventRegistrationNode;
            // Nodes that are not left dynamic registrations are ignored, and so are structures
            // without a right counterpart.
            if (node == null || node.EventStructure.RightDynamicEventRegistration == null)
            {
                return;
            }

            // force the right dynamic and the left dynamic to stay at the same height
            node.EventStructure.RightDynamicEventRegistration.Top = node.Top;
        }

        /// <summary>
        /// For top- or left-docked groups with a timeout node, the timeout node is left out of the
        /// nodes being moved. Its bounds are passed as an obstacle, and nodes are kept inside the
        /// outer border. For example, width 200 with border thickness 4 and 4 gives a span of 4 to
        /// 196.
        /// </summary>
        private static void PreventBorderNodeOverlap(IBorderNodeGrouping group, EventTimeoutNode eventTimeoutNode)
        {
            if (group.Docking == BorderNodeDocking.Top && eventTimeoutNode != null)
            {
                var structure = group.Structure;
                var left = structure.OuterBorderThickness.Left;
                var right = structure.Width - structure.OuterBorderThickness.Right;

                ViewElementOverlapHelper.PreventHorizontalOverlap(
                    group.Where(bn => bn != eventTimeoutNode), left, right, new[] { eventTimeoutNode.Bounds });
            }
            else if (group.Docking == BorderNodeDocking.Left && eventTimeoutNode != null)
            {
                var structure = group.Structure;
                var top = structure.OuterBorderThickness.Top;
                var bottom = structure.Height - structure.OuterBorderThickness.Bottom;

                ViewElementOverlapHelper.PreventVerticalOverlap(
                    group.Where(bn => bn != eventTimeoutNode), top, bottom, new[] { eventTimeoutNode.Bounds });
            }
            else
            {
                // Reached when there is no timeout node or the group docks elsewhere. The default
                // overlap rule applies.
                ViewElementOverlapHelper.PreventBorderNodeOverlap(group);
            }
        }
    }
}
