using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.ContextualHelp;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// TreeViewItem class used for displaying the events available for the selected event structure in event structure 
    /// configuration dialog. The items are displayed hierarchically.
    /// </summary>
    public class EventSourceTreeViewItem : IFilteredTreeViewDataItem, IFilteredTreeViewInfoTip
    {
        /// <summary>
        /// Creates a new instance of <see cref="EventSourceTreeViewItem"/> class.
        /// </summary>
        public EventSourceTreeViewItem()
        {
            // Items are selectable by default; callers set this to lock selection state.
            IsSelectionStateUnchangeable = false;
            // Children start empty and are added by whoever builds the tree, so every item can act
            // as a node in the hierarchy.
            ChildItems = new List<EventSourceTreeViewItem>();
        }

        /// <summary>
        /// Gets or sets the underlying <see cref="NationalInstruments.SourceModel.IProvideDiagramEvents"/> instance.
        /// </summary>
        public IProvideDiagramEvents EventSource { get; set; }

        /// <summary>
        /// Gets or sets the display text for <see cref="EventSourceTreeViewItem"/> instance.
        /// </summary>
        public string DisplayContent { get; set; }

        /// <inheritdoc />
        public IEnumerable<string> SearchContent => new List<string>() { DisplayContent };

        /// <summary>
        /// Gets the child items of this instance.
        /// </summary>
        public IList ChildItems { get; }

        /// <inheritdoc />
        public string GroupName => null;

        /// <inheritdoc />
        public InfoTipProvider InfoTipProvider => null;

        /// <inheritdoc />
        public Style InfoTipStyle => null;

        /// <inheritdoc />
        public bool IsSelectionStateUnchangeable { get; set; }

        /// <summary>
        /// Gets the icon to use when rendering layout entries.
        /// </summary>
        public PlatformImage Icon => (ImageSource)null;
    }
}
