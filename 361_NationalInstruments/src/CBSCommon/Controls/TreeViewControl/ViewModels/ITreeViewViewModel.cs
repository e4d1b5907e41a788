using System.Collections.ObjectModel;

namespace NationalInstruments.CBSCommon.Controls.TreeViewControl.ViewModels
{
    /// <summary>
    /// From a view, this is the object that is bound into the view. This object handles managing the whole collection of
    /// TreeViewNodes. This class is responsible for creating nodes based on data. This class is also tasked with creating
    /// POCOs for the tree view item views. This class is passed into the TreeView Control as an ITreeViewViewmodel. 
    /// Alongside with TreeViewItemViewModel instances.
    /// </summary>
    public interface ITreeViewViewModel
    {
        /// <summary>
        /// This property is used to hold the items that will be binded to the VISIBLE TreeView.
        /// </summary>
        ObservableCollection<TreeViewItemViewModel> Roots { get; }
    }
}
