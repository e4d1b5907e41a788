/*
 * Shows a drop-down list of changed objects, opened from the object navigation buttons. A click on
 * the list does not act at once. It subscribes to the popup's PopupClosed event and closes the
 * popup, and the selected object is handled in that event. Hover passes focus to the row's view
 * model, and "return to overview" uses the group list's shared helper.
 */
using System;
using System.Windows.Controls;
using System.Windows.Input;
using NationalInstruments.Comparison.ViewModel;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Comparison.CompareEngine.Design;
using NationalInstruments.Shell;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.UI.View
{
    /// <summary>
    /// Interaction logic for NavigationDropDownListForObjectControl.xaml
    /// </summary>
    public partial class NavigationDropDownListForObjectControl
    {
        public IPopupWindow PopupWindow { get; set; }

        public NavigationDropDownListForObjectControl()
        {
            InitializeComponent();
        }

        private void ObjectModificationOverview_OnMouseEnter(object sender, MouseEventArgs e)
        {
            var viewModel = OneSideViewModelUtilities.GetViewModel(sender);
            if (viewModel != null)
            {
                viewModel.IsFocused = true;
            }
        }

        private void ObjectModificationOverview_OnMouseLeave(object sender, MouseEventArgs e)
        {
            var viewModel = OneSideViewModelUtilities.GetViewModel(sender);
            if (viewModel != null)
            {
                viewModel.IsFocused = false;
            }
        }

        private void ModificationList_OnMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (PopupWindow != null)
            {
                // The handler is attached before ClosePopup so that selection handling runs once
                // the popup has closed.
                PopupWindow.PopupClosed += PopupWindow_PopupClosed;
                PopupWindow.ClosePopup();
            }
        }

        private void PopupWindow_PopupClosed(object sender, EventArgs e)
        {
            var oneSideObjectViewModel = _modificationList.SelectedItem as OneSideObjectViewModel;
            if (oneSideObjectViewModel != null)
            {
                // Details go to the other side when it has an element wrapper, and to this side
                // otherwise. This test differs from the group object list, which checks this
                // side's highlight element.
                if (oneSideObjectViewModel.OtherSideObjectViewModel.ElementWrapper != null)
                {
                    oneSideObjectViewModel.OtherSideObjectViewModel.ShowDetailsAfterHighlight = true;
                }
                else
                {
                    oneSideObjectViewModel.ShowDetailsAfterHighlight = true;
                }
                // Marking the object as selected by the user comes after the details flag is set.
                oneSideObjectViewModel.SetIsSelectedByUser(true);
            }
        }

        private void ReturnToOverview_OnMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Zooms the last active compare editor to fit and closes this popup, through the group
            // list's helper.
            NavigationDropDownListForGroupControl.ReturnToOverview(DataContext, PopupWindow);
        }
    }
}
