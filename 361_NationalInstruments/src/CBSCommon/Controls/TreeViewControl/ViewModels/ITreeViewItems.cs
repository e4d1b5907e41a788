using NationalInstruments.Core;
using System.Collections.ObjectModel;

namespace NationalInstruments.CBSCommon.Controls.TreeViewControl.ViewModels
{
    /// <summary>
    /// ITreeViewItems, interfaces combines functionality from various other interfaces, allows for dynamic properties, 
    /// holding other tree items, and display information. This should be the interface that is most used for creating
    /// views.
    /// </summary>
    /// <remarks>
    /// When not explicitly stated, the methods of this interface should be implemented close to atomically. There will be
    /// some proof of this interface that will help prove that we have atomic behaviors.
    /// </remarks>
    public interface ITreeViewItems : ITreeViewItem
    {
        /// <summary>
        /// This is the current list of elements that the view item currently holds. This is used when placed in a treeview
        /// that is bound to an observable collection.
        /// </summary>
        ObservableCollection<TreeViewItemViewModel> Children { get; }

        /// <summary>
        /// Add a new item to the Children observable collection. Should only add elements that are of types of the same 
        /// type of the current item.
        /// </summary>
        void AddChild(ITreeViewItem item);

        /// <summary>
        /// Remove the specific tree view item passed in from the Children observable collection.
        /// </summary>
        void RemoveChild(ITreeViewItem item);
    }
}
