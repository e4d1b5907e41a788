using NationalInstruments.Core;
using System.Collections.Generic;

namespace NationalInstruments.CBSCommon.Controls.TreeViewControl.ViewModels
{
    /// <summary>
    /// Base interface for the tree view item
    /// </summary>
    public interface ITreeViewItem : IServiceAggregator, IQueryService
    {
        /// <summary>
        /// Gets or sets an additional attached object.
        /// </summary>
        object Tag { get; set; }

        /// <summary>
        /// Gets the name of the item to be displayed.
        /// </summary>
        string DisplayName { get; }

        /// <summary>
        /// Gets or sets the this items parent.
        /// </summary>
        ITreeViewItems Parent { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the children of this item is expanded.
        /// </summary>
        bool IsExpanded { get; set; }

        /// <summary>
        /// Gets or sets whether this item is selected.
        /// </summary>
        bool IsSelected { get; set; }

        /// <summary>
        /// Gets or sets a value indicating if the tree view item is enabled.
        /// </summary>
        bool IsEnabled { get; set; }

        /// <summary>
        /// Gets all children.
        /// </summary>
        IEnumerable<ITreeViewItem> GetElements();

        /// <summary>
        /// Accepts a visitor.
        /// </summary>
        void Accept(IVisitor visitor);
    }
}
