using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Useful extension methods for front panel UI elements
    /// </summary>
    public static class FrontPanelExtensions
    {
        /// <summary>
        /// Gets the hierarchical control list.
        /// </summary>
        /// <param name="model">The model.</param>
        /// <param name="includeOwnedItems">if set to <c>true</c> includes owned items.</param>
        /// <param name="sortNames">if set to <c>true</c> then sort the children alphabetically by name.</param>
        /// <returns>An enumerable of all of the user-visible control models in a hierarchy.</returns>
        public static IEnumerable<UIModel> GetHierarchicalControlList(this UIModel model, bool includeOwnedItems, bool sortNames)
        {
            // Parent first, then its descendants, so the list is in tree order, depth first.
            var items = new List<UIModel>();
            // No need to add unplaced items or the front panel to list.
            if (model.IsUserVisible(includeOwnedItems))
            {
                items.Add(model);
            }

            var components = model.Components.OfType<VisualModel>();
            if (sortNames)
            {
                // When sorted, ordering is by panel control name and is applied at every level,
                // independently for each parent's children.
                components = components.OrderBy(proxy => proxy.ToPanelControl().Name).ToList();
            }

            foreach (VisualModel comp in components)
            {
                items.AddRange(comp.GetHierarchicalControlList(includeOwnedItems, sortNames));
            }

            return items;
        }

        /// <summary>
        /// Gets the name of the indented control.
        /// </summary>
        /// <param name="control">The control.</param>
        /// <returns>The indented control name.</returns>
        public static string GetIndentedControlName(this UIModel control)
        {
            if (control is FrontPanel)
            {
                return "FrontPanel";
            }

            string name = string.Empty;
            if (control is not null)
            {
                var visParent = control as VisualModel;
                StringBuilder builder = new StringBuilder();
                // One four-space indent is added for each named visual ancestor below the panel or
                // unplaced-items root. Unnamed containers add none, and the control counts itself
                // when it is named. For example, a named control inside one named container gets
                // eight spaces.
                while (visParent is not FrontPanel && visParent is not FrontPanelUnplacedItems && visParent is not null)
                {
                    if (!string.IsNullOrWhiteSpace(((UIModel)visParent.LogicalModel).ToBindable().Name))
                    {
                        builder.Append("    ");
                    }
                    visParent = visParent.VisualParent;
                }
                builder.Append(control.ToPanelControl().Name);
                name = builder.ToString();
            }
            return name;
        }

        /// <summary>
        /// Determines if the visual model is contained in an unplaced items container.
        /// </summary>
        /// <param name="visualModel">The visual model.</param>
        /// <returns>
        /// <c>true</c> if it is the unplaced items container; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsInUnplacedItems(this VisualModel visualModel)
        {
            // Climbing stops at the logical boundary, so an unplaced-items root above that
            // boundary is not seen.
            var rootParent = visualModel.GetFirstAncestorOfType<IRootPanelUnplacedItems>(StopAtAncestor.Logical);
            return rootParent is not null;
        }

        /// <summary>
        /// Determines if the visual model is a user-visible control.
        /// </summary>
        /// <param name="model">The view model.</param>
        /// <param name="includeOwnedItems">Flag to determine behavior for labels. If <c>true</c> includes owned items.</param>
        /// <returns><c>true</c> if the model is not a label or owned items are included; otherwise, <c>false</c>.</returns>
        private static bool IsUserVisible(this UIModel model, bool includeOwnedItems)
        {
            return !(model is LabelModel) || includeOwnedItems;
        }
    }
}
