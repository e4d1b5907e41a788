using System.Collections.ObjectModel;

namespace NationalInstruments.CBSCommon.Controls.TreeViewControl.ViewModels
{
    /// <summary>
    /// The model for the tree view
    /// </summary>
    public interface ITreeViewViewModel
    {
        /// <summary>
        /// Gets the root level of the tree
        /// </summary>
        ObservableCollection<TreeViewItemViewModel> Roots { get; }
    }
}
