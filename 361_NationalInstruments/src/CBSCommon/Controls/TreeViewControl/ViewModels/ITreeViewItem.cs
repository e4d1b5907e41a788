using NationalInstruments.Core;
using System.Collections.Generic;

namespace NationalInstruments.CBSCommon.Controls.TreeViewControl.ViewModels
{
    /// <summary>
    /// Tree view items represent the actual data we want to hold on to.
    /// </summary>
    /// <remarks>
    /// When not explicitly stated, the methods of this interface should be implemented close to atomically. There will be
    /// some proof of this interface that will help prove that we have atomic behaviors.
    /// </remarks>
    public interface ITreeViewItem : IServiceAggregator
    {
        /// <summary>
        /// The value to keep with the view model.
        /// </summary>
        object Tag { get; set; }

        /// <summary>
        /// The string display name used when the item will be displayed. This is usually a string. For displaying more than 
        /// just a string as the item, just use the provided string. There will be an <see cref="NationalInstruments.Core.IDisplayInfoService"/> 
        /// service present that can be used to specify the image to display with the item. 
        /// </summary>
        string DisplayName { get; }

        /// <summary>
        /// Retrieves the first parent the item is currently being a child of. This should be null if there are no current parent.
        /// </summary>
        ITreeViewItems Parent { get; set; }

        /// <summary>
        /// Attribute that should be associated with the "Expanded" value from the treeview control. The value should update with the UI.
        /// </summary>
        bool IsExpanded { get; set; }

        /// <summary>
        /// Attribute that should be associated with the "IsEnabled" value from the treeview control. The value should update with the UI.
        /// </summary>
        bool IsEnabled { get; set; }

        /// <summary>
        /// Attribute that should be associated with the "IsSelected" value from the treeview control. The value should update with the UI.
        /// </summary>
        bool IsSelected { get; set; }

        /// <summary>
        /// Method used to retrieve all the elements currently visible in the tree space
        /// </summary>
        /// <returns>The elements that are visible</returns>
        IEnumerable<ITreeViewItem> GetElements();

        /// <summary>
        /// Reveal the objects visit method to the actual nodes. This is for performing unrelated actions to the nodes.
        /// </summary>
        /// <param name="visitor"></param>
        void Accept(IVisitor visitor);
    }
}
