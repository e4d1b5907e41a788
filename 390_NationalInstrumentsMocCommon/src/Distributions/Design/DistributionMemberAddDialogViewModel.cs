using NationalInstruments.Design;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Core;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Shell;
using System.Linq;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Distributions.Design
{
    /// <summary>
    /// View model for a distribution members dialog
    /// </summary>
    internal abstract class DistributionMemberAddDialogViewModel : DistributionAddDialogViewModel<DistributionAddableItem>
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="site">The DocumentEditSite.</param>
        /// <param name="distributionViewModel">The distribution view model for the active view.</param>
        protected DistributionMemberAddDialogViewModel(DocumentEditSite site, DistributionViewModel distributionViewModel) : base(site, distributionViewModel)
        {
        }

        /// <summary>
        /// Create a leaf tree view data item from the given display name and content.
        /// </summary>
        /// <param name="displayName">The display name of the created data item.</param>
        /// <param name="groupNameForSearch">A key to us when filtering search results (artificial name).</param>
        /// <param name="content">The content of the created data item.</param>
        /// <returns>The created data item.</returns>
        protected static FilteredTreeViewDataItem<DistributionAddableItem> CreateLeafDataItem(string displayName, string groupNameForSearch, DistributionAddableItem content)
        {
            // Leaf item carrying addable content; the search key lets filtering match on a group
            // name rather than on the display name.
            return new FilteredTreeViewDataItem<DistributionAddableItem>(displayName, groupNameForSearch, content, true);
        }

        /// <summary>
        /// Creates a new tree view data item with the given display name.
        /// </summary>
        /// <param name="displayName">The name to display in the tree.</param>
        /// <returns>The created data item.</returns>
        protected static FilteredTreeViewDataItem<DistributionAddableItem> CreateTreeViewDataItem(string displayName)
        {
            // Non-leaf grouping node with no search key and no content; leaves go beneath it.
            return new FilteredTreeViewDataItem<DistributionAddableItem>(displayName, null, null, false);
        }
    }
}
