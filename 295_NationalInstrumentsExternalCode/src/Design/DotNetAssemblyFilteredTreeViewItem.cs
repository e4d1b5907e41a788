/*
 * Wraps one assembly's display string as an item in the filtered tree view of the assembly
 * selection dialog. Setting DisplayContent also replaces a lazily built search list, so
 * SearchContent always reflects the current display text, and the split only runs when a search
 * first reads it. The item has no children, group, icon or info tip style, but the info tip is
 * virtual so a derived item can supply one.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.ContextualHelp;
using NationalInstruments.Core;

namespace NationalInstruments.ExternalCode.Design
{
    class DotNetAssemblyFilteredTreeViewItem : IFilteredTreeViewDataItem, IFilteredTreeViewInfoTip
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="displayContent">Assembly path to be displayed in assembly selection dialog.</param>
        public DotNetAssemblyFilteredTreeViewItem(string displayContent)
        {
            // An empty array rather than null, so ChildItems can be enumerated without a null
            // check, and the items form a flat list.
            ChildItems = Array.Empty<DotNetAssemblyFilteredTreeViewItem>();
            IsSelectionStateUnchangeable = false;
            DisplayContent = displayContent;
        }

        #region IFilteredTreeViewDataItem

        /// <inheritdoc />
        public string DisplayContent
        {
            get => _displayContent;
            set
            {
                _displayContent = value;
                _searchContent = new Lazy<List<string>>(() =>
                {
                    var searchContent = new List<string>();
                    // Have to do this since the content contains additional strings separated by commas.
                    searchContent.Add(_displayContent.Split(',').First());
                    return searchContent;
                });
            }
        }

        /// <inheritdoc />
        public IEnumerable<string> SearchContent => _searchContent.Value;

        /// <inheritdoc />
        public IList ChildItems { get; }

        /// <inheritdoc />
        public string GroupName => null;

        /// <inheritdoc />
        public virtual InfoTipProvider InfoTipProvider => null;

        /// <inheritdoc />
        public Style InfoTipStyle => null;

        /// <inheritdoc />
        public bool IsSelectionStateUnchangeable { get; set; }

        /// <inheritdoc />
        public PlatformImage Icon => (ImageSource)null;

        #endregion

        private string _displayContent;
        private Lazy<List<string>> _searchContent;
    }
}
