using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using NationalInstruments.Controls.Tables.ViewModel;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Controls.Tables.View;
using SystemParameters = System.Windows.SystemParameters;

namespace NationalInstruments.Controls.Tables.View
{
    /// <summary>
    /// A Panel that displays the visible groups in the ScalableConfigurationTable.
    /// </summary>
    public class GroupsPanel : Panel, IScrollInfo, IWeakEventListener
    {
        /// <summary>
        /// Maps each group view model to its vertical pixel span in the extent. It is rebuilt from
        /// scratch by RecalculateGroupPixelRanges, so GetOffsetRange throws for a group that was
        /// added after the last rebuild.
        /// </summary>
        private readonly Dictionary<SctGroupViewModel, Range<double>> _groupOffsetRangeMap = new Dictionary<SctGroupViewModel, Range<double>>();
        private Size _availableSize = Size.Empty;
        private readonly GroupsLayoutManager _groupsLayoutManager = new GroupsLayoutManager();
        private readonly AdvancedScrollingLayoutManager _advancedScrollingLayoutManager = new AdvancedScrollingLayoutManager();
        private Size _extentSize;
        private Size _viewportSize;
        private Size _finalSize;
        private Point _offset;
        private bool _isInMeasure;
        private double _lastSetVerticalOffset;
        private int _lastCollapsedGroupCount;
        private ScalableConfigurationTableBase _sct;
        /// <summary>
        /// Cached layout infos, rebuilt only when the child list changes or a group reports itself
        /// invalid. Otherwise they are refreshed in place.
        /// </summary>
        private readonly List<GroupLayoutInfo> _groups = new List<GroupLayoutInfo>();
        /// <summary>
        /// Snapshot of InternalChildren, used by ValidateCache to detect when the child list has
        /// changed.
        /// </summary>
        private readonly List<UIElement> _lastChildren = new List<UIElement>();

        /// <summary>
        /// Initializes a new instance of the <see cref="GroupsPanel"/> class.
        /// </summary>
        public GroupsPanel()
        {
            // Hooking DataContextChanged moves the ExpandedRowCount listener between view models.
            // It also finds the parent table once the panel is in the tree.
            DataContextChanged += GroupsPanel_DataContextChanged;
            UseLayoutRounding = true;
        }

        private void GroupsPanel_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Taken from the ancestor chain at this point. Until a table ancestor is found, the
            // layout properties fall back to their defaults.
            _sct = this.FindAncestorOfType<ScalableConfigurationTableBase>();

            // Only ExpandedRowCount is listened to, through the weak event manager. That way the
            // view model never keeps this panel alive.
            const string propName = nameof(SctViewModel.ExpandedRowCount);
            if (e.OldValue is SctViewModel oldViewModel)
            {
                PropertyChangedEventManager.RemoveListener(oldViewModel, this, propName);
            }

            if (e.NewValue is SctViewModel newViewModel)
            {
                PropertyChangedEventManager.AddListener(newViewModel, this, propName);
            }
            RecalculateExtent();
        }

        /// <summary>
        /// Gets the row height from the parent SCT.
        /// </summary>
        /// <value>The height of each row.</value>
        public double RowHeight => _sct?.RowHeight ?? 1;

        /// <summary>
        /// Gets the group header and footer height.
        /// </summary>
        /// <value>The group header and footer height.</value>
        public double GroupHeaderFooterHeight
        {
            get
            {
                if (SctViewModel != null && SctViewModel.HasGroups)
                    return _sct?.GroupHeaderFooterHeight ?? 0;
                // Without group headers, a height of 10 adds a short pause at the group edges
                // while scrolling in a finite viewport. With infinite height, 1 keeps each group
                // range at least one pixel apart.
                return AddExtraSpaceForVerticalScrolling ? 10 : 1;
            }
        }

        /// <summary>
        /// Gets the maximum height of the group header/footer.
        /// </summary>
        /// <value>The maximum height of the group header/footer.</value>
        public double GroupFooterMaxHeight => _sct?.GroupFooterMaxHeight ?? 0;

        /// <summary>
        /// Gets the column header height from the parent SCT.
        /// </summary>
        /// <value>The height of the column headers (including the "corner" cell)</value>
        public double ColumnHeaderHeight => _sct?.ColumnHeaderHeight ?? 0;

        /// <summary>
        /// The width of the border on both sides of the grid
        /// </summary>
        public double SideBorderWidth => _sct?.SideBorderWidth ?? 0;

        /// <summary>
        /// Gets a value indicating whether the SCT is using advanced scrolling.
        /// </summary>
        public bool UseAdvancedScrolling => _sct?.UseAdvancedScrolling ?? false;

        /// <summary>
        /// Gets the groups layout manager.
        /// </summary>
        /// <value>The groups layout manager.</value>
        internal GroupsLayoutManager GroupsLayoutManager
        {
            get
            {
                if (!UseAdvancedScrolling)
                    return _groupsLayoutManager;
                return _advancedScrollingLayoutManager;
            }
        }

        /// <summary>
        /// Every FrameworkElement child is treated as one group visual, in child order.
        /// </summary>
        private IEnumerable<FrameworkElement> GroupVisuals => InternalChildren.OfType<FrameworkElement>();

        /// <summary>
        /// Gets the SCT's view model.
        /// </summary>
        /// <value>The SCT's view model.</value>
        public SctViewModel SctViewModel => DataContext as SctViewModel;

        internal IEnumerable<Range<double>> GroupOffsetRanges => _groupOffsetRangeMap.Values;

        /// <summary>
        /// Infinite or NaN available height means the panel is measured without a height limit. The
        /// extra scroll padding is dropped in that case.
        /// </summary>
        internal bool HasInfiniteHeight => _availableSize.Height.IsNanOrInfinity();

        /// <summary>
        /// Controls whether vertical scrolling simulates headers/footers at the top and bottom of the group.
        /// When headers/footers are not on, it causes the group to momentarily "stick" at the top and bottom when scrolling.
        /// </summary>
        internal bool AddExtraSpaceForVerticalScrolling => !HasInfiniteHeight;

        /// <summary>
        /// Makes a Visual element visible.
        /// </summary>
        /// <param name="visual">The visual to make visible.</param>
        /// <param name="rectangle">The rectangle of the visual to make visible.</param>
        /// <returns>The rectangle of this component that is made visible.</returns>
        public Rect MakeVisible(Visual visual, Rect rectangle)
        {
            return new Rect();
        }

        /// <inheritdoc />
        protected override void OnVisualChildrenChanged(DependencyObject visualAdded, DependencyObject visualRemoved)
        {
            base.OnVisualChildrenChanged(visualAdded, visualRemoved);
            RecalculateExtent();
        }

        /// <inheritdoc />
        protected override Size MeasureOverride(Size availableSize)
        {
            _availableSize = availableSize;

            // With no items owner, no view model or no children, layout is skipped. The available
            // size is still reported, converted to finite values.
            if (ItemsControl.GetItemsOwner(this) == null ||
                SctViewModel == null || InternalChildren.Count == 0)
                return ConvertAvailableSize(availableSize);

            // Marks measure as in progress so scroll offset setters called during measure are
            // ignored. This stops the offset from changing mid-layout.
            _isInMeasure = true;
            MeasureGroups();
            InvalidateScrollInfo();
            _isInMeasure = false;
            return ConvertAvailableSize(availableSize);
        }

        /// <summary>
        /// Calculates the desired size of the group visuals. 
        /// Called on MeasureOverride and when a row is expanded/collapsed.
        /// </summary>
        public void MeasureGroups()
        {
            // Inputs must be pushed before MeasureGroups, because the layout manager reads them
            // during measurement. Its outputs are then copied back to the panel.
            SetGroupsLayoutManagerInputs();
            GroupsLayoutManager.MeasureGroups();
            // Only the extent width comes from the layout manager. The extent height is owned by
            // RecalculateExtent.
            _extentSize.Width = GroupsLayoutManager.MaxGroupWidth;
            _viewportSize = GroupsLayoutManager.ViewportSize;
            _offset = GroupsLayoutManager.Offset;
        }

        /// <summary>
        /// The layout manager is switched by UseAdvancedScrolling, so the inputs are set on
        /// whichever one is active.
        /// </summary>
        private void SetGroupsLayoutManagerInputs()
        {
            GroupsLayoutManager.Groups = Groups;
            GroupsLayoutManager.RowHeight = RowHeight;
            GroupsLayoutManager.GroupFooterMaxHeight = GroupFooterMaxHeight;
            GroupsLayoutManager.Offset = _offset;
            GroupsLayoutManager.ViewportSize = _viewportSize;
            GroupsLayoutManager.AvailableSize = _availableSize;
            GroupsLayoutManager.ExtentHeight = _extentSize.Height;
            GroupsLayoutManager.BottomMargin = BottomMargin;
            GroupsLayoutManager.SideBorderWidth = SideBorderWidth;
        }

        private bool ValidateCache()
        {
            // Compares by reference and order. Any insert, remove or reorder of children forces a
            // full rebuild of the group infos.
            if (_lastChildren.SequenceEqual(InternalChildren.Cast<UIElement>()))
                return true;

            _lastChildren.Clear();
            _lastChildren.AddRange(InternalChildren.Cast<UIElement>());
            return false;
        }

        internal IEnumerable<GroupLayoutInfo> Groups
        {
            get
            {
                if(ValidateCache())
                {
                    // The cache is still valid, but offset ranges may have moved since an expand
                    // or collapse. Each group is refreshed in place.
                    _groups.ForEach(g => g.UpdateLayoutInfo(GetOffsetRange(g.Visual), this));
                    return _groups;
                }
                _groups.Clear();

                foreach (var visual in GroupVisuals.Where(GroupsPanelExtensions.IsNotDisconnected))
                {
                    var group = new GroupLayoutInfo(visual, GetOffsetRange(visual), this);
                    // An invalid group clears the snapshot, so the next read rebuilds everything
                    // again.
                    InvalidateCacheIfNecessary(group);
                    // The parent is looked up only among groups added earlier. This assumes a
                    // parent visual comes before its children in child order. Otherwise the result
                    // is null.
                    group.Parent = FindParent(_groups, group);
                    _groups.Add(group);
                }
                return _groups;
            }
        }

        private void InvalidateCacheIfNecessary(GroupLayoutInfo group)
        {
            if (!group.Valid)
                _lastChildren.Clear();
        }

        private static GroupLayoutInfo FindParent(List<GroupLayoutInfo> groups, GroupLayoutInfo group)
        {
            return groups.FirstOrDefault(parent => @group.Visual.GetGroupViewModel().Parent == parent.Visual.GetGroupViewModel());
        }

        /// <summary>
        /// Gets the column header height if visible.
        /// </summary>
        /// <param name="group">Used to determine whether col headers are visible.</param>
        /// <returns>If the column headers are currently visible, this function returns
        /// the column header height. Else, it returns 0.</returns>
        /// <seealso cref="ColumnHeaderHeight"/>
        public double ColumnHeaderHeightIfVisible(SctGroupViewModel group)
        {
            // Column headers take no space when the group is collapsed or has no rows.
            return !group.IsExpanded || group.IsEmpty()
                ? 0
                : ColumnHeaderHeight;
        }

        /// <summary>
        /// Gets the bottom margin amount of the first group visual.
        /// </summary>
        /// <value>
        /// The bottom margin value.
        /// </value>
        private double BottomMargin
        {
            get
            {
                // The bottom margin is read from the first presenter's Grid. It is then applied as
                // the margin for all groups, and is 0 if there is none.
                if (GroupVisuals.OfType<ContentPresenter>().FirstOrDefault() is ContentPresenter presenter
                    && presenter.FindVisualChild<Grid>() is { } grid)
                {
                    return grid.Margin.Bottom;
                }
                return 0;
            }
        }
        
        /// <summary>
        /// A panel must not return an infinite desired size. Infinite axes are replaced by the
        /// viewport width or the extent height.
        /// </summary>
        private Size ConvertAvailableSize(Size availableSize)
        {
            return new Size(
                double.IsInfinity(availableSize.Width) ? ViewportWidth : availableSize.Width,
                double.IsInfinity(availableSize.Height) ? ExtentHeight : availableSize.Height);
        }

        /// <inheritdoc />
        protected override Size ArrangeOverride(Size finalSize)
        {
            _finalSize = finalSize;
            // The side border appears on both sides. For example, a width of 500 with a 2 px
            // border gives a viewport width of 496. The result is clamped at 0.
            var borderSize = SideBorderWidth * 2;
            double arrangeHeight = finalSize.Height;
            var arrangeWidth = Math.Max(0, finalSize.Width - borderSize);
            _viewportSize = new Size(arrangeWidth, arrangeHeight);

            GroupsLayoutManager.ArrangeGroups(finalSize);

            // The visible rows are known only after arranging, so the view model is updated last.
            SctViewModel?.UpdateVisibleRows(GroupsLayoutManager.VisibleRows);

            return finalSize;
        }

        /// <summary>
        /// Calculates the desired size of the data viewer and sets the max size.
        /// This method should be called when expanding/collapsing/frozen columns change.
        /// </summary>
        /// <param name="groupVisual">The group visual that has contents that would cause the datviewer to resize</param>
        public void UpdateDataViewer(FrameworkElement groupVisual)
        {
            var group = GroupsLayoutManager.Groups.FirstOrDefault(g => g.Visual == groupVisual);
            if (group == null)
                return;
            // Measure is invalidated only when the data viewer reports a change. The max size and
            // horizontal offset are reapplied either way.
            if (group.UpdateDataViewer())
                InvalidateMeasure();

            GroupsLayoutManager.SetDataViewerMaxSize(group, _finalSize);
            group.SctGroupViewModel.NotifyScrolledHorizontalOffset();
        }

        /// <summary>
        /// Controls the scrolling of this container.
        /// </summary>
        public ScrollViewer ScrollOwner { get; set; }

        /// <summary>
        /// Sets an external scroll viewer owner to control scrolling for this container.
        /// </summary>
        /// <param name="newScrollOwner">the new scroll viewer owner</param>
        public void SetExternalScrollOwner(ScrollViewer newScrollOwner)
        {
            // Requires an existing ScrollOwner. Its scroll bars are disabled before scrolling
            // moves to the new owner.
            ScrollOwner.HorizontalScrollBarVisibility = ScrollBarVisibility.Disabled;
            ScrollOwner.VerticalScrollBarVisibility = ScrollBarVisibility.Disabled;
            ScrollOwner.InvalidateMeasure();

            ScrollOwner = newScrollOwner;
            HasExternalScrollOwner = true;

            newScrollOwner.HorizontalScrollBarVisibility = ScrollBarVisibility.Auto;
            newScrollOwner.VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
        }

        #region IScrollInfo Members

        /// <summary>
        /// Gets or sets a value indicating whether the content can be scrolled horizontally
        /// </summary>
        /// <returns>true if the content can be scrolled horizontally; otherwise, false.
        ///                 </returns>
        public bool CanHorizontallyScroll { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the content can be scrolled vertically.
        /// </summary>
        /// <returns>true if the content can be scrolled vertically; otherwise, false.
        ///                 </returns>
        public bool CanVerticallyScroll { get; set; }

        /// <summary>
        /// Gets the vertical size of the extent.
        /// </summary>
        /// <returns>The vertical size of the extent.
        ///                 </returns>
        public double ExtentHeight
        {
            get { return _extentSize.Height; }
        }

        /// <summary>
        /// Gets the horizontal size of the extent.
        /// </summary>
        /// <returns>The horizontal size of the extent.
        ///                 </returns>
        public double ExtentWidth
        {
            get { return _extentSize.Width; }
        }

        /// <summary>
        /// Gets the vertical offset of the scrolled content.
        /// </summary>
        /// <returns>The vertical offset. This property has no default value.
        ///                 </returns>
        public double VerticalOffset
        {
            get { return _offset.Y; }
        }

        /// <summary>
        /// Gets the horizontal offset of the scrolled content.
        /// </summary>
        /// <returns>The horizontal offset of the scrolled content.
        ///                 </returns>
        public double HorizontalOffset
        {
            get { return _offset.X; }
        }

        /// <summary>
        /// Gets the vertical size of the viewport for this content.
        /// </summary>
        /// <returns>The vertical size of the viewport for this content.
        ///                 </returns>
        public double ViewportHeight
        {
            get { return _viewportSize.Height; }
        }

        /// <summary>
        /// Gets the horizontal size of the viewport for this content.
        /// </summary>
        /// <returns>The horizontal size of the viewport for this content.
        ///                 </returns>
        public double ViewportWidth
        {
            get { return _viewportSize.Width; }
        }

        /// <summary>
        /// Clamped at 0, so content shorter than the viewport can't scroll.
        /// </summary>
        private double ScrollableHeight => Math.Max(0, ExtentHeight - ViewportHeight);

        /// <summary>
        /// Gets the horizontally scrollable width.
        /// </summary>
        /// <value>The horizontally scrollable width.</value>
        public double ScrollableWidth => GroupsLayoutManager.ScrollableWidth;
        
        /// <summary>
        /// Scrolls up within content by one logical unit.
        /// </summary>
        public void LineUp()
        {
            SetVerticalOffset(VerticalOffset - RowHeight);
        }

        /// <summary>
        /// Scrolls down within content by one logical unit.
        /// </summary>
        public void LineDown()
        {
            SetVerticalOffset(VerticalOffset + RowHeight);
        }

        /// <summary>
        /// Scrolls left within content by one logical unit.
        /// </summary>
        public void LineLeft()
        {
            // The horizontal line step reuses RowHeight as its unit.
            SetHorizontalOffset(HorizontalOffset - RowHeight);
        }

        /// <summary>
        /// Scrolls right within content by one logical unit.
        /// </summary>
        public void LineRight()
        {
            SetHorizontalOffset(HorizontalOffset + RowHeight);
        }

        /// <summary>
        /// Scrolls up within content after a user clicks the wheel button on a mouse. 
        /// </summary>
        public void MouseWheelUp()
        {
            // For example, 3 wheel lines with a RowHeight of 20 scroll 60 px.
            SetVerticalOffset(VerticalOffset - SystemParameters.WheelScrollLines * RowHeight);
        }

        /// <summary>
        /// Scrolls down within content after a user clicks the wheel button on a mouse. 
        /// </summary>
        public void MouseWheelDown()
        {
            SetVerticalOffset(VerticalOffset + SystemParameters.WheelScrollLines * RowHeight);
        }

        /// <summary>
        /// Scrolls left within content after a user clicks the wheel button on a mouse. 
        /// </summary>
        public void MouseWheelLeft()
        {
            SetHorizontalOffset(HorizontalOffset - SystemParameters.WheelScrollLines * RowHeight);
        }

        /// <summary>
        /// Scrolls right within content after a user clicks the wheel button on a mouse. 
        /// </summary>
        public void MouseWheelRight()
        {
            SetHorizontalOffset(HorizontalOffset + SystemParameters.WheelScrollLines * RowHeight);
        }

        /// <summary>
        /// Scrolls up within content by one page.
        /// </summary>
        public void PageUp()
        {
            SetVerticalOffset(VerticalOffset - ViewportHeight);
        }

        /// <summary>
        /// Scrolls down within content by one page.
        /// </summary>
        public void PageDown()
        {
            SetVerticalOffset(VerticalOffset + ViewportHeight);
        }

        /// <summary>
        /// Scrolls left within content by one page.
        /// </summary>
        public void PageLeft()
        {
            SetHorizontalOffset(HorizontalOffset - ViewportWidth);
        }

        /// <summary>
        /// Scrolls right within content by one page.
        /// </summary>
        public void PageRight()
        {
            SetHorizontalOffset(HorizontalOffset + ViewportWidth);
        }

        /// <summary>
        /// Offsets are not applied during measure, with a zero-height viewport, or while the panel
        /// is hidden. The requested value is still remembered for RestoreVerticalOffset.
        /// </summary>
        private bool ShouldNotSetOffset => _isInMeasure || ViewportHeight <= 0 || !IsVisible;
        private bool CanUpdateOffset => !ShouldNotSetOffset;

        /// <summary>
        /// Attempts to update the vertical offset to the value that was last set.
        /// If that value is out of range, this method correctly update the vertical offset.
        /// </summary>
        public void RestoreVerticalOffset()
        {
            SetVerticalOffset(_lastSetVerticalOffset);
        }

        /// <summary>
        /// Sets the vertical offset.
        /// </summary>
        /// <param name="offset">The vertical offset.</param>
        public void SetVerticalOffset(double offset)
        {
            // Stored before the guard, so a request that is blocked now can be replayed later.
            _lastSetVerticalOffset = offset;
            if (CanUpdateOffset)
                UpdateVerticalOffset(offset);
        }

        private void UpdateVerticalOffset(double offset)
        {
            // Clamped to [0, ScrollableHeight]. Layout is invalidated only on an actual change, to
            // avoid extra layout passes.
            double newOffset = CoerceInRange(offset, 0, ScrollableHeight);
            if (_offset.Y != newOffset)
            {
                _offset.Y = newOffset;
                InvalidateMeasure();
                InvalidateArrange();
            }
        }

        /// <summary>
        /// Read from the advanced manager even when that manager isn't active.
        /// </summary>
        internal double ActualVerticalScrollOffset => _advancedScrollingLayoutManager.ActualVerticalScrollOffset;

        /// <summary>
        /// Sets the horizontal offset.
        /// </summary>
        /// <param name="offset">The horizontal offset.</param>
        public void SetHorizontalOffset(double offset)
        {
            if (CanUpdateOffset)
                UpdateHorizontalOffset(offset);
        }

        private void UpdateHorizontalOffset(double offset)
        {
            double newOffset = CoerceInRange(offset, 0, ScrollableWidth);
            if (_offset.X != newOffset)
            {
                _offset.X = newOffset;
                InvalidateMeasure();
                InvalidateArrange();
            }
        }

        #endregion // IScrollInfo Members

        #region IWeakEventListener

        /// <summary>
        /// Receives the weak event.
        /// </summary>
        /// <param name="managerType">Type of the manager.</param>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        /// <returns>
        /// Whether the event was handled
        /// </returns>
        public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            if (managerType == typeof(PropertyChangedEventManager) && Equals(sender, SctViewModel))
            {
                TableViewModel_OnPropertyChanged((PropertyChangedEventArgs)e);
            }

            // Returns true for every event, including ones from other senders.
            return true;
        }

        #endregion

        private void TableViewModel_OnPropertyChanged(PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(SctViewModel.ExpandedRowCount))
            {
                RecalculateExtent();
                InvalidateMeasure();
                InvalidateArrange();

                // After a collapse shrinks the extent, the offset is pulled back to the new
                // maximum, bypassing the CanUpdateOffset guard.
                if (VerticalOffset > ExtentHeight - ViewportHeight)
                    UpdateVerticalOffset(ExtentHeight - ViewportHeight);
            }
        }

        internal void RecalculateExtent()
        {
            if (SctViewModel == null) return;
            double extentHeight = RecalculateGroupPixelRanges();
            // No visible groups gives -1 (or 0). The extent is then 0, and no extra row of padding
            // is added.
            if (extentHeight > 0)
            {
                _extentSize.Height = extentHeight;
                if (AddExtraSpaceForVerticalScrolling)
                {
                    // One extra row of space at the bottom supports the sticky scrolling effect
                    // when height is finite.
                    _extentSize.Height += RowHeight;
                }
            }
            else
            {
                _extentSize.Height = 0;
            }
            CheckForNewlyCollapsedGroups();
            InvalidateScrollInfo();
        }

        /// <summary>
        /// Checks to see if the number of collapsed groups has increased.
        /// If the ScrollOffset has reached the bottom of the new valid scroll range
        /// and the number of collapsed groups has increased, then we will restore
        /// the vertical offset back to max value of the new valid scroll range.
        /// </summary>
        private void CheckForNewlyCollapsedGroups()
        {
            int currentCollapsedGroupsCount = GroupViewModels.Count(group => !group.IsExpanded);
            bool newCollapsedGroupsDetected = currentCollapsedGroupsCount > _lastCollapsedGroupCount;
            // If groups were collapsed while the last requested offset lies past the new end, the
            // request is moved to the new end. RestoreVerticalOffset then lands at the bottom
            // instead of clamping elsewhere.
            bool scrollOffsetOutOfRange = ScrollableHeight < _lastSetVerticalOffset;
            if (newCollapsedGroupsDetected && scrollOffsetOutOfRange)
            {
                _lastSetVerticalOffset = ScrollableHeight;
            }
            _lastCollapsedGroupCount = currentCollapsedGroupsCount;
        }

        /// <summary>
        /// Disconnected containers, whose DataContext is the disconnected sentinel, are left out of
        /// extent and range calculations.
        /// </summary>
        private IEnumerable<SctGroupViewModel> GroupViewModels =>
            GroupVisuals.Where(GroupsPanelExtensions.IsNotDisconnected).Select(GroupsPanelExtensions.GetGroupViewModel);

        private Range<double> GetOffsetRange(FrameworkElement groupVisual)
        {
            return _groupOffsetRangeMap[groupVisual.GetGroupViewModel()];
        }

        private double RecalculateGroupPixelRanges()
        {
            _groupOffsetRangeMap.Clear();
            // Ranges are inclusive. For example, heights 30 and 50 give [0,29] and [30,79], and
            // the method returns 79.
            double groupRangeEnd = -1;
            foreach (var group in GroupViewModels)
            {
                // A view model bound to more than one visual gets only one range.
                if (!_groupOffsetRangeMap.ContainsKey(group))
                {
                    double groupRangeStart = groupRangeEnd + 1;
                    groupRangeEnd += TotalGroupHeight(group);
                    // A zero-height group, hidden or filtered, gets the single point
                    // [start,start].
                    _groupOffsetRangeMap.Add(group, new Range<double>(groupRangeStart, Math.Max(groupRangeStart, groupRangeEnd)));
                }
            }

            return groupRangeEnd;
        }

        /// <summary>
        /// Gets the height of the group headers and footers.
        /// </summary>
        /// <param name="groupViewModel">The group view model.</param>
        /// <returns>The group's header/footer height.</returns>
        public double HeaderFooterHeight(SctGroupViewModel groupViewModel)
        {
            return groupViewModel.CustomHeaderFooterHeight ?? GroupHeaderFooterHeight;
        }

        /// <summary>
        /// Calculates the height of the group and all its child groups.
        /// This height includes the header/footer, column headers, and group rows.
        /// </summary>
        /// <param name="groupViewModel">The group view model.</param>
        /// <returns>The total group height in double.</returns>
        public double TotalGroupHeight(SctGroupViewModel groupViewModel)
        {
            int rowCount = groupViewModel.GetExpandedRowCount();
            return GroupHeightWithRowCount(groupViewModel, rowCount);
        }

        /// <summary>
        /// Calculates the height of the group with the specified row count.
        /// This height includes the header/footer, column headers, and group rows.
        /// </summary>
        /// <param name="groupViewModel">The group view model.</param>
        /// <param name="rowCount">The row count.</param>
        /// <returns>The group height in double.</returns>
        public double GroupHeightWithRowCount(SctGroupViewModel groupViewModel, int rowCount)
        {
            // Hidden or filtered-out groups take no space.
            if (groupViewModel.IsHidden || groupViewModel.IsGroupFilteredOut)
                return 0;
            return HeaderFooterHeight(groupViewModel) +
                ColumnHeaderHeightIfVisible(groupViewModel) +
                RowHeight * rowCount;
        }

        internal void InvalidateScrollInfo()
        {
            ScrollOwner?.InvalidateScrollInfo();
        }

        /// <summary>
        /// Gets a value indicating whether an external scroll viewer controls scrolling.
        /// </summary>
        public bool HasExternalScrollOwner { get; private set; }

        internal bool NeedsInvalidateScrollInfo { get; set; }

        /// <summary>
        /// Ensures that the value is between the given min and max.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="min">The min.</param>
        /// <param name="max">The max.</param>
        /// <returns>The coerced value.</returns>
        private static double CoerceInRange(double value, double min, double max)
        {
            return Math.Min(Math.Max(value, min), max);
        }
    }
}
