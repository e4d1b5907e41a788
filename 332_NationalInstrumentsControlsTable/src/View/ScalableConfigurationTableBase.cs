using NationalInstruments.Controls.Primitives.Tables;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.ViewModel;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Controls.Tables.View;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

namespace NationalInstruments.Controls.Tables.View
{
    /// <summary>
    /// Base class for row-based tables.
    /// </summary>
    public abstract class ScalableConfigurationTableBase : UserControl, IScrollInfo, IWeakEventListener, IScalableConfigurationTable
    {
        private const double DefaultRowHeight = 15;

        #region Fields

        internal static readonly string SctTableScrollViewerName;

        private string _popupKeyString;
        private bool _popupBeingCreated;
        private CellPopup _cellPopup;
        private Point _mousePoint;
        private GroupsPanelScrollHelper _groupsPanelScrollHelper;
        private GroupsPanel _groupsPanel;
        private ScrollViewer _internalScrollViewer;
        #endregion

        #region Properties

        /// <summary>
        /// The view model of the table, taken from the data context.
        /// </summary>
        public SctViewModel SctViewModel => (SctViewModel)DataContext;

        /// <summary>
        /// The main <see cref="ItemsControl"/> that displays all the groups visually.
        /// </summary>
        public ItemsControl ItemsControl { get; private set; }

        internal GroupsPanel GroupsPanel
        {
            get
            {
                // The lookup is retried on every access until the panel exists. Until then this
                // returns null, and the scroll members below fall back to 0, false or Rect.Empty.
                return _groupsPanel ?? LoadGroupsPanel();
            }
        }

        private GroupsPanel LoadGroupsPanel()
        {
            _groupsPanel = this.FindVisualChild<GroupsPanel>();
            if (_groupsPanel != null)
            {
                SetupGroupsPanel();
            }
            return _groupsPanel;
        }

        /// <summary>
        /// Hook for derived classes to do things needed after the GroupsPanel is created and hooked up.
        /// </summary>
        protected virtual void SetupGroupsPanel()
        {
            // When an outer ScrollViewer owns scrolling, the panel is pointed at it, so that both
            // report the same offsets.
            if (ScrollOwner != null && GroupsPanel.ScrollOwner != ScrollOwner)
            {
                GroupsPanel.SetExternalScrollOwner(ScrollOwner);
            }
        }

        /// <summary>
        /// Clears the cached template child controls.  The next query for one of these controls
        /// will find the new control in the template again.
        /// </summary>
        public virtual void ClearChildControlCache()
        {
            _groupsPanel = null;
            _groupsPanelScrollHelper = null;
        }

        /// <summary>
        /// ScrollOwner takes precedence. Otherwise the named template ScrollViewer is found once
        /// and cached. ClearChildControlCache does not reset this cache.
        /// </summary>
        internal ScrollViewer ScrollViewer => ScrollOwner ?? (_internalScrollViewer ?? (_internalScrollViewer = FindSctTableScrollViewerByName()));

        /// <summary>
        /// The distance that can scroll vertically.
        /// </summary>
        public double ScrollableHeight => ScrollViewer?.ScrollableHeight ?? 0;

        /// <summary>
        /// Scroll vertically by a specific amount.
        /// </summary>
        /// <param name="scrollOffset">The specific amount.</param>
        public void ScrollVerticallyBy(double scrollOffset)
        {
            ScrollViewer?.ScrollToVerticalOffset(VerticalOffset + scrollOffset);
        }

        /// <summary>
        /// Scrolls the content vertically to the bottom of the scrollable element.
        /// </summary>
        public void ScrollToEnd()
        {
            ScrollViewer?.ScrollToEnd();
        }

        /// <summary>
        /// Scrolls the content vertically to the top of the scrollable element.
        /// </summary>
        public void ScrollToHome()
        {
            ScrollViewer?.ScrollToHome();
        }

        private ScrollViewer FindSctTableScrollViewerByName()
        {
            return this.FindVisualChild<ScrollViewer>(sv => sv.Name == SctTableScrollViewerName);
        }

        public static readonly DependencyProperty RowHeightProperty = RegisterSizeProperty("RowHeight", DefaultRowHeight);
        public static readonly DependencyProperty GroupHeaderFooterHeightProperty = RegisterSizeProperty("GroupHeaderFooterHeight");
        public static readonly DependencyProperty GroupFooterMaxHeightProperty = RegisterSizeProperty("GroupFooterMaxHeight");
        public static readonly DependencyProperty ColumnHeaderHeightProperty = RegisterSizeProperty("ColumnHeaderHeight");
        public static readonly DependencyProperty SideBorderWidthProperty = RegisterSizeProperty("SideBorderWidth");
        public static readonly DependencyProperty UseAdvancedScrollingProperty = DependencyProperty.Register("UseAdvancedScrolling", typeof(bool),
            typeof(ScalableConfigurationTableBase), new PropertyMetadata(false));
        public static readonly DependencyProperty GroupDataTemplateProperty = DependencyProperty.Register(nameof(GroupDataTemplate), typeof(DataTemplate),
            typeof(ScalableConfigurationTableBase), new PropertyMetadata(null));

        private static DependencyProperty RegisterSizeProperty(string name, double defaultValue = 0) =>
            DependencyProperty.Register(name, typeof(double), typeof(ScalableConfigurationTableBase), new(defaultValue, OnSizeChanged));

        /// <summary>
        /// Size changes only recalculate the extent once the panel has been found. Before that they
        /// are ignored, and the values are read when the panel is set up.
        /// </summary>
        private static void OnSizeChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e) =>
            ((ScalableConfigurationTableBase)dependencyObject)?._groupsPanel?.RecalculateExtent();


        /// <summary>
        /// Indicates the row Height used for all rows when scrolling.
        /// </summary>
        public double RowHeight
        {
            get { return (double)GetValue(RowHeightProperty); }
            set { SetValue(RowHeightProperty, value); }
        }

        /// <summary>
        /// Indicates the height of the group header footer.
        /// </summary>
        public double GroupHeaderFooterHeight
        {
            get { return (double)GetValue(GroupHeaderFooterHeightProperty); }
            set { SetValue(GroupHeaderFooterHeightProperty, value); }
        }

        /// <summary>
        /// Indicates the maximum height of the group footer.
        /// </summary>
        public double GroupFooterMaxHeight
        {
            get { return (double)GetValue(GroupFooterMaxHeightProperty); }
            set { SetValue(GroupFooterMaxHeightProperty, value); }
        }

        /// <summary>
        /// Indicates the height of the control's header.
        /// </summary>
        public double ColumnHeaderHeight
        {
            get { return (double)GetValue(ColumnHeaderHeightProperty); }
            set { SetValue(ColumnHeaderHeightProperty, value); }
        }

        /// <summary>
        /// Indicates the width of the control's left and right borders.
        /// </summary>
        public double SideBorderWidth
        {
            get { return (double)GetValue(SideBorderWidthProperty); }
            set { SetValue(SideBorderWidthProperty, value); }
        }

        /// <summary>
        /// Indicates whether or not to use advanced scrolling (pixel scrolling) in the table.
        /// </summary>
        public bool UseAdvancedScrolling
        {
            get { return (bool)GetValue(UseAdvancedScrollingProperty); }
            set { SetValue(UseAdvancedScrollingProperty, value); }
        }

        /// <summary>
        /// Specify the group data template
        /// </summary>
        public DataTemplate GroupDataTemplate
        {
            get { return (DataTemplate)GetValue(GroupDataTemplateProperty); }
            set { SetValue(GroupDataTemplateProperty, value); }
        }

        #endregion

        static ScalableConfigurationTableBase()
        {
            SctTableScrollViewerName = "PART_GroupsScrollViewer";
            // The control itself takes no focus or tab stop. Focus goes to the ItemsControl
            // instead, for example on blank-area clicks.
            IsTabStopProperty.OverrideMetadata(typeof(ScalableConfigurationTableBase), new FrameworkPropertyMetadata(false));
            FocusableProperty.OverrideMetadata(typeof(ScalableConfigurationTableBase), new FrameworkPropertyMetadata(false));
        }

        private readonly List<CellAdorner> _cellAdorners = new();
        private readonly List<HitTestResult> _hitResultsList = new();

        /// <summary>
        /// Overriden constructor to set <see cref="FrameworkElement.DefaultStyleKeyProperty"/> to ScalableConfigurationTable
        /// </summary>
        protected ScalableConfigurationTableBase()
        {
            DefaultStyleKey = typeof(ScalableConfigurationTableBase);
            AddColorsToMergedDictionaries();
            // This default overrides the registered default of 0 for the footer's maximum height.
            GroupFooterMaxHeight = 20.0;
        }

        /// <summary>
        /// The <see cref="PlatformDispatcher"/> for the UI thread.
        /// </summary>
        protected PlatformDispatcher UIDispatcher => Application.Current != null ? PlatformDispatcher.UIDispatcher : null;

        /// <summary>
        /// Called when the <see cref="UIElement.MouseDown"/> event occurs.
        /// </summary>
        /// <param name="e">
        /// The data for the event.
        /// </param>
        protected override void OnMouseDown(MouseButtonEventArgs e)
        {
            base.OnMouseDown(e);
            HandleMouseDown(e.OriginalSource);
        }

        internal void HandleMouseDown(object source)
        {
            // Clicks on the ScrollViewer background or on a direct child of a VirtualizedGrid
            // count as blank. They clear the selection and reset the click anchors to -1 and null.
            if (IsBlankArea(source))
            {
                ItemsControl.Focus();
                SctViewModel.ClearSelection();
                SctViewModel.LastClickedRowIndex = -1;
                SctViewModel.LastSelectedRowIndex = -1;
                SctViewModel.LastClickedColumn = null;
            }
        }

        // CAR 899007 - Ensure the ResourceDictionary exists for the view model.
        private static void AddColorsToMergedDictionaries()
        {
            // Without an Application there is nothing to merge into. The dictionary is added only
            // once, matched by its Source.
            var mergedDictionaries = Application.Current?.Resources.MergedDictionaries;
            if (mergedDictionaries == null)
            {
                return;
            }

            var colorResources = new Uri("pack://application:,,,/NationalInstruments.Core;component/Themes/Colors.xaml");
            if (mergedDictionaries.Select(dictionary => dictionary.Source).Contains(colorResources))
            {
                return;
            }

            mergedDictionaries.Add(new ResourceDictionary { Source = colorResources });
        }

        private static bool IsBlankArea(object source)
        {
            //  Don't set focus when the scroll bar is clicked or interacted
            // with in a way that changes a value and clears the selection.
            return source is ScrollViewer
                || IsProbablyPixelAlignedImage(source);
        }

        private static bool IsProbablyPixelAlignedImage(object source)
        {
            var sourceVisual = source as Visual;
            return sourceVisual != null
                && VisualTreeHelper.GetParent(sourceVisual) is VirtualizedGrid;
        }

        /// <summary>
        /// Called when the table is initialized.
        /// </summary>
        /// <param name="e">
        /// The e.
        /// </param>
        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);

            if (SctViewModel != null)
            {
                BindToTableViewModel(SctViewModel, null);
            }

            DataContextChanged += OnDataContextChanged;
            MonitorEventsThatShouldDismissCellPopup();
        }

        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var oldViewModel = e.OldValue as SctViewModel;
            var newViewModel = e.NewValue as SctViewModel;
            BindToTableViewModel(newViewModel, oldViewModel);
        }

        private void BindToTableViewModel(SctViewModel newViewModel, SctViewModel oldViewModel)
        {
            if (oldViewModel != null)
            {
                PropertyChangedEventManager.RemoveListener(oldViewModel, this, "ExpandedRowCount");
                PropertyChangedEventManager.RemoveListener(oldViewModel, this, "SelectedRowCount");
                PropertyChangedEventManager.RemoveListener(oldViewModel, this, "GroupCount");
            }
            if (newViewModel != null)
            {
                PropertyChangedEventManager.AddListener(newViewModel, this, "ExpandedRowCount");
                PropertyChangedEventManager.AddListener(newViewModel, this, "SelectedRowCount");
                PropertyChangedEventManager.AddListener(newViewModel, this, "GroupCount");
            }

            ClearChildControlCache();
            ClearAdorners();

            if (newViewModel is ContentSctViewModel contentTableViewModel)
            {
                // The Count change is raised at Background priority, after layout, so the new view
                // model's groups are evaluated against the loaded template.
                UIDispatcher?.BeginInvoke(PlatformDispatcherPriority.Background,
                                            () => true,
                                            () => contentTableViewModel.ModelPropertyChanged("Count"),
                                            nameof(BindToTableViewModel));
            }
        }

        /// <summary>
        /// Removes all cell adorners from the table.
        /// </summary>
        public void ClearAdorners()
        {
            var adornerLayer = GetAdornerLayer();
            if (adornerLayer != null)
            {
                RemoveAdorners(adornerLayer);
            }
        }

        private AdornerLayer GetAdornerLayer()
        {
            return ItemsControl == null ? null : AdornerLayer.GetAdornerLayer(ItemsControl);
        }

        /// <summary>
        /// Receives the weak property changed events of the view model.
        /// </summary>
        public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            // Events from a view model that is no longer the DataContext are ignored. The event is
            // always reported as handled.
            if (managerType == typeof(PropertyChangedEventManager)
                && Equals(sender, SctViewModel))
            {
                ViewModel_OnPropertyChanged((PropertyChangedEventArgs)e);
            }
            return true;
        }

        private void ViewModel_OnPropertyChanged(PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "GroupCount":
                    //  Changes to groupcount indicates a possible new set of VisibleGroupViewModels.
                    //  Invalidating the ItemsControl will cause proper reevaluation of the HeaderDataTemplate
                    //  on the VisibleGroupViewModels (as part of CAR 446292).
                    ClearChildControlCache();
                    break;
                case "ExpandedRowCount":
                case "SelectedRowCount":
                    // Changes to row expansion or selection cancel an open editor, because its
                    // rows may have moved.
                    if (_cellPopup?.IsOpen ?? false)
                    {
                        _cellPopup.Cancel();
                    }
                    //  CAR 347735 - Refresh CellAdorners when changes to ExpandedRowCount or SelectedRowCount
                    //  affects selected cells (CellSelectionAdorner), but not the actual cell or
                    //  row.  Thus the cell/row won't get redrawn automatically (otherwise this
                    //  would not be necessary.)
                    //  A slighty different fix (to also fix CAR 385890) caused a regression (CAR 385140).
                    //  See SctCellSelectionAdornerTests.TestRedrawAfterToggleRowExpansion and
                    //  SctCellSelectionAdornerTests.TestRedrawAfterToggleSelectOnlyThisRow
                    foreach (var cellAdorner in _cellAdorners.ToArray())
                    {
                        cellAdorner.InvalidateVisual();
                    }
                    break;
            }
        }

        /// <summary>
        /// Called when the template for this Control is applied.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // The template must contain PART_GroupsItemsControl, or the cast and Loaded hookup
            // fail.
            _internalScrollViewer = null;
            ClearChildControlCache();
            ItemsControl = (ItemsControl)Template.FindName("PART_GroupsItemsControl", this);
            ItemsControl.Loaded += (sender, eventArgs) => LoadGroupsPanel();
        }

        private HitTestResultBehavior GatherHitTestResults(HitTestResult result)
        {
            _hitResultsList.Add(result);
            return HitTestResultBehavior.Continue;
        }

        private ICell FindCellUnderMouse()
        {
            _hitResultsList.Clear();
            // All hits under the point are gathered, not just the topmost one. The list is reused
            // and cleared on each call.
            VisualTreeHelper.HitTest(this, null, GatherHitTestResults, new PointHitTestParameters(_mousePoint));
            return FindCell(_hitResultsList.Select(hit => hit.VisualHit), _mousePoint);
        }

        /// <summary>
        /// Called before the <see cref="UIElement.MouseMove"/> event occurs.
        /// </summary>
        /// <param name="e">
        /// The data for the event.
        /// </param>
        protected override void OnPreviewMouseMove(MouseEventArgs e)
        {
            //  If the popup is open, ignore all mouse move events, as otherwise the popup gets moved around by the table
            //  and things get very wonky.
            if (_activeCellPopup != null)
            {
                e.Handled = true;
                return;
            }
            base.OnPreviewMouseMove(e);
        }

        /// <summary>
        /// Called when an unhandled <see cref="UIElement.MouseMove"/> attached
        ///             event reaches an element in its route that is derived from this class. Implement
        ///             this method to add class handling for this event.
        /// </summary>
        /// <param name="e">
        /// The <see cref="MouseEventArgs"/> that contains the event data.
        /// </param>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            // Save the position relative to the table so that it can be referenced later.
            _mousePoint = e.GetPosition(this);

            var currentCell = FindCellUnderMouse();
            // Over a column header, a resize thumb or a cached cell clears the highlights and
            // skips the refresh.
            if (currentCell is { IsColumnHeader: true })
            {
                // This mouse-move probably was from a resizing of the column.  Don't change the adorners, or else we get
                // a very weird result
                if (MouseIsOverResizeHandle(e) || MouseIsOverCachedCell(e))
                {
                    ClearAdorners();
                    return;
                }
            }

            RefreshAdorners();
        }

        private static bool MouseIsOverResizeHandle(MouseEventArgs e)
        {
            if (e.OriginalSource is Thumb)
            { 
                return true; 
            }
            if (e.OriginalSource is Border {TemplatedParent: Thumb }) 
            { 
                return true; 
            }
            return false;
        }

        /// <summary>
        /// Determines whether the mouse is over a cached cell.
        /// </summary>
        /// <param name="e">The mouse event data.</param>
        protected abstract bool MouseIsOverCachedCell(MouseEventArgs e);

        /// <summary>
        /// Creates the cell adorners of the table.
        /// </summary>
        protected abstract IEnumerable<CellAdorner> CreateAdorners();

        /// <summary>
        /// Called before the <see cref="UIElement.MouseLeave"/> event occurs.
        /// </summary>
        /// <param name="e">
        /// The data for the event.
        /// </param>
        protected override void OnMouseLeave(MouseEventArgs e)
        {
            base.OnMouseLeave(e);
            // The highlights are kept while a popup is open, so the edited cell stays marked when
            // the mouse leaves.
            if (!CellPopupIsOpen)
            {
                ClearAdorners();
            }
        }
        /// <summary>
        /// Refreshes the cell adorners for the specified mouse position.
        /// </summary>
        /// <param name="mousePosition">The mouse position.</param>
        public void RefreshAdorners(Point mousePosition)
        {
            _mousePoint = mousePosition;
            RefreshAdorners();
        }

        /// <summary>
        /// Refreshes the cell adorners using the currently-cached mouse position
        /// </summary>
        public void RefreshAdorners()
        {
            try
            {
                var adornerLayer = GetAdornerLayer();
                if (adornerLayer == null)
                {
                    return;
                }

                var currentCell = FindCellUnderMouse();
                if (currentCell == null)
                {
                    RemoveAdorners(adornerLayer);
                }
                else
                {
                    // The adorners are created once, on the first hit, and after that only updated
                    // per move. They are removed when no cell is under the mouse.
                    if (_cellAdorners.Count == 0)
                    {
                        AddAdorners(adornerLayer);
                    }
                    UpdateAdorners(currentCell);
                }
            }
            // Handle transient  weirdness when resizing the columns
            catch (ArgumentNullException)
            {
            }
        }

        // CAR 616777 Sometimes, the table fires off mouse moves to update the adorners as the user modifies
        // the content, but GetHitResults finds no cell under the mouse, which causes the adornerlayer
        // to still exist, but after any cell movements.  So the hit test fails, which leaves the last cell
        // highlighted when the cursor is in the upper-left corner of the table.  All tests I wrote
        // for this focused around the moving rows inside of a pinned group as that has all previously
        // resulted in this condition that I knew of.
        private void RefreshAdornersOnInputPriority()
        {
            // Refreshing is deferred to Input priority, so hit testing runs after layout has moved
            // the cells. It is skipped if the DataContext has changed by then.
            UIDispatcher?.BeginInvoke(PlatformDispatcherPriority.Input,
                                        () => DataContext is SctViewModel,
                                        RefreshAdorners,
                                        nameof(RefreshAdornersOnInputPriority));
        }

        // CAR 616777
        private void RefreshAdornersOnInputPriority(Point mousePosition)
        {
            UIDispatcher?.BeginInvoke(PlatformDispatcherPriority.Input,
                                        () => DataContext is SctViewModel,
                                        () => RefreshAdorners(mousePosition),
                                        nameof(RefreshAdornersOnInputPriority));
        }

        /// <exclude/>
        private void AddAdorners(AdornerLayer adornerLayer)
        {
            var adorners = CreateAdorners();
            foreach (var cellAdorner in adorners)
            {
                adornerLayer.Add(cellAdorner);
                _cellAdorners.Add(cellAdorner);
            }
        }

        /// <exclude/>
        protected virtual void UpdateAdorners(ICell cell)
        {
            foreach (var cellAdorner in _cellAdorners)
            {
                cellAdorner.OnMouseMove(cell, _mousePoint);
            }
        }

        /// <exclude/>
        private void RemoveAdorners(AdornerLayer adornerLayer)
        {
            // A copy is iterated because items are removed from the list.
            foreach (var cellAdorner in _cellAdorners.ToArray())
            {
                adornerLayer.Remove(cellAdorner);
                _cellAdorners.Remove(cellAdorner);
            }
        }

        /// <summary>
        /// The cell adorners currently shown by the table.
        /// </summary>
        public IEnumerable<CellAdorner> CellAdorners { get { return _cellAdorners; } }

        internal abstract ICell FindCell(IEnumerable<DependencyObject> visualHits, Point mousePosition);

        /// <exclude/>
        public abstract ICell GetCurrentCell();

        /// <summary>
        /// Called before the <see cref="UIElement.PreviewMouseDown"/> event occurs.
        /// </summary>
        /// <param name="e">
        /// The data for the event.
        /// </param>
        protected override void OnPreviewMouseDown(MouseButtonEventArgs e)
        {
            //  If one of our cell popups is already open, this click is used to close it, but has no other effect.
            if (_activeCellPopup != null)
            {
                _activeCellPopup.IsOpen = false;
                e.Handled = true;
                return;
            }
            base.OnPreviewMouseDown(e);
            // CAR 498426 Make sure only the left button click is handled by CellPopup
            if (e.ChangedButton == MouseButton.Left)
            {
                e.Handled = FindAdornerToHandle(adorner => adorner.OnMouseDown());
                RefreshAdorners();
            }
        }

        /// <summary>
        /// Called before the <see cref="UIElement.PreviewMouseUp"/> event occurs.
        /// </summary>
        /// <param name="e">
        /// The data for the event.
        /// </param>
        protected override void OnPreviewMouseUp(MouseButtonEventArgs e)
        {
            base.OnPreviewMouseUp(e);

            // CAR 498426 Make sure only the left button click is handled by CellPopup
            if (e.ChangedButton == MouseButton.Left)
            {
                e.Handled = FindAdornerToHandle(adorner => adorner.OnMouseUp());
                RefreshAdorners();
            }
        }

        private bool FindAdornerToHandle(Func<CellAdorner, bool> function)
        {
            // Adorners are asked in CreateAdorners order, and the first to return true wins.
            foreach (var cellAdorner in _cellAdorners)
            {
                if (function(cellAdorner))
                {
                    return true;
                }
            }
            return false;
        }

        #region New Cell Popup code

        private static ICellPopup _activeCellPopup;
        private static bool _windowHandlersRegistered;

        private void MonitorEventsThatShouldDismissCellPopup()
        {
            //  These events need to close the popups.

            if (!_windowHandlersRegistered)
            {
                _windowHandlersRegistered = true;
                EventManager.RegisterClassHandler(typeof(Window), PreviewMouseDownEvent, new MouseButtonEventHandler(Window_OnPreviewMouseDown));
                EventManager.RegisterClassHandler(typeof(Window), PreviewMouseWheelEvent, new MouseWheelEventHandler(Window_OnPreviewMouseWheel));
            }
            // These handlers are weak, so Application and window events do not keep the table
            // alive.
            if (Application.Current != null)
            {
                WeakEventManager<Application, EventArgs>.AddHandler(Application.Current, "Deactivated", (_, __) => DismissCellPopup());
            }
            WeakEventManager<ScalableConfigurationTableBase, SizeChangedEventArgs>.AddHandler(this, "SizeChanged", (_, __) => DismissCellPopup());

            foreach (var window in Application.Current?.Windows.OfType<Window>() ?? Enumerable.Empty<Window>())
            {
                WeakEventManager<Window, EventArgs>.AddHandler(window, "LocationChanged", (_, __) => DismissCellPopup());
                WeakEventManager<Window, EventArgs>.AddHandler(window, "Closing", (_, __) => DismissCellPopup());
            }
        }

        internal static void DismissCellPopup()
        {
            // _activeCellPopup is static, so at most one cell popup is tracked across all tables.
            // Any table's dismissal events close it.
            if (_activeCellPopup != null && _activeCellPopup.IsOpen)
            {
                // A popup under the mouse stays open, so clicks and wheel events inside the popup
                // do not dismiss it.
                if (!_activeCellPopup.IsMouseOver)
                {
                    _activeCellPopup.IsOpen = false;
                    _activeCellPopup.Table?.CloseCellPopup();
                }
            }
        }

        private static void Window_OnPreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            DismissCellPopup();
        }

        private static void Window_OnPreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            DismissCellPopup();
        }

        /// <summary>
        /// Returns true if the cell popup is open.
        /// </summary>
        public bool CellPopupIsOpen => _cellPopup?.IsOpen ?? false;

        /// <summary>
        /// Returns the active cell popup
        /// </summary>
        public ICellPopup CellPopup => _cellPopup;

        /// <summary>
        /// Returns any keystrokes made when the popup was opened.
        /// Clears that value.
        /// </summary>
        /// <returns>The current popup key string</returns>
        public string ReadPopupKeystrokes()
        {
            var toReturn = _popupKeyString;
            _popupKeyString = string.Empty;
            _popupBeingCreated = false;
            return toReturn;
        }

        /// <summary>
        /// Return the <see cref="ItemsControl"/> as the PlacementTarget.
        /// </summary>
        public UIElement PlacementTarget => ItemsControl;

        /// <summary>
        /// Calculate the scale of the current cell.
        /// </summary>
        /// <param name="scaleX">The x-axis scale</param>
        /// <param name="scaleY">The y-axis scale</param>
        public void CalculateScale(out double scaleX, out double scaleY)
        {
            scaleX = 1.0;
            scaleY = 1.0;

            // Scale transforms on the ancestors multiply together. For example, layout scales of
            // 1.5 and 2 give 3.
            foreach (var scale in this.GetVisualAncestors().Select(ancestor => ancestor.AsFrameworkElement.LayoutTransform).OfType<ScaleTransform>())
            {
                scaleX *= scale.ScaleX;
                scaleY *= scale.ScaleY;
            }
        }

        /// <summary>
        /// Gets how many times the user has clicked on the cell since it was last edited.
        /// </summary>
        internal int ClicksSinceLastEdit { get; set; }

        /// <summary>
        /// Instantiates a CellPopup according to our style rules but stops short of opening it.
        /// </summary>
        /// <param name="cell">The cell to create the popup for</param>
        /// <returns>The new popup</returns>
        public ICellPopup EditCell(ICell cell)
        {
            // Only need to check the first clause here; the other two clauses are being added just in case
            if (cell == null || !cell.IsEditable || !cell.HasPopup || cell.VisibleBounds.IsEmpty)
            {
                return null;
            }

            _popupBeingCreated = true;

            _popupKeyString = string.Empty;
            // Editing an unselected cell first makes its row the only selection. The popup then
            // receives a copy of the selected ranges taken at this moment.
            if (!cell.IsSelected)
            {
                cell.SelectOnlyThisRow();
            }

            cell.SelectedRowRanges = SctViewModel.SelectedRowRanges.ToArray();
            ClicksSinceLastEdit = 0;

            BuildCellPopup(cell);
            return _cellPopup;
        }

        private void BuildCellPopup(ICell cell)
        {
            // Any existing popup is closed before a new one is built, so only one is ever tracked.
            CloseCellPopup();
            _cellPopup = cell.CreatePopup(this) as CellPopup;
            // If the cell supplies no CellPopup, the table is left with no popup. The view model
            // flag is not set in this case.
            if (_cellPopup == null)
            {
                return;
            }
            _cellPopup.Edit();
            _cellPopup.Closed += OnCellClosed;
            SctViewModel.CellPopupIsOpen = true;
            _activeCellPopup = _cellPopup;
        }

        // Here be messages passed between the popup/overlay and the table


        private void OnCellClosed(object sender, EventArgs args)
        {
            CloseCellPopup();
        }

        /// <summary>
        /// Closes the cell popup
        /// </summary>
        public void CloseCellPopup()
        {
            // _cellPopup is cleared before IsOpen is set to false. If closing raises Closed, the
            // re-entrant call through OnCellClosed then finds no popup and only resets the flags.
            SctViewModel.CellPopupIsOpen = false;
            _activeCellPopup = null;
            if (_cellPopup != null)
            {
                CellPopup tmp = _cellPopup;
                _cellPopup = null;
                tmp.IsOpen = false;
                if (tmp.FocusCellOnClosed)
                {
                    tmp.Cell.Focus();
                }
                // The key that closed the popup is replayed as a table key, so Enter, Tab or an
                // arrow keeps navigating after the edit.
                var key = TransformClosedKey(tmp.ClosedKey);
                DoKeyDown(key);

                // CAR 615101
                RefreshAdornersOnInputPriority(Mouse.GetPosition(this));
            }
        }

        /// <summary>
        /// For certain tables, an enter key should always result in moving rows one row down. It just
        ///    so happens that the table's "down key movement" behavior is to move down, unless there
        ///    are multiple rows, the shift key is down, or the current row is the last row.  So, in
        ///    those cases, we need to forcefully move down.
        /// </summary>
        protected virtual bool SendFocusDownAfterEnter => false;

        /// <summary>
        /// Transforms the final behavior of a popup after it has been closed.
        /// </summary>
        /// <param name="closedKey">Key that the popup was closed with</param>
        /// <returns>If a new key has been assigned.</returns>
        protected virtual Key TransformClosedKey(Key closedKey)
        {
            // After Enter the focus moves down only when a single row is selected, Shift is up,
            // and the derived table opts in. Otherwise the key becomes None, which DoKeyDown
            // ignores.
            if (closedKey == Key.Enter)
            {
                // multiselect effects
                if (SctViewModel.SelectedRowCount > 1 || IsShiftDown || !SendFocusDownAfterEnter)
                {
                    return Key.None;
                }
                return Key.Down;
            }
            // With several rows selected, Tab becomes a plain Left or Right move. Tab's row
            // wrapping is then not used while a multi-row edit is in progress.
            if (closedKey == Key.Tab && SctViewModel.SelectedRowCount > 1)
            {
                // multiselect effects
                return IsShiftDown ? Key.Left : Key.Right;
            }
            return closedKey;
        }

        /// <summary>
        /// Overridden handler for KeyDown that does some key handling
        /// </summary>
        /// <param name="e">The event args</param>
        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            base.OnPreviewKeyDown(e);
            if (DoKeyDown(e.Key))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Handler for TextInput which updates the popup key string
        /// </summary>
        protected override void OnTextInput(TextCompositionEventArgs e)
        {
            // Popup a new editor upon keyboard input
            if (!IsCtrlDown && !IsHangul(e.Text))
            {
                // While a popup is being created, typed characters build up here.
                // ReadPopupKeystrokes hands them over, clears them, and ends the collection.
                if (_popupBeingCreated)
                {
                    // Continue collecting any keystrokes to pass to the popup 
                    _popupKeyString += e.Text;
                }
                else if (!IsCtrlDown)
                {
                    // The first typed character opens an editor for the current cell. EditCell
                    // resets the string first, and the character is then appended to it. If there
                    // is no editable cell, the character is still marked as handled.
                    ICell cell = GetCurrentCell();
                    EditCell(cell);
                    _popupKeyString += e.Text;
                }
                e.Handled = true;
            }

            base.OnTextInput(e);
        }

        // Hangul need special handling.
        // Otherwise, IMO(on each keydown, it displays an editor view_comp_view_) starts popping up
        // Hangul keystrokes result in arbitrary text event firings
        // Pressing jamo is actually a lot of rapid-fire keyup/keydown + English letter events and 
        // a single combined Hangul character input event
        // Learn Hangul, type down/up some hangul keys (that would produce no keyup for quite a while), and then to use this workaround
        // Starts only from Hangul Jamo (Kor Ver.) = 4352 ~ 4607
        // Also included Hanguls which cannot be combined, Hangul Compatibility Jamo = U+3131 ~ U+318E -> Selected as 12592 ~ 12687
        // Hanguls which complete combining syllables = U+AC00 ~ U+D7AF -> Selected as 44032 ~ 55215
        private static bool IsHangul(string text)
        {
            return text.Any(IsHangul);
        }

        private static bool IsHangul(char c)
        {
            return ((4352 <= c && c <= 4607) || (12592 <= c && c <= 12687) || (44032 <= c && c <= 55215));
        }

        private static bool IsCtrlDown => (Keyboard.Modifiers & ModifierKeys.Control)==ModifierKeys.Control;

        /// <summary>
        /// When this is set, it replaces the real Shift state in every check that uses IsShiftDown.
        /// </summary>
        private bool? _isShiftDownOverrideForTesting = null;
        internal bool IsShiftDown
        {
            get => _isShiftDownOverrideForTesting ?? ((Keyboard.Modifiers & ModifierKeys.Shift) == ModifierKeys.Shift);
            set => _isShiftDownOverrideForTesting = value;
        }

        /// <summary>
        /// Handles keys
        /// </summary>
        /// <param name="key">The key</param>
        public virtual bool DoKeyDown(Key key)
        {
            // When the control has the wrong DataContext, it can cause exceptions in SelectCurrentCell or KeepFocus
            var currentGroup = SctViewModel.CurrentGroup;
            // No navigation or editing happens without a current group and a current cell index
            // that is not negative in both row and column. Key.None is also ignored, which is how
            // TransformClosedKey suppresses movement.
            if (key == Key.None 
                || currentGroup == null || currentGroup.CurrentCellIndex == null 
                || currentGroup.CurrentCellIndex.RowIndex < 0 || currentGroup.CurrentCellIndex.ColumnIndex < 0)
            {
                return false;
            }
            if (key == Key.Enter)
            {
                // Start cell editing 
                return EditCurrentCell();
            }
            if (key == Key.Space)
            {
                // Start cell editing 
                return EditCurrentCell();
            }

            var movedCurrentCell = MoveCurrentCellIndexAccordingToKey(key, currentGroup);

            // These keys count as handled whenever a current cell exists, even if the index did
            // not move at an edge. The global row index is recorded as the last selected row.
            if (key == Key.Up || key == Key.Down || key == Key.Right || key == Key.Left || key == Key.Tab)
            {
                //  CAR 948676 - Actually, these should also scroll vertically now
                RefreshAdornersOnInputPriority();
                var cell = GetCurrentCell();
                if (cell != null)
                {
                    SctViewModel.LastSelectedRowIndex = cell.SctGroupViewModel.LocalToGlobalIndex(cell.LocalRowIndex);
                    return true;
                }
            }

            return movedCurrentCell;
        }

        /// <summary>
        /// Starts editing the current cell, toggles a boolean cell or clicks a cell button.
        /// </summary>
        /// <returns>True if the key was handled.</returns>
        protected bool EditCurrentCell()
        {
            var cell = GetCurrentCell();
            if (cell == null)
            {
                return false;
            }

            // A cell in a polymorphic batch swallows Enter and Space without editing.
            if (BehaviorHelpers.IsInPolymorphicBatch(cell))
            {
                return true;
            }

            var value = cell.Value;
            // An editable bool is toggled in place and no popup opens. A read-only bool falls
            // through to the later checks.
            if (value is bool state)
            {
                // Boolean is a mini-popup style cell type
                if (cell.IsEditable)
                {
                    cell.Value = !state;
                    return true;
                }
            }

            // Inline editables should result in the current popup being closed, but not an additional one opened.
            // (This affects the alternate buttons.)
            if (cell.Column.IsPolymorphic())
            {
                var polyCell = cell as SctDataViewerCell;
                ICellButtonViewModel cellButton = polyCell?.CellButtonViewModel;
                if (cellButton != null)
                {
                    cellButton.Clicked(polyCell.RowViewModel, cell.Column);
                    return true;
                }
            }

            // Inline-editable cells return false so the key continues on to the in-cell editor.
            if (cell.IsInlineEditable())
            {
                return false;
            }

            // All other cell types can be forced into editing by a single click
            EditCell(cell);
            return true;
        }

        private static int LastColumnInGroup(SctGroupViewModel group)
        {
            // The drag/drop columns count as navigable columns after the visible ones. For
            // example, 5 visible columns and 1 drag/drop column give a last column index of 5.
            return group.VisibleColumns.Count + group.DragDropColumnCount - 1;
        }

        private static bool HasVisibleRows(SctGroupViewModel group)
        {
            return group != null && group.IsExpanded && group.GetTotalRowCount() > 0;
        }

        private bool MoveCurrentCellIndexAccordingToKey(Key key, SctGroupViewModel currentGroup)
        {
            if (IsCtrlDown)
            {
                return false;
            }

            var currentRowInGroup = currentGroup.CurrentCellIndex.RowIndex;
            var currentColumn = currentGroup.CurrentCellIndex.ColumnIndex;
            var currentGroupIndex = SctViewModel.AllGroups.IndexOf(currentGroup);

            // These are the nearest expanded groups with rows before and after the current one.
            // Collapsed or empty groups are skipped, so Up and Down jump over them. A null result
            // means there is no such group, and MoveCurrentCellIndex then does nothing.
            var lastGroupWithRowsBefore = SctViewModel.AllGroupViewModels.Take(currentGroupIndex).LastOrDefault(HasVisibleRows);
            var firstGroupWithRowsAfter = SctViewModel.AllGroupViewModels.Skip(currentGroupIndex + 1).FirstOrDefault(HasVisibleRows);

            // This is the row that Up lands on when leaving the top of the group. For example, if
            // the previous group has 4 expanded rows, the row is 3. The 0 fallback is never used
            // for a move, because a null group is rejected in MoveCurrentCellIndex.
            var lastRowOfGroupBefore = lastGroupWithRowsBefore != null ? lastGroupWithRowsBefore.GetExpandedRowCount() - 1 : 0;
            var lastColumnInGroup = LastColumnInGroup(currentGroup);

            var lastRowInGroup = currentGroup.GetExpandedRowCount() - 1;

            switch (key)
            {
                case Key.Up:
                    if (currentRowInGroup > 0)
                    {
                        MoveCurrentCellIndex(currentGroup, currentRowInGroup - 1, currentColumn);
                    }
                    else
                    {
                        MoveCurrentCellIndex(lastGroupWithRowsBefore, lastRowOfGroupBefore, currentColumn);
                    }
                    // Arrow keys return false here even when they moved. DoKeyDown decides whether
                    // they are handled, once it has found the new current cell.
                    return false;
                case Key.Down:
                    if (currentRowInGroup < lastRowInGroup)
                    {
                        MoveCurrentCellIndex(currentGroup, currentRowInGroup + 1, currentColumn);
                    }
                    else
                    {
                        MoveCurrentCellIndex(firstGroupWithRowsAfter, 0, currentColumn);
                    }
                    return false;
                case Key.Left:
                    if (currentColumn > 0)
                    {
                        MoveCurrentCellIndex(currentGroup, currentRowInGroup, currentColumn - 1);
                    }
                    return false;
                case Key.Right:
                    if (currentColumn < lastColumnInGroup)
                    {
                        MoveCurrentCellIndex(currentGroup, currentRowInGroup, currentColumn + 1);
                    }
                    return false;
                case Key.Tab:
                    var focusWasChanged = false;
                    // Tab walks right, then wraps to column 0 of the next row in the same group.
                    // Shift+Tab walks left, then wraps to the last column of the previous row.
                    // Neither crosses into another group.
                    if (!IsShiftDown)
                    {
                        if (currentColumn < lastColumnInGroup)
                        {
                            MoveCurrentCellIndex(currentGroup, currentRowInGroup, currentColumn + 1);
                        }
                        else if (currentRowInGroup < lastRowInGroup)
                        {
                            MoveCurrentCellIndex(currentGroup, currentRowInGroup + 1, 0);
                        }
                        else
                        {
                            // CAR 673082 If the group doesn't have anything visible, still try to Focus
                            var currentCell = GetCurrentCell();
                            currentCell?.FocusAndMove(FocusNavigationDirection.Next);
                            focusWasChanged = currentCell != null;
                        }
                    }
                    else
                    {
                        if (currentColumn > 0)
                        {
                            MoveCurrentCellIndex(currentGroup, currentRowInGroup, currentColumn - 1);
                        }
                        else if (currentRowInGroup > 0)
                        {
                            MoveCurrentCellIndex(currentGroup, currentRowInGroup - 1, lastColumnInGroup);
                        }
                        else
                        {
                            // CAR 673082 If the group doesn't have anything visible, still try to Focus
                            var currentCell = GetCurrentCell();
                            currentCell?.FocusAndMove(FocusNavigationDirection.Previous);
                            focusWasChanged = currentCell != null;
                        }
                    }

                    return focusWasChanged;

                case Key.Home:
                case Key.End:
                case Key.PageUp:
                case Key.PageDown:
                    // Home and PageUp target row 0, and End and PageDown target the last row,
                    // based on the group's expanded row count. For example, with 10 rows End targets
                    // row 9. These keys move only within the current group, never across groups.
                    // They return true only when the row actually changes, so pressing them again
                    // at the target row is left unhandled.
                    var desiredTreebleRowIndex = key == Key.Home || key == Key.PageUp ? 0 : lastRowInGroup;
                    if (currentRowInGroup == desiredTreebleRowIndex)
                    {
                        return false;
                    }
                    MoveCurrentCellIndex(currentGroup, desiredTreebleRowIndex, currentColumn);
                    return true;
            }
            return false;
        }

        /// <summary>
        /// A group that is null, collapsed or has no rows is ignored, so moves toward a missing
        /// neighbour group are no-ops.
        /// </summary>
        private void MoveCurrentCellIndex(SctGroupViewModel group, int treebleRowIndex, int columnIndex)
        {
            if (!HasVisibleRows(group))
            {
                return;
            }

            // The column is clamped because the target group may have fewer columns. For example,
            // column 7 becomes 4 in a group whose last column index is 4.
            columnIndex = Math.Min(columnIndex, LastColumnInGroup(group));
            var localIndex = group.LocalTreebleToLocalIndex(treebleRowIndex);
            var globalRowIndex = group.LocalToGlobalIndex(localIndex);
            // Scrolling to the target happens before keyboard focus and the current index are set.
            // Selection comes last and uses the live Ctrl and Shift state, so Shift extends the
            // selection.
            ScrollToHorizontal(group, columnIndex);
            ScrollTo(DataRowRange.CreateSingleRange(globalRowIndex));
            group.SetKeyboardFocus(treebleRowIndex, columnIndex);
            group.CurrentCellIndex = new TableIndex(treebleRowIndex, columnIndex);
            SctViewModel.CurrentGroup = group;

            var shiftDown = IsShiftDown;
            var ctrlDown = IsCtrlDown;

            // It might be nice to encapsulate where treeble rows is referenced (in SctVm)
            BehaviorHelpers.HandleSelection(localIndex, group, ctrlDown, shiftDown, false);
        }
        #endregion


        /// <summary>
        /// Overridden mouse wheel handler that does extra navigation and then allows scrolling to continue.
        /// </summary>
        protected override void OnPreviewMouseWheel(MouseWheelEventArgs e)
        {
            // Overriding the base GIT behavior - don't use framework scrolling
            base.OnPreviewMouseWheel(e);
            ClearAdorners();
            // The framework's wheel scrolling is bypassed, and the offset moves by the raw delta.
            // For example, a delta of +120 scrolls up by 120. The event is handled only if there
            // is a ScrollViewer.
            ScrollViewer?.ScrollToVerticalOffset(ScrollViewer.VerticalOffset - e.Delta);
            RefreshAdornersOnInputPriority();
            if (ScrollViewer != null)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// The helper is created with the panel and viewer that exist at first use, and again after the cache is cleared.
        /// </summary>
        private GroupsPanelScrollHelper GroupsPanelScrollHelper => _groupsPanelScrollHelper ??= new GroupsPanelScrollHelper(GroupsPanel, ScrollViewer, SctViewModel);

        /// <summary>
        /// Scrolls the table this minimal amount to bring the range of rows into view.
        /// </summary>
        /// <param name="globalIndices">The global indices.</param>
        public void ScrollTo(DataRowRange globalIndices)
        {
            GroupsPanelScrollHelper.ScrollTo(globalIndices);
            RefreshAdornersOnInputPriority();
        }

        /// <summary>
        /// Scrolls the row to top.
        /// </summary>
        /// <param name="rowIndex">Index of the row.</param>
        public void ScrollRowToTop(int rowIndex)
        {
            GroupsPanelScrollHelper.ScrollRowToTop(rowIndex);
            RefreshAdornersOnInputPriority();
        }

        /// <summary>
        /// Alternate method for scrolling, used internally to allow the scrolling code to handle expanding/contracting a column differently.
        /// </summary>
        /// <param name="group"></param>
        /// <param name="column"></param>
        public void ScrollToHorizontal(SctGroupViewModel group, int column)
        {
            GroupsPanelScrollHelper.ScrollToHorizontal(group, column);
            RefreshAdornersOnInputPriority();
        }

        /// <summary>
        /// Scrolls the table to bring the group header into view
        /// </summary>
        /// <param name="group"></param>
        public void ScrollToGroupHeader(SctGroupViewModel group)
        {
            // Expanding the group and its ancestors first gives the header a position to scroll
            // to.
            group.Parent.ExpandGroupAndAncestors();
            GroupsPanelScrollHelper.ScrollToGroupHeader(group);
            RefreshAdornersOnInputPriority();
        }

        /// <summary>
        /// The GroupsPanel may not exist yet. IScaleSetTable.ScrollTo is a public method that users can call just as soon
        /// as they provide data. This means that the GroupsPanel might not be set up yet. This causes issues in async tests
        /// as the panel appears to not be setup. Setting the 
        /// </summary>
        public bool IsContentLoaded => _groupsPanel != null;

        /// <summary>
        /// Scrolls the specified row into view.
        /// </summary>
        /// <param name="rowGlobalIndex">The row global index.</param>
        public void ScrollToRow(int rowGlobalIndex)
        {
            // Calls made before the panel loads are ignored, not queued.
            if (!IsContentLoaded)
            {
                return;
            }

            var globalIndices = DataRowRange.CreateSingleRange(rowGlobalIndex);
            SctViewModel.GetGroupViewModel(rowGlobalIndex).ExpandGroupAndAncestors();

            GroupsPanelScrollHelper.ScrollTo(globalIndices);
            RefreshAdornersOnInputPriority();
        }

        #region IScrollInfo interface methods
        /// <summary>
        /// Forces the IScrollInfo extent, viewport and offset properties to be recalculated.
        /// </summary>
        public void InvalidateScrollInfo()
        {
            // This only sets a flag; the panel recalculates its scroll values later.
            if (GroupsPanel != null)
            {
                GroupsPanel.NeedsInvalidateScrollInfo = true;
            }
        }

        /// <summary>
        /// Gets or sets a value that indicates whether a <see cref="T:System.Windows.Controls.ScrollViewer"/> can manage horizontal scrolling of its content.
        /// </summary>
        public bool CanHorizontallyScroll
        {
            get
            {
                return GroupsPanel != null && GroupsPanel.CanHorizontallyScroll;
            }
            set
            {
                if (GroupsPanel != null)
                {
                    GroupsPanel.CanHorizontallyScroll = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets a value that indicates whether a <see cref="T:System.Windows.Controls.ScrollViewer"/> can manage vertical scrolling of its content.
        /// </summary>
        public bool CanVerticallyScroll
        {
            get
            {
                return GroupsPanel != null && GroupsPanel.CanVerticallyScroll;
            }
            set
            {
                if (GroupsPanel != null)
                {
                    GroupsPanel.CanVerticallyScroll = value;
                }
            }
        }

        /// <summary>
        /// Gets the height of the scrollable content.
        /// </summary>
        public double ExtentHeight
        {
            get { return GroupsPanel?.ExtentHeight ?? 0.0; }
        }

        /// <summary>
        /// Gets the width of the scrollable content.
        /// </summary>
        public double ExtentWidth
        {
            get { return GroupsPanel?.ExtentWidth ?? 0.0; }
        }

        /// <summary>
        /// Gets the horizontal offset of the scrolled content.
        /// </summary>
        public double HorizontalOffset
        {
            get { return GroupsPanel?.HorizontalOffset ?? 0.0; }
        }

        /// <summary>
        /// Scrolls down within content by one logical unit.
        /// </summary>
        public void LineDown()
        {
            GroupsPanel?.LineDown();
        }

        /// <summary>
        /// Scrolls left within content by one logical unit.
        /// </summary>
        public void LineLeft()
        {
            GroupsPanel?.LineLeft();
        }

        /// <summary>
        /// Scrolls right within content by one logical unit.
        /// </summary>
        public void LineRight()
        {
            GroupsPanel?.LineRight();
        }

        /// <summary>
        /// Scrolls up within content by one logical unit.
        /// </summary>
        public void LineUp()
        {
            GroupsPanel?.LineUp();
        }

        /// <summary>
        /// Forces content to scroll until the coordinate space of a <see cref="T:System.Windows.Media.Visual"/> object is visible.
        /// </summary>
        /// <param name="visual">A <see cref="T:System.Windows.Media.Visual"/> object that becomes visible.</param>
        /// <param name="rectangle">A bounding rectangle that identifies the coordinate space to make visible.</param>
        /// <returns>
        /// A <see cref="T:System.Windows.Rect"/> that is visible.
        /// </returns>
        public Rect MakeVisible(Visual visual, Rect rectangle)
        {
            return GroupsPanel?.MakeVisible(visual, rectangle) ?? Rect.Empty;
        }

        /// <summary>
        /// Scrolls down within content after a user clicks the wheel button on a mouse.
        /// </summary>
        public void MouseWheelDown()
        {
            GroupsPanel?.MouseWheelDown();
        }

        /// <summary>
        /// Scrolls left within content after a user clicks the wheel button on a mouse.
        /// </summary>
        public void MouseWheelLeft()
        {
            GroupsPanel?.MouseWheelLeft();
        }

        /// <summary>
        /// Scrolls right within content after a user clicks the wheel button on a mouse.
        /// </summary>
        public void MouseWheelRight()
        {
            GroupsPanel?.MouseWheelRight();
        }

        /// <summary>
        /// Scrolls up within content after a user clicks the wheel button on a mouse.
        /// </summary>
        public void MouseWheelUp()
        {
            GroupsPanel?.MouseWheelUp();
        }

        /// <summary>
        /// Scrolls down within content by one page.
        /// </summary>
        public void PageDown()
        {
            GroupsPanel?.PageDown();
        }

        /// <summary>
        /// Scrolls left within content by one page.
        /// </summary>
        public void PageLeft()
        {
            GroupsPanel?.PageLeft();
        }

        /// <summary>
        /// Scrolls right within content by one page.
        /// </summary>
        public void PageRight()
        {
            GroupsPanel?.PageRight();
        }

        /// <summary>
        /// Scrolls up within content by one page.
        /// </summary>
        public void PageUp()
        {
            GroupsPanel?.PageUp();
        }

        /// <summary>
        /// Gets or sets a <see cref="T:System.Windows.Controls.ScrollViewer"/> element that controls scrolling behavior.
        /// </summary>
        public ScrollViewer ScrollOwner { get; set; }

        /// <summary>
        /// Sets the amount of horizontal offset.
        /// </summary>
        /// <param name="offset">The degree to which content is horizontally offset from the containing viewport.</param>
        public void SetHorizontalOffset(double offset)
        {
            GroupsPanel?.SetHorizontalOffset(offset);
        }

        /// <summary>
        /// Sets the amount of vertical offset.
        /// </summary>
        /// <param name="offset">The degree to which content is vertically offset from the containing viewport.</param>
        public void SetVerticalOffset(double offset)
        {
            GroupsPanel?.SetVerticalOffset(offset);
        }

        /// <summary>
        /// Resets the vertical offset back to before we adjusted it for moving rows around.    
        /// </summary>
        public void RestoreVerticalOffset()
        {
            GroupsPanel?.RestoreVerticalOffset();
        }

        /// <summary>
        /// Gets the vertical offset of the scrolled content.
        /// </summary>
        public double VerticalOffset
        {
            get { return GroupsPanel?.VerticalOffset ?? 0.0; }
        }

        /// <summary>
        /// Gets the vertical size of the viewport for this content.
        /// </summary>
        public double ViewportHeight
        {
            get { return GroupsPanel?.ViewportHeight ?? 0.0; }
        }

        /// <summary>
        /// Gets the horizontal size of the viewport for this content.
        /// </summary>
        public double ViewportWidth
        {
            get { return GroupsPanel?.ViewportWidth ?? 0.0; }
        }
        #endregion

    }
}
