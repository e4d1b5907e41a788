using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using NationalInstruments.Controls.Primitives.Tables;
using NationalInstruments.Controls.Tables.Model;
using GroupDescription = NationalInstruments.Controls.Tables.Model.GroupDescription;
using SortDescription = NationalInstruments.Controls.Tables.Model.SortDescription;
using NationalInstruments.SCT;
using NationalInstruments.SCT.Resources;

namespace NationalInstruments.Controls.Tables.ViewModel
{
   /// <summary>
   /// Base View Model implementation of <see cref="SctGroupViewModel"/> with common
   /// shared functionality between all groups and the default/ungrouped group.
   /// </summary>
   public abstract class SctGroupViewModel : INotifyPropertyChanged, IWeakEventListener
   {
      /// <summary>
      /// Creates a new instance of <see cref="SctGroupViewModel"/>.
      /// </summary>
      /// <param name="sctViewModel">The top level StreamingConfigurationToolViewModel</param>
      /// <param name="groupDescription">The description of this group.</param>
      /// <param name="dataSource">The data source containing the rows to be represented by this group (may be a filtered or grouped data source.)</param>
      protected SctGroupViewModel(SctViewModel sctViewModel, GroupDescription groupDescription, IDataSource dataSource)
      {
         SctViewModel = sctViewModel;
         DataSource = dataSource;
         GroupDescription = groupDescription;
         // Has no CanExecute, so it is always enabled. It goes through the IsExpanded setter, so
         // child groups are updated too.
         ToggleExpansionCommand = new RelayCommand(a => IsExpanded = !IsExpanded);
         ToggleTreeItemExpansionCommand = new RelayCommand(OnTreeItemExpandedOrCollapsed, CanTreeItemExpandOrCollapse);

         SelectedRowRangesCollection = new BatchedNotifyingCollection<DataRowRange>();
         // The handler raises IsGroupHeaderHighlighted on every change to the selection
         // collection.
         WeakEventManager<INotifyCollectionChanged, NotifyCollectionChangedEventArgs>.AddHandler(SelectedRowRangesCollection, nameof(SelectedRowRangesCollection.CollectionChanged), SelectedRowRangesChanged);

         // Visible columns start as AllColumns in their order, narrowed by the group's
         // ColumnFilter. Filter and CalculateRelativeOrderPathColumnIndex rely on that order.
         IEnumerable<ColumnDescriptor> column = sctViewModel.AllColumns;
         if (groupDescription.ColumnFilter != null)
            column = column.Where(cd => groupDescription.ColumnFilter(cd.Column));

         VisibleColumns = new ColumnDescriptorCollection(column.ToArray());

         // Must follow the VisibleColumns assignment, since it reads and edits that collection.
         ShowHideTreeColumn();
      }

      public IDataSource DataSource { get; }
      
      /// <summary>
      /// The first <see cref="TreeColumnDescriptor"/> among all columns
      /// of the view model, if any.
      /// </summary>
      public TreeColumnDescriptor TreeColumnDescriptor => SctViewModel.AllColumns.OfType<TreeColumnDescriptor>().FirstOrDefault();
      
      /// <summary>
      /// Whether the Group Header should be highlighted. Hightlighting indicates that rows
      /// within the group have been selected while the group is not expanded.
      /// </summary>
      public bool IsGroupHeaderHighlighted => !IsExpanded && SelectedRowRanges.Any();

      /// <summary>
      /// Whether the Group Header is visible. All Group Headers are hidden
      /// if Groups are not present. Otherwise, whether the Group Header
      /// is visible depends on whether the Group is Expanded or not.
      /// </summary>
      public bool IsGroupHeaderVisible => SctViewModel.HasGroups && !IsHidden && !IsGroupFilteredOut;
      
      /// <summary>
      /// The Parent Group. This will only be set if Groups are nested.
      /// </summary>
      public SctGroupViewModel Parent { get; set;}

      /// <summary>
      /// A collection of Child Groups.
      /// This will only be populated if Groups are nested.
      /// </summary>
      public IList<SctGroupViewModel> Children { get; } = new List<SctGroupViewModel>();

      public double IndentPerLevel { get; set; } = 10;

      public SctViewModel SctViewModel { get; }

      /// <summary>
      /// The description of the group.
      /// </summary>
      public GroupDescription GroupDescription { get; private set;}

      /// <summary>
      /// Resets the <see cref="GroupDescription"/> to the single 
      /// <see cref="GroupDescription"/> associated with the <see cref="DataSource"/>.
      /// </summary>
      internal void ResetSingleGroupDescription()
      {
         // Single() throws InvalidOperationException unless the data source has exactly one group
         // description.
         GroupDescription = DataSource.GroupDescriptions.Single();
      }

      /// <summary>
      /// The Group Header Label for this Group.
      /// </summary>
      public string Label
      {
         get
         {
            return GroupDescription.Label;
         }
         set
         {
            GroupDescription.Label = value;
            OnPropertyChanged(nameof(Label));
         }
      }

      /// <summary>
      /// This is the label that should be displayed in the view 
      /// to indicate the number of visible rows in the group.
      /// </summary>
      public string VisibleRowCountLabel
      {
         get
         {
            // The first count is the indices from the last CalculateVisibleRowIndices call. The
            // second is the length of the group description's row range.
            return String.Format(CultureInfo.CurrentCulture, LocalizedStrings.VisibleRowCountLabel, _visibleRowIndices.Count, GroupDescription.RowRange.Length);
         }
      }

      /// <summary>
      /// The Visible Columns. This represents all columns minus those that
      /// are filtered out by FilterDescriptions ot GroupDescriptions.
      /// </summary>
      public ColumnDescriptorCollection VisibleColumns { get; }

      private readonly IList<int> _visibleRowIndices = new List<int>();

      /// <summary>
      /// The indices of the rows in this group that are currently visible.
      /// </summary>
      public IEnumerable<int> VisibleRowIndices
      {
         get { return _visibleRowIndices; }
      }

      internal int DragDropColumnCount { get; set; }

      private int _groupOffset = -1;

      /// <summary>
      /// The number of rows in this group's data source preceding
      /// this group's data.
      /// </summary>
      public int GroupOffset
      {
         get
         {
            // -1 marks the offset as not yet computed.
            if (_groupOffset == -1)
            {
               _groupOffset = SctViewModel.GetGroupOffset(this);
            }
            return _groupOffset;
         }
      }

      private DataRowRange _localRowRange;

      /// <summary>
      /// The total set of rows in this group, in the coordinates of
      /// this group's data source. This is generally not the coordinates used
      /// to display rows.
      /// </summary>
      public DataRowRange LocalRowRange
      {
         get
         {
            if (_localRowRange == null)
            {
               // Cached until InvalidateGroupRowRanges, so a change in row count is not seen
               // before then. Selection clipping uses this value.
               _localRowRange = Controls.Tables.Model.DataRowRange.CreateWithLength(0, this.GetTotalRowCount());
            }
            return _localRowRange;
         }
      }

      private DataRowRange _globalRowRange;
      
      /// <summary>
      /// The total set of rows in this group, in the coordinates of the
      /// entire streaming configuration. This is where groups aren't filtered.
      /// </summary>
      public DataRowRange GlobalRowRange
      {
         get
         {
            if (_globalRowRange == null)
            {
               // Example: with GroupOffset 40 and 25 rows, local 0..24 maps to global 40..64.
               _globalRowRange = LocalRowRange.Offset(GroupOffset);
            }
            return _globalRowRange;
         }
      }

      /// <summary>
      /// Clears all three caches together. GlobalRowRange is built from the other two and would
      /// otherwise keep stale values.
      /// </summary>
      internal void InvalidateGroupRowRanges()
      {
         _groupOffset = -1;
         _globalRowRange = null;
         _localRowRange = null;
      }

      /// <summary>
      /// The total number of messages logged in all <see cref="Rows"/>.
      /// </summary>
      public int MessageCount
      {
         get
         {
            // Recomputed on each read, and throws InvalidCastException if a row is not an
            // SctRowViewModel. Bindings update only when OnMessageCountChanged is called.
            return Rows.Cast<SctRowViewModel>().Sum(row => row.MessageCount);
         }
      }

      internal void OnMessageCountChanged()
      {
         OnPropertyChanged(nameof(MessageCount));
      }
      
      /// <summary>
      /// Calculates which indices in this group should be visible and which ones 
      /// hidden in the UI. This involves accounting for hidden groups, the visible
      /// row range, and expanded/collapsed states. Should be called whenever the 
      /// <paramref name="scrollBarRange"/> might changed (on scrollbar interaction/
      /// resizes/etc.)
      /// </summary>
      /// <param name="scrollBarRange">The indices currently visible to the scroll bar.</param>
      /// <param name="groupScrollOffset">The origin of this group's scroll range within
      /// the total scrollable region. (ie. a group with a 10-row scrollable area, situated
      /// after another 10-row-scrollable group would have an offset of 10 here.)</param>
      public int CalculateVisibleRowIndices(DataRowRange scrollBarRange, int groupScrollOffset)
      {
         _visibleRowIndices.Clear();

         int result;
         // In tree mode every data row is walked, and displayIndex counts only rows for which
         // IsRowExpanded is true. scrollBarRange is compared with that count from 0, so
         // groupScrollOffset is not applied, and the return value is the number of shown rows
         // rather than an end offset.
         if (SctViewModel.IsTree)
         {
            int displayIndex = 0;
            for (int i = 0; i < this.GetTotalRowCount(); i++)
            {
               if (this.IsRowExpanded(i))
               {
                  if (scrollBarRange.Contains(displayIndex))
                  {
                     _visibleRowIndices.Add(i);
                  }

                  displayIndex++;
               }
            }

            result = displayIndex;
         }
         else
         {
            // Flat mode maps this group's slice of the scroll range back to local indices.
            // Example: offset 10, 5 visible rows and scroll range 12..20 give 10..14 ∩ 12..20 =
            // 12..14, shifted to 2..4. The method then returns 15, where the next group's scroll
            // range begins.
            foreach (int visible in Controls.Tables.Model.DataRowRange.CreateWithLength(groupScrollOffset, this.GetVisibleRowCount()).Intersection(scrollBarRange).Offset(-groupScrollOffset).Indices)
            {
               _visibleRowIndices.Add(visible);
            }

            result = groupScrollOffset + this.GetVisibleRowCount();
         }

         // Raised on every call, whether or not the indices changed.
         OnPropertyChanged(nameof(VisibleRowIndices));
         OnPropertyChanged(nameof(VisibleRowCountLabel));
         OnPropertyChanged(nameof(DataViewerVisibility));
         OnPropertyChanged(nameof(IsExpandable));
         return result;
      }

      /// <summary>
      /// Called to notify the group that the indices provided have been added.
      /// </summary>
      public void OnRowsAdded(int[] indices, bool updateSelectedRowRanges)
      {
         // Rows are always updated. The selection is only shifted when both
         // SctViewModel.UpdateSelectionWhenRowsAreAdded and updateSelectedRowRanges are true.
         Rows.OnRowsAdded(indices);

         if (!SctViewModel.UpdateSelectionWhenRowsAreAdded)
            return;

         if (updateSelectedRowRanges)
         {
            bool anyUpdated = false;
            // The selection is copied before suppression so the change can be reported as old
            // against new. An added row never ends up selected itself.
            var preSuppressionSelection = SelectedRowRanges.ToList();
            SuppressSelectionNotifications();
            {
               //Update the selection
               foreach (int index in indices)
               {
                  // Iterates a copy because ranges are removed and added inside the loop. Each
                  // index is applied to the selection already shifted by the earlier ones, so it
                  // is read in the coordinates left by the previous insertions.
                  foreach (var selectedRowRange in SelectedRowRanges.ToList())
                  {
                     // If the newly added item falls within a selection, split the selection around it and shift the remainder right by 1.
                     if (selectedRowRange.Contains(index))
                     {
                        SelectedRowRangesCollection.Remove(selectedRowRange);
                        if (index != selectedRowRange.StartIndex)
                        {
                           AddRangeToSelection(selectedRowRange.StartIndex, index - 1);
                        }
                        // Example: selection 3..6 with a row added at 5 becomes 3..4 and 6..7.
                        // Added at 3, it becomes 4..7. The new range is clipped to LocalRowRange
                        // as currently cached.
                        AddRangeToSelection(index + 1, selectedRowRange.EndIndex + 1);
                        anyUpdated = true;
                     }
                     // If the selection is behind the newly added item, we should shift it right by 1.
                     else if (selectedRowRange.StartIndex > index)
                     {
                        SelectedRowRangesCollection.Remove(selectedRowRange);
                        // Ranges that end before the index are left alone.
                        AddRangeToSelection(selectedRowRange.StartIndex + 1, selectedRowRange.EndIndex + 1);
                        anyUpdated = true;
                     }
                  }
               }
            }
            UnsuppressSelectionNotifications(anyUpdated, preSuppressionSelection);
         }
      }

      private void AddRangeToSelection(int startIndex, int endIndex)
      {
         var range = DataRowRange.Create(startIndex, endIndex);
         SelectedRowRangesCollection.Add(ConstrainRangeToGroup(range));
      }

      private DataRowRange ConstrainRangeToGroup(DataRowRange selectionRange)
      {
         return selectionRange.Intersection(LocalRowRange);
      }

      /// <summary>
      /// Shrinks the selection as required to remove the specified 
      /// indices from the selection.
      /// </summary>
      public void RemoveRowsFromSelection(int[] indices)
      {
         bool anyRemoved = false;
         var preSuppressionSelection = SelectedRowRanges.ToList();
         SuppressSelectionNotifications();
         foreach (var idx in indices)
         {
            foreach (var existing in SelectedRowRanges.ToList())
            {
               if (existing.Contains(idx))
               {
                  SelectedRowRangesCollection.Remove(existing);
                  if (idx != existing.StartIndex)
                  {
                     AddRangeToSelection(existing.StartIndex, idx - 1);
                  }
                  if (idx != existing.EndIndex)
                  {
                     AddRangeToSelection(idx + 1, existing.EndIndex);
                  }
                  anyRemoved = true;
                  // Only one range is split per index, which assumes selected ranges never
                  // overlap. Example: 3..7 with row 5 removed becomes 3..4 and 6..7. A one-row
                  // range 5..5 disappears. No rows are shifted.
                  break;
               }
            }
         }
         UnsuppressSelectionNotifications(anyRemoved, preSuppressionSelection);
      }

      /// <summary>
      /// Shrinks/shifts the selection in the event that indices are removed
      /// from this group.
      /// </summary>
      public void RemoveRowsFromSelectionAndShiftUp(int[] indices)
      {
         var preSuppressionSelection = SelectedRowRanges.ToList();
         // Returns before suppressing when nothing is selected, so no notification is raised.
         if (preSuppressionSelection.Count == 0)
         {
            return;
         }
         bool anyRemoved = false;
         SuppressSelectionNotifications();
         foreach (var idx in indices)
         {
            foreach (var selectedRowRange in SelectedRowRanges.ToList())
            {
               if (selectedRowRange.Contains(idx))
               {
                  SelectedRowRangesCollection.Remove(selectedRowRange);
                  // The range keeps its start and loses one row, which is the same as dropping the
                  // deleted row and pulling the rest up. Example: deleting row 5 turns 3..7 into
                  // 3..6. A one-row range 5..5 is dropped.
                  if (selectedRowRange.Length > 1)
                  {
                     AddRangeToSelectionWithLength(selectedRowRange.StartIndex, selectedRowRange.Length - 1);
                  }
                  anyRemoved = true;
               }
               else if (selectedRowRange.StartIndex > idx)
               {
                  SelectedRowRangesCollection.Remove(selectedRowRange);
                  // Example: deleting row 5 turns 10..12 into 9..11. There is no break here, so
                  // every range is visited for each index, and each index applies to the selection
                  // already shifted by the earlier ones.
                  AddRangeToSelectionWithLength(selectedRowRange.StartIndex - 1, selectedRowRange.Length);
                  anyRemoved = true;
               }
            }
         }
         UnsuppressSelectionNotifications(anyRemoved, preSuppressionSelection);
      }

      private void AddRangeToSelectionWithLength(int startIndex, int length)
      {
         var range = DataRowRange.CreateWithLength(startIndex, length);
         SelectedRowRangesCollection.Add(ConstrainRangeToGroup(range));
      }

      /// <summary>
      /// Suppress notifications of the <see cref="SelectedRowRanges"/>
      /// in the instance the Row Selection is modified in a way that would otherwise
      /// require frequent refreshes of the range properties. This suppression avoids
      /// the cost of modifying bindings.
      /// </summary>
      private void SuppressSelectionNotifications()
      {
         SelectedRowRangesCollection.SuppressNotifications = true;
      }

      /// <summary>
      /// Resume Notifications of tthe <see cref="SelectedRowRanges"/>
      /// and raise a property changed notification if <paramref name="selectionChanged"/> is true.
      /// </summary>
      private void UnsuppressSelectionNotifications(bool selectionChanged, IEnumerable<DataRowRange> preSuppressionSelection)
      {
         if (selectionChanged)
         {
            // The rebuilt list is re-clipped to LocalRowRange while notifications are still off.
            // Notifications come back only afterwards, and one RefreshAllItems stands in for the
            // individual edits. When nothing changed, notifications are simply turned back on.
            var newSelectedRowRanges = SelectedRowRanges.ToList();
            SelectedRowRangesCollection.Clear();
            SelectedRowRangesCollection.AddItems(newSelectedRowRanges.Select(ConstrainRangeToGroup));

            SelectedRowRangesCollection.SuppressNotifications = false;
            SelectedRowRangesCollection.RefreshAllItems();

            NotifySelectionChanged(preSuppressionSelection, newSelectedRowRanges);
         }
         else
         {
            SelectedRowRangesCollection.SuppressNotifications = false;
         }
      }

      /// <summary>
      /// Notify sequentially that the selection has changed
      /// </summary>
      private void NotifySelectionChanged(IEnumerable<DataRowRange> preSuppressionSelection, List<DataRowRange> newSelectedRowRanges)
      {
         // Push in all of the other groups' selections to ensure everyone is always notified of all selections
         var otherGroupSelections = SctViewModel.AllGroups.Where(group => group != this).SelectMany(group => group.LocalToGlobalIndices(group.SelectedRowRanges)).ToList();
         // Every range is converted from local to global indices. The old and new lists differ
         // only in this group's part.
         SctViewModel.OnSelectionChanged(this.LocalToGlobalIndices(preSuppressionSelection).Concat(otherGroupSelections), this.LocalToGlobalIndices(newSelectedRowRanges).Concat(otherGroupSelections));
      }

      /// <summary>
      /// Called to notify the group that the indices provided have been removed.
      /// </summary>
      public void OnRowsRemoved(int[] indices)
      {
         Rows.OnRowsRemoved(indices);
      }

      internal BatchedNotifyingCollection<DataRowRange> SelectedRowRangesCollection { get; }

      /// <summary>
      /// The data rows within this group that are currently selected. If <see cref="SctGroupViewModel.Parent"/> is <c>null</c>,
      /// the row indices are relative to the entire view model's collection of data rows.
      /// If <see cref="SctGroupViewModel.Parent"/> is not <c>null</c>, the row indices are relative 
      /// to the parent's collection of rows.
      /// </summary>
      public IEnumerable<DataRowRange> SelectedRowRanges
      {
         get { return SelectedRowRangesCollection; }
      }

      internal void ClearSelection()
      {
         VerifySelectionChangeInProgress();
         // Clear is skipped when nothing is selected.
         if(SelectedRowRangesCollection.Any())
         {
            SelectedRowRangesCollection.Clear();
         }
      }

      private void VerifySelectionChangeInProgress()
      {
         // Selection edits from outside must happen inside an SctViewModel selection change.
         // Otherwise this throws InvalidOperationException.
         if (!SctViewModel.IsSelectionChanging)
            throw new InvalidOperationException("Must be in a SelectionChange");
      }

      internal void AddSelectedRange(DataRowRange range)
      {
         VerifySelectionChangeInProgress();
         SelectedRowRangesCollection.Add(ConstrainRangeToGroup(range));
      }

      internal void RemoveSelectedRange(DataRowRange range)
      {
         VerifySelectionChangeInProgress();
         // Removed by equality without clipping, so a range must be passed as it was stored after
         // AddSelectedRange clipped it.
         SelectedRowRangesCollection.Remove(range);
      }

      /// <summary>
      /// Refreshes all items of the <see cref="SelectedRowRanges"/>.
      /// </summary>
      internal void RefreshSelectedRowRangesCollection()
      {
         SelectedRowRangesCollection.RefreshAllItems();
      }

      /// <summary>
      /// The number of rows selected in this group.
      /// </summary>
      public int SelectedRowCount{ get { return SelectedRowRanges.Sum(r => r.Length); } }

      /// <summary>
      /// The abstract collection of rows this group presents.
      /// </summary>
      public abstract ISctRowViewModelCollection Rows { get; }

      public bool IsExpandable
      {
         get { return !this.IsEmpty() || Children.Any(); }
      }

      private bool _isExpanded = true;

      public bool IsExpanded
      {
         get
         {
            return _isExpanded;
         }

         set
         {
            // Runs even when the value is unchanged, so setting IsExpanded again re-applies the
            // hidden state to the child groups. Children are hidden when this group is collapsed
            // or is itself hidden.
            SetChildrenHidden(!value || IsHidden);
            if (_isExpanded != value)
            {
               _isExpanded = value;
               OnPropertyChanged(nameof(IsExpanded));
               OnPropertyChanged(nameof(IsGroupHeaderHighlighted));
               OnPropertyChanged(nameof(DataViewerVisibility));
            }
         }
      }

      private void SetChildrenHidden(bool hidden)
      {
         foreach(var child in Children)
         {
            child.IsHidden = hidden;
            // Recursion stops at collapsed children. Their descendants were hidden when they
            // collapsed and are left so.
            if(child.IsExpanded)
               child.SetChildrenHidden(hidden);
         }
      }

      private bool _isHidden = false;
      public bool IsHidden
      {
         get
         {
            return _isHidden;
         }

         // Only changed through a parent's SetChildrenHidden.
         private set
         {
            if (_isHidden != value)
            {
               _isHidden = value;
               OnPropertyChanged(nameof(IsHidden));
               OnPropertyChanged(nameof(IsGroupHeaderVisible));
               OnPropertyChanged(nameof(DataViewerVisibility));
               OnPropertyChanged(nameof(GroupHeaderVisibility));
            }
         }
      }

      public bool IsGroupFilteredOut
      {
         get
         {
            // Only an AdvancedGroupingDataSource grouped by path can filter a group out. Any other
            // data source gives false.
            var advancedGroupingDataSource = DataSource as AdvancedGroupingDataSource;
            return advancedGroupingDataSource != null && advancedGroupingDataSource.IsGroupedByPath &&
                   advancedGroupingDataSource.IsGroupFilteredOut(this.GetGroupPath());
         }
      }

      /// <summary>
      /// Determines whether the DataViewer sub-component will be visible
      /// or collapsed.
      /// </summary>
      public Visibility DataViewerVisibility
      {
         get
         {
            return IsExpanded && !IsHidden && !IsGroupFilteredOut && !this.IsEmpty() ? Visibility.Visible : Visibility.Collapsed;
         }
      }

      /// <summary>
      /// Determines whether the GroupHeader sub-component will be visible
      /// or collapsed.
      /// </summary>
      public Visibility GroupHeaderVisibility
      {
         get
         {
            return IsGroupHeaderVisible ? Visibility.Visible : Visibility.Collapsed;
         }
      }

      /// <summary>
      /// Accumulates the level of indentation this group suffers
      /// by analyzing its parent groups.
      /// </summary>
      public double Indent
      {
         get
         {
            // A null Parent makes the sum null, so top-level groups get 0. Each level adds this
            // group's IndentPerLevel, so with the default 10 a grandchild gets 20.
            return (Parent?.Indent + IndentPerLevel) ?? 0;
         }
      }

      /// <summary>
      /// Determines whether a specific header's height should override
      /// SctViewModel.CustomHeaderFooterHeight for the purposes of 
      /// filling the available vertical space exactly. This is
      /// set by HeaderFooterBehavior.
      /// </summary>
      public double? CustomHeaderFooterHeight { get; set; }

      private double _pushedUpPixels;
      
      internal void SetPushedUpPixels(double pushedUpPixels)
      {
         // Exact comparison skips notifications when nothing moved.
         if (pushedUpPixels == _pushedUpPixels)
            return;

         _pushedUpPixels = pushedUpPixels;
         // The shadow shows only for nested groups with Parent set. It uses Hidden rather than
         // Collapsed.
         OnPropertyChanged(nameof(HeaderShadowVisibility));
         // HeaderShadowOpacity is pixels / 10, so 5 pixels give 0.5 and 10 give 1.0. Larger values
         // are not clamped here.
         OnPropertyChanged(nameof(HeaderShadowOpacity));
      }

      /// <summary>
      /// Whether the header is currently pushed up, which is used
      /// for visual cues/effects.
      /// </summary>
      public bool IsPushedUp => _pushedUpPixels > 0;
      
      /// <summary>
      /// Whether the "Pushed Up" shadow adorner should be displayed
      /// in the header.
      /// </summary>
      public Visibility HeaderShadowVisibility => IsPushedUp && Parent != null ? Visibility.Visible : Visibility.Hidden;

      /// <summary>
      /// How much shadowing is applied to the Group Header
      /// in its "Pushed Up" state.
      /// </summary>
      public double HeaderShadowOpacity => _pushedUpPixels / 10;

      public ICommand ToggleExpansionCommand { get; }
      public event EventHandler<EventArgs> Filtered;
      protected virtual void OnFiltered()
      {
         // Raised with null EventArgs.
         Filtered?.Invoke(this, null);
         // With any active sort, a filter change is also reported as a sort change.
         if (SctViewModel.SortDescriptions.Any())
         {
            OnSortDirectionChanged();
         }
         
         OnPropertyChanged(nameof(IsGroupHeaderVisible));
         OnPropertyChanged(nameof(GroupHeaderVisibility));
         OnPropertyChanged(nameof(DataViewerVisibility));
      }
      

      protected bool HasColumnFilterDescriptions => SctViewModel.FilterDescriptions.Any(fd => fd.ColumnFilter != null);
      public virtual void OnFilterDescriptionAdded()
      {
         if (!HasColumnFilterDescriptions)
         {
            return;
         }
         // Only filter descriptions with a column filter can change the visible columns. Any such
         // description marks them stale so the next Filter re-evaluates.
         _areColumnsFiltered = false;
      }

      private bool _areColumnsFiltered;
      public virtual void OnGroupRowChange()
      {
         // Without a group column filter, row changes cannot alter the visible columns.
         if (GroupDescription.ColumnFilter != null)
         {
            _areColumnsFiltered = false;
         }
      }

      public virtual void Filter()
      {
         if (!_areColumnsFiltered)
         {
            // Columns are only re-filtered when something can filter them. Otherwise
            // _areColumnsFiltered stays false and VisibleColumns is untouched. OnFiltered is
            // raised in every case.
            if (HasColumnFilterDescriptions || (GroupDescription.ColumnFilter != null) || SctViewModel.IsTree)
            {
               // viewModelIx walks VisibleColumns in step with AllColumns. It inserts descriptors
               // that pass at the current position and removes ones that fail there. This relies
               // on VisibleColumns keeping AllColumns order. TreeColumns never pass FilterColumn,
               // and ShowHideTreeColumn afterwards decides whether the tree column returns.
               int viewModelIx = 0;
               foreach (var desc in SctViewModel.AllColumns)
               {
                  if (FilterColumn(desc.Column))
                  {
                     if (viewModelIx >= VisibleColumns.Count || !Equals(desc, VisibleColumns[viewModelIx]))
                     {
                        VisibleColumns.Insert(viewModelIx, desc);
                     }
                     viewModelIx++;
                  }
                  else
                  {
                     // matching desc not visible, check for and remove previously visible one.
                     if (viewModelIx < VisibleColumns.Count && Equals(desc, VisibleColumns[viewModelIx]))
                     {
                        VisibleColumns.RemoveAt(viewModelIx);
                     }
                  }
               }
               
               ShowHideTreeColumn();

               _areColumnsFiltered = true;
            }
         }
         OnFiltered();
      }

      public virtual void ClearFilter()
      {
         if (_areColumnsFiltered)
         {
            // Only re-inserts columns that pass the group's own ColumnFilter. It never removes
            // one.
            int viewModelIx = 0;
            foreach (var desc in SctViewModel.AllColumns)
            {
               if (GroupDescription.ColumnFilter == null || GroupDescription.ColumnFilter(desc.Column))
               {
                  if (viewModelIx >= VisibleColumns.Count || !Equals(desc, VisibleColumns[viewModelIx]))
                  {
                     VisibleColumns.Insert(viewModelIx, desc);
                  }
                  viewModelIx++;
               }
            }

            _areColumnsFiltered = false;
         }

         ShowHideTreeColumn();

         OnFiltered();
      }

      protected virtual bool FilterColumn(IDataColumn column)
      {
         // TreeColumns never match. Filter descriptions without a column filter, or tied to
         // another group, do not restrict this group. The group's own ColumnFilter is ANDed on
         // top.
         bool match = !(column is TreeColumn) && SctViewModel.FilterDescriptions.All(fd =>
         {
            if (fd.ColumnFilter != null && (fd.AssociatedGroup == null || fd.AssociatedGroup == GroupDescription))
            {
               return fd.ColumnFilter(column);
            }
            return true;
         });

         if (GroupDescription.ColumnFilter != null)
         {
            match &= GroupDescription.ColumnFilter(column);
         }
         return match;
      }

      public event EventHandler<CellFocusEventArgs> RequestFocus;
      protected virtual void OnRequestFocus(int row, int column)
      {
         RequestFocus?.Invoke(this, new CellFocusEventArgs { CellIndex = new Tuple<int, int>(row, column) });
      }

      public void SetKeyboardFocus(int row, int column)
      {
         OnRequestFocus(row, column);
      }

      private TableIndex _currentCellIndex = TableIndex.Invalid;
      public TableIndex CurrentCellIndex
      {
         get { return _currentCellIndex; }
         set
         {
            _currentCellIndex = value;
            // Every assignment, even of the same value, makes this group
            // SctViewModel.CurrentGroup.
            SctViewModel.CurrentGroup = this;
         }
      }

      public double CurrentColumnWidth { get; set; }

      public bool CurrentColumnIsFirstFullyVisible { get; set; }

      public bool CurrentColumnIsLastFullyVisible { get; set; }

      public TableIndex? CellIndexToFocusWhenBehaviorAttaches { get; set; }

      public event EventHandler<EventArgs> SortDirectionChanged;
      protected virtual void OnSortDirectionChanged()
      {
         SortDirectionChanged?.Invoke(this, null);
      }

      public virtual void RowsSorted()
      {
         ShowHideTreeColumn();
         OnSortDirectionChanged();
      }

      private int _scrolledVerticalOffset = 0;
      /// <summary>
      /// The number of logical rows offset from the top of this group that's currently
      /// scrolled into view.
      /// </summary>
      public int ScrolledVerticalOffset
      {
         get
         {
            return _scrolledVerticalOffset;
         }
         set
         {
            if (_scrolledVerticalOffset != value)
            {
               _scrolledVerticalOffset = value;
               OnPropertyChanged(nameof(ScrolledVerticalOffset));
               OnPropertyChanged(nameof(RowShadowVisibility));
            }
         }
      }

      public Visibility RowShadowVisibility
      {
         get
         {
            // The row shadow shows only while the group is scrolled down and its data viewer is
            // visible.
            if (ScrolledVerticalOffset == 0 || DataViewerVisibility != Visibility.Visible)
            {
               return Visibility.Collapsed;
            }
            return Visibility.Visible;
         }
      }

      private int _scrolledHorizontalOffset = 0;
      /// <summary>
      /// The number of logical columns offset from the left of this group that's stored
      /// scrolled into view.
      /// </summary>
      public int ScrolledHorizontalOffset
      {
         get
         {
            return _scrolledHorizontalOffset;
         }
         set
         {
            if (_scrolledHorizontalOffset != value)
            {
               _scrolledHorizontalOffset = value;
               OnPropertyChanged(nameof(ScrolledHorizontalOffset));
            }
         }
      }

      /// <summary>
      /// Notify that scrolled horizontal offset is changing (forcing a re-bind unlike the public setter)
      /// rather than the non-forcing setter
      /// </summary>
      internal void NotifyScrolledHorizontalOffset()
      {
         // Raises the change even when the value is equal, so bindings re-read it.
         OnPropertyChanged(nameof(ScrolledHorizontalOffset));
      }

      public IColumnWidthProvider ColumnWidthProvider { get; set; }

      #region PropertyChangedEvents

      public event PropertyChangedEventHandler PropertyChanged;
      protected virtual void OnPropertyChanged(string propertyName)
      {
         PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
      }

      private void SelectedRowRangesChanged(object sender, NotifyCollectionChangedEventArgs e)
      {
         OnPropertyChanged(nameof(IsGroupHeaderHighlighted));
      }
      #endregion

      public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
      {
         if (Equals(sender, SctViewModel.AllColumns) && managerType == typeof(CollectionChangedEventManager))
         {
            NotifyCollectionChangedEventArgs args = (NotifyCollectionChangedEventArgs)e;

            if (args.Action == NotifyCollectionChangedAction.Remove)
            {
               VisibleColumns.RemoveItems(args.OldItems.OfType<ColumnDescriptor>().ToList());
            }
            else if (args.Action == NotifyCollectionChangedAction.Add)
            {
               List<ColumnDescriptor> addedDescriptors = args.NewItems.OfType<ColumnDescriptor>().ToList();

               // if filtered, ensure added columns meet the filters.
               if (_areColumnsFiltered)
               {
                  // When columns are already filtered, added columns must pass the same
                  // FilterColumn test.
                  addedDescriptors.RemoveWhere(c => !FilterColumn(c.Column));
               }
               else if (!_areColumnsFiltered && SctViewModel.IsFiltered && HasColumnFilterDescriptions) 
               {
                  // if not already filtered and there exist FilterDescriptions involving columns,
                  // apply filtering logic OnFilterDescriptionAdded
                  Filter();
                  // Filter() re-syncs against AllColumns, which already holds the added columns,
                  // so adding them again here would insert them twice.
                  addedDescriptors.Clear();    // don't bother re-adding; clear it out to avoid later checks.
               }
               else if (GroupDescription.ColumnFilter != null)
               {
                  addedDescriptors.RemoveWhere(c => !GroupDescription.ColumnFilter(c.Column));
               }

               if (addedDescriptors.Any())
               {
                  VisibleColumns.AddWeightedItems(addedDescriptors);
               }

            }
            else if (args.Action == NotifyCollectionChangedAction.Move)
            {
               // The new index comes from AllColumns and is used directly as a VisibleColumns
               // position. Columns absent from VisibleColumns are not moved.
               if (args.NewStartingIndex < VisibleColumns.Count)
               {
                  var desc = args.NewItems.OfType<ColumnDescriptor>().First();
                  int currentIx = VisibleColumns.IndexOf(desc);
                  if (currentIx >= 0) // if currentIx == -1, the column was already filtered out.
                  {
                     VisibleColumns.Move(currentIx, args.NewStartingIndex);
                  }
               }
               
            }
            else if (args.Action == NotifyCollectionChangedAction.Reset)
            {
               // Reset empties VisibleColumns without repopulating it.
               VisibleColumns.Clear();
            }
         }

         // Returns true for every event, including those from other senders or managers, which are
         // ignored.
         return true;
      }

      /// <summary>
      /// Shows or collapses the <see cref="ColumnDescriptor"/> tied to the <see cref="SctViewModel.TreeColumnIndex"/> and corresponding <see cref="PathColumn"/> when needed, depending on if there exists a sorting criteria for the <see cref="PathColumn"/> and/or is the full Tree View is desired
      /// </summary>
      private void ShowHideTreeColumn()
      {
         // The first sort description decides the layout. Sorting on a PathColumn brings the tree
         // column back when no filter is active, shows the tree column's own path column when a
         // different one is sorted, and hides the sorted path column. With no path sort, a visible
         // tree column is swapped for its associated path column. With neither, VisibleColumns is
         // left as is.
         SortDescription sortDescription = SctViewModel.SortDescriptions.FirstOrDefault();
         TreeColumnDescriptor treeColumnDescriptor = VisibleColumns.OfType<TreeColumnDescriptor>().FirstOrDefault();
         TreeColumn treeColumn = treeColumnDescriptor?.Column as TreeColumn;
         PathColumn pathColumn = sortDescription?.Column as PathColumn;
         if (pathColumn != null)
         {
            if (treeColumn == null)
            {
               //if collapsed, should be visible again because a PathColumn is being sorted on
               if (!SctViewModel.IsFiltered)
               {
                  // TreeColumnIndex is used directly as a position in VisibleColumns. On this call
                  // treeColumn stays null, so the associated path column is only shown on a later
                  // call that finds the tree column visible.
                  VisibleColumns.Insert(SctViewModel.TreeColumnIndex, TreeColumnDescriptor);
               }
            }
            else if ((treeColumn.AssociatedPathColumnDescriptor != null) && (!ReferenceEquals(treeColumn.AssociatedPathColumnDescriptor.Column, pathColumn)) && (VisibleColumns.IndexOf(treeColumn.AssociatedPathColumnDescriptor) < 0))
            {
               ShowPathColumn(treeColumn.AssociatedPathColumnDescriptor);
            }
            //ID View become one column view when sorted on a ID --> i.e. no nested item sorting will exist and no need to show/hide
            if (!SctViewModel.IsFiltered)
            {
               HidePathColumn(sortDescription.ColumnDescriptor);
            }
         }
         else if (treeColumn != null)
         {
            //ID has been raised to the top insert the Path Column, but keep the Tree Column because it needs to show the nested row sorting
            ShowPathColumn(treeColumn.AssociatedPathColumnDescriptor);
            VisibleColumns.Remove(treeColumnDescriptor);
         }
      }

      private void ShowPathColumn(ColumnDescriptor pathColumnDescriptor)
      {
         if (pathColumnDescriptor == null)
         {
            return;
         }
         var columnDescriptorIndex = DataSource.AllColumns.IndexOf(pathColumnDescriptor);
         // A descriptor absent from DataSource.AllColumns is not inserted.
         if (columnDescriptorIndex >= 0)
         {
            var visibleColumnIndexLocation = CalculateRelativeOrderPathColumnIndex(columnDescriptorIndex);
            VisibleColumns.Insert(visibleColumnIndexLocation, pathColumnDescriptor);
         }
      }

      /// <summary>
      /// Maintain the correct column ordering of the <see cref="PathColumn"/> regardless of how many <see cref="PathColumn"/> have been hidden and shown. This method keeps the <see cref="VisibleColumns"/> collection in sync with declaration order of the <see cref="DataSource.AllColumns"/>
      /// </summary>
      /// <param name="pathColumnDescriptorIndex">The index of the path column</param>
      /// <returns>The index that maintains the order of declaration of the <see cref="DataSource.AllColumns"/> collection in <see cref="VisibleColumns"/></returns>
      private int CalculateRelativeOrderPathColumnIndex(int pathColumnDescriptorIndex)
      {
         // Returns the first visible position whose column sits later in DataSource.AllColumns, or
         // Count to append. Example: AllColumns A, B, P, C with A and C visible puts P at 1,
         // giving A, P, C. Visible columns missing from DataSource.AllColumns have index -1 and
         // never stop the scan.
         int visiblePathIndex = 0;
         for (; visiblePathIndex < VisibleColumns.Count; visiblePathIndex++)
         {
            if (DataSource.AllColumns.IndexOf(VisibleColumns[visiblePathIndex]) > pathColumnDescriptorIndex)
            {
               return visiblePathIndex;
            }
         }
         return visiblePathIndex;
      }

      private void HidePathColumn(ColumnDescriptor pathColumnDescriptor)
      {
         if (pathColumnDescriptor == null)
         {
            return;
         }
         var descriptorIndex = VisibleColumns.IndexOf(pathColumnDescriptor);
         if (descriptorIndex >= 0)
         {
            VisibleColumns.RemoveAt(descriptorIndex);
         }
      }

      #region ExpandTreeItemCommand
      public ICommand ToggleTreeItemExpansionCommand { get; }

      private static bool CanTreeItemExpandOrCollapse(object rowViewModel)
      {
         var sctRow = rowViewModel as SctRowViewModel;
         // Only SctRowViewModel rows with children can toggle. Any other argument disables the
         // command.
         return sctRow != null && sctRow.Children.Any();
      }

      private void OnTreeItemExpandedOrCollapsed(object rowViewModel)
      {
         // Relies on CanExecute having admitted the argument. Anything other than an
         // SctRowViewModel throws here.
         var sctRow = (SctRowViewModel)rowViewModel;
         SctViewModel.ExpandCollapseRowContainer(sctRow, sctRow.AreChildrenCollapsed);
      }
      #endregion ExpandTreeItemCommand
   }
}
