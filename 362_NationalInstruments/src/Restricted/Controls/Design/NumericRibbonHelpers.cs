using System.Windows;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.PanelCommon;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Controls.Design
{
    /// <summary>
    /// This class provides some helpers for ribbons that manipulate arrays.
    /// </summary>
    public static class NumericRibbonHelpers
    {
        private static bool IsInsideArray(FrameworkElement element, out ArrayViewerModel owner)
        {
            return IsInsideArray(DesignerNodeHelpers.GetModelForVisual(element) as UIModel, out owner);
        }

        internal static bool IsInsideArray(UIModel model, out ArrayViewerModel owner)
        {
            // The array viewer is the owner's owner, two levels up; a model whose owner is not a
            // UIModel is treated as not in an array.
            owner = model.Owner as UIModel == null ? null : ((UIModel)model.Owner).Owner as ArrayViewerModel;
            return owner != null;
        }

        private const string ChangeNumericControlTypeTag = "change numeric control type";

        /// <summary>
        /// Set the given checkbox/radiobutton appropriately to be consistent with the selection.
        /// Handles null (meaning some do and some don't)
        /// </summary>
        /// <param name="selectedElements">The list of selected controls</param>
        /// <param name="function">The function that retrieves the value corresponding to the given element</param>
        /// <param name="checkBox">The button to set</param>
        public static void InitializeToggleButtonForSelection(
            System.Collections.Generic.IList<FrameworkElement> selectedElements,
            GetBooleanFromFrameworkElement function,
            System.Windows.Controls.Primitives.ToggleButton checkBox)
        {   
            // initialize the checkbox based on the elements
            var oldVal = function(selectedElements[0]);
            // Any mismatch sets the box to the indeterminate state; a list with no elements fails
            // on the first read before this loop.
            foreach (var element in selectedElements)
            {
                var newVal = function(element);
                if (oldVal != newVal)
                {
                    checkBox.IsChecked = null;
                    return;
                }
                oldVal = newVal;
            }
            // Every element agreed, so the box shows their shared value.
            checkBox.IsChecked = oldVal;
        }
    }
}
