using NationalInstruments.CBSCommon.Controls.TreeViewControl.ViewModels;
using NationalInstruments.Core;

namespace NationalInstruments.CBSCommon.Controls.TreeViewControl
{
    /// <summary>
    /// Service used by the ITreeViewItem class to visit all items in a linear fashion.
    /// </summary>
    public interface IVisitor
    {
        /// <summary>
        /// Visits all the items in the tree view.
        /// </summary>
        /// <param name="item">The treeViewItem that represents the root of the tree view.</param>
        void Visit(ITreeViewItem item);
    }
}
