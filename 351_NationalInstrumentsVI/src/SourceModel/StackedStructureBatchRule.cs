using NationalInstruments.Core;
using NationalInstruments.SourceModel;

using NationalInstruments.AutoLayoutFramework.Wiring;
namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Implements behavior and constraints common to StackedStructure objects.
    /// </summary>
    public sealed class StackedStructureBatchRule : BatchRule
    {
        /// <inheritdoc />
        protected override void OnEndExecuteTransactionItems(IRuleExecuteContext context)
        {
            // Bounds and border-node work runs only when intermediate rules are allowed;
            // InitializeForTransaction requests the Intermediate and Final levels, and only for
            // transactions whose root element is unset or a RootDiagram.
            if (context.ShouldRunIntermediateRules)
            {
                HandleStackedStructureBoundsChanges(context);
                // Runs after the bounds pass, so the shared border-node handling sees positions
                // already compensated for the resize.
                CoreBatchRule.HandleBorderNodeChanges<StackedStructure>(context);
            }
        }

        /// <inheritdoc />
        public override ModelBatchRuleExecuteLevels InitializeForTransaction(IRuleInitializeContext context)
        {
            if (RootEditElementTagHelpers.IsRootElementUnsetOrMatches<RootDiagram>(context))
            {
                return ModelBatchRuleExecuteLevels.Intermediate | ModelBatchRuleExecuteLevels.Final;
            }

            return ModelBatchRuleExecuteLevels.None;
        }

        /// <inheritdoc />
        protected override void Execute(TransactionItem item, IRuleExecuteContext context)
        {
            // Configuring a case selector through the addition function
            // presently modifies the case structure through both the selector addition
            // and the change property of the datatype. Preventing removal as a quick
            // workaround for unexpected removals.
            Verifier.Verify(
                item,
                item.AsComponentRemove<CaseSelector, CaseStructure>() == null,
                ExceptionGenerator.InvalidOperation,
                "Can't remove selector from case structure");

            // Selector width is refreshed only on the final pass, after property changes such as
            // DataType have settled.
            if (context.ShouldRunFinalRules)
            {
                UpdateCaseSelectorBoundsIfNecessary(item);
            }
        }

        private void HandleStackedStructureBoundsChanges(IRuleExecuteContext context)
        {
            // With an AutoLayoutTag on the transaction, the resize compensation below is skipped,
            // though overlap prevention and guide constraints still run.
            var containsAutoLayout = context.HasTag(typeof(AutoLayoutTag));

            foreach (var boundsChange in context.MergeItems<BoundsChangeMerger<StackedStructure>>())
            {
                var currentStructure = boundsChange.TargetElement;

                // Adjust the BorderNode when the structure is resized.
                if (!containsAutoLayout)
                {
                    var oldBounds = boundsChange.OldBounds;
                    var newBounds = boundsChange.NewBounds;

                    // A pure move carries border nodes along with the structure, so only a resize
                    // needs compensation.
                    if (!boundsChange.IsResize)
                    {
                        continue;
                    }

                    // Border-node coordinates are relative to the structure, so a left or top edge
                    // that moves by d shifts every child by d. Subtracting d restores the node's
                    // absolute place: dragging the left edge from 100 to 80 gives deltaLeft -20
                    // and adds 20 to Left.
                    var deltaLeft = newBounds.Left - oldBounds.Left;
                    var deltaTop = newBounds.Top - oldBounds.Top;

                    foreach (var borderNode in currentStructure.BorderNodes)
                    {
                        // Each node is corrected on one axis only; its other coordinate is fixed
                        // by the side it is docked to.
                        if (BorderNode.GetBorderNodeDockingAxis(borderNode.Docking) == BorderNodeDockingAxis.Horizontal)
                        {
                            // Horizontal Docking

                            // Only changes horizontal.
                            borderNode.Left -= deltaLeft;
                        }
                        else
                        {
                            // Vertical Docking

                            // Only changes Vertical.
                            borderNode.Top -= deltaTop;
                        }
                    }
                }

                // Overlap is resolved before docking and guide constraints, so a node pushed aside
                // is still snapped back onto a valid edge position.
                ViewElementOverlapHelper.PreventBorderNodeOverlap(currentStructure, PreventBorderNodeOverlap);

                foreach (var borderNode in currentStructure.BorderNodes)
                {
                    borderNode.EnsureDocking();

                    var guide = currentStructure.GetGuide(borderNode);

                    if (guide != null)
                    {
                        // The guide clamps the node to the range its docking edge allows; nodes
                        // with no guide keep their shifted bounds.
                        var constrainedGeometry = guide
                            .ConstrainBounds(new BorderNodeGeometry(borderNode.Bounds, borderNode.Docking), default);
                        borderNode.Bounds = constrainedGeometry.Bounds;
                    }
                }
            }
        }

        /// <summary>
        /// Resizes the case selector to its desired width when a change can alter the width of its
        /// displayed text.
        /// </summary>
        private void UpdateCaseSelectorBoundsIfNecessary(TransactionItem item)
        {
            switch (item.PropertyName)
            {
                case "IgnoreUpperLowerCase":
                    var caseStructure = item.TargetElement as CaseStructure;
                    if (caseStructure != null)
                    {
                        caseStructure.Selector.Width = (float)caseStructure.Selector.DesiredWidth;
                    }
                    break;

                case "DataType":
                    var borderNodeTerminal = item.TargetElement as BorderNodeTerminal;
                    // Only a DataType change on the selector's outer terminal resizes it; other
                    // terminals of the same selector are ignored.
                    if (borderNodeTerminal != null && borderNodeTerminal.BorderNode is CaseSelector selector &&
                        item.TargetElement == selector.OuterTerminal)
                    {
                        selector.Width = (float)selector.DesiredWidth;
                    }

                    break;
            }
        }

        private static void PreventBorderNodeOverlap(IBorderNodeGrouping group)
        {
            // Top-docked nodes are spread horizontally between the inner border edges and must
            // avoid the user selector rectangle; other sides use the default overlap rule.
            if (group.Docking == BorderNodeDocking.Top)
            {
                var innerStructure = (StackedStructure)group.Structure;
                var innerLeft = innerStructure.OuterBorderThickness.Left;
                // The inner span runs from the left border thickness to Width minus the right
                // border thickness.
                var innerRight = innerStructure.Width - innerStructure.OuterBorderThickness.Right;

                ViewElementOverlapHelper.PreventHorizontalOverlap(group, innerLeft, innerRight, new[] { innerStructure.UserSelectorRect });
            }
            else
            {
                ViewElementOverlapHelper.PreventBorderNodeOverlap(group);
            }
        }
    }
}
