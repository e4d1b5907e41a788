using System;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

using NationalInstruments.AutoLayoutFramework.Wiring;
namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Batch rule responsible for handling loop border nodes.
    /// </summary>
    public class LoopBatchRule : BatchRule
    {
        // \cond SHOW_OBSOLETE
        /// <inheritdoc/>
        public override ModelBatchRuleExecuteLevels InitializeForTransaction(IRuleInitializeContext context)
        {
            // The rule only takes part when the root element is unset or is a block diagram.
            if (context.IsRootElementUnsetOrMatches<BlockDiagram>())
            {
                return ModelBatchRuleExecuteLevels.ExecuteIntermediates;
            }

            return ModelBatchRuleExecuteLevels.None;
        }
        // \endcond

        /// <inheritdoc/>
        protected override void OnBeginExecuteTransactionItems(IRuleExecuteContext context)
        {
            // we only execute intermediates, the initializer took care of that if necessary
            if (context.ShouldRunIntermediateRules)
            {
                InitializeFlags(context);

                // Border nodes are handled before loops, so loop resizes that they cause are seen
                // by the loop handling.
                HandleBorderNodeBoundsChanges(context.MergeItems<BoundsChangeMerger<BorderNode>>());
                var loopBoundsChangeMerger = context.MergeItems<BoundsChangeMerger<Loop>>();
                HandleLoopBoundsChanges(loopBoundsChangeMerger);
                
                if (context.IsPlaceResize())
                {
                    // The event structure is only refitted when the change is a place or resize.
                    HandleEventStructureBoundsChanges(loopBoundsChangeMerger);
                }
            }

            // The merged items have already been handled here, so they are not processed item by
            // item afterwards.
            ProcessTransactionItems = false;
        }
        
        /// <summary>
        /// Handles BorderNode bounds changes
        /// </summary>
        /// <param name="boundsChanges">The changes giving the bounds of the nodes in a predictable and easy to track sequence.</param>
        private void HandleBorderNodeBoundsChanges(
            BoundsChangeMerger<BorderNode> boundsChanges)
        {
            foreach (var boundsChange in boundsChanges)
            {
                // Shift register syncing runs before the overlap pass, because it can change the
                // heights of the register and of the loop.
                HandleShiftRegisterBoundsChange(boundsChange);
                var borderNode = boundsChange.TargetElement;

                if (borderNode.Structure is Loop)
                {
                    ViewElementOverlapHelper.PreventBorderNodeOverlap(
                        borderNode.Structure,
                        g => PreventBorderNodeOverlap(g, FindLoopMax(borderNode)));
                }
            }

            // The shared border node handling runs after each node's shift register and overlap
            // handling.
            CoreBatchRule.HandleBorderNodeChanges<Loop>(boundsChanges);
        }

        /// <summary>
        /// Handles whilie and for loop bounds changes.
        /// </summary>
        /// <param name="boundsChanges">The changes giving the bounds of the nodes in a predictable and easy to track sequence.</param>
        private void HandleLoopBoundsChanges(
            BoundsChangeMerger<Loop> boundsChanges)
        {
            foreach (var boundsChange in boundsChanges)
            {
                var oldBounds = boundsChange.OldBounds;
                var newBounds = boundsChange.NewBounds;

                if (boundsChange.IsResize)
                {
                    var loop = boundsChange.TargetElement;
                    if (!FlagIsSet(LoopBatchRuleFlags.InLoopReplace) && FlagIsSet(LoopBatchRuleFlags.ShouldHandleTunnels))
                    {
                        // move the border nodes the same amount the loop was moved
                        var dx = newBounds.Left - oldBounds.Left;
                        var dy = newBounds.Top - oldBounds.Top;

                        BorderNode loopMaxNode = null;

                        foreach (var node in loop.BorderNodes)
                        {
                            if (!(node is LoopMax))
                            {
                                if (BorderNode.GetBorderNodeDockingAxis(node.Docking) == BorderNodeDockingAxis.Horizontal)
                                {
                                    node.Left -= dx;
                                }
                                else
                                {
                                    node.Top -= dy;
                                }
                            }
                            else // cache loop MAX to avoid finding loop max later
                            {
                                loopMaxNode = node;
                            }
                        }

                        // Overlap is resolved after every node has been moved, so nodes are
                        // compared at their final positions. The cached loop max is passed in so
                        // it is kept out of the nodes being spread apart.
                        ViewElementOverlapHelper.PreventBorderNodeOverlap(
                            loop,
                            g => PreventBorderNodeOverlap(g, loopMaxNode as LoopMax));

                        // Docking is restored last, after the moves and the overlap pass, so each
                        // node ends up back on its edge.
                        loop.BorderNodes.ForEach(bn => bn.EnsureDocking());
                    }
                }
            }
        }

        /// <summary>
        /// Handles the bounds change for an Event structure in a while loop.
        /// </summary>
        /// <param name="boundsChanges">the group of bounds changed applicable to this handler</param>
        private void HandleEventStructureBoundsChanges(
            BoundsChangeMerger<Loop> boundsChanges)
        {
            foreach (var boundsChange in boundsChanges)
            {
                var whileLoop = boundsChange.TargetElement as WhileLoop;
                if (whileLoop != null && 
                    boundsChange.IsResize &&
                    !FlagIsSet(LoopBatchRuleFlags.InLoopReplace))
                {
                    var eventStructure = whileLoop.NestedDiagram.Nodes.OfType<EventStructure>().FirstOrDefault();
                    if (eventStructure != null)
                    {
                        // First throws if the nested diagram of a while loop holds no iteration
                        // node or no condition node.
                        var iteration = whileLoop.NestedDiagram.Nodes.First(node => node is LoopIteration);
                        var condition = whileLoop.NestedDiagram.Nodes.First(node => node is LoopCondition);

                        // The event structure fills the gap between the right edge of the
                        // iteration node and the left edge of the condition node. Its height ends
                        // 20 above the higher of the two nodes. For example, nodes at Top 200 and
                        // 210 give a height of 180.
                        eventStructure.Left = iteration.Bounds.Right;
                        eventStructure.Top = 10;
                        eventStructure.Width = condition.Bounds.Left - iteration.Bounds.Right;
                        eventStructure.Height = Math.Min(iteration.Bounds.Top, condition.Bounds.Top) - 20;
                    }
                }
            }
        }

        /// <summary>
        /// Handles shift registers changing ed
        /// Syncs between LSR and RSR
        /// Syncs between the Shift registers and the loop
        /// </summary>
        /// <param name="change">the change of bounds to handle</param>
        private void HandleShiftRegisterBoundsChange(BoundsChange<BorderNode> change)
        {
            var leftShiftReg = change.TargetElement as LeftShiftRegister;
            if (leftShiftReg == null || leftShiftReg.RightShiftRegister == null)
            {
                return;
            }

            // The right shift register is moved to the top of its left partner so the pair stays
            // level on both sides of the loop.
            leftShiftReg.RightShiftRegister.Top = leftShiftReg.Top;

            // Each 10 units of left shift register height is one history element, so a height of
            // 25 rounds away from zero to 3 and a height of 24 rounds to 2.
            var histCount = Math.Round(leftShiftReg.Height / 10f, MidpointRounding.AwayFromZero);

            // A count that rounds to zero or below leaves the history depth as it is. Each pass
            // adds or removes one element until the depth equals the count derived from the
            // height.
            while (histCount > 0 && histCount != leftShiftReg.HistoryDepth)
            {
                if (histCount > leftShiftReg.HistoryDepth)
                {
                    leftShiftReg.AddHistory();
                }
                else
                {
                    leftShiftReg.RemoveHistory();
                }
            }

            var loop = leftShiftReg.Structure as Loop;
            if (loop != null)
            {
                LoopMax loopMax = FindLoopMax(leftShiftReg);

                // get the thickness of the loop and loop max without overlapping ( ex: thickness.Top + max height )
                var topThickness =
                    Math.Max((loopMax != null) ? loopMax.Bounds.Bottom : 0, loop.OuterBorderThickness.Top)
                    + loop.OuterBorderThickness.Bottom;

                // get the height of the loop border nodes without the loop max
                var borderNodeTotalHeight = loop.BorderNodes
                    .Where(node => 
                        node.Docking == BorderNodeDocking.Vertical && node != loopMax) // filter down to vertical only and not including loop max
                    .Sum(borderNode => borderNode.Height); // sum up all heights

                borderNodeTotalHeight += topThickness;

                // The loop only grows here and is never shrunk. With vertical nodes of heights 20
                // and 30 and a topThickness of 40, the total is 90, so a loop of 90 or less
                // becomes CoerceToGrid(95).
                if (borderNodeTotalHeight >= loop.Height)
                {
                    loop.Height = StockDiagramGeometries.CoerceToGrid(borderNodeTotalHeight + 5);
                }
            }

        }

        /// <summary>
        /// Finds the loop max, if it exists
        /// </summary>
        /// <param name="node">the border node we are looking from</param>
        /// <returns>the Loop Max border node</returns>
        private static LoopMax FindLoopMax(BorderNode node)
        {
            // A node that is not on a structure has no loop max.
            if (node.Structure == null)
            {
                return null;
            }

            foreach (var borderNode in node.Structure.BorderNodes)
            {
                var loopMax = borderNode as LoopMax;
                if (loopMax != null)
                {
                    return loopMax;
                }
            }

            return null;
        }

        /// <summary>
        /// Prevents the border node overlap.
        /// </summary>
        /// <param name="group">The group.</param>
        /// <param name="count">The count.</param>
        private static void PreventBorderNodeOverlap(IBorderNodeGrouping group, LoopMax count)
        {
            // The loop max is passed as a fixed obstacle, so the other nodes in the group are
            // spread between the border thicknesses without covering it.
            if (group.Docking == BorderNodeDocking.Horizontal && count != null)
            {
                var structure = group.Structure;
                var left = structure.OuterBorderThickness.Left;
                var right = structure.Width - structure.OuterBorderThickness.Right;

                ViewElementOverlapHelper.PreventHorizontalOverlap(
                    group.Where(bn => bn != count),
                    left,
                    right,
                    new[] { count.Bounds });
            }
            else if (group.Docking == BorderNodeDocking.Vertical && count != null)
            {
                var structure = group.Structure;
                var top = structure.OuterBorderThickness.Top;
                var bottom = structure.Height - structure.OuterBorderThickness.Bottom;

                ViewElementOverlapHelper.PreventVerticalOverlap(
                    group.Where(bn => bn != count),
                    top,
                    bottom,
                    new[] { count.Bounds });
            }
            else
            {
                ViewElementOverlapHelper.PreventBorderNodeOverlap(group);
            }
        }
        
        /// <summary>
        /// Check if we should handle tunnels and create any flags
        /// that may be necessary for rule execution
        /// </summary>
        /// <param name="context">the context of the rule</param>
        private void InitializeFlags(IRuleExecuteContext context)
        {
            // The flags persist on the rule between transactions, so they must be cleared first.
            ClearFlags();
            var shouldHandleTunnels = true;

            foreach (var tag in context.Tags)
            {
                var alayoutTag = tag as AutoLayoutTag;
                // One auto layout tag that disallows tunnel handling turns it off for the whole
                // transaction. Tags of other kinds leave it on.
                shouldHandleTunnels = shouldHandleTunnels && (alayoutTag == null || alayoutTag.LoopRuleShouldHandleTunnels);
                // A flag is only ever set here and never cleared within the loop, so one replace
                // tag is enough to set it.
                CheckSetFlag(LoopBatchRuleFlags.InLoopReplace, tag.TagName == Loop.ReplaceTag);
            }
            
            CheckSetFlag(LoopBatchRuleFlags.ShouldHandleTunnels, shouldHandleTunnels);
        }

        private void ClearFlags()
        {
            // Combining with None by AND clears every bit.
            _flags &= LoopBatchRuleFlags.None;
        }

        private bool FlagIsSet(LoopBatchRuleFlags flag)
        {
            // This is true only when every bit in the flag is set.
            return ((_flags & flag) == flag);
        }

        private void SetFlag(LoopBatchRuleFlags flag)
        {
            _flags |= flag;
        }

        private void CheckSetFlag(LoopBatchRuleFlags flag, bool condition)
        {
            if (condition)
            {
                SetFlag(flag);
            }
        }

        [Flags]
        private enum LoopBatchRuleFlags
        {
            /// <summary>
            ///  no falgs set
            /// </summary>
            None = 0x0,
            /// <summary>
            ///  determins whether or not we should execute a loop rule to handle tunnels
            /// </summary>
            ShouldHandleTunnels = 0x1,
            /// <summary>
            ///  determines whether we are in VI Comparison and doning a loop replace
            /// </summary>
            InLoopReplace = 0x2
        }

        /// <summary>
        /// Flags applied to the rule, used for executing certain regions
        /// of code based on what needs to be executed.
        /// </summary>
        private LoopBatchRuleFlags _flags;
    }
}
