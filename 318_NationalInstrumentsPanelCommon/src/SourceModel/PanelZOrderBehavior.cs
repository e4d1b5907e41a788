/*
 * Adjusts panel Z-order so that a control which owns grouped controls moves together with them.
 * Group relationships come from the first IGroupedControlInfoService found on each element's
 * logical UIModel. GetOwnerOfGroupControls reads a control's owner, GetGroupedControls reads the
 * controls an owner holds, and IsOwnerOfGroupedControls is true when that list is not empty. Each
 * override first swaps a grouped control for its owner. It then either defers to the base
 * ZOrderBehavior or treats the owner and its controls as one block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// A Z-order behavior for Panels that takes groups into account on Forward/Backword/Top/Bottom.
    /// </summary>
    public class PanelZOrderBehavior : ZOrderBehavior
    {
        /// <inheritdoc/>
        protected override bool ContributesToPosition(IViewElement viewElement)
        {
            // the ZOrderBehavior treats all ungrouped controls in the same manner, so no special
            // treatment is needed, just use the base implementation
            return base.ContributesToPosition(GetOwnerOfGroupControls(viewElement) ?? viewElement);
        }

        /// <inheritdoc/>
        protected override void MoveToNewPosition(IViewElementParent parent, IViewElement child, int newPosition)
        {
            // before moving the control, see if it's grouping any other controls
            // If so, holding off one the move, move the grouping control and any controls it's grouping.
            // Since we're not checking whether the constituent controls are listed before
            // or after the grouping control, move after the ownership check
            var ownerOfGroupControls = IsOwnerOfGroupedControls(child) ? child : GetOwnerOfGroupControls(child);

            // Reached when the child owns no grouped controls and has no owner, so the base
            // behavior moves the child alone.
            if (ownerOfGroupControls == null)
            {
                base.MoveToNewPosition(parent, child, newPosition);
                return;
            }

            var groupedControls = GetGroupedControls(ownerOfGroupControls);
            if (groupedControls.Any())
            {
                // The owner is removed before it is reinserted, so the child count drops by one
                // and the target index must be clamped to it. For example, moving to position 5
                // among 5 children leaves 4 after removal, and the owner is inserted at index 4,
                // the end.
                parent.RemoveChild(ownerOfGroupControls);
                newPosition = Math.Min(parent.Children.Count(), newPosition);
                parent.InsertChild(newPosition, ownerOfGroupControls);

                // Every grouped control is reinserted at the same index, so each one lands just
                // before the owner and before the controls inserted earlier in this loop.
                foreach (var groupedControl in groupedControls)
                {
                    parent.RemoveChild(groupedControl);
                    newPosition = Math.Min(parent.Children.Count(), newPosition);
                    parent.InsertChild(newPosition, groupedControl);
                }
            }
        }

        /// <inheritdoc/>
        protected override int CalculateIndexAsWhole(IList<IViewElement> visibleItems, IViewElement viewElement, bool bringForward)
        {
            // A grouped control is measured through its owner, so the whole group shares one
            // reference point.
            var targetViewElement = GetOwnerOfGroupControls(viewElement) ?? viewElement;
            
            if (IsOwnerOfGroupedControls(targetViewElement))
            {
                var groupedControls = GetGroupedControls(targetViewElement);
                // Bringing forward uses the highest index among the owner and its controls, and
                // sending backward uses the lowest. For example, an owner at 4 with controls at 2
                // and 6 gives 6 forward and 2 backward.
                if (bringForward)
                {
                    var currentIndex = visibleItems.IndexOf(targetViewElement);
                    return
                        groupedControls.Select(groupedViewElement => visibleItems.IndexOf(groupedViewElement))
                            .Concat(new[] {currentIndex}).Max();
                }
                else
                {
                    var currentIndex = visibleItems.IndexOf(targetViewElement);
                    return
                        groupedControls.Select(groupedViewElement => visibleItems.IndexOf(groupedViewElement))
                            .Concat(new[] { currentIndex }).Min();
                }
            }
            else
            {
                // An element with no group uses its own index.
                return visibleItems.IndexOf(targetViewElement);
            }
        }

        private static IViewElement GetOwnerOfGroupControls(IViewElement viewElement)
        {
            var panelModel = viewElement.LogicalModel as UIModel;
            // This is null when the logical model is not a UIModel or offers no grouping service.
            // Only the first service found is consulted.
            var groupInfoService = panelModel?.QueryService<IGroupedControlInfoService>().FirstOrDefault();
            if (groupInfoService != null)
            {
                var info = groupInfoService.GetGroupedControlInfo(panelModel);
                // The owner is null when the service has no grouping info for this model.
                return info?.GroupedControlOwner;
            }
            return null;
        }

        private static IEnumerable<IViewElement> GetGroupedControls(IViewElement viewElement)
        {
            var panelModel = viewElement.LogicalModel as UIModel;
            var groupInfoService = panelModel?.QueryService<IGroupedControlInfoService>().FirstOrDefault();
            if (groupInfoService != null)
            {
                var hasGroupedControlsInfo = groupInfoService.GetHasGroupedControlsInfo(panelModel);
                if (hasGroupedControlsInfo != null)
                {
                    return hasGroupedControlsInfo.Controls;
                }
            }
            // An empty sequence is returned rather than null, so callers can call Any on the
            // result directly.
            return Enumerable.Empty<IViewElement>();
        }

        private static bool IsOwnerOfGroupedControls(IViewElement viewElement)
        {
            return GetGroupedControls(viewElement).Any();
        }
    }
}
