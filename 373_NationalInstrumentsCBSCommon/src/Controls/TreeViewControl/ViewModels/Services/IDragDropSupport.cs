using System.Windows;

namespace NationalInstruments.CBSCommon.Controls.TreeViewControl.ViewModels.Services
{
    /// <summary>
    /// This service is used to enable Drag and Drop for items in the tree view
    /// </summary>
    public interface IDragDropSupport
    {
        /// <summary>
        /// Check to see if this item can be dragged
        /// </summary>
        /// <returns><c>True</c> if this item can be dragged; otherwise; <c>False</c>.</returns>
        bool CanDrag();

        /// <summary>
        /// This is called if the item can be dragged to place information that should be preserved during the drop into dragData.
        /// </summary>
        /// <param name="dragData">The data object that gets preserved during the dragging</param>
        void OnDrag(IDataObject dragData);

        /// <summary>
        /// Check to see if an item can be dropped on the source of the drop.
        /// </summary>
        /// <param name="itemToDrop">The data object retrieved from the drag to check to see if it can be dropped.</param>
        /// <param name="copyItem">Whether the item should be copied or moved.</param>
        /// <returns><c>True</c> if the item can be dropped; <c>False</c> otherwise.</returns>
        bool CanDrop(IDataObject itemToDrop, bool copyItem);

        /// <summary>
        /// Checks to see if an item dragged over or dropped on the target item  can be accepted by the target item.
        /// </summary>
        /// <param name="targetItem">The target item that the information from this item will be dragged over or dropped onto.</param>
        /// <param name="copyItem">Whether the item should be copied or moved</param>
        /// <returns><c>True</c> if the target item can accept the drad drop; <c>False</c> otherwise.</returns>
        bool CanBeDropped(ITreeViewItem targetItem, bool copyItem);

        /// <summary>
        /// This is called if the item being dragged is dropped onto the target item.  
        /// The information stored in the drag operation can now be handled in the drop.
        /// </summary>
        /// <param name="dropData">The data object containing the payload that was preserved in the drag.</param>
        /// <param name="copyItem">Whether the item should be copied or moved</param>
        /// <param name="dragDropDataFormat">The Drag Drop Data Format</param>
        void OnDrop(IDataObject dropData, bool copyItem, string dragDropDataFormat);
    }
}
