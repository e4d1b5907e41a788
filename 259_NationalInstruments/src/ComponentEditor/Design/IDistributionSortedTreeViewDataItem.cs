using NationalInstruments.Controls.Shell;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// Interface for tree view data items used in distribution selection dialog.
    /// </summary>
    /// <typeparam name="T">The type of data an item holds.</typeparam>
    public interface IDistributionSortedTreeViewDataItem<T> : IFilteredTreeViewDataItem, IFilteredTreeViewInfoTip
    {
        /// <summary>
        /// Gets the content associated with this item.
        /// </summary>
        T Content { get; }

        /// <summary>
        /// Gets a value indicating if the item is selected by default (i.e. it was selected when the dialog first opened).
        /// </summary>
        bool IsSelectedByDefault { get; }
    }
}
