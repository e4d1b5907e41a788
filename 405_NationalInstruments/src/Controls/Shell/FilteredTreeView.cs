using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.ContextualHelp;

namespace NationalInstruments.Controls.Shell
{
    // Written new (declared in no part): the filtered tree of the shell's dialogs, its data items and the items of its
    // flat (list) view, with the members that this assembly's commands and converters call. The tree shows the data
    // items of ItemsSource and their ChildItems; typing a search text filters them into a flat list of the items whose
    // search content holds the text.

    /// <summary>The info tip of an item of a <see cref="FilteredTreeView"/>.</summary>
    public interface IFilteredTreeViewInfoTip
    {
        /// <summary>Gets the provider of the item's info tip, or null.</summary>
        InfoTipProvider InfoTipProvider { get; }

        /// <summary>Gets the style of the item's info tip, or null.</summary>
        Style InfoTipStyle { get; }
    }

    /// <summary>An item of a <see cref="FilteredTreeView"/>.</summary>
    public interface IFilteredTreeViewDataItem : IFilteredTreeViewInfoTip
    {
        /// <summary>Gets the text shown for the item.</summary>
        string DisplayContent { get; }

        /// <summary>Gets the strings a search matches the item by.</summary>
        IEnumerable<string> SearchContent { get; }

        /// <summary>Gets the children of the item (empty or null for a leaf).</summary>
        IList ChildItems { get; }

        /// <summary>Gets whether the item's selection can't be changed by the user.</summary>
        bool IsSelectionStateUnchangeable { get; }

        /// <summary>Gets the group the item is shown under in the search results, or null.</summary>
        string GroupName { get; }
    }

    /// <summary>An item of the flat (list) view of a <see cref="FilteredTreeView"/>'s search results.</summary>
    public class FilteredTreeViewListDisplayItem
    {
        /// <summary>Gets or sets the item of the tree this list item shows.</summary>
        public object OriginalItem { get; set; }

        /// <summary>Gets or sets the text shown.</summary>
        public string DisplayContent { get; set; }

        /// <summary>Gets or sets whether the selection of the item can't be changed.</summary>
        public bool IsReadOnly { get; set; }

        /// <summary>Gets or sets whether the item is selected.</summary>
        public bool IsSelected { get; set; }

        /// <summary>Gets or sets the group of the item, or null.</summary>
        public string GroupName { get; set; }

        /// <summary>Gets or sets the provider of the item's info tip.</summary>
        public InfoTipProvider InfoTipProvider { get; set; }

        /// <summary>Gets or sets the style of the item's info tip.</summary>
        public Style InfoTipStyle { get; set; }
    }

    /// <summary>A tree of <see cref="IFilteredTreeViewDataItem"/>s with a search box that filters it.</summary>
    public partial class FilteredTreeView : Control
    {
        /// <summary>The items at the root of the tree.</summary>
        public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register(
            "ItemsSource", typeof(IEnumerable), typeof(FilteredTreeView), new PropertyMetadata(null, OnFilterInputChanged));

        /// <summary>The text typed in the search box.</summary>
        public static readonly DependencyProperty SearchTextProperty = DependencyProperty.Register(
            "SearchText", typeof(string), typeof(FilteredTreeView), new PropertyMetadata(string.Empty, OnFilterInputChanged));

        private static readonly DependencyPropertyKey FilterResultsPropertyKey = DependencyProperty.RegisterReadOnly(
            "FilterResults", typeof(IEnumerable<object>), typeof(FilteredTreeView), new PropertyMetadata(Enumerable.Empty<object>()));

        /// <summary>The items that match the search text.</summary>
        public static readonly DependencyProperty FilterResultsProperty = FilterResultsPropertyKey.DependencyProperty;

        private readonly HashSet<object> _expandedItems = new HashSet<object>();

        /// <summary>Gets or sets the items at the root of the tree.</summary>
        public IEnumerable ItemsSource
        {
            get { return (IEnumerable)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        /// <summary>Gets or sets the search text.</summary>
        public string SearchText
        {
            get { return (string)GetValue(SearchTextProperty); }
            set { SetValue(SearchTextProperty, value); }
        }

        /// <summary>Gets the items that match the search text; empty when there is none.</summary>
        public IEnumerable<object> FilterResults => (IEnumerable<object>)GetValue(FilterResultsProperty);

        /// <summary>Gets or sets the selected items.</summary>
        public IList SelectedItems { get; set; } = new List<object>();

        /// <summary>Gets or sets the template the tree shows its items with (a hierarchical data template), or null for its own.</summary>
        public DataTemplate TreeViewItemTemplate { get; set; }

        /// <summary>Gets the data item an item of the tree or of its list view stands for, or null.</summary>
        public static IFilteredTreeViewDataItem GetAsDataItem(object item)
        {
            var listItem = item as FilteredTreeViewListDisplayItem;
            return (listItem != null ? listItem.OriginalItem : item) as IFilteredTreeViewDataItem;
        }

        /// <summary>
        /// Gets the items of a tree, in depth-first order, whose search content (or, without any, display text) holds
        /// the search text, ignoring case; none for an empty search text.
        /// </summary>
        public static IEnumerable<object> Filter(IEnumerable rootItems, string searchText)
        {
            if (rootItems == null || string.IsNullOrEmpty(searchText))
            {
                return Enumerable.Empty<object>();
            }
            return AllItems(rootItems).Where(item =>
            {
                var dataItem = GetAsDataItem(item);
                var content = dataItem?.SearchContent ?? new[] { dataItem?.DisplayContent ?? item.ToString() };
                return content.Any(text => text != null && text.IndexOf(searchText, StringComparison.CurrentCultureIgnoreCase) >= 0);
            }).ToList();
        }

        /// <summary>Gets whether some item with children is collapsed.</summary>
        public bool TreeIsNotCompletelyExpanded()
        {
            return AllItems(ItemsSource).Any(item => HasChildren(item) && !_expandedItems.Contains(item));
        }

        /// <summary>Gets whether some item is expanded.</summary>
        public bool TreeIsNotCompletelyCollapsed()
        {
            return _expandedItems.Count > 0;
        }

        /// <summary>Expands every item with children.</summary>
        public void ExpandTree()
        {
            _expandedItems.UnionWith(AllItems(ItemsSource).Where(HasChildren));
        }

        /// <summary>Collapses every item.</summary>
        public void CollapseTree()
        {
            _expandedItems.Clear();
        }

        /// <summary>Gets whether an item is expanded.</summary>
        public bool IsItemExpanded(object item)
        {
            return _expandedItems.Contains(item);
        }

        private static void OnFilterInputChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var tree = (FilteredTreeView)d;
            if (e.Property == ItemsSourceProperty)
            {
                tree._expandedItems.Clear();
            }
            tree.SetValue(FilterResultsPropertyKey, Filter(tree.ItemsSource, tree.SearchText));
            if (tree._parts != null)
            {
                tree.UpdateView();
            }
        }

        private static bool HasChildren(object item)
        {
            var children = GetAsDataItem(item)?.ChildItems;
            return children != null && children.Count > 0;
        }

        private static IEnumerable<object> AllItems(IEnumerable items)
        {
            if (items == null)
            {
                yield break;
            }
            foreach (var item in items.Cast<object>())
            {
                yield return item;
                foreach (var child in AllItems(GetAsDataItem(item)?.ChildItems))
                {
                    yield return child;
                }
            }
        }
    }
}
