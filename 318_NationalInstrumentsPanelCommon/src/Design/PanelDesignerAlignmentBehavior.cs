/*
 * Decides on and carries out alignment for a mixed designer selection. The selection is split into
 * groups that share a layout behavior, and each group goes to the IAlignmentBehavior that its
 * layout behavior offers. One private helper builds the groups from the base class's alignable
 * view models, and both the feasibility check and every align direction use it. Each align
 * override only picks which IAlignmentBehavior method the shared loop calls for each group.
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
    /// Handles alignment behavior for panel designer selections.
    /// </summary>
    public class PanelDesignerAlignmentBehavior : DesignerAlignmentBehavior
    {
        /// <summary>
        /// Returns whether or not the selection can be aligned.
        /// </summary>
        /// <param name="selection">IViewmodels.</param>
        /// <param name="alignmentType">The type of alignment.</param>
        /// <returns>Bool</returns>
        public override bool CanAlign(IEnumerable<IViewModel> selection, AlignmentType alignmentType)
        {
            bool canAlign = false;
            // The grouping is redone on every call, so the answer reflects the selection and the
            // layout behaviors as they are at that moment.
            var groups = GroupByLayoutBehavior(selection);
            foreach (var group in groups)
            {
                var layoutBehavior = group.Key;
                var viewElements = group;
                // A group whose layout behavior offers no alignment behavior counts as unable to
                // align, because the null-conditional call yields null and ?? turns that into
                // false.
                if (layoutBehavior.QueryService<IAlignmentBehavior>().FirstOrDefault()?.CanAlign(viewElements) ?? false)
                {
                    canAlign = true;
                }
                else
                {
                    // One refusing group vetoes the whole selection; for example, one group that
                    // accepts plus one group that refuses returns false.
                    return false;
                }
            }

            // The result stays false when there are no groups, so an empty or wholly unalignable
            // selection reports that it cannot be aligned.
            return canAlign;
        }

        /// <inheritdoc/>
        protected override void AlignBottomEdges(IEnumerable<IViewModel> selection)
        {
            AlignWithLayoutBehaviors(selection, (alignmentBehavior, viewElements) => alignmentBehavior.AlignBottomEdges(viewElements));
        }

        /// <inheritdoc/>
        protected override void AlignHorizontalCenters(IEnumerable<IViewModel> selection)
        {
            AlignWithLayoutBehaviors(selection, (alignmentBehavior, viewElements) => alignmentBehavior.AlignHorizontalCenters(viewElements));
        }

        /// <inheritdoc/>
        protected override void AlignLeftEdges(IEnumerable<IViewModel> selection)
        {
            AlignWithLayoutBehaviors(selection, (alignmentBehavior, viewElements) => alignmentBehavior.AlignLeftEdges(viewElements));
        }

        /// <inheritdoc/>
        protected override void AlignRightEdges(IEnumerable<IViewModel> selection)
        {
            AlignWithLayoutBehaviors(selection, (alignmentBehavior, viewElements) => alignmentBehavior.AlignRightEdges(viewElements));
        }

        /// <inheritdoc/>
        protected override void AlignTopEdges(IEnumerable<IViewModel> selection)
        {
            AlignWithLayoutBehaviors(selection, (alignmentBehavior, viewElements) => alignmentBehavior.AlignTopEdges(viewElements));
        }

        /// <inheritdoc/>
        protected override void AlignVerticalCenters(IEnumerable<IViewModel> selection)
        {
            AlignWithLayoutBehaviors(selection, (alignmentBehavior, viewElements) => alignmentBehavior.AlignVerticalCenters(viewElements));
        }

        private void AlignWithLayoutBehaviors(IEnumerable<IViewModel> selection, Action<IAlignmentBehavior, IEnumerable<IViewElement>> action)
        {
            var groups = GroupByLayoutBehavior(selection);
            foreach (var group in groups)
            {
                var layoutBehavior = group.Key;
                var viewElements = group;
                IAlignmentBehavior alignmentBehavior = layoutBehavior.QueryService<IAlignmentBehavior>().FirstOrDefault();

                // Groups without an alignment behavior are skipped, so the other groups are still
                // aligned. CanAlign is what reports false for such a selection.
                if (alignmentBehavior != null)
                {
                    action(alignmentBehavior, viewElements);
                }
            }
        }

        /// <summary>
        /// Keeps only the view models the base class treats as alignable and takes their view
        /// elements. It groups those elements by the layout behavior of each element's logical
        /// model, and LayoutBehaviorEqualityComparer decides which behaviors count as the same key.
        /// </summary>
        private IEnumerable<IGrouping<ILayoutBehavior, IViewElement>> GroupByLayoutBehavior(IEnumerable<IViewModel> selection)
        {
            return GetAlignableViewElementViewModels(selection)
                .Select(vm => vm.ViewElement)
                .GroupBy(
                    viewElement => viewElement.LogicalModel.GetLayoutBehavior(),
                    new LayoutBehaviorEqualityComparer());
        }
    }
}
