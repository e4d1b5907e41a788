using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using NationalInstruments.LicenseManagement.Engine;
using NationalInstruments.LicenseManagement.UI.Common;

namespace NationalInstruments.LicenseManagement.UI.Views
{
    /// <summary>
    /// Interaction logic for PermissionRequestGroupsPage.xaml
    /// </summary>
    [ExcludeFromCodeCoverage]
    public partial class PermissionRequestGroupsPage
    {
        public PermissionRequestGroupsPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Both statuses mark a request already published for decision, so the row is locked.
        /// </summary>
        private static bool IsPendingOrMemberOfGroup(GroupMembershipStatus membershipStatus)
        {
            return GroupMembershipStatus.MemberOfGroup == membershipStatus || GroupMembershipStatus.PendingMembership == membershipStatus;
        }

        /// <summary>
        /// Locked groups are left untouched: neither their status changes nor the selection action
        /// runs, so the grid selection stays consistent with the status.
        /// </summary>
        private static void UpdateGroupMembershipStatusAndPerformSelection(
            DisplayGroup group,
            GroupMembershipStatus status,
            Action selectionAction)
        {
            /// <remarks>
            /// The user can change group membership for requests which haven't been published for decision only.
            /// Accepted or rejected request's group membership cannot be changed.
            /// </remarks>
            if (IsPendingOrMemberOfGroup(group.MembershipStatus))
            {
                return;
            }

            // The status is set before the selection changes, so anything reacting to the
            // selection sees the new status.
            group.MembershipStatus = status;

            selectionAction();
        }

        private void OnSelectAllClicked(object sender, RoutedEventArgs e)
        {
            var checkBox = (CheckBox)sender;

            // An indeterminate (null) checkbox is treated the same as unchecked and clears every
            // unlocked group.
            if (checkBox.IsChecked != null && checkBox.IsChecked.Value)
            {
                // Each item in ItemsSource is cast to DisplayGroup, so the grid must be bound only
                // to DisplayGroup items.
                foreach (DisplayGroup group in DataGrid.ItemsSource)
                {
                    UpdateGroupMembershipStatusAndPerformSelection(group, GroupMembershipStatus.RequestPermissionForGroup, () => DataGrid.SelectedItems.Add(group));
                }
            }
            else
            {
                foreach (DisplayGroup group in DataGrid.ItemsSource)
                {
                    UpdateGroupMembershipStatusAndPerformSelection(group, GroupMembershipStatus.NoPermissionForGroup, () => DataGrid.SelectedItems.Remove(group));
                }
            }
        }

        /// <summary>
        /// Selection is toggled by hand on mouse down, since here SelectedItems still holds the
        /// selection from before the click.
        /// </summary>
        private void OnDataGridRowPreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            /// <remarks>
            /// We are not using DataGrid.SelectionChanged event because of the following complex msft WPF bug:
            /// http://social.msdn.microsoft.com/Forums/en-US/wpf/thread/11556278-49de-4682-92ab-ed7115a466ec?prof=required.
            /// The current workaround to the above mentioned bug for our scenario is to update the isMemberGroup property 
            /// when the row of the DataGrid is clicked.
            /// In the PreviewMouseDown handler, it is safe to get the selected items, otherwise the pre selected item is obtained in the handler.
            /// </remarks>
            var row = (DataGridRow)sender;
            var displayGroup = (DisplayGroup)row.Item;

            if (DataGrid.SelectedItems.Contains(displayGroup))
            {
                UpdateGroupMembershipStatusAndPerformSelection(displayGroup, GroupMembershipStatus.NoPermissionForGroup, () => DataGrid.SelectedItems.Remove(displayGroup));
            }
            else
            {
                UpdateGroupMembershipStatusAndPerformSelection(displayGroup, GroupMembershipStatus.RequestPermissionForGroup, () => DataGrid.SelectedItems.Add(displayGroup));
            }

            // Handling the event stops the DataGrid's own click selection from undoing the toggle
            // above.
            e.Handled = true;
        }
    }
}
