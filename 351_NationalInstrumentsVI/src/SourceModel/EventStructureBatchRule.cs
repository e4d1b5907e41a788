using NationalInstruments.Core;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
   /// <summary>
   /// Batch rule to assist with event structures in various ways
   /// </summary>
   public sealed class EventStructureBatchRule : BatchRule
   {
      /// <summary>
      /// Initialize the given context
      /// </summary>
      /// <param name="context">The context.</param>
      /// <returns>the levels that this batch rule should execute</returns>
      public override ModelBatchRuleExecuteLevels InitializeForTransaction(IRuleInitializeContext context)
      {
         // Skipped entirely unless the transaction's root is unset or a block diagram, and then it
         // runs at the intermediate level.
         return context.IsRootElementUnsetOrMatches<BlockDiagram>() ? ModelBatchRuleExecuteLevels.Intermediate : ModelBatchRuleExecuteLevels.None;
      }

      /// <summary>
      /// Override to save all bounds changes because they need to be examined
      /// and reverted if they are outside the parent structure
      /// </summary>
      /// <param name="context">The rule execute context</param>
      protected override void OnBeginExecuteTransactionItems(IRuleExecuteContext context)
      {
         if (context.ShouldRunIntermediateRules)
         {
            // Order matters: registration nodes are aligned and de-overlapped before the generic
            // border-node handling, then data and filter nodes are pinned.
            this.HandleEventRegistrationNodeBoundsChanges(context.MergeItems<BoundsChangeMerger<BorderNode>>());
            this.HandleEventDataNodeBoundsChanges(context.MergeItems<BoundsChangeMerger<EventDataNode>>());
            this.HandleEventFilterNodeBoundsChanges(context.MergeItems<BoundsChangeMerger<EventFilterNode>>());
         }

         // All work is done here on merged bounds changes, so per-item Execute calls are switched
         // off for this transaction.
         this.ProcessTransactionItems = false;
      }

      /// <summary>
      /// Handle moves for the EventDataNode
      /// </summary>
      /// <param name="boundsChanges">The bound changes that the rule needs to examine.</param>
      private void HandleEventDataNodeBoundsChanges(BoundsChangeMerger<EventDataNode> boundsChanges)
      {
         foreach (var change in boundsChanges)
         {
            // Data nodes stay pinned to the left edge of their diagram; any horizontal move is
            // undone while vertical moves stand.
            if (change.NewBounds.Left != 0)
            {
               change.TargetElement.Left = 0;
            }
         }
      }

      /// <summary>
      /// Handle moves for the EventFilterNode
      /// </summary>
      /// <param name="changes">The bound changes that the rule needs to examine.</param>
      private void HandleEventFilterNodeBoundsChanges(BoundsChangeMerger<EventFilterNode> changes)
      {
         foreach (var change in changes)
         {
            var eventFilter = change.TargetElement;
            var diagram = eventFilter.OwningDiagram;
            // Filter nodes stay flush with the right edge: a 40-wide node on a 300-wide diagram
            // gets Left 260.
            if (change.NewBounds.Right != diagram.Width)
            {
               eventFilter.Left = diagram.Width - change.NewBounds.Width;
            }
         }
      }

      /// <summary>
      /// Handle moves for EventRegistrationNodes
      /// </summary>
      /// <param name="boundsChanges">The bound changes that the rule needs to examine.</param>
      private void HandleEventRegistrationNodeBoundsChanges(BoundsChangeMerger<BorderNode> boundsChanges)
      {
         // Border node may have been moved out of its parent structure.
         // Save them off so we can revert them if needed.
         foreach (var change in boundsChanges)
         {
            // Aligning the right registration first lets the overlap pass below see its final
            // position.
            this.HandleEventRegistrationNodeBoundsChange(change);
            var borderNode = change.TargetElement;
            // Only border nodes on event structures get overlap prevention here; others go
            // straight to the shared handler.
            if (borderNode.Structure is EventStructure)
            {
               borderNode.Structure.PreventBorderNodeOverlap();
            }
         }

         CoreBatchRule.HandleBorderNodeChanges<EventStructure>(boundsChanges);
      }

      /// <summary>
      /// Ensure that the left and right registration events are at the same level.
      /// </summary>
      /// <param name="change">The EventRegistrationNode change.</param>
      private void HandleEventRegistrationNodeBoundsChange(BoundsChange<BorderNode> change)
      {
         // Only a left dynamic registration drives the pair; a move of the right one alone is not
         // corrected here.
         if (change.TargetElement is not LeftDynamicEventRegistration ler || ler.EventStructure.RightDynamicEventRegistration == null)
         {
            return;
         }

         // Ensure that the left and right registration events are at the same level.
         ler.EventStructure.RightDynamicEventRegistration.Top = ler.Top;
      }
   }
}
