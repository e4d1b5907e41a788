/*
 * Keeps panel containers (clusters that are not auto-arranged, and the canvases inside tab
 * controls) big enough to hold their visible child controls, and checks container shrinks against
 * those children. In the final pass it gathers child bounds changes, grows each affected container
 * to cover its children, and works from innermost to outermost so a grown inner container is
 * fitted into its parent next. When a container grows left or up, its children are shifted back so
 * they keep their place. In the intermediate pass it folds the container's own bounds changes into
 * one old/new pair per container and passes any shrink to CoreBatchRule.CheckForResizeTooSmall.
 */
using NationalInstruments.Core;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>Ensures that a container is large enough to fit its inner controls.</summary>
    public class ControlContainerMinimumSizeRule : BatchRule
    {
        /// <summary>
        /// Bit flags, so one element can record several bounds changes in the same transaction, for
        /// example Left | Width.
        /// </summary>
        [Flags]
        private enum SizeChangeMode
        {
            Width = 1,
            Height = 2,
            Left = 4,
            Top = 8
        }

        /// <inheritdoc/>
        public override ModelBatchRuleExecuteLevels InitializeForTransaction(IRuleInitializeContext context)
        {
            // The rule runs only when the root element is unset or is an IRootPanel, and then in
            // both the intermediate and the final pass.
            return context.IsRootElementUnsetOrMatches<IRootPanel>() ? ModelBatchRuleExecuteLevels.Intermediate | ModelBatchRuleExecuteLevels.Final : ModelBatchRuleExecuteLevels.None;
        }

        /// <inheritdoc/>
        protected override void ExecuteCore(TransactionItemCollection transactions, IRuleExecuteContext context)
        {
            var propertyItems = UIModel.CollapsedPropertyExpressionItems(transactions);

            if (context.ShouldRunFinalRules)
            {
                HandleChildElementSizeAndPositionChanges(propertyItems);
            }

            if (context.ShouldRunIntermediateRules)
            {
                // Items started by this rule or by any IClusterModelRule are skipped, so bounds
                // this rule or a cluster rule set are not checked again as user container resizes.
                HandleContainerSizeChanges(propertyItems.Where(t => !(t.InitiatingRule == this) && !(t.InitiatingRule is IClusterModelRule)), context);
            }
        }

        private void HandleChildElementSizeAndPositionChanges(IEnumerable<CollapsedPropertyExpressionTransactionItem> propertyItems)
        {
            // Find all cluster children affected by property item changes that would cause a size change (position changes also affect size for 'auto-grow' clusters)
            var newContainerBounds = new Dictionary<IViewElementParent, SMRect>();
            // A child qualifies only if it is a visible visual child whose owner is either a
            // canvas directly inside a tab item or a cluster with AutoArrange set to None, and the
            // change is to Left, Top, Width, Height or Visible.
            Func<CollapsedPropertyExpressionTransactionItem, bool> sizeChangePropertyItems = (item) =>
            {
                var propertyName = item.PropertyName;

                if (item.TargetModel is VisualModel visual && visual.IsVisualChild && visual.Visible)
                {
                    if (((visual.Owner is CanvasModel && visual.Owner.Owner is LVTabItemModel) || (visual.Owner is ClusterModel && (visual.Owner as ClusterModel).AutoArrange == ClusterAutoArrange.None))
                        && (propertyName == "Left" || propertyName == "Top" || propertyName == "Width" || propertyName == "Height" || propertyName == "Visible"))
                    {
                        return true;
                    }
                }

                return false;
            };

            // First, check to see if any children's bounds expanded, this affects the minimum bounds of their parent
            var controlsNeedingParentSizeChecks = propertyItems.Where(sizeChangePropertyItems).Select(item => item.TargetModel as VisualModel).Distinct().ToList();
            // A Visible change puts a control into the parent check list but adds no mode here, so
            // only Left, Top, Width and Height end up in this map.
            var sizeChangedModes = new Dictionary<IViewElement, SizeChangeMode>();

            // Get the items per change mode, and track the control needing the update
            foreach (var item in propertyItems.Where(sizeChangePropertyItems))
            {
                var target = (VisualModel)item.TargetModel;
                var propertyName = item.PropertyName;

                if (propertyName == "Left")
                {
                    AddSizeChangedMode(sizeChangedModes, target, SizeChangeMode.Left);
                }
                else if (propertyName == "Top")
                {
                    AddSizeChangedMode(sizeChangedModes, target, SizeChangeMode.Top);
                }
                else if (propertyName == "Width")
                {
                    AddSizeChangedMode(sizeChangedModes, target, SizeChangeMode.Width);
                }
                else if (propertyName == "Height")
                {
                    AddSizeChangedMode(sizeChangedModes, target, SizeChangeMode.Height);
                }
            }

            // Get the left and width dependent elements. Since left + width changes will result in position shift for children in clusters and tab controls
            var widthOffsetUpdateElements = sizeChangedModes.Where(keyValue => ((keyValue.Value & SizeChangeMode.Left) != 0) && ((keyValue.Value & SizeChangeMode.Width) != 0)).Select(keyValue => keyValue.Key).ToList();
            // Only elements that changed both Top and Height land here, the vertical counterpart
            // of the list above; they later mark their container for the rounding correction.
            var heightOffsetUpdateElements = sizeChangedModes.Where(keyValue => ((keyValue.Value & SizeChangeMode.Top) != 0) && ((keyValue.Value & SizeChangeMode.Height) != 0)).Select(keyValue => keyValue.Key).ToList();

            // Check for parents needing updates
            var containersNeedingChecks = new Dictionary<IViewElement, SizeChangeMode>();
            // Each qualifying control adds to its container's bounds; several controls in one
            // container all add to the same dictionary entry, so the result covers all of them.
            foreach (var control in controlsNeedingParentSizeChecks)
            {
                if (control.GetSelfAndAncestors(StopAtAncestor.TypeDefinition).Any(selfOrAncestor => TypeDefinitionHelpers.IsConnectedToTypeDefinition(selfOrAncestor)))
                {
                    // Don't do bounds checks on diagram models
                    continue;
                }
                else if (control.Owner is IViewElementParent container) // Note: LabVIEW can be either a canvas or a cluster
                {
                        // Because of the filter above, a container that is not a cluster is a
                        // canvas inside a tab item, which is why the else branch can cast
                        // directly.
                        if (container is ClusterModel cluster)
                        {
                            var newBounds = cluster.Bounds;
                            // Starting from bounds already grown for an earlier child of this
                            // cluster keeps that earlier growth instead of discarding it.
                            if (newContainerBounds.ContainsKey(container))
                            {
                                newBounds = newContainerBounds[container];
                            }

                            // Passing true adds the cluster's 8 units of padding to the child's
                            // extent.
                            newBounds = CalculateContainerNewBounds(newBounds, control.Bounds, cluster.Bounds, true);

                            // The comparison is with the cluster's real bounds, so a container is
                            // recorded only if some child really reaches past it.
                            if (cluster.Bounds != newBounds)
                            {
                                newContainerBounds[container] = newBounds;
                                if (widthOffsetUpdateElements.Contains(control))
                                {
                                    AddSizeChangedMode(containersNeedingChecks, cluster, SizeChangeMode.Width);
                                }
                                if (heightOffsetUpdateElements.Contains(control))
                                {
                                    AddSizeChangedMode(containersNeedingChecks, cluster, SizeChangeMode.Height);
                                }
                            }
                        }
                        else
                        {
                            var canvasContainer = (CanvasModel)container;
                            // Canvas.Owner is the tab item and its Owner is the tab control, so
                            // the grown bounds are keyed by the tab control and not by the canvas.
                            var tabControl = (canvasContainer.Owner.Owner) as LVTabControlModel;
                            var newBounds = canvasContainer.Bounds;
                            if (newContainerBounds.ContainsKey(tabControl))
                            {
                                newBounds = newContainerBounds[tabControl];
                            }

                            // The value kept for the tab control is in canvas terms, with no
                            // padding, since false is passed.
                            newBounds = CalculateContainerNewBounds(newBounds, control.Bounds, canvasContainer.Bounds, false);

                            if (canvasContainer.Bounds != newBounds)
                            {
                                newContainerBounds[tabControl] = newBounds;
                                if (widthOffsetUpdateElements.Contains(control))
                                {
                                    AddSizeChangedMode(containersNeedingChecks, tabControl, SizeChangeMode.Width);
                                }
                                if (heightOffsetUpdateElements.Contains(control))
                                {
                                    AddSizeChangedMode(containersNeedingChecks, tabControl, SizeChangeMode.Height);
                                }
                            }
                        }
                }
            }

            // If any needing change, order by descending depth so inner containers are handled before outer ones
            var containersWithIncreasedSizes = OrderContainersByDepth(newContainerBounds);

            // Now we have a list of all containers with bound changes that might cause us to introduction intersections or need extra space on the outer edges
            foreach (var containerAndBounds in containersWithIncreasedSizes)
            {
                var container = containerAndBounds.Key as IViewElement;
                var currentBounds = container.Bounds;
                // A tab control's stored bounds are canvas bounds, so they are compared with its
                // first tab's canvas and not with the tab control's own bounds.
                if (container is LVTabControlModel tabControl)
                {
                    currentBounds = tabControl.Tabs.First().Components.OfType<CanvasModel>().First().Bounds;
                }

                if (currentBounds != containerAndBounds.Value)
                {
                    // Growth to the left or up lowers the new X or Y, so these offsets are
                    // positive then. For example, current (100,100,50,50) and new (90,100,60,50)
                    // give xOffset 10 and widthDifference -10.
                    var xOffset = currentBounds.X - containerAndBounds.Value.X;
                    var yOffset = currentBounds.Y - containerAndBounds.Value.Y;
                    var widthDifference = currentBounds.Width - containerAndBounds.Value.Width;
                    var heightDifference = currentBounds.Height - containerAndBounds.Value.Height;

                    // The canvas-space difference is applied to the container's own bounds; for a
                    // tab control, the outer control therefore grows by what its canvas needs. In
                    // the example above it gives Left 90 and Width 60.
                    var adjustedContainerBounds = new SMRect(container.Left - xOffset, container.Top - yOffset, container.Width - widthDifference, container.Height - heightDifference);
                    // Ceiling rounds each value up, which can push the right or bottom edge
                    // further out than the unrounded result.
                    var adjustedRoundedBounds = new SMRect(Math.Ceiling(adjustedContainerBounds.Left), Math.Ceiling(adjustedContainerBounds.Top), Math.Ceiling(adjustedContainerBounds.Width), Math.Ceiling(adjustedContainerBounds.Height));
                    container.Bounds = adjustedRoundedBounds;

                    // Only containers whose child changed both Left and Width, or both Top and
                    // Height, get the edge correction below.
                    if (containersNeedingChecks.ContainsKey(container))
                    {
                        var oldRight = adjustedContainerBounds.Left + adjustedContainerBounds.Width;
                        var oldBottom = adjustedContainerBounds.Top + adjustedContainerBounds.Height;
                        var newRight = adjustedRoundedBounds.Left + adjustedRoundedBounds.Width;
                        var newBottom = adjustedRoundedBounds.Top + adjustedRoundedBounds.Height;
                        // For example, an unrounded Left of 10.4 with Width 20.3 gives a right
                        // edge of 30.7. Rounding gives Left 11 and Width 21, so the right edge
                        // becomes 32 and 1 is taken off the width.
                        var widthOffset = (float)Math.Floor(newRight - oldRight);
                        var heightOffset = (float)Math.Floor(newBottom - oldBottom);
                        var sizeChangedMode = containersNeedingChecks[container];
                        // Only the axes flagged for this container are corrected; the other axis
                        // keeps its rounded-up size.
                        if ((sizeChangedMode & SizeChangeMode.Width) != 0)
                        {
                            container.Width -= widthOffset;
                        }
                        if ((sizeChangedMode & SizeChangeMode.Height) != 0)
                        {
                            container.Height -= heightOffset;
                        }
                    }

                    // When the container's origin moves left or up, each child is moved right or
                    // down by the same amount so it keeps its world position; in the example the
                    // child at local X -10 ends up at 0.
                    if (xOffset != 0 || yOffset != 0)
                    {
                        // Note: special case for tab control models - which needs to update all of their tabs and the canvas models within them.
                        if (container is LVTabControlModel tabModel)
                        {
                            // Each tab's first canvas is grown by the same size difference, and
                            // its children are shifted, so all tabs stay the same size.
                            foreach (var canvas in tabModel.Tabs.Select(tab => tab.Components.OfType<CanvasModel>().First()))
                            {
                                canvas.Width = canvas.Width - widthDifference;
                                canvas.Height = canvas.Height - heightDifference;
                                foreach (var child in canvas.Children)
                                {
                                    child.Bounds = new SMRect(child.Left + xOffset, child.Top + yOffset, child.Width, child.Height);
                                }
                            }
                            // The tab control's own children are not shifted by the general loop
                            // below.
                            continue;
                        }

                        foreach (var child in containerAndBounds.Key.Children)
                        {
                            child.Bounds = new SMRect(child.Left + xOffset, child.Top + yOffset, child.Width, child.Height);
                        }
                    }
                }
            }
        
        }

        /// <summary>
        /// The child's bounds are moved into the container's frame using the container's original
        /// top-left, padded by 8 for clusters, then united with the bounds computed so far. A union
        /// only grows, so the result never shrinks below the bounds passed in.
        /// </summary>
        internal static SMRect CalculateContainerNewBounds(SMRect currentlyComputedBounds, SMRect childBounds, SMRect originalBounds, bool isCluster)
        {
            // Offset our child's bounds to WORLD coordinates from LOCAL coordinates, since we're going to be comparing it
            // against our container's world bounds (or transformed bounds in this case if we're a moved child).
            var offset = childBounds.OffsetBy(originalBounds.TopLeft());
            // Clusters need a little more room
            if (isCluster)
            {
                offset.Width += 8;
                offset.Height += 8;
            }

            currentlyComputedBounds.Union(offset);

            return currentlyComputedBounds;
        }

        /// <summary>
        /// Adds the mode to any mode already recorded for the element by OR-ing the flags, so Left
        /// then Width gives Left | Width.
        /// </summary>
        private static void AddSizeChangedMode(Dictionary<IViewElement, SizeChangeMode> sizeChangedModels, IViewElement model, SizeChangeMode mode)
        {
            // Get the current mode of the element and add the new mode
            if (sizeChangedModels.ContainsKey(model))
            {
                sizeChangedModels[model] |= mode;
            }
            else
            {
                sizeChangedModels[model] = mode;
            }
        }

        /// <summary>
        /// Gives each container a depth, where a container's depth is one more than its parent's if
        /// the parent is also in the set. Sorting by descending depth then handles inner containers
        /// first. A canvas is skipped over to its tab control, the key used when bounds were
        /// recorded.
        /// </summary>
        private IEnumerable<KeyValuePair<IViewElementParent, SMRect>> OrderContainersByDepth(
            Dictionary<IViewElementParent, SMRect> containersNeedingChecks)
        {
            var depths = new Dictionary<IViewElementParent, int>(containersNeedingChecks.Count);
            var containersToProcess = new Stack<IViewElementParent>();
            foreach (var container in containersNeedingChecks)
            {
                if (!depths.ContainsKey(container.Key))
                {
                    // Unrelated containers each start at depth 1, so depth only orders containers
                    // along one ancestor chain within the set.
                    var depth = 1;
                    var currentContainer = container.Key;
                    var parent = currentContainer;
                    do
                    {
                        containersToProcess.Push(currentContainer);
                        // A canvas is the parent of the actual container to reach up and get the tab control and then go to tab control
                        // Since this is a lv only thing, I'm going to especially cast it here
                        parent = (currentContainer as IViewElement).GetParent() as IViewElementParent;
                        if (parent is CanvasModel canvasContainer)
                        {
                            parent = canvasContainer.GetFirstAncestorOfType<LVTabControlModel>(StopAtAncestor.TypeDefinition);
                        }

                        // If an ancestor already has a depth from an earlier walk, numbering
                        // continues from it instead of climbing further.
                        if (parent != null && depths.TryGetValue(parent, out var parentDepth))
                        {
                            depth = parentDepth + 1;
                            break;
                        }

                        currentContainer = parent;
                    } while (parent != null && containersNeedingChecks.ContainsKey(parent));

                    // The stack pops outermost first, so the outer container gets the lower depth.
                    // For cluster B inside cluster A, both grown, A gets 1 and B gets 2.
                    while (containersToProcess.Count > 0)
                    {
                        var container2 = containersToProcess.Pop();
                        depths[container2] = depth;

                        depth += 1;
                    }
                }
            }

            // Every key has a depth here, because each one either already had one or was pushed
            // first in its own walk.
            return containersNeedingChecks.OrderByDescending(container => depths[container.Key]);
        }

        private void HandleContainerSizeChanges(IEnumerable<CollapsedPropertyExpressionTransactionItem> propertyItems, IRuleExecuteContext context)
        {
            var changes = CollapseContainerBoundsChanges(propertyItems);
            // During a user resize, the children of every resized container except a tab control
            // are moved by the X and Y of the change's Difference.
            if (context.HasTag(typeof(UserResizeTransactionTag)))
            {
                foreach (var change in changes)
                {
                    if (change.IsResize)
                    {
                        var xOffset = change.Difference.X;
                        var yOffset = change.Difference.Y;
                        if (!(change.TargetElement is LVTabControlModel))
                        {
                            foreach (var child in change.TargetElement.Children)
                            {
                                var bounds = child.Bounds;
                                bounds.X = bounds.X + xOffset;
                                bounds.Y = bounds.Y + yOffset;
                                child.Bounds = bounds;
                            }
                        }
                    }
                }
            }

            foreach (var change in changes)
            {
                var newWidth = change.NewBounds.Width;
                var oldWidth = change.OldBounds.Width;
                var newHeight = change.NewBounds.Height;
                var oldHeight = change.OldBounds.Height;
                // Only a shrink on either axis is checked; pure growth or a move needs no check
                // against the children.
                if ((newWidth < oldWidth) || (newHeight < oldHeight))
                {
                    if (change.TargetElement is ClusterModel)
                    {
                        foreach (var child in change.TargetElement.Children)
                        {
                            if (child is VisualModel childControl && childControl.IsVisualChild && childControl.Visible)
                            {
                                var adjustedBounds = change.NewBounds;
                                // Removing 8 from each side matches the padding added in
                                // CalculateContainerNewBounds, so children are checked against the
                                // same space they were fitted into.
                                adjustedBounds.Width = newWidth - 8;
                                adjustedBounds.Height = newHeight - 8;

                                CoreBatchRule.CheckForResizeTooSmall(context, adjustedBounds, newWidth < oldWidth, newHeight < oldHeight, child);
                            }
                        }
                    }
                    else if (change.TargetElement is CanvasModel canvasContainer && canvasContainer.Owner is LVTabItemModel)
                    {
                        foreach (var child in canvasContainer.Children)
                        {
                            if (child is VisualModel childControl && childControl.IsVisualChild && childControl.Visible)
                            {
                                // For a tab canvas, the canvas's current bounds are used, and an
                                // axis counts as changed whenever its Difference is non-zero, not
                                // only when it shrank.
                                CoreBatchRule.CheckForResizeTooSmall(context, canvasContainer.Bounds, !(change.Difference.Width == 0), !(change.Difference.Height == 0), child);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Merges the separate Left, Top, Width and Height items for a cluster, tab control or
        /// canvas into one BoundsChange per element. The new bounds are always the element's
        /// current bounds. The old bounds start as the current bounds, and each item puts its
        /// OldValue into the matching part.
        /// </summary>
        private IEnumerable<BoundsChange<IViewElementParent>> CollapseContainerBoundsChanges(
            IEnumerable<CollapsedPropertyExpressionTransactionItem> transactions)
        {
            var propTransactions = transactions.Where(t => (t.TargetElement is ClusterModel || t.TargetElement is LVTabControlModel || t.TargetElement is CanvasModel) && (t.PropertyName == "Left" || t.PropertyName == "Top" || t.PropertyName == "Height" || t.PropertyName == "Width"));
            var boundsChanges = new Dictionary<IViewElementParent, BoundsChange<IViewElementParent>>();
            foreach (var transaction in propTransactions)
            {
                var targetElement = transaction.TargetElement as IViewElementParent;
                // A change already built for this element is reused, so later items add to the old
                // bounds that earlier ones rebuilt.
                var change = boundsChanges.ContainsKey(targetElement)
                    ? boundsChanges[targetElement]
                    : new BoundsChange<IViewElementParent>(targetElement, targetElement.Bounds, targetElement.Bounds);
                switch (transaction.PropertyName)
                {
                    case "Left":
                        {
                            var oldBounds = change.OldBounds;
                            // A null OldValue keeps the current component, so that axis shows no
                            // change.
                            oldBounds.X = (float)(transaction.OldValue ?? oldBounds.X);
                            change = new BoundsChange<IViewElementParent>(targetElement, oldBounds, targetElement.Bounds);
                            boundsChanges[targetElement] = change;
                            break;
                        }
                    case "Top":
                        {
                            var oldBounds = change.OldBounds;
                            oldBounds.Y = (float)(transaction.OldValue ?? oldBounds.Y);
                            change = new BoundsChange<IViewElementParent>(targetElement, oldBounds, targetElement.Bounds);
                            boundsChanges[targetElement] = change;
                            break;
                        }
                    case "Width":
                        {
                            var oldBounds = change.OldBounds;
                            if (transaction.OldValue != null)
                            {
                                // For example, a Width item with OldValue 100 on an element now 80
                                // wide, plus a Height item with OldValue 50 on one now 40 high,
                                // gives old bounds (X, Y, 100, 50) and new bounds (X, Y, 80, 40).
                                oldBounds = new SMRect(oldBounds.X, oldBounds.Y, (float)transaction.OldValue, oldBounds.Height);
                            }

                            change = new BoundsChange<IViewElementParent>(targetElement, oldBounds, targetElement.Bounds);
                            boundsChanges[targetElement] = change;
                            break;
                        }
                    case "Height":
                        {
                            var oldBounds = change.OldBounds;
                            if (transaction.OldValue != null)
                            {
                                oldBounds = new SMRect(oldBounds.X, oldBounds.Y, oldBounds.Width, (float)transaction.OldValue);
                            }

                            change = new BoundsChange<IViewElementParent>(targetElement, oldBounds, targetElement.Bounds);
                            boundsChanges[targetElement] = change;
                            break;
                        }
                }
            }

            // The result has at most one change per element; the order follows the dictionary, not
            // the order of the transactions.
            return boundsChanges.Values;
        }
    }
}
