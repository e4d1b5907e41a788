/*
 * Base for add dialogs that offer DistributionAddableItem entries. Subclasses build trees of group
 * nodes and selectable leaves with the two factory helpers. On commit, each selected item is added
 * to the distribution by its name and member content type.
 */
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Controls.LabVIEW;
using NationalInstruments.Core;
using NationalInstruments.PackageManagement;
using System.Collections.Generic;

namespace NationalInstruments.ComponentEditor.Design
{
    internal abstract class DistributionMemberAddDialogViewModel : DistributionAddDialogViewModel<DistributionAddableItem>
    {
        /// <summary>
        /// Leaves carry the item and a search group name, and pass true as the final flag; group
        /// nodes carry neither and pass false.
        /// </summary>
        protected static DistributionSortedTreeViewDataItem CreateLeafDataItem(
            string displayName,
            string groupNameForSearch,
            DistributionAddableItem content)
        {
            return new DistributionSortedTreeViewDataItem(
                displayName,
                groupNameForSearch,
                content,
                true);
        }

        protected static DistributionSortedTreeViewDataItem CreateTreeViewDataItem(string displayName)
        {
            return new DistributionSortedTreeViewDataItem(
                displayName,
                null,
                null,
                false);
        }


        /// <summary>
        /// Selected items are added in turn; items left unselected are not removed here.
        /// </summary>
        protected override void UpdateItemsInDistribution(
            DistributionDefinition distribution,
            IEnumerable<DistributionAddableItem> allItems,
            IEnumerable<DistributionAddableItem> selectedItems)
        {
            foreach (DistributionAddableItem selectedItem in selectedItems)
            {
                distribution.AddItemToDistribution(selectedItem.Name, selectedItem.MemberContentTypeId);
            }
        }
    }
}
