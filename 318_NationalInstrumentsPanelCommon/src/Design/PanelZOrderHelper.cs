using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.Design
{
    /// <summary>
    /// Supports changing z-order of controls on the panel.
    /// </summary>
    public class PanelZOrderHelper : ZOrderHelper
    {
        /// <summary>
        /// Returns a value indicating whether <paramref name="viewElement"/> contributes to an Z Order position.
        /// </summary>
        /// <param name="viewElement">The ViewElement.</param>
        protected override bool ContributesToPosition(IViewElement viewElement)
        {
            // Grouped components do not themselves contribute to the z-order list. Only the owner has a position.
            var ownerModel = GetOwnerOfGroupControls(viewElement as UIModel);
            return base.ContributesToPosition(ownerModel != null ? ownerModel as IViewElement : viewElement);
        }

        /// <summary>
        /// Executes the actual z-order reordering operation.
        /// This method is overridden to manage Grouped Controls, which need to maintain z-order.
        /// </summary>
        /// <param name="modelParent">The new parent for <paramref name="model"/>.</param>
        /// <param name="model">The model whose z-order position is being changed.</param>
        /// <param name="newPosition">The new position of <paramref name="model"/>.</param>
        protected override void MoveToNewPosition(IViewElementParent modelParent, Element model, int newPosition)
        {
            // A model that is not a UIModel never belongs to a group, so it always takes the base
            // behavior below.
            UIModel uiModel = model as UIModel;
            if (uiModel != null)
            {
                // Use owner's behavior for all grouped component selection manipulations.
                var modelToMove = IsOwnerOfGroupedControls(uiModel) ? uiModel : GetOwnerOfGroupControls(uiModel);
                // Null here means the model neither owns grouped controls nor belongs to an owner,
                // so it moves on its own.
                if (modelToMove == null)
                {
                    // Do default behavior.
                    base.MoveToNewPosition(modelParent, model, newPosition);
                    return;
                }

                // Moving a member of a group moves its owner instead, so the whole group shifts as
                // one unit.
                var groupedControls = GetGroupedControls(modelToMove);
                if (groupedControls.Any())
                {
                    // Move all children together.
                    modelParent.RemoveChild(modelToMove as IViewElement);
                    // Removing the element first shrinks the child count by one, so a position
                    // that was valid before can now be one past the end; clamping keeps
                    // InsertChild in range.
                    newPosition = Math.Min(modelParent.Children.Count(), newPosition); // edge case
                    modelParent.InsertChild(newPosition, modelToMove as IViewElement);
                    // Each grouped control is inserted at the same index after the owner, which
                    // pushes the owner and earlier controls up, so the controls end up below the
                    // owner in reverse enumeration order.
                    foreach (var groupedControl in groupedControls)
                    {
                        modelParent.RemoveChild(groupedControl);
                        // The same clamp applies for each control, because every removal can
                        // shrink the list again.
                        newPosition = Math.Min(modelParent.Children.Count(), newPosition); // edge case
                        modelParent.InsertChild(newPosition, groupedControl);
                    }
                }
            }
            else
            {
                // Do default behavior.
                base.MoveToNewPosition(modelParent, model, newPosition);
            }
        }

        /// <summary>
        /// Calculates the resulting index of the panel control after the reorder operation.
        /// This method is overridden to manage Grouped Controls, which need to maintain z-order.
        /// </summary>
        /// <param name="visibleItems">List of visible items in Z-Order</param>
        /// <param name="model">The model whose position is being changed.</param>
        /// <param name="bringForward">true if bring to front or move forward; false if send to back or move backward.</param>
        /// <returns>The destination index of the panel relative to other visible items.</returns>
        protected override int CalculateIndexAsWhole(IList<Element> visibleItems, Element model, bool bringForward)
        {
            // A grouped member is measured through its owner, so the result covers the whole group
            // and not just the member.
            var uiModel = GetOwnerOfGroupControls(model as UIModel) ?? (model as UIModel);
            if (IsOwnerOfGroupedControls(uiModel))
            {
                // Determine the model that is at the appropriate z-position ("whole" of visibleItems and children).
                var groupedControls = GetGroupedControls(uiModel);
                if (bringForward)
                {
                    // The highest index of the owner and its grouped controls.
                    int index = visibleItems.IndexOf(uiModel);
                    // For example, with the owner at 4 and its controls at 2 and 6, bringing
                    // forward returns 6. A control missing from visibleItems contributes -1, which
                    // Max ignores unless everything is missing.
                    return groupedControls.Select(viewElement => visibleItems.IndexOf(viewElement as Element)).Concat(new[] { index }).Max();
                }
                else
                {
                    // The lowest index of the owner and its grouped controls.
                    int index = visibleItems.IndexOf(uiModel);
                    // With the same indices, sending backward returns 2. A missing control's
                    // -1 is skipped unless everything is missing.
                    return groupedControls.Select(viewElement => visibleItems.IndexOf(viewElement as Element)).Concat(new[] { index }).Where(i => i >= 0).DefaultIfEmpty(-1).Min();
                }
            }
            else
            {
                return visibleItems.IndexOf(uiModel ?? model);
            }
        }

        /// <summary>
        /// Gets the model that is the owner of <paramref name="model"/>.
        /// </summary>
        /// <param name="model">The model for which to find the grouped control owner.</param>
        /// <returns>The grouped control owner if it exists; otherwise, null.</returns>
        private static UIModel GetOwnerOfGroupControls(UIModel model)
        {
            if (model == null) return null;

            // Only the first IGroupedControlInfoService is consulted; with no service, the result
            // is null.
            var groupedControl = ((Element) model).QueryService<IGroupedControlInfoService>().FirstOrDefault();
            var groupInfo = groupedControl?.GetGroupedControlInfo(model);

            // A null result means either no group info exists or the owner is not a UIModel.
            return groupInfo?.GroupedControlOwner as UIModel;
        }

        /// <summary>
        /// Gets the grouped controls of <paramref name="model"/> if they exist.
        /// </summary>
        /// <param name="model">The model for which to retrieve the grouped controls.</param>
        /// <returns>The grouped controls if they exist; otherwise, an empty enumerable.</returns>
        private static IEnumerable<IViewElement> GetGroupedControls(UIModel model)
        {
            if (model == null) return Enumerable.Empty<IViewElement>();

            var groupedControl = ((Element) model).QueryService<IGroupedControlInfoService>().FirstOrDefault();
            var hasGroupedControls = groupedControl?.GetHasGroupedControlsInfo(model);

            // A missing service or missing info both yield an empty sequence, so callers can
            // always call Any without a null check.
            return hasGroupedControls != null ? hasGroupedControls.Controls : Enumerable.Empty<IViewElement>();
        }

        /// <summary>
        /// Returns true if <paramref name="model"/> has any grouped controls; false otherwise.
        /// </summary>
        /// <param name="model">The model to be examined for grouped controls.</param>
        /// <returns>True if <paramref name="model"/> has any grouped controls; false otherwise.</returns>
        private static bool IsOwnerOfGroupedControls(UIModel model) => GetGroupedControls(model).Any();
    }
}
