using NationalInstruments.ContextualHelp;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using System.Collections.Generic;
using System.Windows;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Represents the key and value pair used for the <see cref="FriendPaletteView">friend filter</see>.
    /// </summary>
    internal sealed class FriendFilteredTreeViewItem : IFilteredTreeViewDataItem, IFilteredTreeViewInfoTip
    {
        /// <summary>
        /// Creates instances of the FriendFilteredTreeViewItem class.
        /// </summary>
        public FriendFilteredTreeViewItem()
        {
            // Children are always this same item type, even though the property is exposed as a
            // plain IList.
            ChildItems = new List<FriendFilteredTreeViewItem>();
            // Set true by default; because the setter is public, callers can change it after
            // construction.
            IsSelectionStateUnchangeable = true;
        }

        /// <summary>
        /// Tool identifier used to create an instance of this item.
        /// </summary>
        public QualifiedName Name { get; set; }

        /// <summary>
        /// Friendly name identifier representing this tool when shown in the palette.
        /// </summary>
        public string DisplayContent { get; set; }

        /// <summary>
        /// This property provides a way for a <see cref="IFilteredTreeViewDataItem"/>
        /// object to determine its own search predicate behavior. If null
        /// is resutned from this property, the item will be ignored during
        /// a search.
        /// </summary>
        public IEnumerable<string> SearchContent
        {
            get
            {
                // A one-item list made on each read; if DisplayContent is null, the list still
                // holds that null entry and is not itself null, so the item is not skipped.
                return new List<string>
                {
                    DisplayContent
                };
            }
        }

        /// <summary>
        /// Child view-model items of the current view-model instance.
        /// </summary>
        public System.Collections.IList ChildItems
        {
            get;
            private set;
        }

        /// <summary>
        /// Hide the grouping header.
        /// </summary>
        public string GroupName
        {
            get
            {
                // Returning null leaves the item outside any group header.
                return null;
            }
        }

        /// <summary>
        /// Null info tip provider to avoid crash in <see cref="FilteredTreeViewItem"/>.
        /// </summary>
        public InfoTipProvider InfoTipProvider
        {
            get
            {
                // A null provider is returned on purpose; the tree view item handles null without
                // failing.
                return null;
            }
        }

        /// <summary>
        /// Do not display info tip styles.
        /// </summary>
        public Style InfoTipStyle
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Selection state unchangeable.
        /// </summary>
        public bool IsSelectionStateUnchangeable
        {
            get;
            set;
        }

        /// <summary>
        /// Represents the icon representing this item when viewed in the <see cref="FriendPaletteView"/> UI.
        /// </summary>
        public PlatformImage Icon
        {
            // There is never an icon, so items appear as text only.
            get { return null; }
        }
    }
}
