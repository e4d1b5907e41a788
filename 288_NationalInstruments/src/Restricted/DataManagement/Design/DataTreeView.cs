using System.Windows;
using NationalInstruments.Controls.Shell;

namespace NationalInstruments.Restricted.DataManagement.Design
{
    /// <summary>
    /// The data tree view for the data pane.
    /// </summary>
    public class DataTreeView : ShellTreeView
    {
        /// <summary>
        /// Creates a container for an item.
        /// </summary>
        protected override DependencyObject GetContainerForItemOverride()
        {
            // Containers must be initialized before use. Without Initialize the click timer is
            // null and the mouse handlers throw.
            DataTreeViewItem treeViewItem = new DataTreeViewItem();
            treeViewItem.Initialize();
            return treeViewItem;
        }

        /// <summary>
        /// Determines if an item is its own container.
        /// </summary>
        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            // An item that already is a DataTreeViewItem is used as its own container and does not
            // pass through Initialize here.
            return item is DataTreeViewItem;
        }

        /// <summary>
        /// Prepares the item's container.
        /// </summary>
        protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
        {
            var dataTemplate = this.ItemTemplate;
            base.PrepareContainerForItemOverride(element, item);
        }
    }
}
