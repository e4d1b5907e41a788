using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Threading;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Tables.ViewModel;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.SCT.View
{
    /// <summary>
    /// Custom implementation of WPF panel that supports scrolling groups without scrolling headers.
    /// </summary>
    /// <remarks>
    /// <para>
    /// GroupsPanel is a custom implementation of a WPF panel that supports scrolling groups without
    /// scrolling the column headers. This panel implements the ScrollInfo interface to help give it
    /// scrolling capability, and also implements the Windows.IWeakEventListener to tell listeners
    /// when property changes occur.
    /// </para>
    /// <para>
    /// There are three properties that can be used to bind in XAMLs: TabelViewModel, RowHeight, and
    /// ColumnHeaderHeight.
    /// </para>
    /// <para>
    /// This class defines DependencyProperty for each bound property declared using the XAML interfaces.
    /// Binding to a normal CLR property would be simpler, but there are many methods avaialable in the
    /// ScrollInfo interface that should be accessible as if a binding had been defined on the associated
    /// properties.
    /// </para>
    /// </remarks>
    internal class GroupsPanel : Panel, IScrollInfo, IWeakEventListener
    {
        /// <summary>
        /// TableViewModel property.
        /// </summary>
        public static readonly DependencyProperty TableViewModelProperty =
            DependencyProperty.Register("TableViewModel", typeof(ITableViewModel), typeof(GroupsPanel), new PropertyMetadata(null, OnTableViewModelChanged));

        /// <summary>
        /// RowHeight property.
        /// </summary>
        public static readonly DependencyProperty RowHeightProperty =
            DependencyProperty.Register("RowHeight", typeof(double), typeof(GroupsPanel), new PropertyMetadata(0.0, OnRowHeightChanged));

        /// <summary>
        /// GroupHeaderFooterHeight property.
        /// </summary>
        public static readonly DependencyProperty GroupHeaderFooterHeightProperty =
            DependencyProperty.Register("GroupHeaderFooterHeight", typeof(double), typeof(GroupsPanel), new PropertyMetadata(0.0, OnGroupHeaderFooterHeightChanged));

        /// <summary>
        /// ColumnHeaderHeight property.
        /// </summary>
        public static readonly DependencyProperty ColumnHeaderHeightProperty =
            DependencyProperty.Register("ColumnHeaderHeight", typeof(double), typeof(GroupsPanel), new PropertyMetadata(0.0, OnColumnHeaderHeightChanged));

        /// <summary>
        /// offset pixel ranges for groups.
        /// </summary>
        private readonly Dictionary<ITableGroupViewModel, Range<double>> _groupOffsetRangeMap = new Dictionary<ITableGroupViewModel, Range<double>>();

        /// <summary>
        /// Layout manager
        /// </summary>
        private readonly GroupsLayoutManager _groupsLayoutManager = new GroupsLayoutManager();

        /// <summary>
        /// _extentSize.Height is set by RecalculateExtent, and _extentSize.Width is set by measure
        /// from MaxGroupWidth.
        /// </summary>
        private Size _extentSize;
        private Size _viewportSize;
        private Point _offset;
        /// <summary>
        /// This is true only during MeasureOverride. It blocks ScrollViewer offset calls made while
        /// the layout manager is still producing the offset.
        /// </summary>
        private bool _isInMeasure;

        #region dependency property callbacks
        /// <summary>
        /// Called when TableViewModel is changed.
        /// </summary>
        /// <param name="dependencyObject">GroupsPanel instance that changed</param>
        /// <param name="e">Arguments about the change</param>
        private static void OnTableViewModelChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
        {
            // The listener is moved from the old view model to the new one. The row count is
            // recalculated when ExpandedRowCount changes, and the weak event keeps the panel from
            // holding the view model alive.
            GroupsPanel panel = (GroupsPanel)dependencyObject;

            ITableViewModel oldTableViewModel = e.OldValue as ITableViewModel;
            if (oldTableViewModel != null)
            {
                PropertyChangedEventManager.RemoveListener(oldTableViewModel, panel, "ExpandedRowCount");
            }

            ITableViewModel newTableViewModel = e.NewValue as ITableViewModel;
            if (newTableViewModel != null)
            {
                PropertyChangedEventManager.AddListener(newTableViewModel, panel, "ExpandedRowCount");
            }

            // This also covers a null new value; RecalculateExtent then does nothing and the
            // previous extent stays.
            panel.RecalculateExtent();
        }

        /// <summary>
        /// Called when RowHeight is changed.
        /// </summary>
        /// <param name="dependencyObject">GroupsPanel instance that changed</param>
        /// <param name="e">Arguments about the change</param>
        private static void OnRowHeightChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
        {
            ((GroupsPanel)dependencyObject).RecalculateExtent();
        }

        /// <summary>
        /// Called when GroupHeaderFooterHeight is changed.
        /// </summary>
        /// <param name="dependencyObject">GroupsPanel instance that changed</param>
        /// <param name="e">Arguments about the change</param>
        private static void OnGroupHeaderFooterHeightChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
        {
            ((GroupsPanel)dependencyObject).RecalculateExtent();
        }

        /// <summary>
        /// Called when ColumnHeaderHeight is changed.
        /// </summary>
        /// <param name="dependencyObject">GroupsPanel instance that changed</param>
        /// <param name="dependencyPropertyChangedEventArgs">Arguments about the change</param>
        private static void OnColumnHeaderHeightChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            ((GroupsPanel)dependencyObject).RecalculateExtent();
        }
        #endregion

        #region dependency property definitions
        /// <summary>
        /// Gets or sets TableViewModel.
        /// </summary>
        public ITableViewModel TableViewModel
        {
            get { return (ITableViewModel)GetValue(TableViewModelProperty); }
            set { SetValue(TableViewModelProperty, value); }
        }

        /// <summary>
        /// Gets or sets row height.
        /// </summary>
        public double RowHeight
        {
            get { return (double)GetValue(RowHeightProperty); }
            set { SetValue(RowHeightProperty, value); }
        }

        /// <summary>
        /// Gets group header/footer height.
        /// </summary>
        public double GroupHeaderFooterHeight
        {
            get
            {
                // When there are no groups, use small value because entire panel
                // is simply a group header providing free block space
                if (TableViewModel == null || TableViewModel.HasGroups == false)
                {
                    // A fixed 10 is used in place of the bound value when there are no groups, so
                    // the whole panel acts as a single small header.
                    return 10;
                }

                return (double)GetValue(GroupHeaderFooterHeightProperty);
            }
        }

        /// <summary>
        /// Gets or sets column header height.
        /// </summary>
        public double ColumnHeaderHeight
        {
            get { return (double)GetValue(ColumnHeaderHeightProperty); }
            set { SetValue(ColumnHeaderHeightProperty, value); }
        }
        #endregion

        /// <summary>
        /// Gets the group visual collection.
        /// </summary>
        private IEnumerable<FrameworkElement> GroupVisuals
        {
            // Children that are not FrameworkElements are ignored in all layout and extent
            // calculations.
            get { return InternalChildren.OfType<FrameworkElement>(); }
        }

        /// <summary>
        /// Called when children are changed.
        /// </summary>
        /// <param name="visualAdded">UIElement added to the collection</param>
        /// <param name="visualRemoved">UIElement removed from the collection</param>
        protected override void OnVisualChildrenChanged(DependencyObject visualAdded, DependencyObject visualRemoved)
        {
            // Pixel ranges must be rebuilt before the extent or the next measure uses them.
            // GetOffsetRange looks up every group in the map, and a missing group would throw.
            base.OnVisualChildrenChanged(visualAdded, visualRemoved);

            RecalculateGroupPixelRanges();

            // Update the summary extent information to match the new set of children
            RecalculateExtent();
        }

        /// <summary>
        /// Measures the panel.
        /// </summary>
        /// <param name="availableSize">Available size used for measuring layout</param>
        /// <returns>The desired size of the panel</returns>
        protected override Size MeasureOverride(Size availableSize)
        {
            // Without an items owner, a view model or children there is nothing to lay out, so
            // only a finite size is reported.
            if (ItemsControl.GetItemsOwner(this) == null ||
                TableViewModel == null ||
                InternalChildren.Count == 0)
            {
                // Infinite sizes are reported as 0, because a panel must not return an infinite
                // desired size.
                return ConvertAvailableSize(availableSize);
            }

            // This must stay set until the layout manager's offset has been copied back, so that
            // scroll owner calls made during measure are ignored.
            _isInMeasure = true;

            SetGroupsLayoutManagerInputs(availableSize);
            _groupsLayoutManager.MeasureGroups();
            // Only the width comes from measuring. The extent height comes from RecalculateExtent.
            _extentSize.Width = _groupsLayoutManager.MaxGroupWidth;
            // This is fed back in as an input on the next measure, where it drives offset
            // coercion.
            _viewportSize = _groupsLayoutManager.ViewportSize;

            // Note: the visuals in the groups panel need a certain height to fit
            // in the viewport. Those visuals are required to have Top/Bottom aligment
            // of Top. Without that, they can be given a height from layout that is larger
            // than ideal and it then becomes harder to determine if it is safe to use
            // new set of layout results because they may have been influenced by constraints
            // rather than limited by natural desired heights.
            _offset = _groupsLayoutManager.Offset;

            // This is queued on the dispatcher, so it runs after _isInMeasure has been reset.
            InvalidateScrollInfo();
            _isInMeasure = false;

            // The returned size does not depend on the groups. An infinite height, as inside a
            // ScrollViewer, comes back as 0.
            return ConvertAvailableSize(availableSize);
        }

        // Passes the current layout inputs to the layout manager
        private void SetGroupsLayoutManagerInputs(Size availableSize)
        {
            // Groups is a lazy query. Each enumeration by the layout manager builds fresh Group
            // objects that read the current map and row counts.
            _groupsLayoutManager.Groups = Groups;
            _groupsLayoutManager.RowHeight = RowHeight;
            _groupsLayoutManager.HeaderHeight = HeaderHeight;
            // The offset goes in as it stands and comes back coerced as an output.
            _groupsLayoutManager.Offset = _offset;
            _groupsLayoutManager.ViewportSize = _viewportSize;
            _groupsLayoutManager.AvailableSize = availableSize;
            _groupsLayoutManager.ExtentHeight = _extentSize.Height;
            _groupsLayoutManager.BottomMargin = BottomMargin;
        }

        // Returns an enumerable of the groups currently in the collection
        private IEnumerable<GroupsLayoutManager.Group> Groups
        {
            // Each enumeration creates new Group instances, so identity between passes must be
            // checked through Visual.
            get { return GroupVisuals.Where(c => c.IsNotDisconnected()).Select(groupVisual => MakeGroup(groupVisual)); }
        }

        // Forms the Group from the visual
        private GroupsLayoutManager.Group MakeGroup(FrameworkElement groupVisual)
        {
            return new GroupsLayoutManager.Group()
            {
                Visual = groupVisual,
                OffsetRange = GetOffsetRange(groupVisual),
                RowCount = groupVisual.GetGroupViewModel().GetExpandedRowCount()
            };
        }

        // Total height of header = Column Header + Group Header
        private double HeaderHeight
        {
            // This matches the header height used in RecalculateGroupPixelRanges for an expanded
            // group.
            get { return ColumnHeaderHeight + GroupHeaderFooterHeight; }
        }

        // Height of the control's bottom margin
        // This is used to compensate certain issues in layout and ultimately ensure groups
        // are tightly packed in the viewport
        private double BottomMargin
        {
            get
            {
                // Only the first ContentPresenter child is checked, and its Grid's bottom margin
                // is used for every group.
                var presenter = GroupVisuals.OfType<ContentPresenter>().FirstOrDefault();
                if (presenter != null)
                {
                    var grid = VisualTreeWalker.FindVisualChild<Grid>(presenter);
                    if (grid != null)
                    {
                        return grid.Margin.Bottom;
                    }
                }

                // If no presenter or Grid is found, no margin is added.
                return 0.0;
            }
        }

        // Transforms available size dimensions into finite values
        // Available size should be of the form (width, infinity) as the groups panel
        // is hosted in a scroll viewer
        private Size ConvertAvailableSize(Size availableSize)
        {
            // An infinite dimension becomes 0 rather than being clamped to anything else.
            return new Size(
                double.IsInfinity(availableSize.Width) ? 0.0 : availableSize.Width,
                double.IsInfinity(availableSize.Height) ? 0.0 : availableSize.Height);
        }

        /// <summary>
        /// Arranges the panel
        /// </summary>
        /// <param name="finalSize">The final size of the panel</param>
        /// <returns>The actual size of the panel</returns>
        protected override Size ArrangeOverride(Size finalSize)
        {
            // The arrange uses the inputs from the last measure. If measure returned early, those
            // inputs may be stale or empty.
            _groupsLayoutManager.ArrangeGroups(finalSize);

            (TableViewModel as TableViewModel)?.UpdateVisibleRows(_groupsLayoutManager.VisibleRows);

            // The panel always takes the whole final size, whatever the groups use.
            return finalSize;
        }

        #region IScrollInfo implementation
        /// <summary>
        /// Gets or sets the ScrollOwner.
        /// </summary>
        public ScrollViewer ScrollOwner { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the panel can scroll horizontally.
        /// </summary>
        public bool CanHorizontallyScroll { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the panel can scroll vertically.
        /// </summary>
        public bool CanVerticallyScroll { get; set; }

        /// <summary>
        /// Gets the height of the extent.
        /// </summary>
        public double ExtentHeight
        {
            get { return _extentSize.Height; }
        }

        /// <summary>
        /// Gets the width of the extent.
        /// </summary>
        public double ExtentWidth
        {
            get { return _extentSize.Width; }
        }

        /// <summary>
        /// Gets the vertical offset.
        /// </summary>
        public double VerticalOffset
        {
            get { return _offset.Y; }
        }

        /// <summary>
        /// Gets the horizontal offset.
        /// </summary>
        public double HorizontalOffset
        {
            get { return _offset.X; }
        }

        /// <summary>
        /// Gets the height of the viewport.
        /// </summary>
        public double ViewportHeight
        {
            get { return _viewportSize.Height; }
        }

        /// <summary>
        /// Gets the width of the viewport.
        /// </summary>
        public double ViewportWidth
        {
            get { return _viewportSize.Width; }
        }

        /// <summary>
        /// Gets the scrollable height.
        /// </summary>
        private double ScrollableHeight
        {
            get { return Math.Max(0, ExtentHeight - ViewportHeight); }
        }

        /// <summary>
        /// Gets the scrollable width.
        /// </summary>
        private double ScrollableWidth
        {
            get { return Math.Max(0, ExtentWidth - ViewportWidth); }
        }

        /// <summary>
        /// Scrolls up by one RowHeight.
        /// </summary>
        public void LineUp()
        {
            // The step is one row height. SetVerticalOffset clamps it, so scrolling up from 0
            // stays at 0.
            SetVerticalOffset(VerticalOffset - RowHeight);
        }

        /// <summary>
        /// Scrolls down by one RowHeight.
        /// </summary>
        public void LineDown()
        {
            SetVerticalOffset(VerticalOffset + RowHeight);
        }

        /// <summary>
        /// Scrolls left by one RowHeight.
        /// </summary>
        public void LineLeft()
        {
            // Horizontal line steps also use RowHeight as the unit.
            SetHorizontalOffset(HorizontalOffset - RowHeight);
        }

        /// <summary>
        /// Scrolls right by one RowHeight.
        /// </summary>
        public void LineRight()
        {
            SetHorizontalOffset(HorizontalOffset + RowHeight);
        }

        /// <summary>
        /// Scrolls up by the number of wheel lines.
        /// </summary>
        public void MouseWheelUp()
        {
            // Example: 3 wheel lines with rows of 20 gives a 60 pixel step.
            SetVerticalOffset(VerticalOffset - (SystemParameters.WheelScrollLines * RowHeight));
        }

        /// <summary>
        /// Scrolls down by the number of wheel lines.
        /// </summary>
        public void MouseWheelDown()
        {
            SetVerticalOffset(VerticalOffset + (SystemParameters.WheelScrollLines * RowHeight));
        }

        /// <summary>
        /// Scrolls left by the number of wheel lines.
        /// </summary>
        public void MouseWheelLeft()
        {
            SetHorizontalOffset(HorizontalOffset - (SystemParameters.WheelScrollLines * RowHeight));
        }

        /// <summary>
        /// Scrolls right by the number of wheel lines.
        /// </summary>
        public void MouseWheelRight()
        {
            SetHorizontalOffset(HorizontalOffset + (SystemParameters.WheelScrollLines * RowHeight));
        }

        /// <summary>
        /// Scrolls up by one ViewportHeight.
        /// </summary>
        public void PageUp()
        {
            SetVerticalOffset(VerticalOffset - ViewportHeight);
        }

        /// <summary>
        /// Scrolls down by one ViewportHeight.
        /// </summary>
        public void PageDown()
        {
            SetVerticalOffset(VerticalOffset + ViewportHeight);
        }

        /// <summary>
        /// Scrolls left by one ViewportWidth.
        /// </summary>
        public void PageLeft()
        {
            SetHorizontalOffset(HorizontalOffset - ViewportWidth);
        }

        /// <summary>
        /// Scrolls right by one ViewportWidth.
        /// </summary>
        public void PageRight()
        {
            SetHorizontalOffset(HorizontalOffset + ViewportWidth);
        }

        /// <summary>
        /// Gets a value indicating whether SetHorizontal/VerticalOffset should be ignored.
        /// </summary>
        private bool ShouldNotSetOffset
        {
            get
            {
                // Requests made during measure, with no viewport yet, or while hidden are dropped
                // rather than stored.
                return _isInMeasure ||
                       ViewportHeight <= 0 ||
                       IsVisible == false;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the offset can be updated.
        /// </summary>
        private bool CanUpdateOffset
        {
            get { return ShouldNotSetOffset == false; }
        }

        /// <summary>
        /// Sets the vertical offset.
        /// </summary>
        /// <param name="offset">The new value</param>
        public void SetVerticalOffset(double offset)
        {
            if (CanUpdateOffset)
            {
                UpdateVerticalOffset(offset);
            }
        }

        // Updates the vertical offset and invalidates for Measure/Arrange
        private void UpdateVerticalOffset(double offset)
        {
            // The vertical offset is always set again and invalidated, even when it has not
            // changed.
            _offset.Y = CoerceInRange(offset, 0, ScrollableHeight);

            InvalidateMeasure();
            InvalidateArrange();
        }

        /// <summary>
        /// Sets the horizontal offset.
        /// </summary>
        /// <param name="offset">The new value</param>
        public void SetHorizontalOffset(double offset)
        {
            if (CanUpdateOffset)
            {
                UpdateHorizontalOffset(offset);
            }
        }

        /// <summary>
        /// The horizontal offset causes a relayout only when the clamped value actually changes.
        /// </summary>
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

        /// <summary>
        /// Returns a rectangle representing the part of the specified visual that is currently the content region of the panel.
        /// </summary>
        /// <param name="visual">Element being requested to be made visible</param>
        /// <param name="rectangle">Region being requested to be made visible</param>
        /// <returns>A rectangle representing the part of the specified visual that is currently the content region of the panel</returns>
        public Rect MakeVisible(Visual visual, Rect rectangle)
        {
            // An empty rect is returned and the offset is never changed, so requests to bring a
            // child into view have no effect.
            return new Rect();
        }
        #endregion

        /// <summary>
        /// Receives weak event notifications about other objects.
        /// </summary>
        /// <param name="managerType">Type of the WeakEventManager calling this method</param>
        /// <param name="sender">Object that originally delivered the event</param>
        /// <param name="e">Data sent by this event</param>
        /// <returns>Whether or not the event was handled</returns>
        public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            // Only PropertyChanged events from the current TableViewModel are handled. Events from
            // an old view model still in flight are ignored.
            if (managerType == typeof(PropertyChangedEventManager) &&
                Equals(sender, TableViewModel))
            {
                TableViewModel_OnPropertyChanged(sender, (PropertyChangedEventArgs)e);
            }

            // Returning true for every event keeps the weak event manager from treating it as
            // unhandled.
            return true;
        }

        /// <summary>
        /// Called from ReceiveWeakEvent to process property change events of TableViewModel.
        /// </summary>
        /// <param name="sender">TableViewModel instance that raised the event</param>
        /// <param name="e">Arguments about the property change (should always have PropertyName == "ExpandedRowCount")</param>
        private void TableViewModel_OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "ExpandedRowCount")
            {
                // Ranges must be rebuilt before the extent, and both before the offset is clamped
                // against the new extent.
                RecalculateGroupPixelRanges();
                RecalculateExtent();
                InvalidateMeasure();
                InvalidateArrange();

                // When rows collapse and the extent shrinks below the offset, the offset is pulled
                // back to the new bottom. UpdateVerticalOffset also clamps at 0 when the extent is
                // smaller than the viewport.
                if (VerticalOffset > (ExtentHeight - ViewportHeight))
                {
                    // This goes around CanUpdateOffset, so the clamp applies even while hidden or
                    // during measure.
                    UpdateVerticalOffset(ExtentHeight - ViewportHeight);
                }
            }
        }

        /// <summary>
        /// Recalculates the extent based on children's information.
        /// </summary>
        private void RecalculateExtent()
        {
            if (TableViewModel != null)
            {
                // Example: 50 rows of 20, plus 2 groups each with a 25 group header and one
                // expanded with a 30 column header, gives 1000 + 50 + 30 = 1080.
                double heightOfRows = (TableViewModel.ExpandedRowCount * RowHeight) +
                                    GroupVisuals
                                        .Where(c => c.IsNotDisconnected())
                                        .Select(c => c.GetGroupViewModel())
                                        .Sum(gvm => GroupHeaderFooterHeight + (gvm.IsExpanded ? ColumnHeaderHeight : 0));

                // The result here is heightOfRows + RowHeight, so 1080 becomes 1100 with rows of
                // 20.
                if (heightOfRows > 0)
                {
                    // Add one x RowHeight for the area that is just below the last row. This makes it possible
                    // to scroll completely into that area and allows rows at the bottom of the list to be
                    // "artificially centered".
                    //
                    // This model allows the first row in any group to be artifically centered by scrolling to
                    // its new extent and then moving offset down by amount that makes it centered.
                    _extentSize.Height = heightOfRows + RowHeight;
                }
                else
                {
                    // Without rows or header, extent should be zero as artifical offset would have introduced scenarios
                    // where scrolling was possible without rows, headers.
                    _extentSize.Height = 0;
                }

                // Nothing is done while TableViewModel is null, and the earlier extent stays.
                InvalidateScrollInfo();
            }
        }

        // Gets offset minimum extent
        // Used to form lookup table ultimately used by GroupLayoutManager
        private Range<double> GetOffsetRange(FrameworkElement groupVisual)
        {
            // This throws if the visual's view model is not in the map, for instance a
            // disconnected visual that was left out of RecalculateGroupPixelRanges.
            return _groupOffsetRangeMap[groupVisual.GetGroupViewModel()];
        }

        /// <summary>
        /// Recalculates the pixel ranges of the groups.
        /// </summary>
        private void RecalculateGroupPixelRanges()
        {
            // The map is keyed by view model, so the same view model appearing twice would throw
            // on Add.
            _groupOffsetRangeMap.Clear();

            // Compute ranges of heights of visible groups. Each group consists of a header for its group,
            // a header for its columns, and all rows associated with that group. The idea behind this
            // is that we can use these values and the vertical offset as one of two tests of whether
            // a group is visible.
            double heightSum = 0.0;
            // Ranges are stacked in child order. Disconnected visuals take no space, and later
            // groups close the gap.
            foreach (var gvm in GroupVisuals
                                    .Where(c => c.IsNotDisconnected())
                                    .Select(c => c.GetGroupViewModel()))
            {
                // A collapsed group covers only its group header.
                double minimum = heightSum;
                heightSum += GroupHeaderFooterHeight;

                if (gvm.IsExpanded)
                {
                    heightSum += ColumnHeaderHeight + (RowHeight * gvm.GetExpandedRowCount());
                }

                // The range is inclusive. Example: a group from 0 that is 100 high gets [0, 99],
                // and the next one starts at 100.
                double maximum = Math.Max(0, heightSum - 1); // -1 because Max must include last pixel
                _groupOffsetRangeMap.Add(gvm, new Range<double>(minimum, maximum));
            }
        }

        /// <summary>
        /// Queues the scroll info invalidation to the UI thread manually, preventing scrolling from crashing due to timing.
        /// </summary>
        private void InvalidateScrollInfo()
        {
            // If this is called too quickly, scroll info isn't properly shown. To prevent this, the actual
            // scroll info invalidation is posted to the UI at background priority.
            Dispatcher.BeginInvoke(DispatcherPriority.Background, new ThreadStart(InvalidateScrollInfoCore));
        }

        /// <summary>
        /// Invalidates the scroll info manually.
        /// </summary>
        private void InvalidateScrollInfoCore()
        {
            // The call is queued and can run after the panel has left its ScrollViewer, so the
            // owner may now be null.
            if (ScrollOwner == null)
            {
                return;
            }

            // Based on issue #526734, I was not able to find a way to get the ScrollViewer to properly
            // show/hide the scroll bars based on ExtentWidth. ExtentWidth is initially zero, which
            // should indicate that the horizontal scroll bar is showing, but the scroll bar never shows.
            // To fix this, I explicitly manage the scroll bar visiblity based on the specified logic
            // in the issue.
            if (ExtentWidth <= ViewportWidth)
            {
                // Visibility is set explicitly from extent and viewport, not left to Auto.
                ScrollOwner.HorizontalScrollBarVisibility = ScrollBarVisibility.Hidden;
            }
            else
            {
                ScrollOwner.HorizontalScrollBarVisibility = ScrollBarVisibility.Visible;
            }

            // One extra RowHeight is allowed because RecalculateExtent adds one below the last
            // row. Content that fits except for that padding does not show a vertical bar.
            if (ExtentHeight <= ViewportHeight + RowHeight)
            {
                ScrollOwner.VerticalScrollBarVisibility = ScrollBarVisibility.Hidden;
            }
            else
            {
                ScrollOwner.VerticalScrollBarVisibility = ScrollBarVisibility.Visible;
            }

            ScrollOwner.InvalidateScrollInfo();
        }

        /// <summary>
        /// Coerces the value within the min/max range
        /// </summary>
        /// <param name="value">Value to coerce</param>
        /// <param name="min">Min value</param>
        /// <param name="max">Max value</param>
        /// <returns>Coerced value</returns>
        private double CoerceInRange(double value, double min, double max)
        {
            return Math.Min(Math.Max(value, min), max);
        }
    }

    /// <summary>
    /// GroupsPanel extensions
    /// </summary>
    internal static class GroupsPanelExtensions
    {
        /// <summary>
        /// Gets the GroupViewModel associated with groupVisual
        /// </summary>
        /// <param name="groupVisual">Visual representing the group</param>
        /// <returns>GroupViewModel for the group</returns>
        public static TableGroupViewModel GetGroupViewModel(this FrameworkElement groupVisual)
        {
            // This throws if the DataContext is not a TableGroupViewModel, including a
            // disconnected source, and returns null when the DataContext is null.
            return (TableGroupViewModel)groupVisual.DataContext;
        }

        /// <summary>
        /// Determines if group is not disconnected from its underlying model
        /// </summary>
        /// <param name="groupVisual">Visual representing the group</param>
        /// <returns>True if not disconnected, false otherewise</returns>
        public static bool IsNotDisconnected(this FrameworkElement groupVisual)
        {
            // WPF sets an item container's DataContext to DisconnectedSource once its item is
            // removed.
            return groupVisual.DataContext != BindingOperations.DisconnectedSource;
        }
    }
}
