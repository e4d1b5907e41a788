using System.Collections.Generic;

using System.Linq;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.VI.Common;
using NationalInstruments.LabVIEW.VI.Resources;



namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Extension methods for the private panel framework types.
    /// </summary>
    public static class FrontPanelExtensions
    {
        /// <summary>
        /// Generates a flat list of the BindableControls contained within the model's component tree.
        /// </summary>
        /// <param name="model">The model root at which to begin the search.</param>
        /// <param name="includeOwnedItems">Whether owned items should be included in the list.</param>
        /// <param name="sortNames">Whether items should be sorted by displayname.</param>
        public static IEnumerable<UIModel> GetHierarchicalControlList(this UIModel model, bool includeOwnedItems, bool sortNames)
        {
            var controlList = new List<UIModel>();

            // The parent is added before its children, so the list is in depth-first pre-order.
            if (IsUserVisible(model, includeOwnedItems))
            {
                controlList.Add(model);
            }

            var drawCollection = model.Components.OfType<UIModel>();
            if (sortNames)
            {
                // The sort applies only within one level of children, so siblings are sorted while
                // the tree order is kept. ToList evaluates the sort once per level.
                drawCollection = drawCollection.OrderBy(proxy => proxy.ToPanelControl().Name).ToList();
            }

            foreach (var drawingItem in drawCollection)
            {
                // Every call recurses into the whole subtree, so a label excluded at line 583
                // still has its children considered.
                controlList.AddRange(GetHierarchicalControlList(drawingItem, includeOwnedItems, sortNames));
            }

            return controlList;
        }

        /// <summary>
        /// Gets the indented text name for the given control for use in lists.
        /// Eg, View>>Controls List.
        /// </summary>
        /// <param name="control">The control to get the name/id of.</param>
        /// <returns>A string to display.</returns>
        public static string GetIndentedControlName(this UIModel control)
        {
            if (control is FrontPanel)
            {
                // The panel itself always gets this fixed text without any indentation.
                return "FrontPanel";
            }

            string indentedControlName = string.Empty;

            if (control != null)
            {
                var visualModel = control as VisualModel;
                var sb = new System.Text.StringBuilder();
                // One indent is added for each named visual ancestor up to the panel or
                // unplaced-items root, starting with the control itself. For example, a named
                // control inside one named container gets eight spaces.
                while (!(visualModel is FrontPanel || visualModel is FrontPanelUnplacedItems) && visualModel != null)
                {
                    if (!string.IsNullOrWhiteSpace(((UIModel)visualModel.LogicalModel).ToBindable().Name))
                    {
                        sb.Append("    ");
                    }

                    visualModel = visualModel.VisualParent;
                }

                sb.Append(control.ToPanelControl().Name);
                indentedControlName = sb.ToString();
            }

            return indentedControlName;
        }

        /// <summary>
        /// Displays unplaced items in the controls list.
        /// </summary>
        /// <param name="model">The <see cref="UIModel"/> to test.</param>
        /// <returns>A value indicating whether this model should appear in the 
        /// unplaced items list.</returns>
        public static bool ShouldAppearInUnplacedItems(this UIModel model)
        {
            // Only follower models are hidden; every other model is listed.
            return !(model is IFollowerModel);
        }

        /// <summary>
        /// Filters out the unsupported models from the control list.
        /// </summary>
        /// <param name="model">The current model.</param>
        /// <param name="includeOwnedItems">A value indicating whether owned items should be included in the list.</param>
        /// <returns>Whether the model should be added to the flattened hierarchy or not.</returns>
        private static bool IsUserVisible(UIModel model, bool includeOwnedItems)
        {
            // Labels appear only when owned items are requested, and every other model always
            // appears.
            return !(model is LabelModel) || includeOwnedItems;
        }
    }
}
