using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using NationalInstruments.Controls;

namespace NationalInstruments.Controls.Shell
{
    // Written new: the view of the filtered tree and the settings 309's class selection window gives it (the selection
    // and search modes, the search box, the double click on an item). The control shows a search box over the tree; while
    // a search text is typed it shows the matching items as a list instead. Clicking an item selects it (a leaf only, when
    // leaves only are selectable; toggled in and out of the selection in the toggle mode), raising SelectionChanged; a
    // double click raises ItemDoubleClicked.

    /// <summary>An item the filtered tree shows (in its tree or in its list of search results).</summary>
    public class FilteredTreeViewDisplayItem
    {
        /// <summary>Initializes a new instance of the <see cref="FilteredTreeViewDisplayItem"/> class.</summary>
        /// <param name="originalItem">The data item shown.</param>
        public FilteredTreeViewDisplayItem(object originalItem)
        {
            OriginalItem = originalItem;
        }

        /// <summary>Gets the data item shown.</summary>
        public object OriginalItem { get; }
    }

    /// <summary>Tells which item of a filtered tree was double clicked.</summary>
    public class FilteredTreeViewDoubleClickEventArgs : EventArgs
    {
        /// <summary>Initializes a new instance of the <see cref="FilteredTreeViewDoubleClickEventArgs"/> class.</summary>
        /// <param name="clickedItem">The item double clicked.</param>
        public FilteredTreeViewDoubleClickEventArgs(FilteredTreeViewDisplayItem clickedItem)
        {
            ClickedItem = clickedItem;
        }

        /// <summary>Gets the item double clicked.</summary>
        public FilteredTreeViewDisplayItem ClickedItem { get; }
    }

    public partial class FilteredTreeView
    {
        // The parts of the view are kept together in a class of their own, so that loading the control's type (its
        // static Filter is used without a view) does not load the types of the view.
        private ViewParts _parts;
        private object _filterMenuItems;
        // The handlers of SelectionChanged, kept as an object for the same reason.
        private object _selectionChanged;

        /// <summary>Which items a click selects.</summary>
        public enum FilteredTreeViewItemSelectionMode
        {
            /// <summary>Any item.</summary>
            Independent,

            /// <summary>Items without children only.</summary>
            LeavesOnly,

            /// <summary>Any item, chosen for its data (295's assembly list); a click selects it as
            /// <see cref="Independent"/>.</summary>
            DataOnly,

            /// <summary>Any item, each click raising <see cref="SelectionChanged"/> (295's assembly selection dialog); a
            /// click selects it as <see cref="Independent"/>.</summary>
            OnClickEvent
        }

        /// <summary>How many items may be selected.</summary>
        public enum FilteredTreeViewSelectionMode
        {
            /// <summary>One item at most.</summary>
            ZeroOrOne,

            /// <summary>One item at most (the name 309's selections use).</summary>
            Single = ZeroOrOne,

            /// <summary>One item at most (the name 351's selections use).</summary>
            SelectSingle = ZeroOrOne,

            /// <summary>Any number of items.</summary>
            ZeroOrMore,

            /// <summary>Any number of items (the name 295's assembly selection uses).</summary>
            Extended = ZeroOrMore
        }

        /// <summary>What a click does to a selection of several items.</summary>
        public enum FilteredTreeViewMultipleItemsInteractionMode
        {
            /// <summary>The clicked item becomes the selection.</summary>
            Default,

            /// <summary>The clicked item is added to the selection, or taken out of it when it is in it.</summary>
            ToggleSelect
        }

        /// <summary>How the items that match the search text are shown.</summary>
        public enum FilteredTreeViewSearchDisplayMode
        {
            /// <summary>As a plain list of the matching items.</summary>
            SimpleFilter,

            /// <summary>Only the matching items (the name 309's selections use).</summary>
            OnlyResults = SimpleFilter,

            /// <summary>Only the matching items (the name 351's selections use).</summary>
            MatchingItemsOnly = SimpleFilter,

            /// <summary>A plain list of the matching items (the names 295's assembly lists use).</summary>
            Flattened = SimpleFilter,
            Flat = SimpleFilter,

            /// <summary>The matching items under their parents (351's event source tree).</summary>
            ParentsAndMatches,
        }

        /// <summary>How the control lays itself out.</summary>
        public enum FilteredTreeViewLayoutMode
        {
            /// <summary>The control takes the size of what it shows.</summary>
            Default,

            /// <summary>The control keeps the size it is given; its tree and list scroll.</summary>
            Fixed
        }

        /// <summary>The icon of the search box.</summary>
        public enum FilteredTreeViewSearchBoxIcon
        {
            /// <summary>None.</summary>
            None,

            /// <summary>A magnifying glass.</summary>
            Search
        }

        /// <summary>Raised when an item is double clicked.</summary>
        public event EventHandler<FilteredTreeViewDoubleClickEventArgs> ItemDoubleClicked;

        /// <summary>Raised when a click changes the selection (<see cref="SelectedItems"/>), with the items taken out of
        /// it and the items added.</summary>
        public event SelectionChangedEventHandler SelectionChanged
        {
            add { _selectionChanged = Delegate.Combine((Delegate)_selectionChanged, value); }
            remove { _selectionChanged = Delegate.Remove((Delegate)_selectionChanged, value); }
        }

        /// <summary>Gets or sets whether the tree offers controls that expand or collapse all its items; this view shows
        /// none (295 turns them off).</summary>
        public bool ExpandCollapseControlEnabled { get; set; } = true;

        /// <summary>Gets or sets which items a click selects.</summary>
        public FilteredTreeViewItemSelectionMode ItemSelectionMode { get; set; }

        /// <summary>Gets or sets how many items may be selected.</summary>
        public FilteredTreeViewSelectionMode SelectionMode { get; set; }

        /// <summary>Gets or sets the command the filter button beside the search box runs (the button is shown while a
        /// command or filter menu items are set); the button then opens <see cref="FilterMenuItems"/>.</summary>
        public ICommand FilterButtonCommand { get; set; }

        /// <summary>Gets or sets the items of the menu the filter button opens.</summary>
        public IReadOnlyList<PopupMenuItem> FilterMenuItems
        {
            get { return (IReadOnlyList<PopupMenuItem>)_filterMenuItems; }
            set { _filterMenuItems = value; }
        }

        /// <summary>Gets or sets what a click does to a selection of several items.</summary>
        public FilteredTreeViewMultipleItemsInteractionMode MultipleItemsInteractionMode { get; set; }

        /// <summary>Gets or sets whether only items without children can be selected (whatever the selection mode).</summary>
        public bool OnlyLeavesSelectable { get; set; }

        /// <summary>Gets or sets whether the items above the selected items are expanded when the tree is shown.</summary>
        public bool ExpandInitiallySelectedItems { get; set; }

        /// <summary>Gets or sets whether every item with children is expanded when the tree is loaded.</summary>
        public bool AllNodesExpandedAtStartup { get; set; }

        /// <summary>Gets or sets whether the children of an item whose selection can't change can't change either.</summary>
        public bool AllChildrenUnderReadonlyParentAreReadonly { get; set; } = true;

        /// <summary>Gets or sets the opacity of the items whose selection can't change.</summary>
        public double OpacityForReadonlyItem { get; set; } = 1;

        /// <summary>Gets or sets how the matching items are shown.</summary>
        public FilteredTreeViewSearchDisplayMode SearchResultsDisplayMode { get; set; }

        /// <summary>Gets or sets the text the empty search box shows.</summary>
        public string DefaultSearchBoxText { get; set; }

        /// <summary>Gets or sets whether the number of matching items is shown above them.</summary>
        public bool FilteredItemsCountVisibleAboveResultsTree { get; set; }

        /// <summary>Gets or sets the text that labels the count of selected items.</summary>
        public string SelectedItemsCountTemplate { get; set; }

        /// <summary>Gets or sets whether a command that clears the selection is offered.</summary>
        public bool ShowClearSelectionCommand { get; set; } = true;

        /// <summary>Gets or sets how the control lays itself out (its tree and list scroll within the size it is given
        /// either way).</summary>
        public FilteredTreeViewLayoutMode LayoutMode { get; set; }

        /// <summary>Gets or sets the icon of the search box.</summary>
        public FilteredTreeViewSearchBoxIcon SearchBoxIcon { get; set; }

        /// <summary>Gets or sets the message shown when there is no item.</summary>
        public string NoItemsMessage { get; set; }

        /// <summary>Puts the keyboard focus in the search box.</summary>
        public void FocusOnSearchBox()
        {
            EnsureView();
            _parts.SearchBox.Focus();
            Keyboard.Focus(_parts.SearchBox);
        }

        /// <summary>Gets whether a click can select an item: not one whose selection can't change (or, where its
        /// parents' can't, under one), nor an item with children when leaves only are selectable.</summary>
        /// <param name="item">The item.</param>
        /// <returns>Whether it can be selected.</returns>
        public bool CanSelect(object item)
        {
            var dataItem = GetAsDataItem(item);
            if (dataItem == null || dataItem.IsSelectionStateUnchangeable
                || (AllChildrenUnderReadonlyParentAreReadonly && Ancestors(item).Any(parent => GetAsDataItem(parent)?.IsSelectionStateUnchangeable == true)))
            {
                return false;
            }
            return !((OnlyLeavesSelectable || ItemSelectionMode == FilteredTreeViewItemSelectionMode.LeavesOnly) && HasChildren(item));
        }

        /// <summary>Selects an item as a click does: it becomes the selection, or in the toggle mode it is added to it or
        /// taken out of it. An item that can't be selected leaves the selection as it is.</summary>
        /// <param name="item">The item.</param>
        public void ClickItem(object item)
        {
            if (!CanSelect(item))
            {
                return;
            }
            var selection = SelectedItems?.Cast<object>().ToList() ?? new List<object>();
            if (MultipleItemsInteractionMode == FilteredTreeViewMultipleItemsInteractionMode.ToggleSelect)
            {
                if (!selection.Remove(item))
                {
                    if (SelectionMode == FilteredTreeViewSelectionMode.ZeroOrOne)
                    {
                        selection.Clear();
                    }
                    selection.Add(item);
                }
            }
            else
            {
                selection = new List<object> { item };
            }
            var typed = SelectedItems is List<IFilteredTreeViewDataItem> ? (IList)selection.OfType<IFilteredTreeViewDataItem>().ToList() : selection;
            var previous = SelectedItems?.Cast<object>().ToList() ?? new List<object>();
            SelectedItems = typed;
            var removed = previous.Except(typed.Cast<object>()).ToList();
            var added = typed.Cast<object>().Except(previous).ToList();
            if (removed.Count > 0 || added.Count > 0)
            {
                (_selectionChanged as SelectionChangedEventHandler)?.Invoke(this, new SelectionChangedEventArgs(System.Windows.Controls.Primitives.Selector.SelectionChangedEvent, removed, added));
            }
        }

        /// <summary>Expands the items above each selected item, so that the selected items are shown.</summary>
        public void ExpandToSelectedItems()
        {
            foreach (var selected in SelectedItems?.Cast<object>().ToList() ?? new List<object>())
            {
                var path = new List<object>();
                if (!FindPath(ItemsSource, selected, path))
                {
                    continue;
                }
                _expandedItems.UnionWith(path.Take(path.Count - 1));
                ItemsControl container = _parts?.Tree;
                foreach (var ancestor in path.Take(path.Count - 1))
                {
                    container?.UpdateLayout();
                    var treeItem = container?.ItemContainerGenerator.ContainerFromItem(ancestor) as TreeViewItem;
                    if (treeItem == null)
                    {
                        break;
                    }
                    treeItem.IsExpanded = true;
                    container = treeItem;
                }
            }
        }

        /// <summary>Initializes a new instance of the <see cref="FilteredTreeView"/> class: its view is made at once and
        /// shown through its template; it follows the settings when it is loaded.</summary>
        public FilteredTreeView()
        {
            EnsureView();
            var presenter = new FrameworkElementFactory(typeof(ContentPresenter));
            presenter.SetValue(ContentPresenter.ContentProperty, _parts.View);
            Template = new ControlTemplate(typeof(FilteredTreeView)) { VisualTree = presenter };
            Loaded += (sender, e) =>
            {
                UpdateView();
                if (AllNodesExpandedAtStartup)
                {
                    ExpandTree();
                }
            };
        }

        private void EnsureView()
        {
            if (_parts != null)
            {
                return;
            }
            _parts = new ViewParts();
            _parts.SearchBox = new TextBox { Margin = new Thickness(0, 0, 0, 4), ToolTip = DefaultSearchBoxText };
            _parts.SearchBox.SetBinding(TextBox.TextProperty, new Binding(nameof(SearchText)) { Source = this, Mode = BindingMode.TwoWay, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });
            _parts.CountText = new TextBlock { Margin = new Thickness(0, 0, 0, 4) };
            var itemText = new FrameworkElementFactory(typeof(TextBlock));
            itemText.SetBinding(TextBlock.TextProperty, new Binding(nameof(IFilteredTreeViewDataItem.DisplayContent)));
            _parts.Tree = new TreeView
            {
                ItemTemplate = TreeViewItemTemplate ?? new HierarchicalDataTemplate { ItemsSource = new Binding(nameof(IFilteredTreeViewDataItem.ChildItems)), VisualTree = itemText }
            };
            _parts.Tree.SelectedItemChanged += (sender, args) => ClickItem(args.NewValue);
            _parts.Tree.MouseDoubleClick += HandleItemDoubleClick;
            _parts.Results = new ListBox { DisplayMemberPath = nameof(IFilteredTreeViewDataItem.DisplayContent) };
            _parts.Results.SelectionChanged += (sender, args) => { if (args.AddedItems.Count > 0) { ClickItem(args.AddedItems[0]); } };
            _parts.Results.MouseDoubleClick += HandleItemDoubleClick;
            _parts.FilterButton = new Button { Content = "Filter", Margin = new Thickness(4, 0, 0, 4) };
            _parts.FilterButton.Click += HandleFilterButtonClick;
            var searchRow = new DockPanel();
            DockPanel.SetDock(_parts.FilterButton, System.Windows.Controls.Dock.Right);
            searchRow.Children.Add(_parts.FilterButton);
            searchRow.Children.Add(_parts.SearchBox);
            _parts.View = new DockPanel { LastChildFill = true };
            DockPanel.SetDock(searchRow, System.Windows.Controls.Dock.Top);
            DockPanel.SetDock(_parts.CountText, System.Windows.Controls.Dock.Top);
            _parts.View.Children.Add(searchRow);
            _parts.View.Children.Add(_parts.CountText);
            _parts.View.Children.Add(_parts.Tree);
            _parts.View.Children.Add(_parts.Results);
            UpdateView();
        }

        private void UpdateView()
        {
            var searching = !string.IsNullOrEmpty(SearchText);
            if (TreeViewItemTemplate != null && _parts.Tree.ItemTemplate != TreeViewItemTemplate)
            {
                _parts.Tree.ItemTemplate = TreeViewItemTemplate;
            }
            if (!ReferenceEquals(_parts.Tree.ItemsSource, ItemsSource))
            {
                _parts.Tree.ItemsSource = ItemsSource;
            }
            _parts.Results.ItemsSource = FilterResults;
            _parts.Tree.Visibility = searching ? Visibility.Collapsed : Visibility.Visible;
            _parts.Results.Visibility = searching ? Visibility.Visible : Visibility.Collapsed;
            var empty = ItemsSource == null || !ItemsSource.Cast<object>().Any();
            _parts.CountText.Text = empty ? NoItemsMessage : searching ? FilterResults.Count().ToString(System.Globalization.CultureInfo.CurrentCulture) : null;
            _parts.CountText.Visibility = empty || (searching && FilteredItemsCountVisibleAboveResultsTree) ? Visibility.Visible : Visibility.Collapsed;
            _parts.SearchBox.ToolTip = DefaultSearchBoxText;
            _parts.FilterButton.Visibility = FilterButtonCommand != null || FilterMenuItems?.Count > 0 ? Visibility.Visible : Visibility.Collapsed;
        }

        private void HandleFilterButtonClick(object sender, RoutedEventArgs e)
        {
            if (FilterButtonCommand?.CanExecute(_parts.FilterButton) == true)
            {
                FilterButtonCommand.Execute(_parts.FilterButton);
            }
            if (FilterMenuItems?.Count > 0)
            {
                var menu = new ContextMenu { PlacementTarget = _parts.FilterButton };
                foreach (var item in FilterMenuItems)
                {
                    (item.Parent as ItemsControl)?.Items.Remove(item);
                    menu.Items.Add(item);
                }
                menu.IsOpen = true;
            }
        }

        private void HandleItemDoubleClick(object sender, MouseButtonEventArgs e)
        {
            var item = (e.OriginalSource as FrameworkElement)?.DataContext;
            if (GetAsDataItem(item) != null)
            {
                ItemDoubleClicked?.Invoke(this, new FilteredTreeViewDoubleClickEventArgs(new FilteredTreeViewDisplayItem(item)));
            }
        }

        private IEnumerable<object> Ancestors(object item)
        {
            var path = new List<object>();
            return FindPath(ItemsSource, item, path) ? path.Take(path.Count - 1) : Enumerable.Empty<object>();
        }

        private static bool FindPath(IEnumerable items, object item, List<object> path)
        {
            if (items == null)
            {
                return false;
            }
            foreach (var candidate in items.Cast<object>())
            {
                path.Add(candidate);
                if (Equals(candidate, item) || FindPath(GetAsDataItem(candidate)?.ChildItems, item, path))
                {
                    return true;
                }
                path.RemoveAt(path.Count - 1);
            }
            return false;
        }

        private sealed class ViewParts
        {
            public DockPanel View { get; set; }

            public TextBox SearchBox { get; set; }

            public Button FilterButton { get; set; }

            public TextBlock CountText { get; set; }

            public TreeView Tree { get; set; }

            public ListBox Results { get; set; }
        }
    }
}
