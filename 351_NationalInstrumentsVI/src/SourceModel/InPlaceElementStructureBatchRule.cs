using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;

using NationalInstruments.AutoLayoutFramework.Wiring;
namespace NationalInstruments.VI.SourceModel
{
   /// <summary>
   /// Batch rule to assist with InPlaceElement structures in various ways
   /// </summary>
   public class InPlaceElementStructureBatchRule : BatchRule
   {
      /// <summary>
      /// Initialize the given context
      /// </summary>
      /// <param name="context">The context.</param>
      /// <returns>the levels that this batch rule should execute</returns>
      public override ModelBatchRuleExecuteLevels InitializeForTransaction(IRuleInitializeContext context)
      {
         // Same gating as the event structure rule: only block-diagram roots, at the
         // intermediate level.
         return context.IsRootElementUnsetOrMatches<BlockDiagram>() ? ModelBatchRuleExecuteLevels.Intermediate : ModelBatchRuleExecuteLevels.None;
      }

      /// <summary>
      /// Handle moving the border nodes to the correct side of the Inplace Element
      /// when it changes size.
      /// </summary>
      /// <param name="context">The rule execute context</param>
      protected override void OnEndExecuteTransactionItems(IRuleExecuteContext context)
      {
         if (context.ShouldRunIntermediateRules)
         {
            // The structure resize runs first so poser and border positions it shifts are then
            // re-pinned by the handlers after it.
            this.HandleInPlaceElementStructureBoundsChanges(context);
            this.HandleUnbundleBundleReadPoserBoundsChanges(context.MergeItems<BoundsChangeMerger<UnbundleBundleReadPoser>>());
            this.HandleUnbundleBundleWritePoserBoundsChanges(context.MergeItems<BoundsChangeMerger<UnbundleBundleWritePoser>>());
            CoreBatchRule.HandleBorderNodeChanges<InPlaceElementStructure>(context);
         }
      }

      /// <summary>
      /// Handle moves for the UnbundleBundleReadPoser
      /// </summary>
      /// <param name="boundsChanges">The bound changes that the rule needs to examine.</param>
      private void HandleUnbundleBundleReadPoserBoundsChanges(BoundsChangeMerger<UnbundleBundleReadPoser> boundsChanges)
      {
         foreach (var change in boundsChanges)
         {
            // Read posers stay on the left edge of the nested diagram; only their vertical
            // position may change.
            if (change.NewBounds.Left != 0)
            {
               change.TargetElement.Left = 0;
            }
         }
      }

      /// <summary>
      /// Handle moves for the UnbundleBundleWritePoser
      /// </summary>
      /// <param name="boundsChanges">The bound changes that the rule needs to examine.</param>
      private void HandleUnbundleBundleWritePoserBoundsChanges(BoundsChangeMerger<UnbundleBundleWritePoser> boundsChanges)
      {
         foreach (var change in boundsChanges)
         {
            // using width instead of change.NewBounds because the Passthrough poser
            // can get added in the same transaction which will mess up the number
            float diagramWidth = ((Diagram)change.TargetElement.Owner).Width;
            // For example a 50-wide write poser in a 200-wide diagram is moved to Left 150.
            if (change.NewBounds.Right != diagramWidth)
            {
               change.TargetElement.Left = diagramWidth - change.TargetElement.Width;
            }
         }
      }

      /// <summary>
      /// Keeps paired read and write posers in sync for property, position and
      /// vertical chunk changes.
      /// </summary>
      /// <param name="item">The transaction item</param>
      /// <param name="context">The context</param>
      protected override void Execute(TransactionItem item, IRuleExecuteContext context)
      {
         // Outside intermediate passes per-item processing is turned off for the rest of the
         // transaction.
         if (!context.ShouldRunIntermediateRules)
         {
            this.ProcessTransactionItems = false;
            return;
         }

         var change = item.AsPropertyChange<PropertyItemTerminal, NationalInstruments.Dfir.PropertyItem>("Property");
         if (change.IsValid)
         {
            // PropertyItems have a symmetric relationship.
            if (change.TargetElement.Owner is UnbundleBundleReadPoser parent)
            {
               // Read and write posers are paired by component position, so the write terminal at
               // the same index takes the new property.
               int index = parent.Components.ToList().IndexOf(change.TargetElement);
               Log.Assert(2902735898u, index != -1, "Couldn't find PropertyItem in UnbundleBundleReadPoser");

               var writePosers = parent.WritePoser.Components;
               // When the two posers have different component counts the copy is skipped rather
               // than pairing the wrong terminals.
               if ((index < writePosers.Count()) && (writePosers.Count() == parent.Components.Count()))
               {
                  var output = writePosers.ElementAt(index) as PropertyItemTerminal;
                  output.Property = change.NewValue;
               }
            }
         }

         // Read poser moves are mirrored to the write poser's Top; the write poser moving alone
         // does not move the read poser.
         var boundsChange = item.AsBoundsChange<IReadPoser>();
         if (boundsChange.IsValid)
         {
            var originalPoser = boundsChange.TargetElement;
            if (originalPoser.WritePoser is BorderNode borderNodePoser)
            {
               borderNodePoser.Top = ((BorderNode)originalPoser).Top;
            }
            else
            {
               ((Node)originalPoser.WritePoser).Top = ((Node)originalPoser).Top;
            }
         }

         // The cast yields null for items that are not ownership changes, which the handler
         // ignores.
         HandleVerticalChunkCountChangeWhenInsertingOrDeletingItem(item as OwnerComponentTransactionItem);
      }

      /// <summary>
      /// When inserting a new vertical chunk into a GrowStructure, the parameter on the matching node will also be updated,
      /// so we need to also apply a re-size user tag to the matching nodes, and insert vertical chunk into the matching nodes.
      /// </summary>
      /// <param name="verticalChunkTransactionItem"></param>
      private static void HandleVerticalChunkCountChangeWhenInsertingOrDeletingItem(OwnerComponentTransactionItem verticalChunkTransactionItem)
      {
         if (verticalChunkTransactionItem != null)
         {
            // For an insert the chunk was added to the new owner; for a removal it left the old
            // owner.
            var itemThatHasVerticalChunkChange = verticalChunkTransactionItem.ChangeType == OwnerComponentChangeType.Insert ? verticalChunkTransactionItem.NewOwner : verticalChunkTransactionItem.OldOwner;
            var currentVerticalGrowNodePoser = itemThatHasVerticalChunkChange as IVerticalGrowNode;
            IVerticalGrowNode matchingVerticalGrowNodePoser = null;
            if (itemThatHasVerticalChunkChange is IReadPoser readPoser)
            {
               matchingVerticalGrowNodePoser = readPoser.WritePoser as IVerticalGrowNode;
            }
            else if (itemThatHasVerticalChunkChange is IWritePoser writePoser)
            {
               matchingVerticalGrowNodePoser = writePoser.ReadPoser as IVerticalGrowNode;
            }

            // Equal counts mean the pair is already in step, which also stops the mirrored change
            // from bouncing back.
            if (currentVerticalGrowNodePoser != null && matchingVerticalGrowNodePoser != null &&
               currentVerticalGrowNodePoser.VerticalChunkCount != matchingVerticalGrowNodePoser.VerticalChunkCount)
            {
               var original = verticalChunkTransactionItem.ParentTransaction.GetTag<NationalInstruments.PanelCommon.SourceModel.UserResizeTransactionTag>().FirstOrDefault(r => r.ResizedItem == currentVerticalGrowNodePoser);
               var alreadyExists = verticalChunkTransactionItem.ParentTransaction.GetTag<NationalInstruments.PanelCommon.SourceModel.UserResizeTransactionTag>().FirstOrDefault(r => r.ResizedItem == matchingVerticalGrowNodePoser);

               // A resize tag is copied to the partner only when the user resized the current
               // poser and the partner has none, so no duplicate tag is added.
               if (original != null && alreadyExists == null)
               {
                  verticalChunkTransactionItem.ParentTransaction.AddTag(new NationalInstruments.PanelCommon.SourceModel.UserResizeTransactionTag((Element)matchingVerticalGrowNodePoser));
               }

               int componentIndex;
               int gridIndex;

               if (verticalChunkTransactionItem.ChangeType == OwnerComponentChangeType.Insert)
               {
                  componentIndex = verticalChunkTransactionItem.NewComponentIndex;
                  // On insert the index is converted by the poser that now holds the component; on
                  // removal by the partner, which still has the chunk being removed.
                  gridIndex = currentVerticalGrowNodePoser.GetVerticalChunkIndexFromTerminalIndex(componentIndex);
               }
               else
               {
                  componentIndex = verticalChunkTransactionItem.OldComponentIndex;
                  gridIndex = matchingVerticalGrowNodePoser.GetVerticalChunkIndexFromTerminalIndex(componentIndex);
               }

               // Inserts a vertical chunk at a given grid index.
               if (verticalChunkTransactionItem.ChangeType == OwnerComponentChangeType.Insert)
               {
                  matchingVerticalGrowNodePoser.InsertVerticalChunk(gridIndex);
               }
               // Deletes a vertical chunk at a gived grid index.
               else if (verticalChunkTransactionItem.ChangeType == OwnerComponentChangeType.Remove)
               {
                  matchingVerticalGrowNodePoser.DeleteVerticalChunk(gridIndex);
               }

               // Align the top edge of the matching poser with the current one.
               if (matchingVerticalGrowNodePoser is BorderNode borderNodePoser)
               {
                  borderNodePoser.Top = ((BorderNode)currentVerticalGrowNodePoser).Top;
               }
               else
               {
                  ((Node)matchingVerticalGrowNodePoser).Top = ((Node)currentVerticalGrowNodePoser).Top;
               }
            }
         }
      }

      /// <summary>
      /// Call handlers for all of the In-Place Element bound changes.
      /// </summary>
      /// <param name="context">The context.</param>
      private void HandleInPlaceElementStructureBoundsChanges(IRuleExecuteContext context)
      {
         // Under automatic layout border nodes and posers are not shifted, but docking, overlap
         // and right alignment below still apply.
         bool hasAutoLayoutTag = context.HasTag(typeof(AutoLayoutTag));

         foreach (var change in context.MergeItems<BoundsChangeMerger<InPlaceElementStructure>>())
         {
            InPlaceElementStructure structure = change.TargetElement;

            //If there is an autolayout tag skip the user logic as it will mess with the users layout.
            if (!hasAutoLayoutTag)
            {
               // If resizing the structure, update the position of the BorderNodes so
               // that they maintain their visual relationship to their sides of the structure.
               SMRect oldBounds = change.OldBounds;
               SMRect newBounds = change.NewBounds;

               if (!change.IsResize)
               {
                  continue;
               }

               // Border nodes and posers are positioned relative to the structure, so moving the
               // left or top edge by dx, dy shifts them by -dx, -dy to keep them on screen.
               float dx = newBounds.Left - oldBounds.Left;
               float dy = newBounds.Top - oldBounds.Top;

               foreach (BorderNode borderNode in structure.BorderNodes)
               {
                  // Nodes on north or south sides only move horizontally; west or east nodes only
                  // move vertically.
                  if (BorderNode.GetBorderNodeDockingAxis(borderNode.Docking) == BorderNodeDockingAxis.Horizontal)
                  {
                     borderNode.Left -= dx;
                  }
                  else
                  {
                     borderNode.Top -= dy;
                  }
               }

               //Move unbundle read poser and unbundle write pose vertically that are inside the In Place Element.
               foreach (UnbundleBundleReadPoser r in structure.NestedDiagram.Nodes.OfType<UnbundleBundleReadPoser>())
               {
                  r.Top -= dy;
               }

               foreach (UnbundleBundleWritePoser w in structure.NestedDiagram.Nodes.OfType<UnbundleBundleWritePoser>())
               {
                  w.Top -= dy;
               }
            }

            //prevent overlapping of border nodes
            structure.PreventBorderNodeOverlap(PreventBorderNodeOverlap);

            // After each change constrain the BorderNodes to remain on the sides of the structure.
            foreach (BorderNode borderNode in structure.BorderNodes)
            {
               borderNode.EnsureDocking();
               IBorderNodeGuide borderNodeGuide = structure.GetGuide(borderNode);
               if (borderNodeGuide != null)
               {
                  // An empty RectDifference asks the guide only to clamp the current bounds, not
                  // to apply a pending move.
                  BorderNodeGeometry constrainedBounds = borderNodeGuide.ConstrainBounds(new BorderNodeGeometry(borderNode.Bounds, borderNode.Docking), default(RectDifference));
                  borderNode.Bounds = constrainedBounds.Bounds;
               }
            }

            //make sure bundle and unbundle posers are aligned correctly
            foreach (UnbundleBundleWritePoser w in structure.NestedDiagram.Nodes.OfType<UnbundleBundleWritePoser>())
            {
               float diagramWidth = structure.NestedDiagram.Width;
               // Write posers are re-pinned to the right edge because a resize changes the nested
               // diagram width.
               if ((w.Left + w.Width) != diagramWidth)
               {
                  w.Left = diagramWidth - w.Width;
               }
            }
         }
      }

      /// <summary>
      /// Prevent overlapping of border nodes on the same group
      /// </summary>
      /// <param name="group">A group containing border nodes that should be overlap prevented</param>
      private static void PreventBorderNodeOverlap(IBorderNodeGrouping group)
      {
         // Overlap prevention for BorderNodes on the west and east sides of the struture.
         // These will be stacked on top of one another with adequate spacing.
         //
         if (group.Docking == BorderNodeDocking.West || group.Docking == BorderNodeDocking.East)
         {
            // West and east groups are spread between the inner edges of the top and bottom
            // borders, for example 5 to 195 on a 200-high structure with 5-high borders.
            var region = (InPlaceElementStructure)group.Structure;
            var borders = region.OuterBorderThickness;
            var top = borders.Top;
            var bottom = region.Height - borders.Bottom;
            group.PreventVerticalOverlap(top, bottom);
         }
         // Overlap prevention for BorderNodes on the north and south sides handled by the default.
         else
         {
            ViewElementOverlapHelper.PreventBorderNodeOverlap(group);
         }
      }
   }
}
