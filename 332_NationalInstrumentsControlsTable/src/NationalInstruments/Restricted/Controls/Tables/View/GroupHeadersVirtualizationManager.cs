/*
 * Applies the shared group virtualization logic to group headers and tracks the header status. A
 * header counts as visible when its group is top-level or its parent chain is expanded, so a
 * collapsed group still keeps its own header.
 */
using NationalInstruments.Controls.Tables.View;
using NationalInstruments.Controls.Tables.ViewModel;

namespace NationalInstruments.Restricted.Controls.Tables.View
{
    internal sealed class GroupHeadersVirtualizationManager : GroupsVirtualizationManagerBase
    {
        public GroupHeadersVirtualizationManager(GroupsPanel groupsPanel) : base(groupsPanel)
        {
        }

        protected override bool VirtualizedElementIsVisibleInTable(GroupLayoutInfo group)
        {
            return group.SctGroupViewModel.Parent == null || group.SctGroupViewModel.Parent.SelfAndAncestorGroupsAreExpanded();
        }

        protected override VirtualizationStatus GetVirtualizationStatus(GroupLayoutInfo group)
        {
            return group.HeaderVirtualizeStatus;
        }
    }
}
