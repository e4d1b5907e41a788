/*
 * Decides on and carries out distribution for a designer selection whose elements may belong to
 * different layout behaviors. The distributable view models from the base class are turned into
 * view elements and grouped by their logical model's layout behavior. Each group is then checked
 * or distributed by the IDistributionBehavior that its layout behavior provides. Every distribute
 * direction goes through one shared loop and differs only in which IDistributionBehavior method it
 * passes in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.Design
{
    /// <summary>
    /// Handles distribution behavior for panel designer selections.
    /// </summary>
    public class PanelDesignerDistributionBehavior : DesignerDistributionBehavior
    {
        /// <summary>
        /// Returns whether or not the selection can be distributed.
        /// </summary>
        /// <param name="selection">IViewModels.</param>
        /// <param name="distributionType">The type of distribution.</param>
        public override bool CanDistribute(IEnumerable<IViewModel> selection, DistributeType distributionType)
        {
            bool canDistribute = false;
            // The groups are rebuilt from the selection on each call; nothing is cached between
            // the check and the later distribute calls.
            var groups = GroupByLayoutBehavior(selection);
            foreach (var group in groups)
            {
                var layoutBehavior = group.Key;
                var viewElements = group;
                // A layout behavior with no IDistributionBehavior makes the null-conditional call
                // yield null, and ?? maps that to false, so such a group counts as unable to
                // distribute.
                if (layoutBehavior.QueryService<IDistributionBehavior>().FirstOrDefault()?.CanDistribute(viewElements) ?? false)
                {
                    canDistribute = true;
                }
                else
                {
                    // The check stops at the first refusing group. For example, groups A
                    // (accepts), B (refuses) and C (never asked) give false.
                    return false;
                }
            }

            // The result is true only when at least one group exists and every group accepted. An
            // empty selection, or one with nothing distributable, gives false.
            return canDistribute;
        }

        /// <inheritdoc/>
        protected override void DistributeBottomEdges(IEnumerable<IViewModel> selection)
        {
            // All ten distribute overrides follow this form, a lambda that forwards one group's
            // elements to the matching IDistributionBehavior method.
            DistributeWithLayoutBehaviors(selection, (distributionBehavior, viewElements) => distributionBehavior.DistributeBottomEdges(viewElements));
        }

        /// <inheritdoc/>
        protected override void DistributeHorizontalCenters(IEnumerable<IViewModel> selection)
        {
            DistributeWithLayoutBehaviors(selection, (distributionBehavior, viewElements) => distributionBehavior.DistributeHorizontalCenters(viewElements));
        }

        /// <inheritdoc/>
        protected override void DistributeHorizontalCompress(IEnumerable<IViewModel> selection)
        {
            DistributeWithLayoutBehaviors(selection, (distributionBehavior, viewElements) => distributionBehavior.DistributeHorizontalCompress(viewElements));
        }

        /// <inheritdoc/>
        protected override void DistributeHorizontalGap(IEnumerable<IViewModel> selection)
        {
            DistributeWithLayoutBehaviors(selection, (distributionBehavior, viewElements) => distributionBehavior.DistributeHorizontalGap(viewElements));
        }

        /// <inheritdoc/>
        protected override void DistributeLeftEdges(IEnumerable<IViewModel> selection)
        {
            DistributeWithLayoutBehaviors(selection, (distributionBehavior, viewElements) => distributionBehavior.DistributeLeftEdges(viewElements));
        }

        /// <inheritdoc/>
        protected override void DistributeRightEdges(IEnumerable<IViewModel> selection)
        {
            DistributeWithLayoutBehaviors(selection, (distributionBehavior, viewElements) => distributionBehavior.DistributeRightEdges(viewElements));
        }

        /// <inheritdoc/>
        protected override void DistributeTopEdges(IEnumerable<IViewModel> selection)
        {
            DistributeWithLayoutBehaviors(selection, (distributionBehavior, viewElements) => distributionBehavior.DistributeTopEdges(viewElements));
        }

        /// <inheritdoc/>
        protected override void DistributeVerticalCenters(IEnumerable<IViewModel> selection)
        {
            DistributeWithLayoutBehaviors(selection, (distributionBehavior, viewElements) => distributionBehavior.DistributeVerticalCenters(viewElements));
        }

        /// <inheritdoc/>
        protected override void DistributeVerticalCompress(IEnumerable<IViewModel> selection)
        {
            DistributeWithLayoutBehaviors(selection, (distributionBehavior, viewElements) => distributionBehavior.DistributeVerticalCompress(viewElements));
        }

        /// <inheritdoc/>
        protected override void DistributeVerticalGap(IEnumerable<IViewModel> selection)
        {
            DistributeWithLayoutBehaviors(selection, (distributionBehavior, viewElements) => distributionBehavior.DistributeVerticalGap(viewElements));
        }

        private void DistributeWithLayoutBehaviors(IEnumerable<IViewModel> selection, Action<IDistributionBehavior, IEnumerable<IViewElement>> action)
        {
            var groups = GroupByLayoutBehavior(selection);
            foreach (var group in groups)
            {
                var layoutBehavior = group.Key;
                var viewElements = group;
                // Only the first IDistributionBehavior from the layout behavior's services is
                // used, even if more than one is offered.
                IDistributionBehavior distributionBehavior = layoutBehavior.QueryService<IDistributionBehavior>().FirstOrDefault();

                // A group lacking a distribution behavior is left untouched while the remaining
                // groups are still distributed. CanDistribute reports false for such a selection
                // beforehand.
                if (distributionBehavior != null)
                {
                    action(distributionBehavior, viewElements);
                }
            }
        }

        /// <summary>
        /// Elements are grouped by the layout behavior of their logical model, and
        /// LayoutBehaviorEqualityComparer decides which behaviors share a group. Each group is
        /// therefore distributed separately, only against the other members of its own group.
        /// </summary>
        private IEnumerable<IGrouping<ILayoutBehavior, IViewElement>> GroupByLayoutBehavior(IEnumerable<IViewModel> selection)
        {
            return GetDistributableViewElementViewModels(selection)
                .Select(vm => vm.ViewElement)
                .GroupBy(
                    viewElement => viewElement.LogicalModel.GetLayoutBehavior(),
                    new LayoutBehaviorEqualityComparer());
        }
    }
}
