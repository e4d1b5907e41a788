using NationalInstruments.Comparison.ViewModel;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.Restricted.Comparison.CompareEngine.UI.View.EditorDecorator;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows.Controls;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.Design
{
    /// <summary>
    /// Decorator to prevent the user interaction for the control of both sides in Compare
    /// </summary>
    [Export(typeof(ICompareViewDecorator))]
    public class ControlInteractionDecorator : ICompareViewDecorator
    {

        #region Not Supported Methods
        /// <summary>
        ///  Whether the side need to add dotted border 
        /// </summary>
        /// <param name="element">element to be examine</param>
        /// <returns>whether add the dotted border</returns>
        public bool HasDottedBorder(Element element)
        {
            // This decorator never asks for a dotted border; it only changes how controls in each
            // side respond to input.
            return false;
        }

        /// <summary>
        /// Update the bound of both ViewModel and Model
        /// </summary>
        /// <param name="elementViewModel">ViewModel to be updated</param>
        /// <param name="oneSideObjectViewModel">The source ViewModel</param>
        /// <param name="editControl">The edit control of the side</param>
        /// <param name="modelToViewModelMapping">The mapping from model elements to their view models</param>
        /// <param name="rootElementOffset">The root element offset</param>
        public void UpdateBounds(IViewModel elementViewModel, OneSideObjectViewModel oneSideObjectViewModel, DocumentEditControl editControl, Dictionary<Element, IViewModel> modelToViewModelMapping, SMPoint rootElementOffset)
        {
            //// Do nothing
        }
        #endregion

        /// <summary>
        /// OnNavigation action 
        /// </summary>
        /// <param name="compareEditControl">Instance of the compare document control that triggers the action</param>
        public void OnNavigation(CompareDocumentEditControl compareEditControl)
        {
            //// do nothing 
        }

        /// <summary>
        /// Refresh action which disables the user interaction for the controls of the side
        /// </summary>
        /// <param name="compareDocument">the compare document</param>
        /// <param name="subEditControl">the container of the control showed as side by side</param>
        /// <param name="side">Whether left side or right side</param>
        public void Refresh(CompareDocument compareDocument, NationalInstruments.Shell.DocumentEditControl subEditControl, CompareSide side)
        {
            // Every Control in the side's visual tree is visited; each match ends with continue,
            // so a control takes only the first branch whose type it matches.
            foreach (var control in VisualTreeWalker.FindVisualChildren<Control>(subEditControl))
            {
                var lvSelector = control as LVSelector;
                if (lvSelector != null)
                {
                    // Disables every index from 0 to the item count minus one, so no entry can be
                    // picked; with no items the range is empty and nothing is disabled.
                    lvSelector.DisabledIndexes = Enumerable.Range(0, lvSelector.SelectorInfoItemsSource.Count());
                    continue;
                }

                var constantControl = control as SelectorConstantControl;
                if (constantControl != null)
                {
                    // Stops the constant's popup from being used for selection while the value
                    // stays visible.
                    constantControl.IsPopupSelectable = false;
                    continue;
                }

                var lvColorBox = control as LVColorBox;
                if (lvColorBox != null)
                {
                    // With hit testing off the color box gets no mouse input at all, including
                    // clicks that would open its picker.
                    lvColorBox.IsHitTestVisible = false;
                    continue;
                }

                var niListBox = control as NIListBox;
                if (niListBox != null)
                {
                    // The last branch needs no continue; the list box is still shown but no longer
                    // reacts as a selector.
                    niListBox.InteractionMode = ListSelectorInteractionMode.Inactive;
                }
            }
        }

        /// <summary>
        /// Initialize action
        /// </summary>
        /// <param name="compareDocument">the compare document</param>
        /// <param name="subEditControl">the container of the control showed as side by side</param>
        /// <param name="side">Whether left side or right side</param>
        public void Initialize(CompareDocument compareDocument, DocumentEditControl subEditControl, CompareSide side)
        {
            // Initialize applies the same lock as Refresh, so the controls are already blocked
            // when a side is first shown, not only after a refresh.
            this.Refresh(compareDocument, subEditControl, side);
        }
    }
}
