using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using PropertyItem = NationalInstruments.Dfir.PropertyItem;
using System;
using NationalInstruments.VI.SemanticAnalysis;
using NationalInstruments.MocCommon.SourceModel;
using System.Linq;
using NationalInstruments.VI.Gateway;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// InPlaceElementStructureBatchRule fixes up InPlaceElementStructure related diagram items.
    /// </summary>
    public class InPlaceElementStructureBatchRule : BatchRule
    {
        /// <inheritdoc/>
        public override ModelBatchRuleExecuteLevels InitializeForTransaction(IRuleInitializeContext context)
        {
            // Only run in block diagrams where we can have InPlaceElementStructures.  The most efficient way
            // to skip the tunnel rules is to turn off execution in root elements that don't have tunnels and
            // in all child elements.
            if (RootEditElementTagHelpers.IsRootElementUnsetOrMatches<BlockDiagram>(context))
            {
                // Running at the model-class level only, and never in child elements, avoids
                // paying for these rules in diagrams that cannot contain the structure.
                return ModelBatchRuleExecuteLevels.ModelClassLogic;
            }
            return ModelBatchRuleExecuteLevels.None;
        }

        /// <inheritdoc/>
        protected override void OnEndExecuteTransactionItems(IRuleExecuteContext context)
        {
            if (context.ShouldRunIntermediateRules)
            {
                // The structure bounds are handled first, because moving its border nodes and
                // posers there creates the bounds changes that the following handlers merge.
                HandleInPlaceElementStructureBoundsChanges(context);
                HandleUnbundleBundleReadPoserBoundsChanges(context.MergeItems<BoundsChangeMerger<UnbundleBundleReadPoser>>());
                HandleUnbundleBundleWritePoserBoundsChanges(context.MergeItems<BoundsChangeMerger<UnbundleBundleWritePoser>>());
                CoreBatchRule.HandleBorderNodeChanges<InPlaceElementStructure>(context.MergeItems<BoundsChangeMerger<BorderNode>>());
            }
        }

        /// <summary>
        /// Keep Unbundle by Name readposer on the left edge of the block diagram.
        /// </summary>
        /// <param name="boundsChanges">BoundsChanges</param>
        private void HandleUnbundleBundleReadPoserBoundsChanges(BoundsChangeMerger<UnbundleBundleReadPoser> boundsChanges)
        {
            foreach (var boundsChange in boundsChanges)
            {
                if (boundsChange.NewBounds.Left != 0)
                {
                    boundsChange.TargetElement.Left = 0;
                }
            }
        }

        /// <summary>
        /// Keep Unbundle by Name writeposer on the right edge of the block diagram.
        /// </summary>
        /// <param name="boundsChanges">BoundsChanges</param>
        private void HandleUnbundleBundleWritePoserBoundsChanges(BoundsChangeMerger<UnbundleBundleWritePoser> boundsChanges)
        {
            foreach (var boundsChange in boundsChanges)
            {
                var diagramWidth = ((Diagram)boundsChange.TargetElement.Owner).Width;
                if (boundsChange.NewBounds.Right != diagramWidth)
                {
                    // Keeps the right edge equal to the owner diagram's width. For example, with a
                    // width of 200 and a poser width of 30, Left becomes 170.
                    boundsChange.TargetElement.Left = diagramWidth - boundsChange.TargetElement.Width;
                }
            }
        }

        /// <summary>
        /// Runs during transaction
        /// </summary>
        /// <param name="item">Item</param>
        /// <param name="context">Transaction context</param>
        protected override void Execute(TransactionItem item, IRuleExecuteContext context)
        {
            // Outside intermediate rules, per-item processing is turned off for the rest of the
            // transaction rather than skipped for this item only.
            if (!context.ShouldRunIntermediateRules)
            {
                ProcessTransactionItems = false;
                return;
            }

            var propertyChange = item.AsPropertyChange<PropertyItemTerminal, PropertyItem>(nameof(PropertyItemTerminal.Property));
            if (propertyChange.IsValid)
            {
                var readPoser = propertyChange.TargetElement.Owner as UnbundleBundleReadPoser;
                if (readPoser != null)
                {
                    int propertyIndex = ListHelper.IndexOf(readPoser.Components, propertyChange.TargetElement);
                    Log.Assert(2902735898, propertyIndex != -1, "Couldn't find PropertyItem in UnbundleBundleReadPoser");

                    var writeProperties = ((Element)readPoser.WritePoser).Components;
                    // The change is mirrored only when both posers have the same number of
                    // components, so the index refers to the same item in each.
                    if (propertyIndex < writeProperties.Count() && writeProperties.Count() == readPoser.Components.Count())
                    {
                        // Mirror the property change onto the matching item of the write poser.
                        ((PropertyItemTerminal)writeProperties.Skip(propertyIndex).First()).Property = propertyChange.NewValue;
                    }
                }
            }

            var boundsChange = item.AsBoundsChange<IReadPoser>();

            if (boundsChange.IsValid)
            {
                var readPoser = boundsChange.TargetElement;
                var writePoserBorderNode = readPoser.WritePoser as BorderNode;
                if (writePoserBorderNode != null)
                {
                    // The pair is matched on Top only; Left is handled by the edge rules.
                    writePoserBorderNode.Top = ((BorderNode)readPoser).Top; // Keep the write poser in line with the read poser if the user moved it
                }
                else
                {
                    ((Node)readPoser.WritePoser).Top = ((Node)readPoser).Top; // NodePair scoped write poser
                }
            }

            HandleVerticalChunkCountChangeWhenInsertingOrDeletingItem(item as OwnerComponentTransactionItem);
        }

        /// <summary>
        /// Handles vertical chunk changes when inserting or deleting an OwnerComponentTransactionItem that is either
        /// a chunkable read poser or write poser where one will always be on the block diagram and the other will be 
        /// on the inner diagram of an InPlaceElementStructure
        /// </summary>
        /// <param name="verticalChunkTransactionItem">The OwnerComponent transaction item</param>
        static private void HandleVerticalChunkCountChangeWhenInsertingOrDeletingItem(OwnerComponentTransactionItem verticalChunkTransactionItem)
        {
            if (verticalChunkTransactionItem != null)
            {
                // When a MergeTerminal is inserted into a read poser or write poser, we need to add a vertical chunk 
                // to the NodePair element that is a member of an InPlaceElementStructure (because InPlaceElementStructures
                // display nodes NodePair elements in diagrams)
                Element transactionOwner = verticalChunkTransactionItem.ChangeType == OwnerComponentChangeType.Added
                    ? verticalChunkTransactionItem.NewOwner
                    : verticalChunkTransactionItem.OldOwner;

                // check whether an IVerticalGrowNode was inserted or deleted
                var ownerIsVerticalGrowNodeThatWasModified = transactionOwner as IVerticalGrowNode;

                // if ownerIsVerticalGrowNodeThatWasModified is not null, get the correct VerticalGrowNode to change
                IVerticalGrowNode verticalGrowNodeToChange = null;
                var readPoserOwner = transactionOwner as IReadPoser;
                if (readPoserOwner != null)
                {
                    verticalGrowNodeToChange = readPoserOwner.WritePoser as IVerticalGrowNode;
                }
                else
                {
                    var writePoserOwner = transactionOwner as IWritePoser;
                    if (writePoserOwner != null)
                    {
                        verticalGrowNodeToChange = writePoserOwner.ReadPoser as IVerticalGrowNode;
                    }
                }

                // Only adjust the paired node when its vertical chunk count differs from the modified node's.
                if (ownerIsVerticalGrowNodeThatWasModified != null && verticalGrowNodeToChange != null && ownerIsVerticalGrowNodeThatWasModified.VerticalChunkCount != verticalGrowNodeToChange.VerticalChunkCount)
                {
                    int verticalChunkComponentIndex;
                    int verticalChunkIndex;
                    if (verticalChunkTransactionItem.ChangeType == OwnerComponentChangeType.Added)
                    {
                        verticalChunkComponentIndex = verticalChunkTransactionItem.NewComponentIndex;
                        // An insertion is mapped through the modified node, which already holds
                        // the new terminal; a removal is mapped through the paired node, which
                        // still holds the chunk being deleted.
                        verticalChunkIndex = ownerIsVerticalGrowNodeThatWasModified.GetVerticalChunkIndexFromTerminalIndex(verticalChunkComponentIndex);
                    }
                    else // (changeType == OwnerComponentChangeType.Removed)
                    {
                        verticalChunkComponentIndex = verticalChunkTransactionItem.OldComponentIndex;
                        verticalChunkIndex = verticalGrowNodeToChange.GetVerticalChunkIndexFromTerminalIndex(verticalChunkComponentIndex);
                    }

                    if (verticalChunkTransactionItem.ChangeType == OwnerComponentChangeType.Added)
                    {
                        verticalGrowNodeToChange.InsertVerticalChunk(verticalChunkIndex);
                    }
                    else if (verticalChunkTransactionItem.ChangeType == OwnerComponentChangeType.Removed)
                    {
                        verticalGrowNodeToChange.DeleteVerticalChunk(verticalChunkIndex);
                    }

                    // updates the shape position since the changes to vertical chunk don't get automatically get the node to move
                    var borderNodeOfVerticalChunkNode = verticalGrowNodeToChange as BorderNode;
                    if (borderNodeOfVerticalChunkNode != null)
                    {
                        borderNodeOfVerticalChunkNode.Top = ((BorderNode)ownerIsVerticalGrowNodeThatWasModified).Top;
                    }
                    else
                    {
                        ((Node)verticalGrowNodeToChange).Top = ((Node)ownerIsVerticalGrowNodeThatWasModified).Top;
                    }
                }
            }
        }

        private void HandleInPlaceElementStructureBoundsChanges(IRuleExecuteContext context)
        {
            // Under auto layout, manual compensation is skipped, but overlap, docking and
            // flush-right fixes still run.
            var autoLayoutIsApplied = context.HasTag(typeof(AutoLayoutTag));
            var boundsChanges = context.MergeItems<BoundsChangeMerger<InPlaceElementStructure>>();
            foreach (BoundsChange<InPlaceElementStructure> change in boundsChanges)
            {
                var instance = change.TargetElement;
                if (!autoLayoutIsApplied)
                {
                    SMRect priorBounds = change.OldBounds;
                    SMRect newBounds = change.NewBounds;

                    // Adjust the NodePair and border nodes within the structure on resize.
                    if (!change.IsResize)
                    {
                        continue;
                    }

                    // If the resize was not from resizing the in place element structure, then the old bounds
                    // would equal the new bounds and we wouldn't care about the transaction item.
                    float deltaWidth = newBounds.Left - priorBounds.Left;
                    float deltaHeight = newBounds.Top - priorBounds.Top;

                    // Adjust the border nodes
                    foreach (BorderNode borderNode in instance.BorderNodes)
                    {
                        if (BorderNode.GetBorderNodeDockingAxis(borderNode.Docking) == BorderNodeDockingAxis.Horizontal)
                        {
                            // Nodes docked on a horizontal axis are offset only by the width
                            // change, and the others only by the height change.
                            borderNode.Left -= deltaWidth;
                        }
                        else
                        {
                            borderNode.Top -= deltaHeight;
                        }
                    }

                    // Move the NodePair elements
                    foreach (UnbundleBundleReadPoser nodePair in instance.NestedDiagram.Nodes.OfType<UnbundleBundleReadPoser>())
                    {
                        nodePair.Top -= deltaHeight;
                    }

                    foreach (UnbundleBundleWritePoser nodePair in instance.NestedDiagram.Nodes.OfType<UnbundleBundleWritePoser>())
                    {
                        nodePair.Top -= deltaHeight;
                    }
                }

                // Update the InPlaceElementStructure's borders on resize
                ViewElementOverlapHelper.PreventBorderNodeOverlap(instance, PreventBorderNodeOverlap);

                // To be consistent with other structures
                foreach (BorderNode element in instance.BorderNodes)
                {
                    element.EnsureDocking();

                    // After docking is restored, each border node is clamped to its guide so the
                    // compensation above cannot leave it outside the allowed track.
                    IBorderNodeGuide guide = ((Structure)instance).GetGuide(element);
                    if (guide != null)
                    {
                        var constrainedBounds = guide.ConstrainBounds(new BorderNodeGeometry(element.Bounds, element.Docking), new RectDifference());
                        element.Bounds = constrainedBounds.Bounds;
                    }
                }

                // Adjust WritePosers to be flush with the right side of the InplaceElementStructure
                foreach (UnbundleBundleWritePoser writePoser in instance.NestedDiagram.Nodes.OfType<UnbundleBundleWritePoser>())
                {
                    float diagramWidth = instance.NestedDiagram.Width;
                    if (writePoser.Left + writePoser.Width != diagramWidth)
                    {
                        writePoser.Left = diagramWidth - writePoser.Width;
                    }
                }
            }
        }

        private static void PreventBorderNodeOverlap(IBorderNodeGrouping group)
        {
            if (group.Docking == BorderNodeDocking.Top || group.Docking == BorderNodeDocking.Bottom)
            {
                InPlaceElementStructure instance = (InPlaceElementStructure)group.Structure;
                // The name says thickness, but this is the left border's thickness used as the
                // minimum X.
                float leftOuterBorderThickness = instance.OuterBorderThickness.Left;
                // This is the X coordinate where the right border starts, not a thickness, and it
                // serves as the maximum X. For example, a width of 300 with a right border of 10
                // gives 290.
                float rightOuterBorderThickness = instance.Width - instance.OuterBorderThickness.Right;
                // Top and bottom groups are spread horizontally between the two outer borders.
                ViewElementOverlapHelper.PreventHorizontalOverlap(group, leftOuterBorderThickness, rightOuterBorderThickness);
            }
            else
            {
                ViewElementOverlapHelper.PreventBorderNodeOverlap(group);
            }
        }
    }
}
