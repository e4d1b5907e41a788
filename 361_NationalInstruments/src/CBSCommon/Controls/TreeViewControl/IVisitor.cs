using NationalInstruments.CBSCommon.Controls.TreeViewControl.ViewModels;

namespace NationalInstruments.CBSCommon.Controls.TreeViewControl
{
    /// <summary>
    /// This interface is used to create visitors that will perform something on the TreeView items.
    /// </summary>
    public interface IVisitor
    {
        /// <summary>
        /// Performs actions on a node that it visits in the item hierarchy.
        /// </summary>
        /// <param name="item">The current item being visited from traversing through the TreeView items hierarchy.</param>
        void Visit(ITreeViewItem item);
    }
}
