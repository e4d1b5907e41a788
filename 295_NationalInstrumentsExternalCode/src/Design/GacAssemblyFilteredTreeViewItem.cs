using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.ContextualHelp;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.ExternalCode.Design
{
    /// <summary>
    /// Filtered tree view item representing an assembly in the palette
    /// </summary>
    public class GacAssemblyFilteredTreeViewItem : IFilteredTreeViewDataItem, IFilteredTreeViewInfoTip
    {
        private string _displayContent;
        /// <summary>
        /// This is rebuilt on every DisplayContent set. If DisplayContent was never set, reading
        /// SearchContent throws a NullReferenceException.
        /// </summary>
        private Lazy<List<string>> _searchContent;

        /// <summary>
        /// Initializes a new instance of the <see cref="GacAssemblyFilteredTreeViewItem"/> class.
        /// </summary>
        public GacAssemblyFilteredTreeViewItem()
        {
            ChildItems = Array.Empty<GacAssemblyFilteredTreeViewItem>();
            IsSelectionStateUnchangeable = false;
        }

        /// <summary>
        /// Gets or sets the display content for this tree view item.
        /// </summary>
        public string DisplayContent
        {
            get
            {
                return _displayContent;
            }
            set
            {
                _displayContent = value;
                _searchContent = new Lazy<List<string>>(() => new List<string>
                {
                    // Strip out the version, this is just TypeName
                    _displayContent.Split(',').First()
                });
            }
        }

        /// <summary>
        /// Gets the search content for this tree view item.
        /// </summary>
        public IEnumerable<string> SearchContent => _searchContent.Value;

        /// <summary>
        /// Gets the child items for this tree view item.
        /// </summary>
        public IList ChildItems { get; }

        /// <summary>
        /// Gets the group name to display for this tree view item.
        /// </summary>
        public string GroupName => null;

        /// <summary>
        /// Gets the infotip provider for this tree view item.
        /// </summary>
        public InfoTipProvider InfoTipProvider => null;

        /// <summary>
        /// Gets the infotip style for this tree view item.
        /// </summary>
        public System.Windows.Style InfoTipStyle => null;

        /// <summary>
        /// Gets or sets the value that determines whether the selection of
        /// this tree view item can be set.
        /// </summary>
        public bool IsSelectionStateUnchangeable { get; set; }

        /// <summary>
        /// Gets the icon for this tree view item.
        /// </summary>
        public PlatformImage Icon => null;
    }
}
