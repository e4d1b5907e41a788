/*
 * Adjusts stacked structures as a transaction ends. At the intermediate level, each resized
 * structure has its border nodes shifted, spread apart and snapped to guides; border node bounds
 * changes are then handled. At the final level, a case selector is re-widened when case
 * sensitivity or its primary outer terminal's data type changes. Every item, at either level, is
 * first checked so a case structure's selector is never removed.
 */
using System.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
   /// <summary>
   /// Rule used to handle structure specific bounds changes. This class cannot be inherited.
   /// </summary>
   public sealed class StackedStructureBatchRule : BatchRule
   {
      /// <inheritdoc/>
      protected override void OnEndExecuteTransactionItems(IRuleExecuteContext context)
      {
         if (context.ShouldRunIntermediateRules)
         {
            HandleStackedStructureBoundsChanges(context);
            CoreBatchRule.HandleBorderNodeChanges<StackedStructure>(context.MergeItems<BoundsChangeMerger<BorderNode>>());
         }
      }

      /// <inheritdoc/>
      public override ModelBatchRuleExecuteLevels InitializeForTransaction(IRuleInitializeContext context)
      {
         // Other root elements get None, so the rule does not run for them.
         if (context.IsRootElementUnsetOrMatches<RootDiagram>())
         {
            return ModelBatchRuleExecuteLevels.IntermediateAndFinalLevels;
         }

         return ModelBatchRuleExecuteLevels.None;
      }

      /// <inheritdoc/>
      protected override void Execute(TransactionItem item, IRuleExecuteContext context)
      {
         // This check runs before the level test, so it applies to items at every level.
         Verifier.Verify(item, item.AsComponentRemove<CaseSelector, CaseStructure>() == null,
            ExceptionGenerator.InvalidOperation, "Can't remove selector from case structure");

         if (context.ShouldRunFinalRules)
         {
            UpdateCaseSelectorBoundsIfNecessary(item);
         }
      }

      private void HandleStackedStructureBoundsChanges(IRuleExecuteContext context)
      {
         bool isAutoLayoutTagSet = context.HasTag(typeof(AutoLayoutTag));
         foreach (var boundsChange in context.MergeItems<BoundsChangeMerger<StackedStructure>>())
         {
            StackedStructure structure = boundsChange.TargetElement;
            // With AutoLayoutTag set, the offsets are skipped but overlap and guide handling still
            // run.
            if (!isAutoLayoutTagSet)
            {
               var oldBounds = boundsChange.OldBounds;
               var newBounds = boundsChange.NewBounds;

               // A pure move leaves this structure untouched, including the overlap and guide
               // steps below.
               if (!boundsChange.IsResize)
               {
                  continue;
               }

               // Border nodes are shifted against the edge's movement: if the left edge goes from
               // 100 to 80, dx is -20 and a horizontal-axis node at Left 50 moves to 70.
               var dx = newBounds.Left - oldBounds.Left;
               var dy = newBounds.Top - oldBounds.Top;

               foreach (var border in structure.BorderNodes)
               {
                  if (BorderNode.GetBorderNodeDockingAxis(border.Docking) == BorderNodeDockingAxis.Horizontal)
                  {
                     border.Left -= dx;
                  }
                  else
                  {
                     border.Top -= dy;
                  }
               }
            }
            // Overlaps are resolved before guides are applied, so the guide has the final say on
            // each node's bounds.
            ViewElementOverlapHelper.PreventBorderNodeOverlap(structure, PreventBorderNodeOverlap);
            foreach (var border in structure.BorderNodes)
            {
               border.EnsureDocking();
               var guide = structure.GetGuide(border);
               if (guide != null)
               {
                  var geometry = guide.ConstrainBounds(new BorderNodeGeometry(border.Bounds, border.Docking), default(RectDifference));
                  border.Bounds = geometry.Bounds;
               }
            }
         }
      }

      private void UpdateCaseSelectorBoundsIfNecessary(TransactionItem item)
      {
         switch (item.PropertyName)
         {
            // Changing case sensitivity can change the width the selector needs.
            case CaseStructure.IgnoreUpperLowerCasePropertyName:
               if (item.TargetElement is CaseStructure caseStructure)
               {
                  caseStructure.Selector.Width = caseStructure.Selector.DesiredWidth;
               }
               break;
            case IntrinsicElement.DataTypePropertyName:
               // If element was the selector's terminal, update bounds.
               if (item.TargetElement is BorderNodeTerminal terminal)
               {
                  if (terminal.BorderNode is CaseSelector selector)
                  {
                     // Only the primary outer terminal's data type affects the selector's width;
                     // other terminals are ignored.
                     if (item.TargetElement == selector.PrimaryOuterTerminal)
                     {
                        selector.Width = selector.DesiredWidth;
                     }
                  }
               }
               break;
         }
      }

      private static void PreventBorderNodeOverlap(IBorderNodeGrouping group)
      {
         // Bottom-docked nodes stay between the outer border's left and right thickness and avoid
         // the selector rectangle; other sides use the default overlap handling.
         if (group.Docking == BorderNodeDocking.Bottom)
         {
            var structure = (StackedStructure)group.Structure;
            var minX = structure.OuterBorderThickness.Left;
            var maxX = structure.Width - structure.OuterBorderThickness.Right;
            ViewElementOverlapHelper.PreventHorizontalOverlap(group, minX, maxX, new[] { structure.UserSelectorRect });
         }
         else
         {
            ViewElementOverlapHelper.PreventBorderNodeOverlap(group);
         }
      }
   }
}
