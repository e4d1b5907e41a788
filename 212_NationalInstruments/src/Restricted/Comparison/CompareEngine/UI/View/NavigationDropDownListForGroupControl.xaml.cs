/*
 * Shows a drop-down list of changed groups, opened from the group navigation buttons. Clicking a
 * row closes the popup and updates the selected group on the document's overview compare result.
 * Hovering passes focus to the row's view model. "Return to overview" zooms the last active
 * compare editor to fit and closes the popup; the object drop-down reuses that helper.
 */
using System;
using System.Windows.Controls;
using System.Windows.Input;
using NationalInstruments.Comparison.ViewModel;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Comparison.CompareEngine.Design;
using NationalInstruments.Restricted.Comparison.ViewModel;
using NationalInstruments.Restricted.Comparison.ViewModel.Preferences;
using NationalInstruments.Shell;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.UI.View
{
    /// <summary>
    /// Interaction logic for NavigationDropDownListForGroupControl.xaml
    /// </summary>
    public partial class NavigationDropDownListForGroupControl
    {
        /// <summary>
        /// Set by the opener after construction; while it is null, clicking the list does nothing.
        /// </summary>
        public IPopupWindow PopupWindow { get; set; }

        public NavigationDropDownListForGroupControl()
        {
            InitializeComponent();
        }

        internal static void ReturnToOverview(object dataContext, IPopupWindow window)
        {
            var compareDocument = dataContext as CompareDocument;
            if (compareDocument != null)
            {
                // The zoom happens only when the last active editor is a
                // CompareDocumentEditControl, but the popup is closed either way.
                var compareDocumentEditControl = compareDocument.LastActiveEditor as CompareDocumentEditControl;
                if (compareDocumentEditControl != null)
                {
                    compareDocumentEditControl.ZoomToFit(null);
                }
            }
            window.ClosePopup();
        }

        private void ModificationOverview_OnMouseEnter(object sender, MouseEventArgs e)
        {
            // A row whose view model cannot be resolved is ignored on hover and leave.
            var viewModel = OneSideViewModelUtilities.GetViewModel(sender);
            if(viewModel != null)
            {
                viewModel.IsFocused = true;
            }
        }

        private void ModificationOverview_OnMouseLeave(object sender, MouseEventArgs e)
        {
            var viewModel = OneSideViewModelUtilities.GetViewModel(sender);
            if (viewModel != null)
            {
                viewModel.IsFocused = false;
            }
        }

        private void ModificationList_OnMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if(PopupWindow != null)
            {
                PopupWindow.ClosePopup();

                var frameSelection = _modificationList.SelectedItem as OneSideGroupViewModel;
                var overviewCompareResult = (DataContext as CompareDocument).OverviewCompareResult;
                // Clicking the selected group A clears the selection and then sets A again.
                // Clicking B while A is selected sets B directly. With no group row selected, the
                // selection ends up null.
                if (frameSelection == overviewCompareResult.SelectedGroupResult)
                {
                    overviewCompareResult.SelectedGroupResult = null;
                }

                if (frameSelection != overviewCompareResult.SelectedGroupResult)
                {
                    (DataContext as CompareDocument).Host.GetSharedExportedValue<ICompareViewTemporaryConfiguration>().AutoPopupObjectListForGroup = true;
                    overviewCompareResult.SelectedGroupResult = frameSelection;
                }
            }
        }

        private void ReturnToOverview_OnMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            ReturnToOverview(DataContext, PopupWindow);
        }
    }
}
