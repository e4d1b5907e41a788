/*
 * Routes designer Z-order commands for a panel selection to the layout behaviors that own the
 * selected elements. The orderable elements are grouped by the layout behavior of their logical
 * models, and each group is handed to the first IZOrderBehavior that its layout behavior exposes
 * as a service. CanChangeZOrder and the four move commands share this grouping, so a check and the
 * move that follows see the same groups.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.Design
{
    /// <summary>
    /// Custom Z-Order behavior.
    /// </summary>
    public class PanelDesignerZOrderBehavior : DesignerZOrderBehavior
    {
        /// <summary>
        /// Determines whether the selection can change Z-order.
        /// </summary>
        /// <param name="selection">The selection to query for Z-Order change ability.</param>
        /// <param name="zOrderType">The Z-Order change candidate.</param>
        /// <returns>True, if the Z-order change is possible, false otherwise.</returns>
        public override bool CanChangeZOrder(IEnumerable<IViewModel> selection, ZOrderType zOrderType)
        {
            // Starting at false means an empty selection, which yields no groups, reports that no
            // Z-order change is possible.
            bool returnValue = false;
            var groupedByLayoutBehaviors = GroupByLayoutBehavior(selection);

            foreach (var layoutBehaviorViewElements in groupedByLayoutBehaviors)
            {
                var layoutBehavior = layoutBehaviorViewElements.Key;
                var viewElements = layoutBehaviorViewElements;
                var zOrderBehavior = layoutBehavior.QueryService<IZOrderBehavior>().FirstOrDefault();
                // When the layout behavior offers no IZOrderBehavior, the null-conditional call
                // yields null rather than true, so a missing service fails the whole check just as
                // a refusal would.
                if (zOrderBehavior?.CanChangeZOrder(viewElements) == true)
                {
                    returnValue = true;
                }
                else
                {
                    // One of the capability checks in the layout behaviors failed, can't 
                    // do anything.
                    return false;
                }
            }

            return returnValue;
        }

        /// <summary>
        /// CreateZOrderBehavior which returns our custom SourceModel.IZOrderBehavior.
        /// </summary>
        /// <returns>PanelZOrderBehavior</returns>
        protected override IZOrderBehavior CreateZOrderBehavior()
        {
            return new PanelZOrderBehavior();
        }

        #region ZOrderBehavior

        /// <inheritdoc/>
        protected override void BringForward(IEnumerable<IViewModel> selection)
        {
            // The four move overrides differ only in the lambda they pass, which picks the
            // IZOrderBehavior call made once for each group.
            ChangeZOrderWithLayoutBehaviors(selection, (zOrderBehavior, viewElements) =>
            {
                zOrderBehavior.BringForward(viewElements);
            });
        }

        /// <inheritdoc/>
        protected override void MoveToBack(IEnumerable<IViewModel> selection)
        {
            ChangeZOrderWithLayoutBehaviors(selection, (zOrderBehavior, viewElements) =>
            {
                zOrderBehavior.MoveToBack(viewElements);
            });
        }

        /// <inheritdoc/>
        protected override void MoveToFront(IEnumerable<IViewModel> selection)
        {
            ChangeZOrderWithLayoutBehaviors(selection, (zOrderBehavior, viewElements) =>
            {
                zOrderBehavior.MoveToFront(viewElements);
            });
        }

        /// <inheritdoc/>
        protected override void SendBackwards(IEnumerable<IViewModel> selection)
        {
            ChangeZOrderWithLayoutBehaviors(selection, (zOrderBehavior, viewElements) =>
            {
                zOrderBehavior.SendBackwards(viewElements);
            });
        }

        /// <summary>
        /// Unlike CanChangeZOrder, a group whose layout behavior offers no IZOrderBehavior is
        /// skipped, and the remaining groups are still reordered.
        /// </summary>
        private void ChangeZOrderWithLayoutBehaviors(
            IEnumerable<IViewModel> selection,
            Action<IZOrderBehavior, IEnumerable<IViewElement>> action)
        {
            var groupedByLayoutBehaviors = GroupByLayoutBehavior(selection);

            foreach (var layoutBehaviorViewElements in groupedByLayoutBehaviors)
            {
                var layoutBehavior = layoutBehaviorViewElements.Key;
                var viewElements = layoutBehaviorViewElements;

                // Only the first service result is used, and any other IZOrderBehavior the layout
                // behavior returns is ignored.
                var zOrderBehavior = layoutBehavior.QueryService<IZOrderBehavior>().FirstOrDefault();
                if (zOrderBehavior != null)
                {
                    action(zOrderBehavior, viewElements);
                }
            }
        }

        private IEnumerable<IGrouping<ILayoutBehavior, IViewElement>> GroupByLayoutBehavior(IEnumerable<IViewModel> selection)
        {
            // Elements are keyed by their logical model's layout behavior and compared with
            // LayoutBehaviorEqualityComparer rather than default equality. For example, three
            // elements, two under layout A and one under B, give two groups, so A's behavior
            // receives a single call carrying two elements.
            return GetOrderableViewElements(selection).GroupBy(
                viewElement => viewElement.LogicalModel.GetLayoutBehavior(),
                new LayoutBehaviorEqualityComparer());
        }
        #endregion ZOrderBehavior
    }
}
