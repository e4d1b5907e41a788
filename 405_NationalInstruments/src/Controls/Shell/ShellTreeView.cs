using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.Controls.Shell
{
    /// <summary>
    /// A tree view for the shell's panes; its items are held in <see cref="ShellTreeViewItem"/> containers.
    /// </summary>
    public class ShellTreeView : TreeView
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
