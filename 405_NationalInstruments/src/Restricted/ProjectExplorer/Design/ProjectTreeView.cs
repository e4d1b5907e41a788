/*
 * Adds multi-selection and type-ahead search on top of a single-selection TreeView whose
 * DataContext is a project explorer view model. Each selection change goes from
 * OnSelectedItemChanged to ProcessSelectedItemChanged, which reads the base class's selected
 * container by reflection, checks which modifier keys are held and picks a plain, Ctrl, Shift or
 * Ctrl+Shift handler. Those handlers keep SelectedTreeViewItems and the depth-keyed
 * SelectedItemDictionary in step, using _previousItemViewModel and _focusItemViewModel as anchors
 * between calls. Bulk changes are wrapped in
 * TurnOffSelectionNotification/TurnOnSelectionNotification pairs. Search builds a query from
 * keystrokes and steps, wrapping around, through the visible containers in tree order.
 */
using NationalInstruments.Controls.Shell;
using NationalInstruments.ProjectExplorer.Design;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace NationalInstruments.Restricted.ProjectExplorer.Design
{
  #region ProjectTreeView

  /// <summary>
  /// A <see cref="ShellTreeView"/> for hosting a <see cref="ProjectExplorerViewModel"/>
  /// </summary>
  public class ProjectTreeView : ShellTreeView
  {
    #region Public Properties

    /// <summary>
    /// Null when the DataContext is not a ProjectExplorerViewModel; UnselectAll checks for that,
    /// while SelectAll, SynchronizeSelections and the Shift range walk use it directly, so they
    /// need the DataContext to be set.
    /// </summary>
    internal ProjectExplorerViewModel ProjectExplorerViewModel
    {
      get { return DataContext as ProjectExplorerViewModel; }
    }

    /// <summary>
    /// Assigned only in OnApplyTemplate, so TreeViewSize can only be read after the template has
    /// been applied.
    /// </summary>
    internal ScrollViewer ScrollViewer { get; private set; }

    #endregion

    #region Private Members

    /// <summary>
    /// Set to true on every ProcessSelectedItemChanged call; nothing in this class sets it back to
    /// false.
    /// </summary>
    internal bool SelectedItemChangeHandlerCalled { get; set; }

    /// <summary>
    /// Looked up once per instance; it is TreeView's non-public IsSelectionChangeActive property,
    /// which the two notification toggles write.
    /// </summary>
    private PropertyInfo _isSelectionChangeActiveProperty;
    /// <summary>
    /// A keystroke that comes within this many milliseconds of the previous one extends the search
    /// query instead of starting a new one.
    /// </summary>
    private static readonly double _searchTimeoutMS = 2000.0; // 2 seconds
    #endregion
    #region Public Events

    /// <summary>
    /// The event is raised whenever the instance of a <see cref="ProjectItemViewModel"/> changes
    /// </summary>
    public event RoutedPropertyChangedEventHandler<object> SelectedProjectItemChanged;

    /// <summary>
    /// Called by OnSelectedItemChanged only after ProcessSelectedItemChanged has updated the
    /// selection sets, so handlers see the new multi-selection.
    /// </summary>
    private void OnSelectedProjectItemChanged(RoutedPropertyChangedEventArgs<object> e)
    {
      if (SelectedProjectItemChanged != null)
      {
        SelectedProjectItemChanged(this, e);
      }
    }

    #endregion

    #region Constructor

    /// <summary>
    /// Initializes a new instance of the <see cref="ProjectTreeView"/> class
    /// </summary>
    public ProjectTreeView()
    {
      // Both selection collections are created here and later replaced only by clearing, so code
      // that holds references to them keeps seeing live data.
      _isSelectionChangeActiveProperty = typeof(TreeView).GetProperty("IsSelectionChangeActive", BindingFlags.NonPublic | BindingFlags.Instance);
      SelectedTreeViewItems = new HashSet<ProjectItemViewModel>();
      SelectedItemDictionary = new SortedDictionary<int, HashSet<ProjectItemViewModel>>();
    }
    #endregion

    #region Overrides

    /// <summary>
    /// Creates new instance of the <see cref="ProjectTreeViewItem"/> class
    /// </summary>
    /// <returns>Instance of the <see cref="ProjectTreeViewItem"/> class</returns>
    protected override System.Windows.DependencyObject GetContainerForItemOverride()
    {
      // GetTreeViewItems and ProcessSelectedItemChanged cast containers to ProjectTreeViewItem,
      // and this override is what makes that cast hold for generated containers; Initialize runs
      // before the container is handed back to WPF.
      var treeView = new ProjectTreeViewItem();
      treeView.Initialize();
      return treeView;
    }

    /// <summary>
    /// Checks whether the specified element is a <see cref="ProjectTreeViewItem"/> instance
    /// </summary>
    /// <param name="item">An element to check</param>
    /// <returns><b>True</b> if the specified element is a <see cref="ProjectTreeViewItem"/> instance. <b>False</b> otherwise</returns>
    protected override bool IsItemItsOwnContainerOverride(object item)
    {
      // Items that already are ProjectTreeViewItem instances are used as their own containers, so
      // no wrapper is generated for them.
      return (item is ProjectTreeViewItem);
    }

    /// <summary>
    /// Invoked when the template is applied; retrieves the template's scroll viewer.
    /// </summary>
    public override void OnApplyTemplate()
    {
      base.OnApplyTemplate();

      // Takes the template part named "ScrollViewer"; the direct cast throws if that part has
      // another type.
      ScrollViewer = (ScrollViewer)GetTemplateChild("ScrollViewer");
    }

    internal Size TreeViewSize
    {
      get
      {
        double width = ActualWidth;
        // Subtracts the vertical scrollbar and two more units only while the bar is shown, e.g.
        // ActualWidth 300 and a bar width of 17 give 281.
        if (ScrollViewer.ComputedVerticalScrollBarVisibility == Visibility.Visible)
        {
          width -= SystemParameters.VerticalScrollBarWidth + 2;
        }

        return new Size(width, ActualHeight);
      }
    }
    #endregion

    #region Selection Handling

    /// <summary>
    /// Flat set of every selected view model; it is mirrored by SelectedItemDictionary through
    /// AddItemToSelectedItems and RemoveItemFromSelectedItems, and the two are cleared together.
    /// </summary>
    internal HashSet<ProjectItemViewModel> SelectedTreeViewItems { get; private set; }

    /// <summary>
    /// Groups the selected view models by the depth from CalculateProjectItemDepth, in ascending
    /// order, so a top-level item sits under key 1 and its children under key 2.
    /// </summary>
    internal SortedDictionary<int, HashSet<ProjectItemViewModel>> SelectedItemDictionary { get; private set; }

    /// <summary>
    /// This method turns off setter interceptor for selection notification.
    /// </summary>
    internal void TurnOffSelectionNotification()
    {
      // Setting the flag to true suppresses the selection interceptor; each call must be paired
      // with TurnOnSelectionNotification or the flag stays set.
      _isSelectionChangeActiveProperty.SetValue(this, true, null);
    }

    /// <summary>
    /// This method turns on setter interceptor for selection notification.
    /// </summary>
    internal void TurnOnSelectionNotification()
    {
      // Resets the flag to false; the selection handlers call this at the end even when they did
      // nothing.
      _isSelectionChangeActiveProperty.SetValue(this, false, null);
    }

    /// <summary>
    /// Invoked when the selected item changes. Updates the multi selection and raises <see cref="SelectedProjectItemChanged"/>.
    /// </summary>
    /// <param name="e"></param>
    protected override void OnSelectedItemChanged(RoutedPropertyChangedEventArgs<object> e)
    {
      // The sets are updated before the event is raised so subscribers read the new selection.
      ProcessSelectedItemChanged();
      OnSelectedProjectItemChanged(e);
    }

    internal void ProcessSelectedItemChanged()
    {
      SelectedItemChangeHandlerCalled = true;

      // Reads TreeView's private _selectedContainer field; it can be null, which each handler
      // checks.
      var currentItem = (ProjectTreeViewItem)typeof(TreeView).GetField("_selectedContainer", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(this);
      // Counts as user input only when a mouse button or an arrow key is held; without that,
      // modifiers are ignored and the change falls through to plain selection.
      var mouseClick = Mouse.LeftButton == MouseButtonState.Pressed || Mouse.RightButton == MouseButtonState.Pressed || Mouse.MiddleButton == MouseButtonState.Pressed ||
                        Keyboard.IsKeyDown(Key.Up) || Keyboard.IsKeyDown(Key.Down) || Keyboard.IsKeyDown(Key.Left) || Keyboard.IsKeyDown(Key.Right);

      // Ctrl+Shift is tested first because it would also pass the Shift-only and Ctrl-only tests
      // below.
      if (((Keyboard.Modifiers & ModifierKeys.Shift) == ModifierKeys.Shift) && ((Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control) && mouseClick)
      {
        MultiSelectWithCtrlShiftKey(currentItem);
      }
      else if (((Keyboard.Modifiers & ModifierKeys.Shift) == ModifierKeys.Shift) && mouseClick)
      {
        MultiSelectWithShiftKey(currentItem, false);
      }
      else if (((Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control) && mouseClick)
      {
        MultiSelectWithCtrlKey(currentItem);
      }
      else
      {
        SelectWithoutAnyKey(currentItem);
      }
    }

    internal void MultiSelectWithCtrlShiftKey(ProjectTreeViewItem currentItem)
    {
      MultiSelectWithShiftKey(currentItem, true);
    }

    /// <summary>
    /// Picks the range anchor: the existing focus item, else the previous item, else the clicked
    /// item itself. Without Ctrl the whole selection is cleared first; with Ctrl it is kept and the
    /// previous item is selected again.
    /// </summary>
    internal void MultiSelectWithShiftKey(ProjectTreeViewItem currentItem, bool ctrlKeyPressed)
    {
      TurnOffSelectionNotification();

      if (currentItem != null)
      {
        if (_focusItemViewModel == null && _previousItemViewModel != null)
        {
          _focusItemViewModel = _previousItemViewModel;
        }

        if (_focusItemViewModel == null && _previousItemViewModel == null)
        {
          _focusItemViewModel = currentItem.ProjectItemViewModel;
          _previousItemViewModel = currentItem.ProjectItemViewModel;
        }

        var treeViewItems = GetTreeViewItems(this).ToArray();
        bool middleFlag;
        // If ctrl key is pressed, then we don't need to unselect other items.
        if (!ctrlKeyPressed)
        {
          foreach (var item in SelectedTreeViewItems.ToArray())
          {
            item.SetIsSelected(false, false);
          }
          foreach (var item in treeViewItems)
          {
            item.IsSelected = false;
          }
          SelectedTreeViewItems.Clear();
          SelectedItemDictionary.Clear();
        }
        else
        {
          if (_previousItemViewModel != null)
          {
            // Where a container is realized it is selected through the container; otherwise only
            // the view model is marked, which covers items scrolled out or not yet generated.
            var projectTreeViewItem = treeViewItems.FirstOrDefault(t => t.ProjectItemViewModel == _previousItemViewModel);
            if (projectTreeViewItem != null)
              projectTreeViewItem.SetIsSelected(true);
            else
              _previousItemViewModel.SetIsSelected(true, false);
          }
        }

        middleFlag = false; // Intermediate flag that determines if current item should be selected
        // Shift-clicking the anchor itself selects just that item and skips the range walk.
        if (currentItem.ProjectItemViewModel.Equals(_focusItemViewModel))
        {
          // Shift is pressed on the focused item. So select only the item.
          currentItem.SetIsSelected(true);
          AddItemToSelectedItems(currentItem);
        }
        else
        {
          int count = 0;
          // Walks expanded items in display order; middleFlag flips on at whichever endpoint comes
          // first and off at the second, selecting the non-hidden items between. E.g. A,B,C,D,E
          // with anchor B and click D gives B,C,D; the loop stops once count reaches 2.
          foreach (var projectItem in ProjectExplorerViewModel.GetAllSortedExpandedItems())
          {
            // The endpoints are selected even when Hidden; only the items between them are
            // filtered on Hidden.
            if (projectItem.Equals(_focusItemViewModel) || projectItem.Equals(currentItem.ProjectItemViewModel))
            {
              middleFlag = !middleFlag;

              var projectTreeViewItem = treeViewItems.FirstOrDefault(t => t.ProjectItemViewModel == projectItem);
              if (projectTreeViewItem != null)
              {
                projectTreeViewItem.SetIsSelected(true);
                AddItemToSelectedItems(projectTreeViewItem);
              }
              else
              {
                projectItem.SetIsSelected(true, false);
                AddItemToSelectedItems(projectItem);
              }
              count++;
            }
            else if (middleFlag && !projectItem.Hidden)
            {
              var projectTreeViewItem = treeViewItems.FirstOrDefault(t => t.ProjectItemViewModel == projectItem);
              if (projectTreeViewItem != null)
              {
                projectTreeViewItem.SetIsSelected(true);
                AddItemToSelectedItems(projectTreeViewItem);
              }
              else
              {
                projectItem.SetIsSelected(true, false);
                AddItemToSelectedItems(projectItem);
              }
            }

            if (count == 2)
              break;
          }
        }

      }
      // The focus anchor is left alone, so the next Shift-click measures its range from the same
      // anchor while the previous item moves to the click.
      _previousItemViewModel = currentItem != null ? currentItem.ProjectItemViewModel : null;
      TurnOnSelectionNotification();
    }

    /// <summary>
    /// Plain selection clears the Shift anchor. Others stay selected when the item opts out of
    /// unselecting, when nothing is tracked, or when the clicked item is already tracked; any other
    /// case calls UnselectAll first. A null item changes nothing.
    /// </summary>
    internal void SelectWithoutAnyKey(ProjectTreeViewItem currentItem)
    {
      if (currentItem != null)
      {
        _focusItemViewModel = null;
        //Don't unselect other items if
        // 1. DoNotUnselectOtherProjectItems property set as true.
        // 2. Selected tree items count is 0,
        // 3. Selected items contain the current item
        if (currentItem.ProjectItemViewModel.DoNotUnselectOtherProjectItems || SelectedTreeViewItems.Count <= 0 || SelectedTreeViewItems.Contains(currentItem.ProjectItemViewModel))
        {
          // When an already selected item is clicked again, the previous item's container is
          // marked selected once more under suppressed notification, so it still shows as part of
          // the selection.
          if (_previousItemViewModel != null && (_previousItemViewModel.IsSelected && SelectedTreeViewItems.Contains(currentItem.ProjectItemViewModel)))
          {
            TurnOffSelectionNotification();

            var projectTreeViewItem = GetTreeViewItems(this).FirstOrDefault(t => t.ProjectItemViewModel == _previousItemViewModel);
            if (projectTreeViewItem != null)
            {
              projectTreeViewItem.IsSelected = true;
            }

            TurnOnSelectionNotification();
          }
        }
        else
        {
          UnselectAll();
        }

        currentItem.SetIsSelected(true);
        AddItemToSelectedItems(currentItem);
        _previousItemViewModel = currentItem.ProjectItemViewModel;
      }
    }

    /// <summary>
    /// Ctrl toggles the clicked item. If it is not yet tracked it is added; if it is tracked it is
    /// removed. In both cases the previous item is first selected again. The last branch runs only
    /// when currentItem is null, and there the previous item is deselected and dropped.
    /// </summary>
    internal void MultiSelectWithCtrlKey(ProjectTreeViewItem currentItem)
    {
      TurnOffSelectionNotification();
      _focusItemViewModel = null;
      var treeViewItems = GetTreeViewItems(this).ToArray();
      if (currentItem != null && !SelectedTreeViewItems.Contains(currentItem.ProjectItemViewModel))
      {
        if (_previousItemViewModel != null)
        {
          var projectTreeViewItem = treeViewItems.FirstOrDefault(t => t.ProjectItemViewModel == _previousItemViewModel);
          if (projectTreeViewItem != null)
          {
            projectTreeViewItem.SetIsSelected(true);
          }
          else
          {
            _previousItemViewModel.SetIsSelected(true, false);
          }
        }

        currentItem.SetIsSelected(true);
        AddItemToSelectedItems(currentItem);
        _previousItemViewModel = currentItem.ProjectItemViewModel;
      }
      else if (currentItem != null && SelectedTreeViewItems.Contains(currentItem.ProjectItemViewModel))
      {
        if (_previousItemViewModel != null)
        {
          var projectTreeViewItem = treeViewItems.FirstOrDefault(t => t.ProjectItemViewModel == _previousItemViewModel);
          if (projectTreeViewItem != null)
          {
            projectTreeViewItem.SetIsSelected(true);
          }
          else
          {
            _previousItemViewModel.SetIsSelected(true, false);
          }
        }

        // After a deselect there is no previous item, so a following Shift-click anchors on its
        // own target.
        _previousItemViewModel = null;

        // Notification is turned back on before the current item is deselected, so that change
        // goes through the normal selection path; the call at the end of the method then runs a
        // second time.
        TurnOnSelectionNotification();
        currentItem.SetIsSelected(false);
        RemoveItemFromSelectedItems(currentItem);
      }
      else
      {
        if (_previousItemViewModel != null)
        {
          var projectTreeViewItem = treeViewItems.FirstOrDefault(t => t.ProjectItemViewModel == _previousItemViewModel);
          if (projectTreeViewItem != null)
          {
            projectTreeViewItem.SetIsSelected(false);
          }
          else
          {
            _previousItemViewModel.SetIsSelected(false, false);
          }
          RemoveItemFromSelectedItems(_previousItemViewModel);
        }
        _previousItemViewModel = currentItem != null ? currentItem.ProjectItemViewModel : null;
      }
      TurnOnSelectionNotification();
    }
    #endregion

    #region Item Management
    /// <summary>
    /// Invoked when an item is inserted or removed
    /// </summary>
    /// <param name="e"></param>
    protected override void OnItemsChanged(NotifyCollectionChangedEventArgs e)
    {
      // Only Remove actions prune the selection sets; other collection actions leave them as they
      // are.
      base.OnItemsChanged(e);

      if (e.Action == NotifyCollectionChangedAction.Remove)
      {
        RemoveDisconnectedItems();
      }
    }

    internal void RemoveDisconnectedItems()
    {
      // Items whose Parent is null, other than root items, are treated as detached from the tree.
      // ToArray takes a snapshot so the set can be changed inside the loop.
      foreach (var item in SelectedTreeViewItems.Select(item => item).Where(item => !(item is ProjectRootItemViewModel) && item.Parent == null).ToArray())
      {
        SelectedTreeViewItems.Remove(item);
        foreach (var list in SelectedItemDictionary.Values)
        {
          if (list.Contains(item))
          {
            list.Remove(item);
            // An item is stored in a single depth bucket, so the search stops at the first bucket
            // that holds it.
            break;
          }
        }
      }
    }

    /// <summary>
    /// Returns every realized, non-hidden container in depth-first pre-order, including the
    /// children of collapsed items that still have containers.
    /// </summary>
    internal static IEnumerable<ProjectTreeViewItem> GetTreeViewItems(ItemsControl treeView)
    {
      return GetTreeViewItems(treeView, false);
    }

    private static IEnumerable<ProjectTreeViewItem> GetTreeViewItems(ItemsControl treeView, bool expandedOnly)
    {
      for (int i = 0; i < treeView.Items.Count; i++)
      {
        // ContainerFromIndex returns null for items with no generated container; such items and
        // their whole subtrees are skipped.
        var item = (ProjectTreeViewItem)treeView.ItemContainerGenerator.ContainerFromIndex(i);
        // if the treeviewitem has been removed, skip it
        if (item == null)
          continue;

        // A hidden item is skipped before the recursion, so its descendants are left out as well.
        if ((item.ProjectItemViewModel != null) && (item.ProjectItemViewModel.Hidden))
        {
          continue;
        }
        // return the current treeviewitem
        yield return item;
        // return the children of the current item
        if (!expandedOnly || item.IsExpanded)
        {
          foreach (var subItem in GetTreeViewItems(item, expandedOnly))
          {
            yield return subItem;
          }
        }
      }
    }

    /// <summary>
    /// Works in two passes: first the realized containers reachable through expanded items, then
    /// any view model not yet selected that is not hidden and sits at the top or under an expanded
    /// parent. The ToArray snapshot matters because selecting changes IsSelected, which the filter
    /// tests.
    /// </summary>
    internal void SelectAll()
    {
      TurnOffSelectionNotification();
      foreach (ProjectTreeViewItem item in GetTreeViewItems(this, true))
      {
        item.SetIsSelected(true);
        AddItemToSelectedItems(item);
      }

      foreach (ProjectItemViewModel item in ProjectExplorerViewModel.GetAllItems(i =>
                                                          !i.IsSelected &&
                                                          !i.Hidden &&
                                                          (i.Parent == null || i.Parent.Expanded)).ToArray())
      {
        item.SetIsSelected(true, false);
        AddItemToSelectedItems(item);
      }
      TurnOnSelectionNotification();
    }

    /// <summary>
    /// Clears in three passes (tracked view models, all realized containers, then the explorer's
    /// own SelectedProjectItems) and resets both anchors; it does not toggle selection notification
    /// itself.
    /// </summary>
    internal void UnselectAll()
    {
      foreach (var item in SelectedTreeViewItems.ToArray())
      {
        item.SetIsSelected(false, false);
      }

      foreach (var item in GetTreeViewItems(this))
      {
        item.SetIsSelected(false);
      }

      SelectedTreeViewItems.Clear();
      SelectedItemDictionary.Clear();

      _focusItemViewModel = null;
      _previousItemViewModel = null;

      if (ProjectExplorerViewModel != null)
      {
        foreach (var item in ProjectExplorerViewModel.SelectedProjectItems.ToArray())
        {
          item.SetIsSelected(false, false);
        }
      }
    }

    private void AddItemToSelectedItems(ProjectTreeViewItem item)
    {
      AddItemToSelectedItems(item.ProjectItemViewModel);
    }

    /// <summary>
    /// Duplicates are ignored, so the set and the depth buckets never double-count; a bucket is
    /// created the first time its depth is used.
    /// </summary>
    private void AddItemToSelectedItems(ProjectItemViewModel projectItemViewModel)
    {
      if (projectItemViewModel != null)
      {
        if (SelectedTreeViewItems.Contains(projectItemViewModel))
          return;

        SelectedTreeViewItems.Add(projectItemViewModel);
        var depth = CalculateProjectItemDepth(projectItemViewModel);
        if (!SelectedItemDictionary.ContainsKey(depth))
        {
          SelectedItemDictionary.Add(depth, new HashSet<ProjectItemViewModel>());
        }
        SelectedItemDictionary[depth].Add(projectItemViewModel);
      }
    }

    private void RemoveItemFromSelectedItems(ProjectTreeViewItem item)
    {
      RemoveItemFromSelectedItems(item.ProjectItemViewModel);
    }

    /// <summary>
    /// An empty depth bucket is removed, so the keys of SelectedItemDictionary are only depths that
    /// still have selected items. The depth is recomputed from the current parent chain.
    /// </summary>
    internal void RemoveItemFromSelectedItems(ProjectItemViewModel projectItemViewModel)
    {
      if (projectItemViewModel != null && SelectedTreeViewItems.Contains(projectItemViewModel))
      {
        SelectedTreeViewItems.Remove(projectItemViewModel);
        var depth = CalculateProjectItemDepth(projectItemViewModel);
        if (SelectedItemDictionary.ContainsKey(depth))
        {
          SelectedItemDictionary[depth].Remove(projectItemViewModel);
          if (SelectedItemDictionary[depth].IsEmpty())
          {
            SelectedItemDictionary.Remove(depth);
          }
        }

      }
    }

    /// <summary>
    /// Counts the item plus each ancestor: an item without a parent is depth 1, and an item with a
    /// parent and a grandparent is depth 3.
    /// </summary>
    internal static int CalculateProjectItemDepth(ProjectItemViewModel projectItemViewModel)
    {
      int count = 1;
      var parent = projectItemViewModel.Parent;
      while (parent != null)
      {
        count++;
        parent = parent.Parent;
      }
      return count;
    }
    #endregion

    #region Miscellaneous

    /// <summary>
    /// Rebuilds the tracked selection from the view model's SelectedProjectItems. Tracked items
    /// that are no longer selected are dropped and all current ones are added. With exactly one
    /// selected item, its container becomes the TreeView selection. Finally each container's
    /// IsSelected is aligned with its view model, and the anchors are reset with the single
    /// selected item, if any, as the previous one.
    /// </summary>
    internal  void SynchronizeSelections()
    {
      var selectedItems = ProjectExplorerViewModel.SelectedProjectItems.ToArray();
      var treeViewItems = GetTreeViewItems(this).ToArray();

      foreach (var item in SelectedTreeViewItems.ToArray())
      {
        if (!item.IsSelected)
          RemoveItemFromSelectedItems(item);
      }

      foreach (var item in selectedItems)
      {
        AddItemToSelectedItems(item);
      }

      if (selectedItems.Count() == 1)
      {
        var projectItem = selectedItems[0];
        var projectTreeViewItem = treeViewItems.FirstOrDefault(t => t.ProjectItemViewModel == projectItem);
        if (projectTreeViewItem != null)
        {
          projectTreeViewItem.IsSelected = true;
        }
        else if (SelectedItem is ProjectItemViewModel && SelectedItem != projectItem)
        {
          projectItem = (ProjectItemViewModel)SelectedItem;
          if (!(projectItem.IsSelected))
          {
            projectTreeViewItem = treeViewItems.FirstOrDefault(t => t.ProjectItemViewModel == projectItem);
            if (projectTreeViewItem != null)
            {
              projectTreeViewItem.IsSelected = false;
            }
            // workaround to 448046
            SelectedValuePath = @".";
            ClearValue(SelectedValuePathProperty);
          }
        }
      }

      TurnOffSelectionNotification();
      foreach (var item in treeViewItems)
      {
        if (item.ProjectItemViewModel != null && item.IsSelected != item.ProjectItemViewModel.IsSelected)
        {
          item.IsSelected = item.ProjectItemViewModel.IsSelected;
        }
      }
      TurnOnSelectionNotification();
      _focusItemViewModel = null;
      _previousItemViewModel = selectedItems.Count() == 1 ? selectedItems[0] : null;
    }

    /// <summary>
    /// Type-ahead: a character typed within the timeout extends the query, otherwise a new query
    /// starts. E.g. "a" at 0 s and "b" at 1.5 s search "ab", then "c" at 4 s searches "c". Each
    /// keystroke searches from the top of the list.
    /// </summary>
    internal void SearchOnText(string character)
    {
      DateTime currentTime = DateTime.UtcNow;
      if (string.IsNullOrEmpty(_query) || (currentTime - _lastSearchCharTime > TimeSpan.FromMilliseconds(_searchTimeoutMS)))
      {
        _query = string.Empty + character;
      }
      else
      {
        _query += character;
      }
      _lastSearchCharTime = currentTime;
      SearchInTree(_query, SearchDirection.First);
    }

    internal void SearchNext()
    {
      if (IsInSearch())
      {
        SearchInTree(_query, SearchDirection.Next);
      }
    }

    internal void SearchPrevious()
    {
      if (IsInSearch())
      {
        SearchInTree(_query, SearchDirection.Previous);
      }
    }

    /// <summary>
    /// Finds the index of the first selected container (the array length if there is none), then
    /// steps through the containers with wraparound until a FileName starts with the query,
    /// ignoring case under the current culture. A match clears the selection and selects that item;
    /// the loop ends after one full circle.
    /// </summary>
    private void SearchInTree(string query, SearchDirection direction)
    {
      ProjectTreeViewItem[] items = GetTreeViewItems(this).ToArray();
      if (items.Length == 0)
      {
        return;
      }
      int selectedIndex = 0;
      int i, searchEndIndex;
      foreach (ProjectTreeViewItem item in items)
      {
        if (item.IsSelected)
        {
          break;
        }
        selectedIndex++;
      }
      if (direction == SearchDirection.First)
      {
        // Starting on the last index makes the first step wrap to index 0, so the First search
        // checks the whole list from the top.
        i = items.Count() - 1;
        searchEndIndex = i;
      }
      else
      {
        // With no selected item, the index is clamped to the last one. E.g. with 5 items and index
        // 2 selected, Next checks 3,4,0,1,2 and Previous checks 1,0,4,3,2.
        i = selectedIndex == items.Length ? items.Length - 1 : selectedIndex;
        searchEndIndex = i;
      }

      do
      {
        if (direction == SearchDirection.Previous)
        {
          // C# % can return a negative number, so the count is added before the second modulo:
          // with 5 items and i = 0, (-1 + 5) % 5 gives 4.
          i = (((i - 1) % items.Count()) + items.Count()) % items.Count();
        }
        else
        {
          i = (((i + 1) % items.Count()) + items.Count()) % items.Count();
        }

        ProjectTreeViewItem item = items[i];

        if (item.ProjectItemViewModel != null && (item.ProjectItemViewModel.FileName.StartsWith(query, StringComparison.CurrentCultureIgnoreCase)))
        {
          UnselectAll();
          item.ProjectItemViewModel.SelectAndBringIntoView();
          
          break;
        }
      } while (i != searchEndIndex);
    }

    internal void StopSearchOnText()
    {
      // An empty query makes IsInSearch false, so SearchNext and SearchPrevious do nothing until a
      // new character is typed.
      _query = string.Empty;
    }

    internal bool IsInSearch()
    {
      return !string.IsNullOrEmpty(_query);
    }
    #endregion

    #region Private Members
    /// <summary>
    /// The current type-ahead text; null or empty means no search is active.
    /// </summary>
    private string _query;
    private DateTime _lastSearchCharTime;
    /// <summary>
    /// The item most recently clicked or toggled; the handlers select it again, and Shift uses it
    /// as the anchor when no focus item is set.
    /// </summary>
    private ProjectItemViewModel _previousItemViewModel;
    /// <summary>
    /// The anchor for Shift ranges, kept across consecutive Shift-clicks; plain clicks, Ctrl
    /// clicks, UnselectAll and SynchronizeSelections clear it.
    /// </summary>
    private ProjectItemViewModel _focusItemViewModel;
    #endregion
  }
  #endregion
}
