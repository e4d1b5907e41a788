using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using NationalInstruments.ContextualHelp;

namespace NationalInstruments.Controls.Shell
{
    /// <summary>
    /// An item of a <see cref="FilteredTreeView"/> that carries a value of type <typeparamref name="T"/>: shown by its
    /// display name, found by a search for that name, grouped in the search results by its group name; a branch holds
    /// its child items, a leaf none.
    /// </summary>
    /// <typeparam name="T">The type of the value the item carries.</typeparam>
    public class FilteredTreeViewDataItem<T> : IFilteredTreeViewDataItem<T>
    {
        /// <summary>
        /// Makes an item.
        /// </summary>
        /// <param name="displayName">The text shown for it.</param>
        /// <param name="groupName">The group of the search results it is shown under, or null.</param>
        /// <param name="content">The value it carries.</param>
        /// <param name="isLeafDataItem">Whether it is a leaf (a value to choose) rather than a branch.</param>
        public FilteredTreeViewDataItem(string displayName, string groupName, T content, bool isLeafDataItem)
        {
            DisplayContent = displayName;
            GroupName = groupName;
            Content = content;
            IsLeafDataItem = isLeafDataItem;
        }

        /// <summary>Gets the value the item carries.</summary>
        public T Content { get; }

        /// <summary>Gets whether the item is a leaf rather than a branch.</summary>
        public bool IsLeafDataItem { get; }

        /// <inheritdoc />
        public string DisplayContent { get; }

        /// <inheritdoc />
        public virtual IEnumerable<string> SearchContent => new[] { DisplayContent };

        /// <inheritdoc />
        public IList ChildItems { get; } = new ObservableCollection<object>();

        /// <inheritdoc />
        public bool IsSelectionStateUnchangeable { get; set; }

        /// <summary>Gets or sets whether the item is chosen when the dialog opens (its default choice).</summary>
        public bool IsSelectedByDefault { get; set; }

        /// <summary>Gets or sets the icon an item template shows beside the item (a warning, for instance), or null.</summary>
        public NationalInstruments.Core.PlatformImage Icon { get; set; }

        /// <inheritdoc />
        public string GroupName { get; }

        /// <inheritdoc />
        public InfoTipProvider InfoTipProvider { get; set; }

        /// <inheritdoc />
        public Style InfoTipStyle { get; set; }

        /// <summary>
        /// Gets the order <see cref="AddChild"/> keeps the child items in: by display name (natural order, ignoring
        /// case); null keeps them in the order they are added.
        /// </summary>
        protected virtual IComparer<FilteredTreeViewDataItem<T>> Comparer => DisplayNameComparer.Instance;

        /// <summary>
        /// Adds a child item, in the place <see cref="Comparer"/> gives it (at the end without one).
        /// </summary>
        /// <param name="child">The child item.</param>
        public void AddChild(FilteredTreeViewDataItem<T> child)
        {
            var comparer = Comparer;
            int index = ChildItems.Count;
            if (comparer != null)
            {
                while (index > 0 && ChildItems[index - 1] is FilteredTreeViewDataItem<T> previous && comparer.Compare(previous, child) > 0)
                {
                    index--;
                }
            }
            ChildItems.Insert(index, child);
        }

        /// <inheritdoc />
        public override string ToString() => DisplayContent;

        private sealed class DisplayNameComparer : IComparer<FilteredTreeViewDataItem<T>>
        {
            public static readonly DisplayNameComparer Instance = new DisplayNameComparer();

            public int Compare(FilteredTreeViewDataItem<T> x, FilteredTreeViewDataItem<T> y)
            {
                return NationalInstruments.Core.NaturalSort.Compare(x?.DisplayContent, y?.DisplayContent, System.StringComparison.CurrentCultureIgnoreCase);
            }
        }
    }
}
