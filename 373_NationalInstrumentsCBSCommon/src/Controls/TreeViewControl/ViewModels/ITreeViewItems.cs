using NationalInstruments.Core;
using System.Collections.ObjectModel;

namespace NationalInstruments.CBSCommon.Controls.TreeViewControl.ViewModels
{
    /// <summary>
    /// Interface for the model of a Container holding items.
    /// </summary>
    public interface ITreeViewItems : ITreeViewItem
    {
        /// <summary>
        /// Gets a collection with all the children of this TreeViewItems object.
        /// </summary>
        ObservableCollection<TreeViewItemViewModel> Children { get; }

        /// <summary>
        /// Add a child TreeViewItem to the Children collection.
        /// </summary>
        /// <param name="item">The TreeViewItem to be added</param>
        void AddChild(ITreeViewItem item);

        /// <summary>
        /// Remove a child TreeViewItem from the Children collection.
        /// </summary>
        /// <param name="item">The TreeViewItem to be removed.</param>
        void RemoveChild(ITreeViewItem item);
    }
}
