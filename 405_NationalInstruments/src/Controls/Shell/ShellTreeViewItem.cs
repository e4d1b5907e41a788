using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.Controls.Shell
{
    /// <summary>
    /// An item of a <see cref="ShellTreeView"/>; its children are held in ShellTreeViewItems too.
    /// </summary>
    public class ShellTreeViewItem : TreeViewItem
    {
        /// <inheritdoc />
        protected override DependencyObject GetContainerForItemOverride()
        {
            return new ShellTreeViewItem();
        }

        /// <inheritdoc />
        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            return item is ShellTreeViewItem;
        }
    }
}
