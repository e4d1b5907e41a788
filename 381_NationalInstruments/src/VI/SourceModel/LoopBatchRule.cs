using System;
using System.Collections.Generic;
using System.Linq;

using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Serves as an intermediate rule to handle loop structures moving and resizes
    /// </summary>
    public class LoopBatchRule : BatchRule
    {
        #region Property and Field Declarations
        //! \[LoopBatchFlags Fields]
        [Flags]
        private enum LoopBatchRuleFlags
        {
            None = 0,

            /// <summary>
            /// If this is true, tunnels will shift and not overlap on loops
            /// </summary>
            ShouldHandleTunnels = 1 << 0,

            /// <summary>
            /// If this is true, we are in a LoopReplace operation
            /// </summary>
            InLoopReplace = 1 << 1,
        }
        /// <summary>
        /// Holds the per-transaction mode bits. InitializeFlags rebuilds them at the start of every
        /// intermediate pass, so no value carries over between transactions.
        /// </summary>
        LoopBatchRuleFlags _flags;
        //! \[LoopBatchFlags Fields]

        #endregion

        /// <summary>
        /// Called after the transaction has finished evaluating
        /// </summary>
        /// <param name="context">Rule Evaluation Context</param>
        protected override void OnBeginExecuteTransactionItems(IRuleExecuteContext context)
        {
            // When intermediate rules are not run, nothing is handled here.
            // ProcessTransactionItems is still cleared below in every case.
            if (context.ShouldRunIntermediateRules)
            {
                // Flags must be set before any handler runs, because the border node, loop and
                // event handlers all read them.
                InitializeFlags(context);
                // Handle border node shifting and docking first since it may cause the loop to shift
                HandleBorderNodeBoundsChanges(context.MergeItems<BoundsChangeMerger<BorderNode>>());

                // Handle loops
                //! \[Loop Bounds Change Merger Call Used]
                BoundsChangeMerger<Loop> loopBoundsChange = context.MergeItems<BoundsChangeMerger<Loop>>();
                // The same merged loop changes are reused below, so the event structure is sized
                // from the loop bounds this step has just settled.
                HandleLoopBoundsChanges(loopBoundsChange);

                // Event resize logic depends on the updated loop bounds
                if (CoreBatchRule.IsPlaceResize(context))
                {
                    HandleEventStructureBoundsChanges(loopBoundsChange);
                }
                //! \[Loop Bounds Change Merger Call Used]
            }

            // Since this batch rule contains only intermediate rules, we wish to prevent its own Execute from doing anything additional
            ProcessTransactionItems = false;
        }

        /// <summary>
        /// Handles boundschanges of borderNodes when a loop is resized
        /// </summary>
        /// <param name="boundsChanges">List of border node changes</param>
        private void HandleBorderNodeBoundsChanges(BoundsChangeMerger<BorderNode> boundsChanges)
        {
            foreach (BoundsChange<BorderNode> boundsChange in boundsChanges)
            {
                // Shift register height and history are settled first, so the overlap pass below
                // sees the node's final size.
                HandleShiftRegisterBoundsChange(boundsChange);

                BorderNode targetBorderNode = boundsChange.TargetElement;

                // Note: Op skips this logic if there's a tunnel replace at the moment.
                if (targetBorderNode.Structure is Loop)
                {
                    // Make sure we didn't dock the tunnel over the top of the LoopCount.
                    ViewElementOverlapHelper.PreventBorderNodeOverlap(
                        targetBorderNode.Structure, g => PreventBorderNodeOverlap(g, FindLoopCount(targetBorderNode)));
                }
            }

            // The shared border node handling runs once, after every change in the batch has had
            // its loop-specific treatment.
            CoreBatchRule.HandleBorderNodeChanges<Loop>(boundsChanges);
        }


        /// <summary>
        /// Handles BoundsChanges to loops. If a loop has been resized this method will handle tunnel shifting
        /// </summary>
        /// <param name="boundsChanges">BoundsChanges</param>
        private void HandleLoopBoundsChanges(BoundsChangeMerger<Loop> boundsChanges)
        {
            foreach (BoundsChange<Loop> boundsChange in boundsChanges)
            {
                SMRect oldBounds = boundsChange.OldBounds;
                SMRect newBounds = boundsChange.NewBounds;
                if (boundsChange.IsResize)
                {
                    Loop loop = boundsChange.TargetElement;

                    // shift tunnels only if we are not in a loop replace
                    if (!FlagIsSet(LoopBatchRuleFlags.InLoopReplace) && FlagIsSet(LoopBatchRuleFlags.ShouldHandleTunnels))
                    {
                        // Despite the names, these are the shifts of the left and top edges. If
                        // the left edge moves from 100 to 80, widthChange is -20, and each
                        // horizontally docked node's Left grows by 20.
                        float widthChange = newBounds.Left - oldBounds.Left;
                        float heightChange = newBounds.Top - oldBounds.Top;

                        // phase 1: move border nodes other than loop counts
                        BorderNode loopCount = null;
                        foreach (BorderNode borderNode in loop.BorderNodes)
                        {
                            if (!(borderNode is LoopCount))
                            {
                                // Nodes on a horizontal docking axis are compensated only in Left.
                                // All others are compensated only in Top.
                                if (BorderNode.GetBorderNodeDockingAxis(borderNode.Docking) == BorderNodeDockingAxis.Horizontal)
                                {
                                    borderNode.Left -= widthChange;
                                }
                                else
                                {
                                    borderNode.Top -= heightChange;
                                }
                            }
                            else
                            {
                                // If there are several, the last LoopCount found is kept. If there
                                // are none, it stays null, and the overlap pass falls back to the
                                // generic grouping check.
                                loopCount = borderNode;
                            }
                        }

                        // phase 2: Shift border nodes so that none are overlapping the lcount. Only need at most one pass.
                        ViewElementOverlapHelper.PreventBorderNodeOverlap(loop, g =>
                            PreventBorderNodeOverlap(g, loopCount as LoopCount));

                        // Phase 3: Make sure they're all still docked (because moving tunnels may dock things that were not docked before)
                        loop.BorderNodes.ForEach(bn => bn.EnsureDocking());
                    }
                }
            }
        }

        /// <summary>
        /// Changes the size of the event structure after the loop resized
        /// </summary>
        /// <param name="boundsChanges">A list of loop bound changes</param>
        /// <remarks>
        /// N.B. This logic only supports resizing while loop structures with exactly 2 subdiagrams (one having exactly 2 
        /// nodes, another having exactly 1 event structures... all of which must be top-level nodes on their diagrams. If 
        /// this ever changes in the future, this batch rule will have to change to support them
        /// </remarks>
        private void HandleEventStructureBoundsChanges(BoundsChangeMerger<Loop> boundsChanges)
        {
            foreach (BoundsChange<Loop> boundsChange in boundsChanges)
            {
                WhileLoop whileLoop = boundsChange.TargetElement as WhileLoop;
                if (whileLoop != null && boundsChange.IsResize && !FlagIsSet(LoopBatchRuleFlags.InLoopReplace))
                {
                    EventStructure eventStructure = whileLoop.NestedDiagram.Nodes.OfType<EventStructure>().FirstOrDefault();
                    if (eventStructure != null)
                    {
                        // First throws if either node is missing. This is only reached once an
                        // EventStructure has been found in the same diagram.
                        Node iteration = whileLoop.NestedDiagram.Nodes.First(node => node is LoopIteration);
                        Node condition = whileLoop.NestedDiagram.Nodes.First(node => node is LoopCondition);

                        // The event structure spans the gap between the iteration node and the
                        // condition node. If iteration.Right is 30 and condition.Left is 200, it
                        // sits at Left 30 with Width 170, at a fixed Top of 10.
                        eventStructure.Left = iteration.Bounds.Right;
                        eventStructure.Top = 10;
                        eventStructure.Width = condition.Bounds.Left - iteration.Bounds.Right;

                        // The height stops 20 above the higher of the two nodes. If their tops are
                        // 120 and 130, Height is 100.
                        eventStructure.Height = Math.Min(iteration.Bounds.Top, condition.Bounds.Top) - 20;
                    }
                }
            }
        }

        /// <summary>
        /// Handles shift register vertical stacking and history changing
        /// </summary>
        /// <param name="change">BorderNodeChange</param>
        private void HandleShiftRegisterBoundsChange(BoundsChange<BorderNode> change)
        {
            LeftShiftRegister leftShiftRegister = change.TargetElement as LeftShiftRegister;
            if (leftShiftRegister == null || leftShiftRegister.RightShiftRegister == null) return;

            leftShiftRegister.RightShiftRegister.Top = leftShiftRegister.Top;
            // History depth is one step per 10 units of height, rounded half away from zero. A
            // height of 25 gives 3 and a height of 24 gives 2.
            double leftNodeHistory = Math.Round(leftShiftRegister.Height / 10.0f, MidpointRounding.AwayFromZero);
            // A height that rounds to 0 leaves the history untouched. Otherwise history is added
            // or removed one step at a time until the depth matches.
            while (leftNodeHistory > 0 && leftNodeHistory != leftShiftRegister.HistoryDepth)
            {
                if (leftNodeHistory > leftShiftRegister.HistoryDepth)
                {
                    leftShiftRegister.AddHistory();
                }
                else
                {
                    leftShiftRegister.RemoveHistory();
                }
            }

            if (leftShiftRegister.Structure is Loop loop)
            {
                LoopCount loopCount = FindLoopCount(leftShiftRegister);
                // The stacking starts below the loop count, or below the top border if that is
                // lower, plus the bottom border. With a count bottom of 30 and borders of 5,
                // topMargin is 35.
                float topMargin = Math.Max(loopCount?.Bounds.Bottom ?? 0, loop.OuterBorderThickness.Top) + loop.OuterBorderThickness.Bottom;
                float sum = loop.BorderNodes
                               .Where(node => node.Docking == BorderNodeDocking.Left && node != loopCount)
                               .Sum(borderNode => borderNode.Height);
                sum += topMargin;
                // The loop grows even when the nodes fill it exactly. The +5 leaves slack before
                // the height is snapped to the grid.
                if (sum >= loop.Height)
                {
                    // resize to new data register height, grow to the grid.
                    loop.Height = (sum + 5).CoerceToGrid();
                }
            }
        }

        #region Loop Replace overlap deteciton logic. This logic has been refactored from OverlapHelper class

        private static LoopCount FindLoopCount(BorderNode node)
        {
            // Only a border node attached to a structure can have a loop count. A detached node
            // yields null.
            if (node.Structure == null)
            {
                return null;
            }

            // The first LoopCount among the structure's border nodes is returned.
            foreach (BorderNode borderNode in node.Structure.BorderNodes)
            {
                LoopCount loopCount = borderNode as LoopCount;
                if (loopCount != null)
                {
                    return loopCount;
                }
            }

            return null;
        }

        /// <summary>
        /// Ensures that nodes do not overlap. First it checks for horizontal overlap amongst top docked nodes, then
        /// for vertical overlap amongst left docked nodes.
        /// </summary>
        /// <param name="group">A border node grouping of all the nodes to check for overlaps</param>
        /// <param name="count">The loopCount, if it exists in this grouping. NULL otherwise.</param>
        private static void PreventBorderNodeOverlap(IBorderNodeGrouping group, LoopCount count)
        {
            // The loop count is left out of the nodes that get moved, and its bounds are passed in
            // as an obstacle. The other nodes shift around it while staying between the two
            // borders.
            if (group.Docking == BorderNodeDocking.Top && count != null)
            {
                //Make sure the border nodes won't collide with stuff on the left and right sides of the loops.
                var loop = group.Structure;
                var boundsStart = loop.OuterBorderThickness.Left;
                var boundsEnd = ((Node)loop).Width - loop.OuterBorderThickness.Right;

                ViewElementOverlapHelper.PreventHorizontalOverlap(group.Where(bn => bn != count), boundsStart, boundsEnd, new[] { count.Bounds });
            }
            else if (group.Docking == BorderNodeDocking.Left && count != null)
            {
                //Make sure the border nodes won't collide with stuff on the top and bottom sides of the loops.
                var loop = group.Structure;
                // The vertical range runs from the inner edge of the top border to the inner edge
                // of the bottom border.
                var boundsStart = loop.OuterBorderThickness.Top;
                var boundsEnd = ((Node)loop).Height - loop.OuterBorderThickness.Bottom;

                ViewElementOverlapHelper.PreventVerticalOverlap(group.Where(bn => bn != count), boundsStart, boundsEnd, new[] { count.Bounds });
            }
            else
            {
                // Right and bottom groupings, and any grouping with no loop count, get only the
                // generic overlap check.
                ViewElementOverlapHelper.PreventBorderNodeOverlap(group);
            }
        }
        #endregion


        # region LoopBatRuleFlags

        void InitializeFlags(IRuleExecuteContext context)
        {
            ClearFlags();
            // Tunnel handling is on by default. A single AutoLayoutTag that turns it off disables
            // it for the whole transaction.
            bool shouldHandleTunnels = true;
            foreach (ITag tag in context.Tags)
            {
                AutoLayoutTag autoLayoutTag = tag as AutoLayoutTag;
                if (autoLayoutTag != null)
                {
                    shouldHandleTunnels = shouldHandleTunnels && autoLayoutTag.LoopRuleShouldHandleTunnels;
                }

                // Once any tag matches the replace tag, InLoopReplace stays set. Later tags cannot
                // clear it.
                CheckSetFlag(LoopBatchRuleFlags.InLoopReplace, tag.TagName == Loop.ReplaceTag);
            }

            CheckSetFlag(LoopBatchRuleFlags.ShouldHandleTunnels, shouldHandleTunnels);
        }

        void ClearFlags()
        {
            // ANDing with None zeroes every bit.
            _flags &= LoopBatchRuleFlags.None;
        }

        bool FlagIsSet(LoopBatchRuleFlags flag)
        {
            // For a combined mask, every bit in it must be set.
            return (_flags & flag) == flag;
        }

        void SetFlag(LoopBatchRuleFlags flag)
        {
            _flags |= flag;
        }

        void CheckSetFlag(LoopBatchRuleFlags flag, bool condition)
        {
            if (condition)
            {
                SetFlag(flag);
            }
        }
        #endregion

        #region Rule Handling Initialization

        /// <summary>
        /// Handler called transaction. Returns true if the rule is supported in transaction.
        /// </summary>
        /// <param name="context">Initialize context</param>
        /// <returns>Returns if the batch rule is valid within this transaction.</returns>
        public override ModelBatchRuleExecuteLevels InitializeForTransaction(IRuleInitializeContext context)
        {

            // The rule blocks only when the edited root is a BlockDiagram or is unset. Otherwise
            // it is disabled.
            if (RootEditElementTagHelpers.IsRootElementUnsetOrMatches<BlockDiagram>(context))
            {
                return ModelBatchRuleExecuteLevels.Blocking;
            }

            return ModelBatchRuleExecuteLevels.Disabled;
        }

        #endregion
    }
}
