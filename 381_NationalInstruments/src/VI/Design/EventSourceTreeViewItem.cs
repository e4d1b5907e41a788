using System.Collections;
using System.Collections.Generic;
using System.Windows;
using NationalInstruments.Controls.Shell;
using NationalInstruments.ContextualHelp;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// EventSourceTreeViewItem used in Event structure configuration left pane tree control.
    /// </summary>
    public class EventSourceTreeViewItem : IFilteredTreeViewDataItem, IFilteredTreeViewInfoTip
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public EventSourceTreeViewItem()
        {
            // New items start selectable and with an empty child list, so the tree walkers never
            // meet a null ChildItems.
            IsSelectionStateUnchangeable = false;
            ChildItems = new List<EventSourceTreeViewItem>();
        }

        /// <summary>
        /// Event Source instance by which the event will be trigggered.
        /// </summary>
        public IProvideDiagramEvents EventSource { get; set; }

        /// <summary>
        /// Event Source display name.
        /// </summary>
        public string DisplayContent { get; set; }

        /// <summary>
        /// Search content string for filtered tree item.
        /// </summary>
        public IEnumerable<string> SearchContent => new List<string> {DisplayContent};

        /// <inheritdoc />
        public IList ChildItems { get; }

        /// <inheritdoc />
        public string GroupName => null;

        /// <inheritdoc />
        public InfoTipProvider InfoTipProvider => null;

        /// <inheritdoc />
        public Style InfoTipStyle => null;

        /// <inheritdoc />
        public bool IsSelectionStateUnchangeable { get; set; }

        /// <inheritdoc />
        public PlatformImage Icon => null;
    }
}
