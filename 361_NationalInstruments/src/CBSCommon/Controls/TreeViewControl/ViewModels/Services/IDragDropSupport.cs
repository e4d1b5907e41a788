using System.Windows;

namespace NationalInstruments.CBSCommon.Controls.TreeViewControl.ViewModels.Services
{
    /// <summary>
    /// This interface is used when the TreeViewItem needs to also handle doing some basic drag and drop features.
    /// </summary>
    public interface IDragDropSupport
    {
        /// <summary>
        /// This method is used to tell the ITreeItem if we can start dragging. 
        /// </summary>
        /// <returns></returns>
        bool CanDrag();

        /// <summary>
        /// This method is used to tell the extending ITreeItem what to do when the item is dragged.
        /// </summary>
        /// <param name="dragData">The information associated with the data that is being dragged. This includes the formats of the data that is
        /// being dragged.</param>
        void OnDrag(System.Windows.IDataObject dragData);

        /// <summary>
        /// This is a check by the extending ITreeItem to tell the itemToDrop whether or not it would ever have the potential to accept 
        /// it's item.
        /// </summary>
        /// <param name="itemToDrop">The data being dragged. Should only contain the formats, not the actual data.</param>
        /// <param name="copyItem">Specifies if we are trying to copy the determine if copying is valid, or moving the item. Often
        /// times, if we are doing some sort of other dragdrop, we may not want to accept anything.</param>
        /// <returns></returns>
        bool CanDrop(System.Windows.IDataObject itemToDrop, bool copyItem);

        /// <summary>
        /// This is a check by the itemToDrop to tell the extending ITreeItem whether or not it will recognize the data types if passed into
        /// its OnDrop method. If its not a valid data type, then we should not allow dropping, and we can simplify the potential types of
        /// data that we will accept.
        /// </summary>
        bool CanBeDropped(ITreeViewItem targetItem, bool copyItem);

        /// <summary>
        /// Dropping Data into a specific, extending ITreeItem. The data dropping should be performed in the ITreeItem that you are
        /// performing this action on. Extending ITreeitems should asssume that we have done a validation by this point that the 
        /// data is a valid format. If they do not support the format, then they can always do nothing.
        /// </summary>
        /// <param name="dropData">The data frameworkelement that will be dropped into the ITreeItem. This is the item we will use 
        /// to perform the dragdrop.</param>
        /// <param name="copyItem">Specifies if we are trying to copy the drop data, or justmoving it.</param>
        /// <param name="dragDropDataFormat">This is the data format of the dropping data.</param>
        void OnDrop(System.Windows.IDataObject dropData, bool copyItem, string dragDropDataFormat);
    }
}
