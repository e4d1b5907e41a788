/*
 * Applies the shared group virtualization logic to group data viewers and tracks their own status.
 * A group counts as visible only when it is not empty and it and its ancestor groups are expanded.
 */
using NationalInstruments.Controls.Tables.View;
using NationalInstruments.Controls.Tables.ViewModel;

namespace NationalInstruments.Restricted.Controls.Tables.View
{
    internal sealed class GroupDataViewersVirtualizationManager : GroupsVirtualizationManagerBase
    {
        public GroupDataViewersVirtualizationManager(GroupsPanel groupsPanel) : base(groupsPanel)
        {
        }

        protected override bool VirtualizedElementIsVisibleInTable(GroupLayoutInfo group)
        {
            // An empty group's data viewer is treated as not visible even when expanded, so it
            // falls to virtualization.
            return !group.SctGroupViewModel.IsEmpty() && group.SctGroupViewModel.SelfAndAncestorGroupsAreExpanded();
        }

        protected override VirtualizationStatus GetVirtualizationStatus(GroupLayoutInfo group)
        {
            return group.DataViewerVirtualizeStatus;
        }
    }
}
