using System;
using System.Collections;
using System.Collections.Specialized;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives.Tables.Internal;
using NationalInstruments.Core;
using NationalInstruments.Restricted;

using Log = NationalInstruments.Controls.Internal.Log;
namespace NationalInstruments.Controls.Primitives.Tables
{
    /// <summary>
    /// A custom-virtualizing panel for a simple two-dimensional grid of individual cells.
    /// </summary>
    public class VirtualizedGrid : Canvas, ITabularRenderOptionsProvider, IGradualRender
    {
        #region Dependency Properties

        /// <summary>
        /// Dependency property identifier for the <see cref="AlternatingRowBackgrounds"/> property.
        /// </summary>
        public static readonly DependencyProperty AlternatingRowBackgroundsProperty =
            DependencyProperty.Register(nameof(AlternatingRowBackgrounds),
                typeof(IEnumerable<Brush>),
                typeof(VirtualizedGrid),
                new PropertyMetadata(null, AlternatingRowBackgroundsChangedShim));

        /// <summary>
        /// Dependency property identifier for the <see cref="HorizontalGridLineStroke"/> property.
        /// </summary>
        public static readonly DependencyProperty HorizontalGridLineStrokeProperty = DependencyProperty.Register(
            nameof(HorizontalGridLineStroke),
            typeof(Brush),
            typeof(VirtualizedGrid),
            new PropertyMetadata(new SolidColorBrush(Colors.Black), OnVisualDependencyPropertyChanged));

        /// <summary>
        /// Dependency property identifier for the <see cref="VerticalGridLineStroke"/> property.
        /// </summary>
        public static readonly DependencyProperty VerticalGridLineStrokeProperty = DependencyProperty.Register(
            nameof(VerticalGridLineStroke),
            typeof(Brush),
            typeof(VirtualizedGrid),
            new PropertyMetadata(new SolidColorBrush(Colors.Black), OnVisualDependencyPropertyChanged));

        /// <summary>
        /// Dependency property identifier for the <see cref="HorizontalGridLineVisibility"/> property.
        /// </summary>
        public static readonly DependencyProperty HorizontalGridLineVisibilityProperty = DependencyProperty.Register(
            nameof(HorizontalGridLineVisibility),
            typeof(Visibility),
            typeof(VirtualizedGrid),
            new PropertyMetadata(Visibility.Visible, OnVisualDependencyPropertyChanged),
            DependencyPropertyCallbacks.IsValidEnum<Visibility>);

        /// <summary>
        /// Dependency property identifier for the <see cref="VerticalGridLineVisibility"/> property.
        /// </summary>
        public static readonly DependencyProperty VerticalGridLineVisibilityProperty = DependencyProperty.Register(
            nameof(VerticalGridLineVisibility),
            typeof(Visibility),
            typeof(VirtualizedGrid),
            new PropertyMetadata(Visibility.Visible, OnVisualDependencyPropertyChanged),
            DependencyPropertyCallbacks.IsValidEnum<Visibility>);

        /// <summary>
        /// Dependency property identifier for the <see cref="TrimToData"/> property.
        /// </summary>
        public static readonly DependencyProperty TrimToDataProperty = DependencyProperty.Register(
            nameof(TrimToData), typeof(TrimToDataModes),
            typeof(VirtualizedGrid), new PropertyMetadata(TrimToDataModes.None, TrimToDataChangedShim),
            DependencyPropertyCallbacks.IsValidEnum<TrimToDataModes>);

        /// <summary>
        /// Registers a ScaleFactor attached dependency property.
        /// </summary>
        public static readonly DependencyProperty ScaleFactorProperty =
            DependencyProperty.RegisterAttached(nameof(ScaleFactor),
                                                typeof(double),
                                                typeof(VirtualizedGrid),
                                                new FrameworkPropertyMetadata(1.0,
                                                                              FrameworkPropertyMetadataOptions.Inherits,
                                                                              ScaleFactorChanged,
                                                                              ScaleFactorCoerce),
                                                DependencyPropertyCallbacks.IsGreaterThanZeroAndNotSpecialValue<double>);

        /// <summary>
        /// Registers a SyncRender attached dependency property.
        /// </summary>
        public static readonly DependencyProperty SyncRenderProperty =
            DependencyProperty.RegisterAttached(nameof(SyncRender),
                typeof(bool),
                typeof(VirtualizedGrid),
                new FrameworkPropertyMetadata(false,  FrameworkPropertyMetadataOptions.Inherits));

        internal static readonly DependencyProperty RenderStatusMonitorProperty =
            DependencyProperty.RegisterAttached("RenderStatusMonitor",
                typeof(IRenderStatusMonitor),
                typeof(VirtualizedGrid),
                new PropertyMetadata(null));

        /// <summary>
        /// Gets or sets a collection used to generate the alternating row backgrounds for this VirtualizedGrid.
        /// This is a dependency property.
        /// </summary>
        public IEnumerable<Brush> AlternatingRowBackgrounds
        {
            get { return (IEnumerable<Brush>)GetValue(AlternatingRowBackgroundsProperty); }
            set { SetValue(AlternatingRowBackgroundsProperty, value); }
        }

        private static void AlternatingRowBackgroundsChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((VirtualizedGrid)d).OnAlternatingRowBackgroundsChanged((IEnumerable<Brush>)e.OldValue, (IEnumerable<Brush>)e.NewValue);
        }

        /// <summary>
        /// Gets or sets the brush for the horizontal grid lines. This is a dependency property.
        /// </summary>
        public Brush HorizontalGridLineStroke
        {
            get { return (Brush)GetValue(HorizontalGridLineStrokeProperty); }
            set { SetValue(HorizontalGridLineStrokeProperty, value); }
        }

        /// <summary>
        /// Gets or sets the brush for the vertical grid lines. This is a dependency property.
        /// </summary>
        public Brush VerticalGridLineStroke
        {
            get { return (Brush)GetValue(VerticalGridLineStrokeProperty); }
            set { SetValue(VerticalGridLineStrokeProperty, value); }
        }

        /// <summary>
        /// Gets or sets the visibility of the horizontal grid lines. This is a dependency property.
        /// </summary>
        public Visibility HorizontalGridLineVisibility
        {
            get { return (Visibility)GetValue(HorizontalGridLineVisibilityProperty); }
            set { SetValue(HorizontalGridLineVisibilityProperty, value); }
        }

        /// <summary>
        /// Gets or sets the visibility of the vertical grid lines. This is a dependency property.
        /// </summary>
        public Visibility VerticalGridLineVisibility
        {
            get { return (Visibility)GetValue(VerticalGridLineVisibilityProperty); }
            set { SetValue(VerticalGridLineVisibilityProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the grid should trim empty space beyond the end of the grid data. This is a dependency property.
        /// </summary>
        public TrimToDataModes TrimToData
        {
            get { return (TrimToDataModes)GetValue(TrimToDataProperty); }
            set { SetValue(TrimToDataProperty, value); }
        }

        private static void TrimToDataChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Private methods shouldn't be accessed from a bindable context, so we use this shim to prevent access.
            var grid = (VirtualizedGrid)d;
            grid.OnTrimToDataChanged();
        }

        /// <summary>
        /// Helper for setting the <see cref="ScaleFactorProperty"/> dependency property on a DependencyObject.
        /// </summary>
        /// <param name="element">DependencyObject to set ScaleFactor on.</param>
        /// <param name="value">ScaleFactor property value.</param>
        public static void SetScaleFactor(DependencyObject element, double value)
        {
            DalneLix.NotNull(element, nameof(element));

            element.SetValue(ScaleFactorProperty, value);
        }

        /// <summary>
        /// Helper method for getting the <see cref="ScaleFactorProperty"/> dependency property on a DependencyObject.
        /// </summary>
        /// <param name="element">DependencyObject to read ScaleFactor from.</param>
        /// <returns>ScaleFactor property value.</returns>
        public static double GetScaleFactor(DependencyObject element)
        {
            DalneLix.NotNull(element, nameof(element));

            return (double)element.GetValue(ScaleFactorProperty);
        }

        /// <summary>
        /// Helper for setting the <see cref="SyncRenderProperty"/> dependency property on a DependencyObject.
        /// </summary>
        /// <param name="element">DependencyObject to set SyncRender on.</param>
        /// <param name="value">SyncRender property value.</param>
        public static void SetSyncRender(UIElement element, bool value)
        {
            DalneLix.NotNull(element, nameof(element));

            element.SetValue(SyncRenderProperty, value);
        }

        /// <summary>
        /// Helper method for getting the <see cref="SyncRenderProperty"/> dependency property on a DependencyObject.
        /// </summary>
        /// <param name="element">DependencyObject to read SyncRender from.</param>
        /// <returns>SyncRender property value.</returns>
        public static bool GetSyncRender(UIElement element)
        {
            DalneLix.NotNull(element, nameof(element));

            return (bool)element.GetValue(SyncRenderProperty);
        }

        internal static void SetRenderStatusMonitor(UIElement element, IRenderStatusMonitor value)
        {
            DalneLix.NotNull(element, nameof(element));

            element.SetValue(RenderStatusMonitorProperty, value);
        }

        internal static IRenderStatusMonitor GetRenderStatusMonitor(UIElement element)
        {
            DalneLix.NotNull(element, nameof(element));

            return (IRenderStatusMonitor)element.GetValue(RenderStatusMonitorProperty);
        }

        #endregion

        #region Events

        /// <summary>
        /// Occurs when the rendering process begins.
        /// </summary>
        public event EventHandler<EventArgs> RenderStarted;

        /// <summary>
        /// Raises the <see cref="RenderStarted"/> event.
        /// </summary>
        /// <param name="e">Event args. Must not be null.</param>
        protected virtual void OnRenderStarted(EventArgs e)
        {
            DalneLix.NotNull(e, nameof(e));

            RenderStarted?.Invoke(this, e);
        }



        /// <summary>
        /// Occurs when rendering completes.
        /// </summary>
        public event EventHandler<EventArgs> RenderCompleted;

        /// <summary>
        /// Raises the <see cref="RenderCompleted"/> event.
        /// </summary>
        /// <param name="e">Event args. Must not be null.</param>
        protected virtual void OnRenderCompleted(EventArgs e)
        {
            DalneLix.NotNull(e, nameof(e));

            RenderCompleted?.Invoke(this, e);
        }

        public event EventHandler<LogicalFocusCellVisualChangedEventArgs> LogicalFocusCellVisualChanged;

        protected virtual void OnLogicalFocusCellVisualChanged(LogicalFocusCellVisualChangedEventArgs e)
        {
            DalneLix.NotNull(e, nameof(e));

            LogicalFocusCellVisualChanged?.Invoke(this, e);
        }

        /// <summary>
        /// Occurs before an active cell control gets mouse capture or has selection ranges cleared.
        /// </summary>
        public event EventHandler<TableCellEventArgs> PreviewCellMouseDown;

        /// <summary>
        /// Raises the <see cref="PreviewCellMouseDown" /> event.
        /// </summary>
        /// <param name="e">Event args. Must not be null.</param>
        protected virtual void OnPreviewCellMouseDown(TableCellEventArgs e)
        {
            DalneLix.NotNull(e, nameof(e));

            PreviewCellMouseDown?.Invoke(this, e);
        }

        /// <summary>
        /// Occurs when a preview mouse move is sent to this Canvas.
        /// </summary>
        public event EventHandler<TableCellEventArgs> PreviewCellMouseMove;

        /// <summary>
        /// Raises the <see cref="PreviewCellMouseMove" /> event.
        /// </summary>
        /// <param name="e">Event args. Must not be null.</param>
        protected virtual void OnPreviewCellMouseMove(TableCellEventArgs e)
        {
            DalneLix.NotNull(e, nameof(e));

            PreviewCellMouseMove?.Invoke(this, e);
        }

        /// <summary>
        /// Occurs when the <see cref="TableIndex"/> of the active cell is changed.
        /// </summary>
        public event EventHandler ActiveCellIndexChanged;

        /// <summary>
        /// Raises the <see cref="ActiveCellIndexChanged" /> event.
        /// </summary>
        /// <param name="e">Event args. Must not be null.</param>
        protected virtual void OnActiveCellIndexChanged(EventArgs e)
        {
            DalneLix.NotNull(e, nameof(e));

            ActiveCellIndexChanged?.Invoke(this, e);
        }

        #endregion

        private const int LiveControlCacheSize = 50;
        internal static readonly TimeSpan TimeAllowedToRenderViewport = TimeSpan.FromMilliseconds(100);
        internal readonly LiveCellManager LiveCellManager;
        private readonly List<CachedFrameworkElement> _cachedLiveControls =
            new List<CachedFrameworkElement>(LiveControlCacheSize);
        private readonly ScaleTransform _transform = new ScaleTransform(1, 1);
        private bool _forceCompleteNextRender;
        private Canvas _liveControlCanvas;
        private TabularRenderTarget _offscreenRenderBuffer;
        private IEnumerator _renderIterator;
        private TabularRenderer _tabularRenderer;
        /// <summary>
        /// This is the render target size before the first layout. Renders are skipped while the
        /// target still has this size.
        /// </summary>
        private readonly Size _initialSize = new Size(1, 1);
        private bool _viewportDirty;
        private PixelAlignedImage _viewportImage;
        private Point _viewportPosition;
        private bool _viewportRenderInProgress;
        private TabularRenderTarget _viewportRenderTarget;
        private string _logCategory;
        private bool _tabbing;
        private TableIndex _logicalFocusCellIndex;
        private FrameworkElement _logicalFocusCell;
        private bool _logicalFocusCellChanged;

        private string LogCategory => _logCategory ?? (_logCategory = Log.Format(this).ToString());

        /// <summary>
        /// Initializes a new instance of the <see cref="VirtualizedGrid"/> class.
        /// </summary>
        public VirtualizedGrid()
        {
            InitializeInstance();
            Loaded += (sender, e) => InvalidateViewportRender();
            LiveCellManager = new LiveCellManager(this);
        }

        /// <summary>
        /// Gets or sets the content position of upper-left corner of the VirtualizedGrid in DIPs.
        /// </summary>
        public Point ViewportPosition
        {
            get { return _viewportPosition; }
            set
            {
                // Negative coordinates are clamped to 0. Setting the same point again causes no
                // re-render.
                var boundPosition = new Point(Math.Max(value.X, 0), Math.Max(value.Y, 0));
                if (_viewportPosition != boundPosition)
                {
                    _viewportPosition = boundPosition;
                    InvalidateViewportRender();
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether the panel currently needs to render
        /// new viewport content.
        /// </summary>
        public bool IsViewportDirty => _viewportDirty || _renderIterator != null;

        internal IVirtualizedGridCellContentProvider CellContentProvider { get; set; }

        private ICellLengthManager RowHeightManager => CellContentProvider?.RowHeightManager;

        private ICellLengthManager ColumnWidthManager => CellContentProvider?.ColumnWidthManager;

        private void InitializeInstance()
        {
            _tabularRenderer = new TabularRenderer();
            _viewportImage = new PixelAlignedImage();
            // The image takes AllowDrop from the grid, so drops on the cell area behave like drops
            // on the grid.
            _viewportImage.SetBinding(AllowDropProperty, Create.Binding(this, AllowDropProperty, mode: BindingMode.OneWay));
            UseLayoutRounding = false; //we don't want layout rounding. Can cause flicker.

            _liveControlCanvas = new Canvas();
            Children.Add(_viewportImage);
            Children.Add(_liveControlCanvas);

            // Handle events that we own.
            SizeChanged += OnViewportCanvasSizeChanged;
            PreviewMouseMove += HandlePreviewMouseMove;
            PreviewMouseDown += HandlePreviewMouseDown;
            MouseDown += HandleMouseDown;
            MouseMove += HandleMouseMove;

            // Listen for changes on our viewport image
            _viewportImage.PixelOffsetChanged += OnViewportImagePixelOffsetChanged;

            // We don't know what our size will be yet, so just start with a one pixel image.
            SetViewportSize(1, 1);
        }

        private void HandleMouseDown(object sender, MouseButtonEventArgs e)
        {
            var cell = LiveCellManager.ActiveCell;
            var cellIndex = GetTableIndexFromMouseEvent(e);
            // A mouse-down on the active cell moves focus into its control, but only when focus is
            // already inside the grid and the control is focusable and does not yet have focus.
            if (cell.Element != null
                && cellIndex == cell.Index
                && !cell.Element.IsKeyboardFocusWithin
                && IsKeyboardFocusWithin
                && cell.Element.Focusable)
            {
                FocusManager.SetFocusedElement(FocusManager.GetFocusScope(this), cell.Element);
            }
        }

        private void HandlePreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            TableIndex cellIndex = GetTableIndexFromMouseEvent(e);
            OnPreviewCellMouseDown(new TableCellEventArgs(cellIndex, e));
        }

        private void HandlePreviewMouseMove(object sender, MouseEventArgs e)
        {
            TableIndex cellIndex = GetTableIndexFromMouseEvent(e);
            OnPreviewCellMouseMove(new TableCellEventArgs(cellIndex, e));
        }

        /// <summary>
        /// Invoked whenever application code or internal processes calls <see cref="FrameworkElement.ApplyTemplate()"/>.
        /// </summary>
        [SuppressMessage(
            "Microsoft.Design",
            "CA1062:Validate arguments of public methods",
            MessageId = "binding",
            Justification = "ArgumentNullException handled in constructor, values never changed.")]
        public override void OnApplyTemplate()
        {
            // We need to re-create ALL the controls in the cache, since they are no longer valid Visuals
            // once their style changes. Also all controls need to be updated before re-rendering.
            ClearVirtualizationCache();
            InvalidateViewportRender();
        }

        /// <summary>
        /// Override of Measure. Sizes the control to the size of the constraint.
        /// </summary>
        /// <param name="constraint">Size being constrained</param>
        /// <returns>Size used when measuring the desired size of this control.</returns>
        protected override Size MeasureOverride(Size constraint)
        {
            var dpi = DPI.GetDpiOrDefault(this);
            // Both buffers are checked on every measure, because a DPI change may come without any
            // change in size.
            var viewportTargetChanged = _viewportRenderTarget.UpdateBuffersIfDPIChanged(dpi);
            var offscreenTargetChanged = _offscreenRenderBuffer.UpdateBuffersIfDPIChanged(dpi);
            if (viewportTargetChanged || offscreenTargetChanged)
            {
                InvalidateViewportRender();
            }
            return base.MeasureOverride(constraint);
        }

        /// <summary>
        /// Clears the virtialization cache of the grid.
        /// </summary>
        internal void ClearVirtualizationCache()
        {
            _tabularRenderer.ClearCache();
        }

        private bool IsRenderForBitmap => Drawable.InBitmapRenderingContext(this);

        /// <summary>
        /// Invalidates the panel, forcing it to discard its current viewport
        /// and fully re-render its content from scratch on the next layout.
        /// </summary>
        internal void InvalidateViewportRender()
        {
            // Nothing is rendered until the grid is loaded, visible and laid out at a real size.
            // The 1 x 1 starting size counts as "not laid out yet".
            if (!IsLoaded || _viewportImage == null || _viewportRenderTarget == null ||
                _viewportRenderTarget.Size == _initialSize || Visibility != Visibility.Visible)
            {
                return;
            }

            // Only one render iterator exists at a time. An invalidation that arrives during a
            // render only sets the dirty flag, and the render restarts once the current one
            // completes.
            if (_renderIterator == null)
            {
                _renderIterator =
                    RenderViewport().GetEnumerator();
               
                Log.Info(LogCategory, "Render started.");
                OnRenderStarted(EventArgs.Empty);

                // SyncRender is an inherited attached property, so an ancestor can make the whole
                // subtree render in one blocking pass.
                if (GetSyncRender(this))
                {
                    SyncRender();
                }
                else
                {
                    AsyncRender();
                }
            }
            else if (_viewportRenderInProgress)
            {
                _viewportDirty = true;
            }
        }

        private void AsyncRender()
        {
            // Each step of the render work is queued on the dispatcher at Input priority, so a long render
            // proceeds in small pieces while the control stays responsive.
            Dispatcher.BeginInvoke(DispatcherPriority.Input, new Action(() =>
            {
                // A grid that is unloaded while a render is queued drops its iterator instead of
                // drawing into buffers that are no longer shown.
                if (!IsLoaded)
                {
                    StopRender();
                }
                else
                {
                    bool workDone = DoViewportRenderWork();
                    if (workDone)
                    {
                        // Each step re-queues the next one only while work remains, so the chain
                        // ends by itself when the iterator is exhausted.
                        AsyncRender();
                    }
                }
            })).IgnoreAwait();
        }

        internal void SyncRender()
        {
            do
            {
                // The loop repeats while invalidations keep arriving during the pass, so the
                // method returns only when the image matches the latest state.
                _viewportDirty = false;

                // Forcing completion removes the per-step time budget, so the whole viewport is
                // drawn in one pass instead of in timed slices.
                _forceCompleteNextRender = true;

                if (_renderIterator == null)
                {
                    _renderIterator = RenderViewport().GetEnumerator();
                }

                // Each MoveNext does one slice of work. The loop body is empty because
                // DoViewportRenderWork does all the work and reports whether more remains.
                while (DoViewportRenderWork())
                {
                   
                }
            }
            while (_viewportDirty);
        }

        internal Task InvalidateViewportRenderAsync()
        {
            if (!IsLoaded || _viewportImage == null || _viewportRenderTarget == null ||
                _viewportRenderTarget.Size == _initialSize || Visibility != Visibility.Visible)
                return Task.CompletedTask;

            if (_renderIterator == null)
            {
                _renderIterator =
                    RenderViewport().GetEnumerator();

                OnRenderStarted(EventArgs.Empty);
                return RenderAsync();
            }
            
            if (_viewportRenderInProgress)
            {
                _viewportDirty = true;
            }
            return Task.CompletedTask;
        }

        internal async Task RenderAsync()
        {
            // Each step of the render work is queued on the dispatcher at Input priority, so a long render
            // proceeds in small pieces while the control stays responsive.
            await await Dispatcher.InvokeAsync(async () =>
            {
                if (!IsLoaded)
                {
                    StopRender();
                }
                else
                {
                    bool workDone = DoViewportRenderWork();
                    if (workDone)
                    {
                        // ConfigureAwait(true) keeps the continuation on the dispatcher thread,
                        // which is needed because the grid's visuals are touched there.
                        await RenderAsync().ConfigureAwait(true);
                    }
                }
            }, DispatcherPriority.Input);
        }

        bool IGradualRender.DoRenderWork()
        {
            return DoViewportRenderWork();
        }

        private bool DoViewportRenderWork()
        {
            if (_renderIterator != null)
            {
                // This flag tells the index setters to queue changes in NextIndex instead of
                // applying them while the render is running.
                _viewportRenderInProgress = true;
                Log.Verbose(LogCategory, "Performing incremental viewport render work.");
                // Each MoveNext renders up to one time budget of rows. A result of false means the
                // off-screen buffer is complete.
                bool continueRender = _renderIterator.MoveNext();
                if (continueRender)
                {
                    return true;
                }

                ViewportRenderCleanUp();
            }
            return false;
        }

        private void ViewportRenderCleanUp()
        {
            StopRender();

            // Rendering always goes into the off-screen buffer. Swapping only after the iterator
            // finishes means the visible image changes only once a render is complete, never while
            // it is partly drawn.
            Pair.Swap(ref _viewportRenderTarget, ref _offscreenRenderBuffer);
            // After the swap, the image must point at the new front buffer, or it would keep
            // showing the old one.
            _viewportRenderTarget.SetImageSource(_viewportImage);
            // Live controls are placed only after the swap, so they line up with the cells that
            // are now visible.
            UpdateLiveControls();
            
            Log.Info(LogCategory, "Render completed.");
            OnRenderCompleted(EventArgs.Empty);

            // If invalidate was called while we were rendering, re-render.
            if (_viewportDirty && !GetSyncRender(this))
            {
                _viewportDirty = false;
                InvalidateViewportRender();
            }
        }

        private void StopRender()
        {
            if (_renderIterator != null)
            {
                _renderIterator = null;

                // An abandoned render may leave a draw session open on the off-screen buffer. It
                // is closed here so that the next render can begin a new one.
                if (_offscreenRenderBuffer != null && _offscreenRenderBuffer.DrawStarted)
                {
                    _offscreenRenderBuffer.EndDraw();
                }
            }

            _viewportRenderInProgress = false;
        }

        internal Int32Rect ViewportIndexBounds
        {
            get
            {
                TableIndex startCellIndex = ViewportIndex;
                TableIndex endCellIndex = GetIndexOfLastCellInViewport(false);
                // Width and height are index differences, so a viewport showing a single cell
                // gives 0 x 0. The last cell counts partly visible cells.
                return new Int32Rect(
                    startCellIndex.ColumnIndex,
                    startCellIndex.RowIndex,
                    endCellIndex.ColumnIndex - startCellIndex.ColumnIndex,
                    endCellIndex.RowIndex - startCellIndex.RowIndex);
            }
        }

        /// <summary>
        /// Determines whether a given cell falls within the current viewport.
        /// </summary>
        /// <param name="cell">Index of the cell.</param>
        /// <param name="entirely">
        /// True if passing functions that want to layout this cell in its entirety.
        /// i.e. tabbing to cell functions
        /// </param>
        /// <returns>True if cell in viewport.</returns>
        public bool IsCellInViewport(TableIndex cell, bool entirely)
        {
            // The first two checks are a cheap index range test, which rules out cells far outside
            // before any pixel geometry is computed.
            TableIndex firstViewport = GetTableIndex(ViewportPosition);
            // DocumentSize is at least the viewport extent, so this is the last index at the far
            // document corner, not the last visible one.
            TableIndex lastViewport = GetTableIndex(new Point(DocumentSize.Width, DocumentSize.Height));
            if (cell.ColumnIndex < firstViewport.ColumnIndex ||
                cell.ColumnIndex > lastViewport.ColumnIndex ||
                cell.RowIndex < firstViewport.RowIndex ||
                cell.RowIndex > lastViewport.RowIndex)
            {
                return false;
            }

            Point cellPoint = GetTablePosition(cell);
            var cellSize = new Size(ColumnWidthManager.GetCellLength(cell.ColumnIndex).Value, RowHeightManager.GetCellLength(cell.RowIndex).Value);
            var cellRect = new Rect(cellPoint.X, cellPoint.Y, cellSize.Width, cellSize.Height);

            // Get the bounds of the viewport.
            Rect viewportBounds = ViewportBounds;

            // A partial test accepts any overlap. An entire test, used by tabbing, requires the
            // whole cell rectangle to lie inside the viewport.
            if (!entirely)
            {
                return viewportBounds.IntersectsWith(cellRect);
            }
            return viewportBounds.Contains(cellRect);
        }

        /// <summary>
        /// Determines whether a given cell falls within the current viewport. These functions are expecting a partial
        /// cell=true.
        /// </summary>
        /// <param name="cell">Index of the cell.</param>
        /// <returns>True if cell in viewport.</returns>
        public bool IsCellInViewport(TableIndex cell)
        {
            return IsCellInViewport(cell, false);
        }

        private IEnumerable<int> RenderViewport()
        {
            if (_offscreenRenderBuffer != null)
            {
                var bounds = ViewportBounds;

                // A render for a bitmap passes no live-cell indices, so every cell is painted into
                // the image. Otherwise the cells shown by live controls are passed to the
                // renderer, because the controls sit over them.
                List<TableIndex> liveIndices = IsRenderForBitmap
                    ? null
                    : LiveCellManager.GetLiveCellIndices();

                // Each asynchronous step gets a budget of 100 ms, which keeps input responsive
                // between steps.
                TimeSpan timeAllowed = TimeAllowedToRenderViewport;

                if (_forceCompleteNextRender)
                {
                    timeAllowed = TimeSpan.MaxValue;
                }

                // The force flag applies to one render only and is reset as soon as that render
                // reads it.
                _forceCompleteNextRender = false;

                foreach (var rowComplete in _tabularRenderer.Render(_offscreenRenderBuffer, bounds, this,
                    CellContentProvider, timeAllowed, liveIndices, this))
                {
                    yield return rowComplete;
                }
            }
        }

        private double ScaleFactor => GetScaleFactor(this);

        internal void TestRenderViewport()
        {
            SyncRender();
        }

        private void HandleMouseMove(object sender, MouseEventArgs e)
        {
            // Mouse might be captured while interacting at a another UIElement (currently just Text box)
            // Ignore mouse move events in this case.
            if (IsMouseCaptureWithin)
            {
                return;
            }
            TableIndex controlIndex = GetTableIndexFromMouseEvent(e);
            HandleMouseMove(controlIndex);
        }

        // Allows direct testing.
        internal void HandleMouseMove(TableIndex viewportMouseOverIndex)
        {
            if (!viewportMouseOverIndex.Equals(LiveCellManager.MouseOverCell.Index) &&
                !viewportMouseOverIndex.Equals(LiveCellManager.ActiveCell.Index))
            {
                SetMouseOverControlIndex(viewportMouseOverIndex);
            }

            SetLogicalFocusCellIndex(viewportMouseOverIndex);
        }

        internal FrameworkElement BuildCellContent(TableIndex index)
        {
            if (CellContentProvider == null || index == TableIndex.Invalid)
            {
                return null;
            }

            TabularCellLoader cellTemplate = GetCellTemplate(index);

            return cellTemplate == null ? null : GetCachedLiveControl(cellTemplate);
        }

        private void LiveControlKeyDown(object sender, KeyEventArgs e)
        {
            // Intercept tabbing before focus changes.
            if (e.Key == Key.Tab && KeyboardNavigation.GetTabNavigation(this) != KeyboardNavigationMode.None)
            {
                // Tab or Shift+Tab
                if ((Keyboard.Modifiers & ModifierKeys.Shift) != 0)
                {
                    TabToPreviousCell();
                }
                else
                {
                    TabToNextCell();
                }

                // Intent is to keep the navigation within the panel. So handle the key event before
                // KeyboardNavigation moves tabbing outside the grid.
                _tabbing = true;
                e.Handled = true;
            }
        }

#region tab navigation

        private TableIndex GetNextCellTabStop(TableIndex cell)
        {
            // When no cell is active, Tab starts at the top-left visible cell and Shift+Tab at the
            // bottom-right fully visible cell.
            if (cell == TableIndex.Invalid)
            {
                return GetFirstCellTabStop();
            }

            // Tab goes right along the row. When the next column is not fully visible, it wraps to
            // the first visible column of the next row.
            int columnIndex = cell.ColumnIndex + 1;
            int rowIndex = cell.RowIndex;
            double cellOffset;
            if (!IsCellInViewport(new TableIndex(rowIndex, columnIndex), true /*fully in viewport*/))
            {
                // Column has scrolled past viewport, scroll viewport to its left.
                columnIndex = ColumnWidthManager.GetCellIndex(ViewportPosition.X, out cellOffset);
                rowIndex++;
            }

            // When the wrapped row is not fully visible either, it wraps again to the top visible
            // row. The tab order therefore cycles within the visible cells and never scrolls.
            if (!IsCellInViewport(new TableIndex(rowIndex, columnIndex), true /*fully in viewport*/))
            {
                // Row has scrolled past viewport, scroll viewport above it
                rowIndex = RowHeightManager.GetCellIndex(ViewportPosition.Y, out cellOffset);
            }

            return new TableIndex(rowIndex, columnIndex);
        }

        private TableIndex GetPreviousCellTabStop(TableIndex cell)
        {
            if (cell == TableIndex.Invalid)
            {
                return GetLastCellTabStop();
            }

            // Shift+Tab mirrors Tab. Leaving the left edge wraps to the last fully visible column
            // of the previous row, and a row above the viewport wraps to the last fully visible
            // row.
            int columnIndex = cell.ColumnIndex - 1;
            int rowIndex = cell.RowIndex;
            if (!IsCellInViewport(new TableIndex(rowIndex, columnIndex), true /*fully in viewport*/))
            {
                // Column has scrolled past viewport, scroll viewport to its left.
                columnIndex = GetIndexOfLastColumnInViewport(true);
                rowIndex--;
            }

            if (!IsCellInViewport(new TableIndex(rowIndex, columnIndex), true /*fully in viewport*/))
            {
                // Row has scrolled past viewport, scroll viewport above it
                rowIndex = GetIndexOfLastRowInViewport(true);
            }

            return new TableIndex(rowIndex, columnIndex);
        }

        private TableIndex GetFirstCellTabStop()
        {
            return ViewportIndex;
        }

        private TableIndex GetLastCellTabStop()
        {
            return GetIndexOfLastCellInViewport(true);
        }

        private TableIndex GetIndexOfLastCellInViewport(bool fullyVisible)
        {
            return new TableIndex(GetIndexOfLastRowInViewport(fullyVisible), GetIndexOfLastColumnInViewport(fullyVisible));
        }

        private void TabToNextCell()
        {
            TableIndex currentActiveCell = LiveCellManager.ActiveCell.Index;
            TableIndex nextCell = GetNextCellTabStop(currentActiveCell);

            SetActiveCellIndex(nextCell, true);
        }

        private void TabToPreviousCell()
        {
            TableIndex currentActiveCell = LiveCellManager.ActiveCell.Index;
            TableIndex previousCell = GetPreviousCellTabStop(currentActiveCell);

            SetActiveCellIndex(previousCell, true);
        }

        private void TabToFirstCell()
        {
            SetActiveCellIndex(GetFirstCellTabStop(), false);
        }

        private void TabToLastCell()
        {
            SetActiveCellIndex(GetLastCellTabStop(), false);
        }
#endregion

        public void NavigateIntoCells(bool lastElement)
        {
            if (lastElement)
            {
                TabToLastCell();
            }
            else
            {
                TabToFirstCell();
            }

            // Tabbing in from outside is also marked as tabbing, so the entered cell's content is
            // selected once its control exists.
            _tabbing = true;
            InvalidateViewportRender();
        }

        /// <summary>
        /// Reusable controls are looked up by template key. Only controls with no parent, meaning
        /// not currently placed on the live canvas, can be reused, and the most recently used of
        /// them is preferred.
        /// </summary>
        private FrameworkElement GetCachedLiveControl(TabularCellLoader tabularCellTemplate)
        {
            CachedFrameworkElement cachedElement = null;
            DateTime lastUse = DateTime.MinValue;

            foreach (CachedFrameworkElement curControl in _cachedLiveControls)
            {
                if (curControl.Key.Equals(tabularCellTemplate.TemplateKey)
                    && (curControl.Element.Parent == null)
                    && (curControl.LastUse > lastUse))
                {
                    cachedElement = curControl;
                    lastUse = curControl.LastUse;
                }
            }

            bool eventChanged = false;

            if (cachedElement == null)
            {
                // A template without a key cannot be matched later, so no control is built or
                // cached for it.
                if(tabularCellTemplate.TemplateKey == null)
                {
                    return null;
                }

                // No cached version: build a new control
                cachedElement = new CachedFrameworkElement(tabularCellTemplate.TemplateKey,
                    tabularCellTemplate.LoadFrameworkElement(null));
                eventChanged = true;

                // The cache holds at most LiveControlCacheSize (50) controls. When it is full, the
                // entry with the oldest LastUse is evicted before the new control is added.
                if (_cachedLiveControls.Count >= LiveControlCacheSize)
                {
                    // If the cache is at critical mass, remove the oldest control
                    int oldestControlIndex = 0;

                    for (int ii = 0; ii < _cachedLiveControls.Count; ++ii)
                    {
                        if (_cachedLiveControls[ii].LastUse <
                            _cachedLiveControls[oldestControlIndex].LastUse)
                        {
                            oldestControlIndex = ii;
                        }
                    }

                    _cachedLiveControls.RemoveAt(oldestControlIndex);
                }

                _cachedLiveControls.Add(cachedElement);
            }
            else
            {
                cachedElement.UpdateLastUse();

                // A control was found that matches our needs. Before returning it, load it through
                // the template, which may hand back a different control.
                FrameworkElement control = tabularCellTemplate.LoadFrameworkElement(cachedElement.Element);

                if (control != cachedElement.Element)
                {
                    eventChanged = true;

                    cachedElement.Element.KeyDown -= LiveControlKeyDown;

                    cachedElement.Element = control;
                }
            }

            // KeyDown is attached only to newly created or replaced elements, so a reused control
            // never gets the handler twice.
            if (eventChanged)
            {
                // Intercept keydown before keyboard navigation
                // just in case we need to intercept tabbing.
                cachedElement.Element.KeyDown += LiveControlKeyDown;
            }

            return cachedElement.Element;
        }

        internal FrameworkElement GetFocusedLogicalCell()
        {
            return _logicalFocusCell;
        }

        internal FrameworkElement KeyboardFocusCell => LiveCellManager.ActiveCell.Element;

        public TableIndex? FocusedLogicalCellIndex => _logicalFocusCellIndex == TableIndex.Invalid ? null : (TableIndex?)_logicalFocusCellIndex;

        internal DateTime FocusedLogicalCellIndexUpdated { get; private set; }

        // Delay Building of the control until viewport render.
        private void BuildOrRemoveKeyboardFocusControl()
        {
            TableIndex activeCellIndex = LiveCellManager.ActiveCell.Index;

            // Check to see if this cell is active or focused, building a new control if not.
            if (activeCellIndex.Equals(LiveCellManager.MouseOverCell.Index) &&
                LiveCellManager.ActiveCell.Index != TableIndex.Invalid ||
                LiveCellManager.MouseOverCell.Element != null &&
                LiveCellManager.MouseOverCell.Element.IsKeyboardFocusWithin)
            {
                if (LiveCellManager.ActiveCell.Element != null)
                {
                    _liveControlCanvas.Children.Remove(LiveCellManager.ActiveCell.Element);
                }
                if (LiveCellManager.MouseOverCell.Element != null)
                {
                    LiveCellManager.MouseOverCell.Element.GotKeyboardFocus -= MouseOverControlGotFocus;
                }

                LiveCellManager.ActiveCell.Element = LiveCellManager.MouseOverCell.Element;
                LiveCellManager.ActiveCell.Index = LiveCellManager.MouseOverCell.Index;
                LiveCellManager.MouseOverCell.Element = null;
                // The chained assignment clears both the current and the pending hover index, so
                // AdvanceIndicesOfLiveControls does not restore the old hover.
                LiveCellManager.MouseOverCell.NextIndex = LiveCellManager.MouseOverCell.Index = TableIndex.Invalid;
                LiveCellManager.MouseOverCell.TemplateKey = null;

                // The template key is recorded so that later passes can detect when the active
                // cell's template changes and rebuild its control.
                LiveCellManager.ActiveCell.TemplateKey = GetCellTemplateKey(LiveCellManager.ActiveCell.Index);
                FocusActiveElement();
            }
            else
            {
                // Check to see if our cached indexed control is valid.
                object templateKey = GetCellTemplateKey(LiveCellManager.ActiveCell.Index);

                // Remove the control if the index has changed or
                // template key is invalid
                if (LiveCellManager.ActiveCell.Element != null)
                {
                    // The active control is dropped when there is no active cell or when its
                    // template key no longer matches. A new control is then built below for a
                    // valid index.
                    if (LiveCellManager.ActiveCell.Index == TableIndex.Invalid ||
                        !Equals(templateKey, LiveCellManager.ActiveCell.TemplateKey))
                    {
                        _liveControlCanvas.Children.Remove(LiveCellManager.ActiveCell.Element);
                        LiveCellManager.ActiveCell.Element = null;
                    }
                }

                LiveCellManager.ActiveCell.TemplateKey = templateKey;

                if (LiveCellManager.ActiveCell.Element == null && LiveCellManager.ActiveCell.Index != TableIndex.Invalid)
                {
                    LiveCellManager.ActiveCell.Element = BuildCellContent(LiveCellManager.ActiveCell.Index);
                    if (LiveCellManager.ActiveCell.Element != null)
                    {
                        _liveControlCanvas.Children.Add(LiveCellManager.ActiveCell.Element);
                        FocusActiveElement();
                    }
                }
            }
        }

        private void FocusActiveElement(bool force = false)
        {
            // Solved per focus Bug...
            // Embedding focusable controls in VirtualizedGrid results in the keyboard focus cycling through the focusable controls when the
            // mouse leaves the parent control or the tab key is used to navigate through the child controls.
            // Solution it track keyboard focus status.
            var focusElement = LiveCellManager.ActiveCell.Element;
            if (focusElement == null)
            {
                return;
            }

            // Focus moves to the active control only when focus is already inside the grid, or
            // when the caller forces it. This keeps the grid from taking focus from elsewhere each
            // time it renders.
            bool hasFocus = focusElement.IsKeyboardFocused || focusElement.IsKeyboardFocusWithin;
            if (force || !hasFocus && IsKeyboardFocusWithin)
            {
                focusElement.Focus();
            }
        }

        private void MouseOverControlGotFocus(object source, RoutedEventArgs e)
        {
            // The mouse-over control received keyboard focus; promote to active.
            // WPF does this for controls natively, but doesn't for the mouse-over
            // control for layout and performance reasons.
            source.GuardValue(nameof(source)).Satisfies(
                source == LiveCellManager.MouseOverCell.Element, "should be the MouseoverCell.Element");

            if (LiveCellManager.MouseOverCell.Element != null)
            {
                // The handler is detached before promotion, because after promotion the control
                // becomes the active cell's element.
                LiveCellManager.MouseOverCell.Element.GotKeyboardFocus -= MouseOverControlGotFocus;
                SetActiveCellIndex(LiveCellManager.MouseOverCell.Index, false);
            }
        }

        private void UpdateLiveControls()
        {
            // Live controls are hidden when the grid is being rendered into a bitmap, because the
            // cells were already painted into the image.
            if (IsRenderForBitmap)
            {
                _liveControlCanvas.Visibility = Visibility.Collapsed; 
                return;
            }
            else
            {
                _liveControlCanvas.Visibility = Visibility.Visible;
            }

            // The order matters. Controls are built first, then promoted or focused, then
            // positioned and sized, then given data. The pending indices are advanced only after
            // that, and focus and selection are applied last, once the controls exist.
            BuildOrRemoveLiveCellContent();

            BuildOrRemoveKeyboardFocusControl();

            UpdatePositionOfLiveControls();

            UpdateSizeOfLiveControls();

            UpdateDataOfLiveControls();

            AdvanceIndicesOfLiveControls();

            CompleteTabOperation();

            UpdateLogicalCellFocus();
        }

        internal void RefreshLiveCell(TableIndex index)
        {
            var cell = LiveCellManager.GetLiveCells().FirstOrDefault(x => x.Index == index);
            // A cell is refreshed only when its data was already loaded for its current index.
            // Cells whose index has moved are reloaded by UpdateDataOfLiveControls instead.
            if (cell?.Element != null && cell.Index == cell.LastIndex)
            {
                cell.Element.DataContext = CellContentProvider.GetCellDataContext(cell.Index.RowIndex, cell.Index.ColumnIndex);
            }
        }

        internal void RefreshLiveCells()
        {
            foreach (var cell in LiveCellManager.GetLiveCells().Where(x => x.Element != null && x.Index == x.LastIndex))
            {
                cell.Element.DataContext = CellContentProvider.GetCellDataContext(cell.Index.RowIndex, cell.Index.ColumnIndex);
            }
        }

        private void BuildOrRemoveLiveCellContent()
        {
            // Remove invisible cells and build new ones.
            List<LiveCell> cellsToRemove = LiveCellManager.UpdateVisibleLiveCellIndices();

            foreach (LiveCell liveCell in LiveCellManager.GetLiveCells())
            {
                // Check to see if our cached indexed control is valid.
                object templateKey = GetCellTemplateKey(liveCell.Index);

                // Remove the control if the index has changed or
                // template key is invalid
                bool hasElement = liveCell.Element != null;
                bool hasKeyboardFocus = hasElement && liveCell.Element.IsKeyboardFocusWithin;
                bool hasTemplateKeyChanged = !Equals(liveCell.TemplateKey, templateKey);
                // This is true when the cell has a valid index. An element is dropped when the
                // index is invalid or when the template key changed.
                bool hasIndexChanged = liveCell.Index != TableIndex.Invalid;

                if (hasElement)
                {
                    if (hasTemplateKeyChanged || !hasIndexChanged)
                    {
                        _liveControlCanvas.Children.Remove(liveCell.Element);
                        // Only the hover control carries the GotKeyboardFocus handler, so only
                        // that control needs it removed.
                        if (liveCell == LiveCellManager.MouseOverCell)
                        {
                            liveCell.Element.GotKeyboardFocus -= MouseOverControlGotFocus;
                        }
                        liveCell.Element = null;
                    }
                }

                liveCell.TemplateKey = templateKey;

                if (liveCell.Element == null)
                {
                    liveCell.Element = BuildCellContent(liveCell.Index);
                    if (liveCell.Element != null)
                    {
                        _liveControlCanvas.Children.Add(liveCell.Element);
                        if (liveCell == LiveCellManager.MouseOverCell)
                        {
                            liveCell.Element.GotKeyboardFocus += MouseOverControlGotFocus;
                        }
                    }
                }

                // after the control is rebuilt, we need to refocus it since we just created a whole new control
                if (hasTemplateKeyChanged && hasKeyboardFocus && liveCell.Element != null && !liveCell.Element.IsFocused)
                {
                    liveCell.Element.Focus();
                }
            }

            // Cells that left the visible area are removed only after the loop, so the loop runs
            // over the updated set of live cells.
            foreach (LiveCell cell in cellsToRemove)
            {
                _liveControlCanvas.Children.Remove(cell.Element);
                cell.Element = null;
            }
        }

        private void UpdateLogicalCellFocus()
        {
            // The logical focus follows whichever live cell, active or hovered, holds the focus
            // index. A change is reported only when the element for that index changes.
            if (_logicalFocusCellIndex == LiveCellManager.ActiveCell.Index && _logicalFocusCell != LiveCellManager.ActiveCell.Element)
            {
                _logicalFocusCell = LiveCellManager.ActiveCell.Element;
                _logicalFocusCellChanged = true;
            }
            else if(_logicalFocusCellIndex == LiveCellManager.MouseOverCell.Index && _logicalFocusCell != LiveCellManager.MouseOverCell.Element)
            {
                _logicalFocusCell = LiveCellManager.MouseOverCell.Element;
                _logicalFocusCellChanged = true;
            }

            if (_logicalFocusCellChanged)
            {
                // Ensure the tooltip is sized properly by calling Measure and UpdateLayout
                // Virtualized Grids with Live Controls need this since the controls could
                // have been measured in the viewable bounds of the virtualized grid
                if (_logicalFocusCell != null)
                {
                    // The control may have been measured against the grid's clipped bounds.
                    // Measuring against infinite size gives its natural size to listeners such as
                    // a tooltip.
                    _logicalFocusCell.Measure(MathUtility.InfiniteSize);
                    _logicalFocusCell.UpdateLayout();
                }

                OnLogicalFocusCellVisualChanged(new LogicalFocusCellVisualChangedEventArgs(_logicalFocusCell, _logicalFocusCellIndex, null));
            }

            // The flag is cleared on every pass, so each change raises the event once.
            _logicalFocusCellChanged = false;
        }

        private void CompleteTabOperation()
        {
            if (_tabbing)
            {
                // The selection runs after the cache and focus updates, because before that the
                // new active control may not exist yet.
                _tabbing = false;
                // Need to transfer keyboard focus after cache has been updated.
                if (LiveCellManager.ActiveCell.Element != null)
                {
                    // Use selectall here because:
                    // ApplicationCommands.Selectall cause the keyboard focus to cycle between textbox and 
                    // virtual grid when it is used directly as below, also executing
                    // ApplicationCommands.SelectAll.Execute(null, LiveCellManager.ActiveCell.Element) also will cause a keyboardfocus cycle
                    (ApplicationCommands.SelectAll as RoutedCommand).Execute(null, LiveCellManager.ActiveCell.Element);
                }
            }
        }

        private void SetLogicalFocusCellIndex(TableIndex index)
        {
            // The timestamp is updated even when the index does not change, so it records the last
            // time the mouse was over any cell.
            FocusedLogicalCellIndexUpdated = DateTime.UtcNow;

            if (_logicalFocusCellIndex == index)
            {
                return;
            }

            _logicalFocusCellIndex = index;
            _logicalFocusCellChanged = true;

            // During a render the dirty path is skipped, and the new focus index is picked up by
            // UpdateLogicalCellFocus after the render.
            if(!_viewportRenderInProgress)
                InvalidateViewportRender();

            return;
        }

        /// <summary>
        /// Forces the control to use the exact cell given by a point relative to the control.
        /// </summary>
        /// <param name="controlPoint">Control space point</param>
        public void ForceMouseOverControlFromHitTest(Point controlPoint)
        {
            // The control point is mapped into image space, divided by the scale factor and then
            // offset by the scroll position, which gives document coordinates.
            var viewportPoint = TransformToDescendant(_viewportImage).Transform(controlPoint);
            double scale = ScaleFactor;
            var cell = GetTableIndex(new Point(viewportPoint.X / scale + ViewportPosition.X,
                viewportPoint.Y / scale + ViewportPosition.Y));
            HandleMouseMove(cell);
        }

        // Does not include mouse-over.
        internal FrameworkElement GetMouseOverControl()
        {
            return LiveCellManager.MouseOverCell.Element;
        }

        // Transition active cell index, updating everything necessary.
        internal void SetActiveCellIndex(TableIndex index, bool programmaticEditMode = false)
        {
            if (index != LiveCellManager.ActiveCell.Index)
            {
                // Edits in the old active control are committed before the index moves away from
                // it.
                FlushDataOfActiveControl();
                // While a render runs, the change is only queued in NextIndex.
                // AdvanceIndicesOfLiveControls applies it after the render, so live cells stay
                // consistent with the image being drawn.
                if (!_viewportRenderInProgress)
                {
                    LiveCellManager.ActiveCell.Index = LiveCellManager.ActiveCell.NextIndex = index;
                    if (programmaticEditMode)
                    {
                        // Clearing the hover index for programmatic moves keeps the hover control
                        // from being promoted over the newly chosen cell.
                        LiveCellManager.MouseOverCell.Index = TableIndex.Invalid;
                    }
                    OnActiveCellIndexChanged(EventArgs.Empty);
                    SetLogicalFocusCellIndex(index);
                }
                else
                {
                    LiveCellManager.ActiveCell.NextIndex = index;
                }

                InvalidateViewportRender();
            }
        }

        // Transition mouse-over cell index, updating everything necessary.
        private void SetMouseOverControlIndex(TableIndex index)
        {
            if (LiveCellManager.MouseOverCell.Index == index)
            {
                return;
            }

            LiveCellManager.MouseOverCell.NextIndex = index;
            // Hover changes follow the same rule: they are queued during a render and applied
            // afterwards.
            if (!_viewportRenderInProgress)
            {
                LiveCellManager.MouseOverCell.Index = index;
            }

            InvalidateViewportRender();
            return;
        }

        internal TableIndex GetActiveCellIndex()
        {
            return LiveCellManager.ActiveCell.Index;
        }

        private void AdvanceIndicesOfLiveControls()
        {
            // The queued indices are applied after the render. If they differ from the current
            // ones, this triggers another render.
            SetMouseOverControlIndex(LiveCellManager.MouseOverCell.NextIndex);
            SetActiveCellIndex(LiveCellManager.ActiveCell.NextIndex, false);
        }

        private void FlushDataOfActiveControl()
        {
            IInputElement keyboardFocus = Keyboard.FocusedElement;
            FrameworkElement activeElement = LiveCellManager.ActiveCell.Element;
            if (activeElement != null &&
                (activeElement == keyboardFocus || activeElement.IsKeyboardFocusWithin))
            {
                // Focus is briefly moved to the non-focusable live canvas and then restored. This
                // makes the active control lose keyboard focus, so its lost-focus handling runs
                // first and commits its pending edit. Focusable is reset at once, so the canvas
                // never stays in the tab order.
                _liveControlCanvas.Focusable = true;
                _liveControlCanvas.Focus();
                _liveControlCanvas.Focusable = false;
                Keyboard.Focus(keyboardFocus);
            }
        }

        private void UpdateDataOfLiveControls()
        {
            if (CellContentProvider == null)
            {
                return;
            }

            foreach (LiveCell control in LiveCellManager.GetLiveCells())
            {
                if (control.Element != null)
                {
                    object templateValueKey = GetCellTemplateValueKey(control.Index);

                    bool needsValueUpdate = !Equals(templateValueKey, control.LastValueKey);
                    // A control is reloaded when either the value key or the index it was loaded
                    // for has changed.
                    bool needsIndexUpdate = control.LastIndex != control.Index;

                    if (needsValueUpdate || needsIndexUpdate)
                    {
                        control.LastValueKey = templateValueKey;
                        control.LastIndex = control.Index;

                        TabularCellLoader cellTemplate = GetCellTemplate(control.Index);

                        // When the loader returns a different control, or there is no template,
                        // the existing control no longer fits. Its cell index is cleared so that
                        // it is rebuilt or removed on the next render.
                        if (cellTemplate?.LoadFrameworkElement(control.Element) != control.Element)
                        {
                            // The template no longer matches the type, so get rid of this control.
                            if (control == LiveCellManager.ActiveCell)
                            {
                                SetActiveCellIndex(TableIndex.Invalid);
                            }
                            else if (control == LiveCellManager.MouseOverCell)
                            {
                                SetMouseOverControlIndex(TableIndex.Invalid);
                            }
                        }
                    }
                }
            }
        }

        private void UpdatePositionOfLiveControls()
        {
            foreach (TableIndex liveControlIndex in LiveCellManager.GetLiveCellIndices())
            {
                var liveCell = LiveCellManager.GetLiveCell(liveControlIndex);
                if (liveCell?.Element != null)
                {
                    // In trim mode, cells beyond the data are hidden instead of removed, so their
                    // controls stay cached. Row 0 is never hidden by row trimming, so an empty
                    // table still shows its first row.
                    if (TrimToData.HasFlag(TrimToDataModes.Rows)
                        && ((liveCell.Index.RowIndex != 0 && liveCell.Index.RowIndex >= GetTotalRows()))
                        || TrimToData.HasFlag(TrimToDataModes.Columns)
                        && liveCell.Index.ColumnIndex >= GetTotalColumns())
                    {
                        // hide the live cell if they're growing into "nothingness"
                        liveCell.Element.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        liveCell.Element.Visibility = Visibility.Visible;
                    }

                    Point viewPosition = GetTablePosition(liveControlIndex);
                    // The viewport position is floored because the live canvas is already shifted
                    // by the image's pixel offset. The fractional part of the scroll is therefore
                    // applied only once.
                    double xPosition = viewPosition.X - Math.Floor(ViewportPosition.X);
                    double yPosition = viewPosition.Y - Math.Floor(ViewportPosition.Y);
                    Canvas.SetLeft(LiveCellManager.GetLiveCell(liveControlIndex).Element, xPosition);
                    Canvas.SetTop(LiveCellManager.GetLiveCell(liveControlIndex).Element, yPosition);
                }
            }
        }

        private void UpdateSizeOfLiveControls()
        {
            foreach (var controlIndex in LiveCellManager.GetLiveCellIndices())
            {
                var cell = LiveCellManager.GetLiveCell(controlIndex);
                if (cell != null)
                {
                    UpdateSizeOfLiveControl(controlIndex, cell.Element);
                }
            }
        }

        private void UpdateSizeOfLiveControl(TableIndex controlIndex, FrameworkElement control)
        {
            if (control != null)
            {
                var nullableWidth = ColumnWidthManager.GetCellLength(controlIndex.ColumnIndex).Value;
                var height = RowHeightManager.GetCellLength(controlIndex.RowIndex).Value;

                control.Width = nullableWidth;

                control.Height = height;
            }
        }

        /// <summary>
        /// Set the position of the live controls to the pixel offset generated from each RenderTarget.
        /// </summary>
        private void OnViewportImagePixelOffsetChanged(object sender, EventArgs e)
        {
            // Live controls follow the sub-pixel offset of the viewport image, so they stay on top
            // of the cells drawn in the image.
            Canvas.SetTop(_liveControlCanvas, _viewportImage.PixelOffset.Y);
            Canvas.SetLeft(_liveControlCanvas, _viewportImage.PixelOffset.X);
        }

        private int GetIndexOfLastRowInViewport(bool fullyVisible)
        {
            // Without a length manager, the result is int.MinValue, which lies below every valid
            // index.
            return RowHeightManager?.GetIndexOfLastCellInRange(ViewportBounds.Bottom, fullyVisible) ?? int.MinValue;
        }

        private int GetIndexOfLastColumnInViewport(bool fullyVisible)
        {
            return ColumnWidthManager?.GetIndexOfLastCellInRange(ViewportBounds.Right, fullyVisible) ?? int.MinValue;
        }

        /// <summary>
        /// Gets the cell at the given document position.
        /// </summary>
        /// <param name="documentPosition">Point in the document space.</param>
        /// <returns>Cell index at given point.</returns>
        private TableIndex GetTableIndex(Point documentPosition)
        {
            // Without both length managers, no cell can be resolved, and the result is Invalid.
            if (ColumnWidthManager == null || RowHeightManager == null)
            {
                return TableIndex.Invalid;
            }

            double cellOffset;
            int columnIndex = ColumnWidthManager.GetCellIndex(documentPosition.X, out cellOffset);
            int rowIndex = RowHeightManager.GetCellIndex(documentPosition.Y, out cellOffset);

            return new TableIndex(rowIndex, columnIndex);
        }

        private Point GetTablePosition(TableIndex index)
        {
            return new Point(ColumnWidthManager.GetTablePosition(index.ColumnIndex),
                RowHeightManager.GetTablePosition(index.RowIndex));
        }

        private object GetCellTemplateKey(TableIndex index)
        {
            return GetCellTemplate(index)?.TemplateKey;
        }

        private object GetCellTemplateValueKey(TableIndex index)
        {
            return GetCellTemplate(index)?.ValueKey;
        }

        private TabularCellLoader GetCellTemplate(TableIndex index)
        {
            // Templates are only produced for valid cells that are at least partly in view. Cells
            // outside the viewport get no live control.
            if (CellContentProvider == null || index == TableIndex.Invalid || !IsCellInViewport(index))
                return null;

            TabularCellLoader loader = CellContentProvider.GetCellTemplate(index.RowIndex, index.ColumnIndex);
            if (loader != null && CellContentProvider != null)
            {
                // The data context is set on each call, so the loader always reflects current
                // data.
                loader.DataContext = CellContentProvider.GetCellDataContext(index.RowIndex, index.ColumnIndex);
            }
            return loader;
        }

        internal Rect ViewportBounds
        {
            get
            {
                // This converts the buffer's pixel size back to document DIPs. A 300 x 150 buffer
                // at a scale of 1.5 covers 200 x 100 DIPs, starting at ViewportPosition.
                double scaleFactor = ScaleFactor;
                var viewportSize = _offscreenRenderBuffer.Size;
                return new Rect(
                    ViewportPosition.X,
                    ViewportPosition.Y,
                    viewportSize.Width / scaleFactor,
                    viewportSize.Height / scaleFactor);
            }
        }

        /// <summary>
        /// Gets the cell index of the cell at the top-left of the Viewport.
        /// </summary>
        public TableIndex ViewportIndex => GetTableIndex(ViewportPosition);

        internal Size DocumentSize
        {
            get
            {
                Rect viewport = ViewportBounds;
                // The document is at least the data extent, and at least as large as the scrolled
                // area plus one viewport. This keeps the last scrolled position inside it even
                // when there is little data.
                return new Size(
                    Math.Max(ColumnWidthManager.GetTableLength(GetTotalColumns()),
                        viewport.Width + ColumnWidthManager.GetTableLength(ViewportIndex.ColumnIndex)),
                    Math.Max(RowHeightManager.GetTableLength(GetTotalRows()),
                        viewport.Height + RowHeightManager.GetTableLength(ViewportIndex.RowIndex)));
            }
        }

        private int GetTotalColumns()
        {
            double dummyCellLength;
            // Without a content provider, the count is the number of cells that fit across the
            // viewport width. For example, with 50-DIP columns and a 230-DIP viewport, the index
            // at 230 is 4, giving 5 columns.
            return CellContentProvider?.Columns ?? (1 + ColumnWidthManager.GetCellIndex(Math.Floor(ViewportBounds.Width),
                       out dummyCellLength));
        }

        private int GetTotalRows()
        {
            double dummyCellLength;
            return CellContentProvider?.Rows ?? (1 + RowHeightManager.GetCellIndex(Math.Floor(ViewportBounds.Height),
                         out dummyCellLength));
        }

        internal TableIndex GetTableIndexFromMouseEvent(MouseEventArgs e)
        {
            // Get location of control in live canvas space
            var controlPoint = e.GetPosition(_viewportImage);

            // Map viewport to document.
            double scale = ScaleFactor;

            // Point is now in the document space. This is used to calculate the cell index at which the
            // mouse currently resides.
            controlPoint =
                new Point(
                    controlPoint.X / scale,
                    controlPoint.Y / scale);
            TableIndex cellIndex = GetTableIndex(new Point(controlPoint.X + ViewportPosition.X, controlPoint.Y + ViewportPosition.Y));
            return cellIndex;
        }

        private void OnViewportCanvasSizeChanged(object sender, SizeChangedEventArgs e)
        {
            // The new size is truncated to whole DIPs before it is scaled into pixels.
            SetViewportSize((int)e.NewSize.Width, (int)e.NewSize.Height);
        }

        #region ScaleFactor

        private static void ScaleFactorChanged(DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            (d as VirtualizedGrid)?.OnScaleFactorChanged(e.NewValue.AssertType<double>());
        }

        protected void OnScaleFactorChanged(double newScaleFactor)
        {
            _viewportRenderTarget.ScaleFactor = newScaleFactor;
            _offscreenRenderBuffer.ScaleFactor = newScaleFactor;
            // The image is rendered ScaleFactor times larger than the document, so the inverse
            // scale shrinks it back to the control's size. At a scale of 2, cells are drawn at
            // twice the pixel density and displayed at half size.
            _transform.ScaleX = 1.0 / newScaleFactor;
            _transform.ScaleY = 1.0 / newScaleFactor;
            _viewportImage.RenderTransform = _transform;
            InvalidateViewportRender();
        }

        private static object ScaleFactorCoerce(DependencyObject d, object baseValue)
        {
            // Scale factors above 4.0 are capped at 4.0. Zero, negative, NaN and infinite values
            // are already rejected by the validation callback given at registration.
            return Math.Min((double)baseValue, 4.0);
        }

        #endregion

        private void SetViewportSize(int width, int height)
        {
            double scale = ScaleFactor;
            // The buffer is sized in device pixels: the DIP size times ScaleFactor, rounded up and
            // never below 1. For example, 200 x 100 DIPs at a scale of 1.5 gives a 300 x 150 pixel
            // buffer, and a 0 x 0 size still gives 1 x 1.
            var viewportSize = new Size(Math.Max(1, (int)Math.Ceiling(width * scale)),
                Math.Max(1, (int)Math.Ceiling(height * scale)));
            if (_viewportRenderTarget == null)
            {
                _viewportRenderTarget = new TabularRenderTarget(this, viewportSize);
            }

            if (_offscreenRenderBuffer == null)
            {
                _offscreenRenderBuffer = new TabularRenderTarget(this, viewportSize);
            }

            bool sizeChanged = _viewportRenderTarget.Size != viewportSize;
            // A DPI change also needs new buffers, even when the pixel size is unchanged.
            bool dpiChanged = DPI.FromVisual(this) != DPI.GetDpiOrDefault(_viewportImage.Source);
            var sizeOrDpiChanged = sizeChanged || dpiChanged;
            if (sizeOrDpiChanged)
            {
                // The scroll position is adjusted before the buffers are resized, so the render
                // that follows uses the adjusted position.
                UpdateHorizontalViewportPositionForStarSizedColumns(width);
                _viewportRenderTarget.Resize(viewportSize);
                _offscreenRenderBuffer.Resize(viewportSize);
                InvalidateViewportRender();
            }
        }

        private void UpdateHorizontalViewportPositionForStarSizedColumns(int newWidth)
        {
            var contentProvider = CellContentProvider;

            if (contentProvider?.ColumnWidthBehaviorManager?.HasStarSizedCells == true)
            {
                // When star-sized columns are present and the viewport grows, the view is scrolled
                // so that its right edge meets the end of the document.
                if (newWidth > ViewportBounds.Width)
                {
                    // If the viewport position is already at 0, there is no need to update, this would perform an
                    // unnecessary render operation for the VirtualizedGrid.
                    if (ViewportPosition.X > 0)
                    {
                        ViewportPosition = new Point(DocumentSize.Width - newWidth, ViewportPosition.Y);
                    }
                }
            }
        }

        private static void OnVisualDependencyPropertyChanged(
            DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Private methods shouldn't be accessed from a bindable context, so we use this shim to prevent access.
            var grid = d.AssertType<VirtualizedGrid>();
            grid.InvalidateViewportRender();
        }

        private void OnAlternatingRowBackgroundsChanged(IEnumerable<Brush> oldValue, IEnumerable<Brush> newValue)
        {
            var oldObservableCollection = oldValue as INotifyCollectionChanged;
            if (oldObservableCollection != null)
            {
                // The handler is moved from the old collection to the new one, so that edits to
                // the current collection, and only that collection, trigger a re-render.
                oldObservableCollection.CollectionChanged -= OnAlternatingRowColorsCollectionChanged;
            }

            var newObservableCollection = newValue as INotifyCollectionChanged;
            if (newObservableCollection != null)
            {
                newObservableCollection.CollectionChanged += OnAlternatingRowColorsCollectionChanged;
            }

            InvalidateViewportRender();
        }

        private void OnAlternatingRowColorsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            InvalidateViewportRender();
        }

        private void OnTrimToDataChanged()
        {
            InvalidateViewportRender();
        }
    }
}
