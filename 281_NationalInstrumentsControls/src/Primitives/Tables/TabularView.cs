using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives.Tables.Internal;
using NationalInstruments.Core;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Primitives.Tables
{
    /// <summary>
    /// TabularView is the central UI element for displaying a sheet of tabular data.
    /// </summary>
    [TemplatePart(Name = "PART_RowHeader", Type = typeof(VirtualizedGrid))]
    [TemplatePart(Name = "PART_FrozenColumnHeader", Type = typeof(VirtualizedGrid))]
    [TemplatePart(Name = "PART_FrozenViewport", Type = typeof(VirtualizedGrid))]
    [TemplatePart(Name = "PART_ColumnHeader", Type = typeof(VirtualizedGrid))]
    [TemplatePart(Name = "PART_Viewport", Type = typeof(VirtualizedGrid))]
    [TemplatePart(Name = "PART_HorizontalScrollBar", Type = typeof(ScrollBar))]
    [TemplatePart(Name = "PART_VerticalScrollBar", Type = typeof(ScrollBar))]
    public class TabularView : Control
    {
        #region Fields

        /// <summary>
        /// Starts empty, so the loops over grids are no-ops until a template is applied.
        /// </summary>
        private VirtualizedGrid[] _activeViewports = new VirtualizedGrid[0];
        
        /// <summary>Identifies the <see cref="LiveCells"/> dependency property.</summary>
        public static readonly DependencyProperty LiveCellsProperty =
           DependencyProperty.Register(nameof(LiveCells), typeof(TabularCellRegion), typeof(TabularView), new PropertyMetadata(default(TabularCellRegion), LiveCellsChangedShim));

        /// <summary>Identifies the <see cref="FrozenColumnCount"/> dependency property.</summary>
        public static readonly DependencyProperty FrozenColumnCountProperty =
            DependencyProperty.Register(nameof(FrozenColumnCount), typeof(int), typeof(TabularView), new UIPropertyMetadata(0, FrozenColumnCountChangedShim, DependencyPropertyCallbacks.CoerceNonNegative<int>));

        /// <summary>Identifies the <see cref="AlternatingRowBackgrounds"/> dependency property.</summary>
        public static readonly DependencyProperty AlternatingRowBackgroundsProperty =
            DependencyProperty.Register(nameof(AlternatingRowBackgrounds), typeof(IEnumerable<Brush>), typeof(TabularView), new PropertyMetadata(null, AlternatingRowBackgroundsChangedShim));

        /// <summary>Identifies the <see cref="TabularCellContentProvider"/> dependency property.</summary>
        public static readonly DependencyProperty TabularCellContentProviderProperty =
            DependencyProperty.Register(nameof(TabularCellContentProvider), typeof(ITabularCellContentProvider), typeof(TabularView), new PropertyMetadata(null, TabularCellContentProviderChangedShim));

        /// <summary>Identifies the <see cref="KeepCurrentCellInView"/> dependency property.</summary>
        public static readonly DependencyProperty KeepCurrentCellInViewProperty =
            DependencyProperty.Register(nameof(KeepCurrentCellInView), typeof(bool), typeof(TabularView), new PropertyMetadata(true));

        /// <summary>Identifies the <see cref="TrimToData"/> dependency property.</summary>
        public static readonly DependencyProperty TrimToDataProperty =
            DependencyProperty.Register(nameof(TrimToData), typeof(TrimToDataModes), typeof(TabularView), new PropertyMetadata(TrimToDataModes.None, TrimToDataChangedShim), DependencyPropertyCallbacks.IsValidEnum<TrimToDataModes>);

        /// <summary>Identifies the <see cref="ColumnHeaderHeight"/> dependency property.</summary>
        public static readonly DependencyProperty ColumnHeaderHeightProperty =
            DependencyProperty.Register(nameof(ColumnHeaderHeight), typeof(double), typeof(TabularView), new PropertyMetadata(30.0, ColumnHeaderHeightChangedShim));

        /// <summary>Identifies the <see cref="RowHeaderWidth"/> dependency property.</summary>
        public static readonly DependencyProperty RowHeaderWidthProperty =
            DependencyProperty.Register(nameof(RowHeaderWidth), typeof(double), typeof(TabularView), new PropertyMetadata(80.0, RowHeaderWidthChangedShim));

        /// <summary>Identifies the <see cref="ColumnHeaderVisibility"/> dependency property.</summary>
        public static readonly DependencyProperty ColumnHeaderVisibilityProperty =
            DependencyProperty.Register(nameof(ColumnHeaderVisibility), typeof(Visibility), typeof(TabularView), new PropertyMetadata(Visibility.Visible), DependencyPropertyCallbacks.IsValidEnum<Visibility>);

        /// <summary>Identifies the <see cref="RowHeaderVisibility"/> dependency property.</summary>
        public static readonly DependencyProperty RowHeaderVisibilityProperty =
            DependencyProperty.Register(nameof(RowHeaderVisibility), typeof(Visibility), typeof(TabularView), new PropertyMetadata(Visibility.Visible), DependencyPropertyCallbacks.IsValidEnum<Visibility>);

        /// <summary>Identifies the <see cref="HorizontalGridLineStroke"/> dependency property.</summary>
        public static readonly DependencyProperty HorizontalGridLineStrokeProperty =
            DependencyProperty.Register(nameof(HorizontalGridLineStroke), typeof(Brush), typeof(TabularView), new PropertyMetadata(Brushes.Black, OnVisualDependencyPropertyChanged));

        /// <summary>Identifies the <see cref="VerticalGridLineStroke"/> dependency property.</summary>
        public static readonly DependencyProperty VerticalGridLineStrokeProperty =
            DependencyProperty.Register(nameof(VerticalGridLineStroke), typeof(Brush), typeof(TabularView), new PropertyMetadata(Brushes.Black, OnVisualDependencyPropertyChanged));

        /// <summary>Identifies the <see cref="HorizontalGridLineVisibility"/> dependency property.</summary>
        public static readonly DependencyProperty HorizontalGridLineVisibilityProperty =
            DependencyProperty.Register(nameof(HorizontalGridLineVisibility), typeof(Visibility), typeof(TabularView), new PropertyMetadata(Visibility.Visible, OnVisualDependencyPropertyChanged), DependencyPropertyCallbacks.IsValidEnum<Visibility>);

        /// <summary>Identifies the <see cref="VerticalGridLineVisibility"/> dependency property.</summary>
        public static readonly DependencyProperty VerticalGridLineVisibilityProperty =
            DependencyProperty.Register(nameof(VerticalGridLineVisibility), typeof(Visibility), typeof(TabularView), new PropertyMetadata(Visibility.Visible, OnVisualDependencyPropertyChanged), DependencyPropertyCallbacks.IsValidEnum<Visibility>);

        /// <summary>Identifies the <see cref="ScrollBarStyle"/> dependency property.</summary>
        public static readonly DependencyProperty ScrollBarStyleProperty =
            DependencyProperty.Register(nameof(ScrollBarStyle), typeof(Style), typeof(TabularView), new PropertyMetadata(null));

        /// <summary>Identifies the <see cref="HorizontalScrollBarVisibility"/> dependency property.</summary>
        public static readonly DependencyProperty HorizontalScrollBarVisibilityProperty =
            DependencyProperty.Register(nameof(HorizontalScrollBarVisibility), typeof(ScrollBarVisibility), typeof(TabularView), new PropertyMetadata(ScrollBarVisibility.Auto, HorizontalScrollBarVisibilityChangedShim), DependencyPropertyCallbacks.IsValidEnum<ScrollBarVisibility>);

        /// <summary>Identifies the <see cref="VerticalScrollBarVisibility"/> dependency property.</summary>
        public static readonly DependencyProperty VerticalScrollBarVisibilityProperty =
            DependencyProperty.Register(nameof(VerticalScrollBarVisibility), typeof(ScrollBarVisibility), typeof(TabularView), new PropertyMetadata(ScrollBarVisibility.Auto, VerticalScrollBarVisibilityChangedShim), DependencyPropertyCallbacks.IsValidEnum<ScrollBarVisibility>);

        /// <summary>Identifies the <see cref="PerPixelScrolling"/> dependency property.</summary>
        public static readonly DependencyProperty PerPixelScrollingProperty =
            DependencyProperty.Register(nameof(PerPixelScrolling), typeof(bool), typeof(TabularView), new PropertyMetadata(true));

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="TabularView"/> class.
        /// </summary>
        static TabularView()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(TabularView), new FrameworkPropertyMetadata(typeof(TabularView)));
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Gets or sets the LiveCells.DependencyProperty.
        /// The live cells represent the region of the control which is enabling updated.
        /// In a Framework-based realtime application, the consumer would set this area to be 
        /// the range of the visible control. When the visible range changes, so should the
        /// live cells.
        /// </summary>
        /// <remarks>Clipped against FrozenColumnCount</remarks>
        /// <remarks>Intentionally not marked with [Bindable]</remarks>
        public TabularCellRegion LiveCells
        {
            get
            {
                return (TabularCellRegion)GetValue(LiveCellsProperty);
            }
            set
            {
                SetValue(LiveCellsProperty, value);
            }
        }

        static void LiveCellsChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((TabularView)d).OnLiveCellsChanged();
        }

        /// <summary>
        /// Gets or sets the FrozenColumnCount.DependencyProperty.
        /// The <see cref="TabularView.Viewport"/> will be shifted to the right by the width of the
        /// first FrozenColumnCount columns in it's unshifted <see cref="CellLocation.TablePosition"/>.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "2", Justification = "This is a convenience method for WPF and not usable at runtime.")]
        public int FrozenColumnCount
        {
            get
            {
                return (int)GetValue(FrozenColumnCountProperty);
            }
            set
            {
                SetValue(FrozenColumnCountProperty, value);
            }
        }

        static void FrozenColumnCountChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((TabularView)d).OnFrozenColumnCountChanged();
        }

        /// <summary>
        /// Gets or sets the AlternatingRowBackgrounds for the control.
        /// </summary>
        public IEnumerable<Brush> AlternatingRowBackgrounds
        {
            get
            {
                return (IEnumerable<Brush>)GetValue(AlternatingRowBackgroundsProperty);
            }
            set
            {
                SetValue(AlternatingRowBackgroundsProperty, value);
            }
        }

        static void AlternatingRowBackgroundsChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((TabularView)d).OnAlternatingRowBackgroundsChanged((IEnumerable<Brush>)e.OldValue, (IEnumerable<Brush>)e.NewValue);
        }

        /// <summary>
        /// Gets or sets the object which provides the content within the grid.
        /// </summary>
        public ITabularCellContentProvider TabularCellContentProvider
        {
            get
            {
                return (ITabularCellContentProvider)GetValue(TabularCellContentProviderProperty);
            }
            set
            {
                SetValue(TabularCellContentProviderProperty, value);
            }
        }

        static void TabularCellContentProviderChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((TabularView)d).OnTabularCellContentProviderChanged((ITabularCellContentProvider)e.OldValue, (ITabularCellContentProvider)e.NewValue);
        }

        /// <summary>
        /// Gets or sets whether the active cell should remain visible during programatically changes to the active cell
        /// </summary>
        public bool KeepCurrentCellInView
        {
            get
            {
                return (bool)GetValue(KeepCurrentCellInViewProperty);
            }
            set
            {
                SetValue(KeepCurrentCellInViewProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets whether the row and column count represent the full data range
        /// </summary>
        public TrimToDataModes TrimToData
        {
            get
            {
                return (TrimToDataModes)GetValue(TrimToDataProperty);
            }
            set
            {
                SetValue(TrimToDataProperty, value);
            }
        }

        static void TrimToDataChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((TabularView)d).OnTrimToDataChanged();
        }

        /// <summary>
        /// Gets or sets the height of the header row of the control
        /// </summary>
        public double ColumnHeaderHeight
        {
            get
            {
                return (double)GetValue(ColumnHeaderHeightProperty);
            }
            set
            {
                SetValue(ColumnHeaderHeightProperty, value);
            }
        }

        static void ColumnHeaderHeightChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((TabularView)d).OnColumnHeaderHeightChanged();
        }

        /// <summary>
        /// Gets or sets the width of the header column of the control
        /// </summary>
        public double RowHeaderWidth
        {
            get
            {
                return (double)GetValue(RowHeaderWidthProperty);
            }
            set
            {
                SetValue(RowHeaderWidthProperty, value);
            }
        }

        static void RowHeaderWidthChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((TabularView)d).OnRowHeaderWidthChanged();
        }

        /// <summary>
        /// Gets the visibility of the control's column header.
        /// </summary>
        public Visibility ColumnHeaderVisibility
        {
            get
            {
                return (Visibility)GetValue(ColumnHeaderVisibilityProperty);
            }
            set
            {
                SetValue(ColumnHeaderVisibilityProperty, value);
            }
        }

        /// <summary>
        /// Gets the visibility of the control's row header.
        /// </summary>
        public Visibility RowHeaderVisibility
        {
            get
            {
                return (Visibility)GetValue(RowHeaderVisibilityProperty);
            }
            set
            {
                SetValue(RowHeaderVisibilityProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the Brush used to display horizontal grid lines.
        /// </summary>
        public Brush HorizontalGridLineStroke
        {
            get { return (Brush)GetValue(HorizontalGridLineStrokeProperty); }
            set { SetValue(HorizontalGridLineStrokeProperty, value); }
        }

        /// <summary>
        /// Gets or sets the Brush used to display vertical grid lines.
        /// </summary>
        public Brush VerticalGridLineStroke
        {
            get { return (Brush)GetValue(VerticalGridLineStrokeProperty); }
            set { SetValue(VerticalGridLineStrokeProperty, value); }
        }

        /// <summary>
        /// Gets or sets the horizontal grid line visibility.
        /// </summary>
        public Visibility HorizontalGridLineVisibility
        {
            get { return (Visibility)GetValue(HorizontalGridLineVisibilityProperty); }
            set { SetValue(HorizontalGridLineVisibilityProperty, value); }
        }

        /// <summary>
        /// Gets or sets the vertical grid line visibility.
        /// </summary>
        public Visibility VerticalGridLineVisibility
        {
            get { return (Visibility)GetValue(VerticalGridLineVisibilityProperty); }
            set { SetValue(VerticalGridLineVisibilityProperty, value); }
        }

        /// <summary>
        /// Gets or sets the Style applied to the ScrollBar parts of the control.
        /// </summary>
        public Style ScrollBarStyle
        {
            get { return (Style)GetValue(ScrollBarStyleProperty); }
            set { SetValue(ScrollBarStyleProperty, value); }
        }

        /// <summary>
        /// Gets or sets the horizontal scroll bar visibility.
        /// </summary>
        public ScrollBarVisibility HorizontalScrollBarVisibility
        {
            get { return (ScrollBarVisibility)GetValue(HorizontalScrollBarVisibilityProperty); }
            set { SetValue(HorizontalScrollBarVisibilityProperty, value); }
        }

        static void HorizontalScrollBarVisibilityChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((TabularView)d).OnHorizontalScrollBarVisibilityChanged();
        }

        /// <summary>
        /// Gets or sets the vertical scroll bar visibility.
        /// </summary>
        public ScrollBarVisibility VerticalScrollBarVisibility
        {
            get { return (ScrollBarVisibility)GetValue(VerticalScrollBarVisibilityProperty); }
            set { SetValue(VerticalScrollBarVisibilityProperty, value); }
        }

        static void VerticalScrollBarVisibilityChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((TabularView)d).OnVerticalScrollBarVisibilityChanged();
        }


        /// <summary>
        /// Gets or sets whether TabularView allow pixel-based scrolling.  If false,
        /// scrolling will be to the nearest cell border.  Setting true is useful
        /// if you wish to handle scrolling cell-based in your own code.
        /// </summary>
        public bool PerPixelScrolling
        {
            get { return (bool)GetValue(PerPixelScrollingProperty); }
            set { SetValue(PerPixelScrollingProperty, value); }
        }
        #endregion Properties

        #region Events

        private EventHandler _privateBackingFieldForEvent_ViewportPositionChanged;
        /// <summary>Occurs when the viewport position of the control changes.</summary>
        public event EventHandler ViewportPositionChanged
        {
            [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Event subscribers should pass in a non-null value."), SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "Event subscribers should pass in a non-null value.")]
            add
            {
                _privateBackingFieldForEvent_ViewportPositionChanged += value;
            }
            [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Event subscribers should pass in a non-null value.")]
            remove
            {
                _privateBackingFieldForEvent_ViewportPositionChanged -= value;
            }
        }

        /// <summary>
        /// Raises the ViewportPositionChanged event.
        /// </summary>
        protected virtual void OnViewportPositionChanged(EventArgs e)
        {
            DalneLix.NotNull(e.GuardParam("e"));
            // CompareExchange with null and null is an atomic read of the handler list. A handler
            // removed on another thread cannot null the delegate between the check and the call.
            EventHandler viewportPositionChanged = System.Threading.Interlocked.CompareExchange<EventHandler>(ref _privateBackingFieldForEvent_ViewportPositionChanged, null, null);
            if (viewportPositionChanged != null)
            {
                viewportPositionChanged(this, e);
            }
        }

        private EventHandler<LogicalFocusCellVisualChangedEventArgs> _privateBackingFieldForEvent_LogicalFocusCellVisualChanged;
        /// <summary>Occurs when the focused <see cref="VirtualizedGrid"/>'s focused logical cell visual changes.</summary>
        public event EventHandler<LogicalFocusCellVisualChangedEventArgs> LogicalFocusCellVisualChanged
        {
            [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Event subscribers should pass in a non-null value."), SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "Event subscribers should pass in a non-null value.")]
            add
            {
                _privateBackingFieldForEvent_LogicalFocusCellVisualChanged += value;
            }
            [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Event subscribers should pass in a non-null value.")]
            remove
            {
                _privateBackingFieldForEvent_LogicalFocusCellVisualChanged -= value;
            }
        }

        /// <summary>
        /// Raises the LogicalFocusCellVisualChanged event.
        /// </summary>
        protected virtual void OnLogicalFocusCellVisualChanged(LogicalFocusCellVisualChangedEventArgs e)
        {
            DalneLix.NotNull(e.GuardParam("e"));
            EventHandler<LogicalFocusCellVisualChangedEventArgs> logicalFocusCellVisualChanged = System.Threading.Interlocked.CompareExchange<EventHandler<LogicalFocusCellVisualChangedEventArgs>>(ref _privateBackingFieldForEvent_LogicalFocusCellVisualChanged, null, null);
            if (logicalFocusCellVisualChanged != null)
            {
                logicalFocusCellVisualChanged(this, e);
            }
        }

        private EventHandler<TableCellEventArgs> _privateBackingFieldForEvent_PreviewCellMouseDown;
        /// <summary>Event called when the mouse button has been pressed and is still down on a cell within the viewport.</summary>
        public event EventHandler<TableCellEventArgs> PreviewCellMouseDown
        {
            [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Event subscribers should pass in a non-null value."), SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "Event subscribers should pass in a non-null value.")]
            add
            {
                _privateBackingFieldForEvent_PreviewCellMouseDown += value;
            }
            [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Event subscribers should pass in a non-null value.")]
            remove
            {
                _privateBackingFieldForEvent_PreviewCellMouseDown -= value;
            }
        }

        /// <summary>
        /// Raises the PreviewCellMouseDown event.
        /// </summary>
        protected virtual void OnPreviewCellMouseDown(TableCellEventArgs e)
        {
            DalneLix.NotNull(e.GuardParam("e"));
            EventHandler<TableCellEventArgs> previewCellMouseDown = System.Threading.Interlocked.CompareExchange<EventHandler<TableCellEventArgs>>(ref _privateBackingFieldForEvent_PreviewCellMouseDown, null, null);
            if (previewCellMouseDown != null)
            {
                previewCellMouseDown(this, e);
            }
        }

        private EventHandler<TableCellEventArgs> _privateBackingFieldForEvent_PreviewCellMouseMove;
        /// <summary>Event called when the left mouse button has been pressed and is still down on a cell within the viewport.</summary>
        public event EventHandler<TableCellEventArgs> PreviewCellMouseMove
        {
            [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Event subscribers should pass in a non-null value."), SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "Event subscribers should pass in a non-null value.")]
            add
            {
                _privateBackingFieldForEvent_PreviewCellMouseMove += value;
            }
            [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Event subscribers should pass in a non-null value.")]
            remove
            {
                _privateBackingFieldForEvent_PreviewCellMouseMove -= value;
            }
        }

        /// <summary>
        /// Raises the PreviewCellMouseMove event.
        /// </summary>
        protected virtual void OnPreviewCellMouseMove(TableCellEventArgs e)
        {
            DalneLix.NotNull(e.GuardParam("e"));
            EventHandler<TableCellEventArgs> previewCellMouseMove = System.Threading.Interlocked.CompareExchange<EventHandler<TableCellEventArgs>>(ref _privateBackingFieldForEvent_PreviewCellMouseMove, null, null);
            if (previewCellMouseMove != null)
            {
                previewCellMouseMove(this, e);
            }
        }

        private EventHandler<TableCellEventArgs> _privateBackingFieldForEvent_ViewportMouseDown;
        /// <summary>Event called when the mouse button has been pressed and is still down on a cell within the viewport.</summary>
        public event EventHandler<TableCellEventArgs> ViewportMouseDown
        {
            [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Event subscribers should pass in a non-null value."), SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "Event subscribers should pass in a non-null value.")]
            add
            {
                _privateBackingFieldForEvent_ViewportMouseDown += value;
            }
            [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Event subscribers should pass in a non-null value.")]
            remove
            {
                _privateBackingFieldForEvent_ViewportMouseDown -= value;
            }
        }

        /// <summary>
        /// Raises the ViewportMouseDown event.
        /// </summary>
        protected virtual void OnViewportMouseDown(TableCellEventArgs e)
        {
            DalneLix.NotNull(e.GuardParam("e"));
            EventHandler<TableCellEventArgs> viewportMouseDown = System.Threading.Interlocked.CompareExchange<EventHandler<TableCellEventArgs>>(ref _privateBackingFieldForEvent_ViewportMouseDown, null, null);
            if (viewportMouseDown != null)
            {
                viewportMouseDown(this, e);
            }
        }

        private EventHandler<TableCellEventArgs> _privateBackingFieldForEvent_ViewportMouseMove;
        /// <summary>Event called when the left mouse button has been pressed and is still down on a cell within the viewport.</summary>
        public event EventHandler<TableCellEventArgs> ViewportMouseMove
        {
            [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Event subscribers should pass in a non-null value."), SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "Event subscribers should pass in a non-null value.")]
            add
            {
                _privateBackingFieldForEvent_ViewportMouseMove += value;
            }
            [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Event subscribers should pass in a non-null value.")]
            remove
            {
                _privateBackingFieldForEvent_ViewportMouseMove -= value;
            }
        }

        /// <summary>
        /// Raises the ViewportMouseMove event.
        /// </summary>
        protected virtual void OnViewportMouseMove(TableCellEventArgs e)
        {
            DalneLix.NotNull(e.GuardParam("e"));
            EventHandler<TableCellEventArgs> viewportMouseMove = System.Threading.Interlocked.CompareExchange<EventHandler<TableCellEventArgs>>(ref _privateBackingFieldForEvent_ViewportMouseMove, null, null);
            if (viewportMouseMove != null)
            {
                viewportMouseMove(this, e);
            }
        }

        private EventHandler _privateBackingFieldForEvent_ActiveCellIndexChanged;
        /// <summary>Occurs when the active cell index of the control changes.</summary>
        public event EventHandler ActiveCellIndexChanged
        {
            [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Event subscribers should pass in a non-null value."), SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "Event subscribers should pass in a non-null value.")]
            add
            {
                _privateBackingFieldForEvent_ActiveCellIndexChanged += value;
            }
            [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Event subscribers should pass in a non-null value.")]
            remove
            {
                _privateBackingFieldForEvent_ActiveCellIndexChanged -= value;
            }
        }

        /// <summary>
        /// Raises the ActiveCellIndexChanged event.
        /// </summary>
        protected virtual void OnActiveCellIndexChanged(EventArgs e)
        {
            DalneLix.NotNull(e.GuardParam("e"));
            EventHandler activeCellIndexChanged = System.Threading.Interlocked.CompareExchange<EventHandler>(ref _privateBackingFieldForEvent_ActiveCellIndexChanged, null, null);
            if (activeCellIndexChanged != null)
            {
                activeCellIndexChanged(this, e);
            }
        }

        #endregion Events

        #region Private/Internal Properties

        private VirtualizedGrid _privateBackingFieldForProperty_RowHeader;
        /// <summary>Gets the TabularView's internal row header VirtualizedGrid.</summary>
        private VirtualizedGrid RowHeader
        {
            get
            {
                return _privateBackingFieldForProperty_RowHeader;
            }
        }

        private VirtualizedGrid _privateBackingFieldForProperty_FrozenColumnHeader;
        /// <summary>Gets the TabularView's internal column header VirtualizedGrid.</summary>
        private VirtualizedGrid FrozenColumnHeader
        {
            get
            {
                return _privateBackingFieldForProperty_FrozenColumnHeader;
            }
        }

        private VirtualizedGrid _privateBackingFieldForProperty_FrozenViewport;
        /// <summary>Gets the TabularView's internal frozen column viewport VirtualizedGrid.</summary>
        private VirtualizedGrid FrozenViewport
        {
            get
            {
                return _privateBackingFieldForProperty_FrozenViewport;
            }
        }
        private void InitializeFrozenViewport(VirtualizedGrid oldFrozenViewport, VirtualizedGrid newFrozenViewport)
        {
            InitializeViewport(oldFrozenViewport, newFrozenViewport, true);
        }

        private VirtualizedGrid _privateBackingFieldForProperty_ColumnHeader;
        /// <summary>Gets the TabularView's internal column header VirtualizedGrid.</summary>
        private VirtualizedGrid ColumnHeader
        {
            get
            {
                return _privateBackingFieldForProperty_ColumnHeader;
            }
        }

        private VirtualizedGrid _privateBackingFieldForProperty_Viewport;
        /// <summary>Gets the TabularView's internal viewport VirtualizedGrid.</summary>
        internal VirtualizedGrid Viewport
        {
            get
            {
                return _privateBackingFieldForProperty_Viewport;
            }
        }
        private void InitializeViewport(VirtualizedGrid oldViewport, VirtualizedGrid newViewport)
        {
            InitializeViewport(oldViewport, newViewport, false);
        }

        private ScrollBar _privateBackingFieldForProperty_HorizontalScrollBar;
        /// <summary>Gets the TabularView's internal horizontal scroll bar.</summary>
        protected ScrollBar HorizontalScrollBar
        {
            get
            {
                return _privateBackingFieldForProperty_HorizontalScrollBar;
            }
        }

        private ScrollBar _privateBackingFieldForProperty_VerticalScrollBar;
        /// <summary>Gets the TabularView's internal vertical scroll bar.</summary>
        protected ScrollBar VerticalScrollBar
        {
            get
            {
                return _privateBackingFieldForProperty_VerticalScrollBar;
            }
        }

        /// <summary>
        /// Gets the the currently measured indices represented by the viewport.
        /// </summary>
        public Int32Rect ViewportIndexBounds
        {
            get
            {
                return Viewport?.ViewportIndexBounds ?? Int32Rect.Empty;
            }
        }

        /// <summary>
        /// Refreshes the live cells of the viewports.
        /// </summary>
        public void RefreshLiveCells()
        {
            Viewport?.RefreshLiveCells();
            FrozenViewport?.RefreshLiveCells();
            // A render completion is raised so that scroll bars and listeners update after a
            // manual refresh.
            OnRenderCompleted(this, EventArgs.Empty);
        }

        /// <summary>
        /// Refreshes a single cell.  If the particular table index corresponds to a cell not marked
        /// as a live cell, this will have no effect.
        /// </summary>
        public void RefreshLiveCell(TableIndex index)
        {
            // Frozen columns keep their index. Scrolling columns are shifted into Viewport's local
            // numbering.
            if(index.ColumnIndex < FrozenColumnCount)
            {
                FrozenViewport.RefreshLiveCell(index);
            }
            else
            {
                index = new TableIndex(index.RowIndex, index.ColumnIndex - FrozenColumnCount);
                Viewport.RefreshLiveCell(index);
            }
        }

        /// <summary>
        /// Refreshes a region of cells between two given indices.  Will Refresh the cells
        /// bounded by a poar index and an antipolar index.
        /// </summary>
        public void RefreshViewportRegion(TableIndex index1, TableIndex index2)
        {
            // Normalising the corners lets either pair of opposite corners be passed. The range
            // includes both ends, and each cell is sent to the grid that owns its column.
            TableIndex minIndex = new TableIndex(Math.Min(index1.RowIndex, index2.RowIndex), Math.Min(index1.ColumnIndex, index2.ColumnIndex));
            TableIndex maxIndex = new TableIndex(Math.Max(index1.RowIndex, index2.RowIndex), Math.Max(index1.ColumnIndex, index2.ColumnIndex));
            for(int rowIndex = minIndex.RowIndex; rowIndex <= maxIndex.RowIndex; rowIndex++)
            {
                for(int columnIndex = minIndex.ColumnIndex; columnIndex <= maxIndex.ColumnIndex; columnIndex++)
                {
                    if(columnIndex < FrozenColumnCount)
                    {
                        FrozenViewport.RefreshLiveCell(new TableIndex(rowIndex, columnIndex));
                    }
                    else
                    {
                        Viewport.RefreshLiveCell(new TableIndex(rowIndex, columnIndex - FrozenColumnCount));
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the table position of the viewport.
        /// </summary>
        public Point ViewportPosition
        {
            get
            {
                return _viewportPosition;
            }
            set
            {
                // Without trimming, the position is bounded only below by 0. With trimming, the
                // right or bottom edge of the view cannot pass the document's end.
                double maxViewableWidth = TrimToData.HasFlag(TrimToDataModes.Columns) ? DocumentSize.Width - ViewportBounds.Width : Double.MaxValue;
                double maxViewableHeight = TrimToData.HasFlag(TrimToDataModes.Rows) ? DocumentSize.Height - ViewportBounds.Height : Double.MaxValue;
                Point newViewportPosition = new Point(
                    value.X.Clamp(0, maxViewableWidth),
                    value.Y.Clamp(0, maxViewableHeight));
                // Positions are only pushed to the child grids, and the event only raised, on a
                // real change, so an unchanged or clamped-to-same value stays silent.
                if (_viewportPosition != newViewportPosition)
                {
                    _viewportPosition = newViewportPosition;
                    UpdateViewportPositionsOfHeadersAndViewport();
                    OnViewportPositionChanged(EventArgs.Empty);
                }
            }
        }

        #endregion Private Properties

        #region Virtualization Methods and Properties

        /// <summary>
        /// Measures the control's content.  The measured size will not account for potential clipping caused
        /// by constraints on this control's size.  Instead, this is the size of the measured size of the
        /// contained <see cref="VirtualizedGrid"/> elements, their row headers, and column header.
        /// </summary>
        /// <param name="constraint">Restricts the desired size of the control, and may be used to notify the control of a maximum size.</param>
        /// <returns>The desired size of the control.  This is limited by the given constraint if it changes the control's arranged size.</returns>
        protected override Size MeasureOverride(Size constraint)
        {
            base.MeasureOverride(constraint);
            // With no content provider or size managers, the view asks for no space.
            if(TabularCellContentProvider == null || ColumnWidthManager == null || RowHeightManager == null)
            {
                return new Size();
            }
            Size headerSize = GetHeaderSize();
            // The requested size is the whole table plus the headers. Each constraint that is not
            // a special value such as infinity or NaN caps that dimension.
            double totalLegnth = Math.Max(0, ColumnWidthManager.GetTableLength(TabularCellContentProvider.Columns) + headerSize.Width);
            double documentLength = Math.Max(0, RowHeightManager.GetTableLength(TabularCellContentProvider.Rows) + headerSize.Height);
            Size desiredSize = new Size(totalLegnth, documentLength);
            Size constrainedSize = new Size(constraint.Width.NotSpecialValueOrDefault(desiredSize.Width), constraint.Height.NotSpecialValueOrDefault(desiredSize.Height));
            return MathUtility.Min(desiredSize, constrainedSize);
        }

        internal void ClearVirtualizationCache()
        {
            foreach (VirtualizedGrid virtualizedGrid in _activeViewports)
            {
                virtualizedGrid.ClearVirtualizationCache();
            }
            ResetAutoSizeManagers();
        }

        /// <summary>
        /// Forces auto sized managers that have no configured data size to reset their cell sizes to the minimum.
        /// This is so that a new display will occur (internally) if the data has changed.
        /// </summary>
        /// <remarks>The user resized cells are not reset (exceptions in the ICellLengthManager).</remarks>
        private void ResetAutoSizeManagers()
        {
            // Only managers whose default behaviour is auto have their default length reset to its
            // minimum, so the sizes are measured again from the data.
            if (ViewportRowHeightBehaviorManager.DefaultCellBehavior.IsAuto)
            {
                CellLength defaultCellLength = RowHeightManager.DefaultCellLength;
                RowHeightManager.DefaultCellLength = defaultCellLength.ChangeLength(defaultCellLength.Minimum);
            }
            if (ViewportColumnWidthBehaviorManager.DefaultCellBehavior.IsAuto)
            {
                CellLength defaultCellLength = ColumnWidthManager.DefaultCellLength;
                ColumnWidthManager.DefaultCellLength = defaultCellLength.ChangeLength(defaultCellLength.Minimum);
            }
            if (ColumnHeaderHeightBehaviorManager.DefaultCellBehavior.IsAuto)
            {
                CellLength defaultCellLength = ColumnHeaderHeightManager.DefaultCellLength;
                ColumnHeaderHeightManager.DefaultCellLength = defaultCellLength.ChangeLength(defaultCellLength.Minimum);
            }
            if (RowHeaderWidthBehaviorManager.DefaultCellBehavior.IsAuto)
            {
                CellLength defaultCellLength = RowHeaderWidthManager.DefaultCellLength;
                RowHeaderWidthManager.DefaultCellLength = defaultCellLength.ChangeLength(defaultCellLength.Minimum);
            }
        }

        #region Index/Position Mapping

        /// <summary>
        /// Returns the upper left corner of the index which is not completely covered by another
        /// neighboring cell, in terms of the viewport bounds
        /// </summary>
        public TableIndex GetViewportIndex()
        {
            Point viewportPosition = ViewportPosition;
            // GetTablePosition removed the frozen width, so it is added back here before mapping
            // to an index. The override of 0 makes the lookup ignore the current scroll.
            viewportPosition.X += ColumnWidthManager.GetTablePosition(FrozenColumnCount);
            return GetTableIndexFromDocumentPosition(viewportPosition, 0);
        }

        /// <summary>
        /// Sets the viewport position so that the cell's upper left corner is at the 
        /// was on the top left corner (or as close as posible given the document size)
        /// as defined by the column and row width
        /// </summary>
        public void SetViewportIndex(TableIndex index)
        {
            ViewportPosition = GetTablePosition(index);
        }

        /// <summary>
        /// Gets the PolarIndex of the left most upper cell, in the cell-positional
        /// system, for a given row and column index.  This will always
        /// be an absolute position.
        /// </summary>
        internal Point GetTablePosition(TableIndex index)
        {
            // Columns at or after FrozenColumnCount are positioned relative to the scrolling
            // viewport, so the width of the frozen columns is subtracted. Frozen columns keep
            // their absolute position.
            double distanceToError = index.ColumnIndex >= FrozenColumnCount ? ColumnWidthManager.GetTablePosition(FrozenColumnCount) : 0;
            return new Point(
                ColumnWidthManager.GetTablePosition(index.ColumnIndex) - distanceToError,
                RowHeightManager.GetTablePosition(index.RowIndex));
        }

        /// <summary>
        /// Retrieves a TableIndex for a logical point on the screen based on the current viewport.
        /// </summary>
        internal TableIndex GetTableIndexFromScreenPosition(Point screenPosition)
        {
            Size headerSize = GetHeaderSize();
            // Screen coordinates include the header strips and the scroll offset. Both are
            // converted here into document coordinates.
            Point documentPosition = new Point(
                screenPosition.X + ViewportPosition.X - headerSize.Width,
                screenPosition.Y + ViewportPosition.Y - headerSize.Height);
            return GetTableIndexFromDocumentPosition(documentPosition);
        }

        /// <summary>
        /// Returns the header size based on the length of the headers, taking into account the visibility
        /// </summary>
        private Size GetHeaderSize()
        {
            double rowHeaderWidth = 0;
            double columnHeaderHeight = 0;
            if(RowHeader is not null && RowHeaderVisibility != Visibility.Collapsed && RowHeader.IsMeasureValid)
            {
                // Before arrange, the desired size is used so that mapping works between measure
                // and arrange. A collapsed or unmeasured header counts as 0.
                rowHeaderWidth = RowHeader.IsArrangeValid ? RowHeader.ActualWidth : RowHeader.DesiredSize.Width;
            }
            if(ColumnHeader is not null && ColumnHeaderVisibility != Visibility.Collapsed && ColumnHeader.IsMeasureValid)
            {
                columnHeaderHeight = ColumnHeader.IsArrangeValid? ColumnHeader.ActualHeight : ColumnHeader.DesiredSize.Height;
            }            
            return new Size(rowHeaderWidth, columnHeaderHeight);
        }

        /// <summary>
        /// Gets the <see cref="TableIndex"/> of a point in the table that is not confined to the bounds of the viewport. Points
        /// that are outside the table bounds will result in invalid row and column indices.
        /// </summary>
        private TableIndex GetTableIndexFromDocumentPosition(Point documentPosition, double? viewportPositionOverride = null)
        {
            // Adjust x based if there are frozen columns
            double viewportPositionX = viewportPositionOverride ?? ViewportPosition.X;
            // First the column is found as if the point were scrolled. If that lands in the
            // scrolling area, the unscrolled document X is looked up instead.
            int columnIndex = ColumnWidthManager.GetCellIndex(documentPosition.X - viewportPositionX, out _);

            // If we're outside the bounds of the frozen column we need to make adjustments based on the viewport position
            if(columnIndex >= FrozenColumnCount && viewportPositionX > 0)
            {
                columnIndex = ColumnWidthManager.GetCellIndex(documentPosition.X, out _);
            }

            int rowIndex = RowHeightManager.GetCellIndex(documentPosition.Y, out _);
            return new TableIndex(rowIndex, columnIndex);
        }

        /// <summary>
        /// Returns a rect based on the query index 
        /// </summary>
        internal Rect GetBoundsOfIndex(TableIndex index)
        {
            double cellPosition = ColumnWidthManager.GetTablePosition(index.ColumnIndex);
            double rowPosition = RowHeightManager.GetTablePosition(index.RowIndex);
            double cellWidth = ColumnWidthManager.GetCellLength(index.ColumnIndex).Value;
            double rowHeight = RowHeightManager.GetCellLength(index.RowIndex).Value;

            if(index.ColumnIndex >= FrozenColumnCount)
            {
                // Only non-frozen columns move with horizontal scroll. All rows move with vertical
                // scroll.
                cellPosition -= Viewport.ViewportPosition.X;
            }

            rowPosition -= Viewport.ViewportPosition.Y;
            
            if(FrozenColumnCount > 0 && index.ColumnIndex >= FrozenColumnCount)
            {
                double xFrozen = ColumnWidthManager.GetTablePosition(FrozenColumnCount);
                // A scrolling cell that has slid under the frozen columns is clipped to start at
                // the frozen edge, and its width never drops below 0.
                if(cellPosition < xFrozen)
                {
                    cellWidth = Math.Max(0, cellWidth - (xFrozen - cellPosition));
                    cellPosition = xFrozen;
                }
            }

            // A row index of -1 is the column header and a column index of -1 is the row header.
            // Each is placed at the top or left edge, with the header's own length.
            if(index.RowIndex == -1)
            {
                rowPosition = 0;
                rowHeight = ColumnHeaderHeightManager.GetCellLength(index.ColumnIndex).Value;
            }
            else if(index.ColumnIndex == -1)
            {
                cellPosition = 0;
                cellWidth = RowHeaderWidthManager.GetCellLength(index.RowIndex).Value;
            }
            else
            {
                // Offset the cell by the header sizes when the headers are not collapsed.
                if(ColumnHeaderVisibility != Visibility.Collapsed)
                {
                    rowPosition += ColumnHeaderHeightManager.GetCellLength(index.ColumnIndex).Value;
                }
                if(RowHeaderVisibility != Visibility.Collapsed)
                {
                    cellPosition += RowHeaderWidthManager.GetCellLength(index.RowIndex).Value;
                }

            }
            return new Rect(cellPosition, rowPosition, cellWidth, rowHeight);
        }

        #endregion

        private void InvalidateFrozenViewports()
        {
            if(ColumnWidthManager != null)
            {
                // Set the width of the column header and frozen viewport to the  column width
                double frozenLength = ColumnWidthManager.GetTableLength(FrozenColumnCount);
                if(FrozenColumnHeader  != null)
                {
                    FrozenColumnHeader.Width = frozenLength;
                }
                if(FrozenViewport != null)
                {
                    FrozenViewport.Width = frozenLength;
                }
            }
            OnLiveCellsChanged();
        }

        internal void InvalidateViewportRender()
        {
            foreach(VirtualizedGrid virtualizedGrid in _activeViewports)
            {
                virtualizedGrid.InvalidateViewportRender();
            }
        }

        internal void TestRenderViewport()
        {
            foreach(VirtualizedGrid virtualizedGrid in _activeViewports)
            {
                virtualizedGrid.SyncRender();
            }
        }

        internal async Task RenderViewportsAsync()
        {
            // First, issue the work items to draw the content in each VirtualizedGrid.  Then
            // inspect all the work items and wait for them to finish
            await Task.WhenAll(Array.ConvertAll(_activeViewports, v => v.InvalidateViewportRenderAsync()));

            // We do not want to return control until we're sure the VirtualizeGrids have actually
            // drawn all their content. 
            await Dispatcher.BeginInvoke(new Action(() => { }), DispatcherPriority.Loaded);
        }

        #endregion Virtualization Methods

        #region Wheel / Scroll Logic

        /// <summary>
        /// Handles the mouse wheel up logic when the control has focus in Excel 2016 compatibility mode.
        /// This needs to be done due to the cellwise scrolling.
        /// </summary>
        /// <param name="e">The event args.</param>
        protected override void OnPreviewMouseWheel(MouseWheelEventArgs e)
        {
            // We need to skip this entirely if we're in a modifier key or the focus is within the control.
            // The latter is to ensure proper behavior with the editors.
            base.OnPreviewMouseWheel(e);
            // Ctrl and Shift wheel gestures are left to other handlers and are not marked handled.
            if (KeyboardHelpers.IsCtrlKeyDown() || KeyboardHelpers.IsShiftKeyDown())
            {
                return;
            }

            var focusCell = GetFocusedLogicalCell();
            if (TabularCellContentProvider is null ||
                VerticalScrollBarVisibility == ScrollBarVisibility.Disabled ||
                VerticalScrollBarVisibility == ScrollBarVisibility.Hidden ||
                !(focusCell is null) && focusCell.IsKeyboardFocusWithin)
            {
                return;
            }            

            // Make sure we handle small mouse wheel movements by taking into account delta. The Delta is how much the wheel has rotated. 
            // Mouse wheel scroll resolution is defined in units of 120 (@see Win32 SPI_SETWHEELSCROLLLINES). 
            _cumulativeMouseWheelScrollDelta += e.Delta;
            // Wheel deltas are accumulated in units of 120, and only whole clicks move the view.
            // For example, deltas of +40, +40 and +40 give one click with a remainder of 0. The
            // integer remainder keeps the sign of a negative total.
            int numMouseWheelClicks = _cumulativeMouseWheelScrollDelta / 120;
            _cumulativeMouseWheelScrollDelta %= 120;
            
            TableIndex viewportIndex = GetViewportIndex();
            // A positive delta (wheel away from the user) lowers the row index, so the view moves
            // up by one row per click. The result then goes through the ViewportPosition setter,
            // which clamps it to 0 and above.
            Point newViewportPosition = GetTablePosition(new TableIndex(viewportIndex.RowIndex - numMouseWheelClicks, viewportIndex.ColumnIndex));
            ViewportPosition = new Point(ViewportPosition.X, newViewportPosition.Y);
            e.Handled = true;
        }

        private void OnViewportScroll(object sender, ScrollEventArgs e)
        {
            Point newViewportPosition = ViewportPosition;

            ScrollBar scrollBar = sender.AssertType<ScrollBar>();
            if (scrollBar.Orientation == Orientation.Horizontal)
            {
                switch (e.ScrollEventType)
                {
                    case ScrollEventType.SmallIncrement:
                        newViewportPosition = GetTablePosition(new TableIndex(GetViewportIndex().RowIndex, GetViewportIndex().ColumnIndex + 1));
                        break;
                    case ScrollEventType.SmallDecrement:
                        newViewportPosition = GetTablePosition(new TableIndex(GetViewportIndex().RowIndex, GetViewportIndex().ColumnIndex - 1));
                        break;
                    case ScrollEventType.LargeIncrement:
                        newViewportPosition = new Point(ViewportPosition.X + ViewportBounds.Width, ViewportPosition.Y);
                        break;
                    case ScrollEventType.LargeDecrement:
                        newViewportPosition = new Point(ViewportPosition.X - ViewportBounds.Width, ViewportPosition.Y);
                        break;
                    case ScrollEventType.ThumbPosition:
                    case ScrollEventType.ThumbTrack:
                        // The thumb value is treated as a 0..1 fraction of the scrollable width,
                        // the inverse of UpdateScrollBarValues. The result is floored at 0 because
                        // the document can be narrower than the view.
                        newViewportPosition.X = scrollBar.Value * (DocumentSize.Width - ViewportBounds.Width);
                        newViewportPosition.X = Math.Max(0, newViewportPosition.X);
                        break;
                }
            }

            if (scrollBar.Orientation == Orientation.Vertical)
            {
                switch (e.ScrollEventType)
                {
                    case ScrollEventType.SmallIncrement:
                        newViewportPosition = GetTablePosition(new TableIndex(GetViewportIndex().RowIndex + 1, GetViewportIndex().ColumnIndex));
                        break;
                    case ScrollEventType.SmallDecrement:
                        newViewportPosition = GetTablePosition(new TableIndex(GetViewportIndex().RowIndex - 1, GetViewportIndex().ColumnIndex));
                        break;
                    case ScrollEventType.LargeIncrement:
                        newViewportPosition = new Point(ViewportPosition.X, ViewportPosition.Y + ViewportBounds.Height);
                        break;
                    case ScrollEventType.LargeDecrement:
                        newViewportPosition = new Point(ViewportPosition.X, ViewportPosition.Y - ViewportBounds.Height);
                        break;
                    case ScrollEventType.ThumbPosition:
                    case ScrollEventType.ThumbTrack:
                        // Uses the same fraction-to-pixels mapping as the horizontal case, applied
                        // to height.
                        newViewportPosition.Y = scrollBar.Value * (DocumentSize.Height - ViewportBounds.Height);
                        newViewportPosition.Y = Math.Max(0, newViewportPosition.Y);
                        break;
                }
            }

            if(!PerPixelScrolling)
            {
                // If the user clicked the thumb all the way to the right or bottom,
                // let them see the bottom or rightmost cell completely, instead of
                // using the via GetTablePosition. In all other cases, we need to adjust
                // the viewport position to display cells as close to the left and top
                // as possible.
                if(HorizontalScrollBar!= null && HorizontalScrollBar.Value < HorizontalScrollBar.Maximum)
                {
                    // Only the out value, the start of the cell containing X, is used. It aligns
                    // the view to a cell border.
                    ColumnWidthManager.GetCellIndex(newViewportPosition.X, out double adjustedViewportPositionX);
                    newViewportPosition.X = adjustedViewportPositionX;
                }
                if(VerticalScrollBar != null && VerticalScrollBar.Value < VerticalScrollBar.Maximum)
                {
                    RowHeightManager.GetCellIndex(newViewportPosition.Y, out double adjustedViewportPositionY);
                    newViewportPosition.Y = adjustedViewportPositionY;
                }
            }            

            // Only a ThumbTrack drag sets scrolling. While it is set, DocumentSize is frozen and
            // the render events are suppressed, so the bar does not resize under the pointer. Any
            // other event type, including EndScroll, clears it.
            _isScrolling = e.ScrollEventType == ScrollEventType.ThumbTrack;
            ViewportPosition = newViewportPosition;
            // Once a drag ends, the values and visibility that were skipped while scrolling are
            // resynchronised.
            if (e.ScrollEventType == ScrollEventType.EndScroll)
            {
                UpdateScrollBarValues();
                UpdateScrollBarsVisibilityAndViewport();
            }
        }

        private void UpdateScrollBarValues()
        {
            if (HorizontalScrollBar != null)
            {
                // this is intentionally lower than the maximum, as otherwise it will snap to that position, and we will lose the left-most bounds
                if (DocumentSize.Width > Viewport.DocumentSize.Width)
                {
                    // Pins the thumb just below Maximum. This keeps the value from snapping to the
                    // end stop, which would lose the left-most bounds.
                    HorizontalScrollBar.Value = HorizontalScrollBar.Maximum * 0.9999999999;
                }
                else if (DocumentSize.Width > ViewportBounds.Width)
                {
                    // The scroll bar value is a fraction of the scrollable range. For example,
                    // with X = 300, a 2000 px document and a 500 px view, the value is 300/1500 =
                    // 0.2. The fraction is capped just under Maximum for the same reason as above.
                    HorizontalScrollBar.Value = Math.Min(ViewportPosition.X/(DocumentSize.Width - ViewportBounds.Width), HorizontalScrollBar.Maximum * 0.9999999999);
                }
            }
            if (VerticalScrollBar != null)
            {
                // this is intentionally lower than the maximum, as otherwise it will snap to that position, and we will lose the top-most bounds
                if (DocumentSize.Height > Viewport.DocumentSize.Height)
                {
                    VerticalScrollBar.Value = VerticalScrollBar.Maximum * 0.9999999999;
                }
                else if (DocumentSize.Height > ViewportBounds.Height)
                {
                    VerticalScrollBar.Value = Math.Min(ViewportPosition.Y/(DocumentSize.Height - ViewportBounds.Height), VerticalScrollBar.Maximum * 0.9999999999);
                }
            }
        }

        private void OnHorizontalScrollBarVisibilityChanged()
        {
            UpdateScrollBarsVisibilityAndViewport();
        }

        private void OnVerticalScrollBarVisibilityChanged()
        {
            UpdateScrollBarsVisibilityAndViewport();
        }

        /// <summary>
        /// Workaround to ensure a ScrollBar with Visibility = Auto does not receive the 
        /// "facade" ViewportSize when it is actually disabled. This bug was observed with
        /// Columns as scrolling horizontally and hitting page up/down did not update the viewport position
        /// even though the ViewportSize was the size of the control (almost infinite).
        /// </summary>
        private void UpdateScrollBarsVisibilityAndViewport()
        {
            if (VerticalScrollBar != null)
            {
                double verticalScrollBarSize = GetVerticalScrollBarSize();
                VerticalScrollBar.ViewportSize = verticalScrollBarSize;
                UpdateScrollBarVisibility(VerticalScrollBar, VerticalScrollBarVisibility, verticalScrollBarSize);
            }
            
            if (HorizontalScrollBar != null)
            {
                double horizontalScrollBarSize = GetHorizontalScrollBarSize();
                HorizontalScrollBar.ViewportSize = horizontalScrollBarSize;
                UpdateScrollBarVisibility(HorizontalScrollBar, HorizontalScrollBarVisibility, horizontalScrollBarSize);
            }
        }
        private static void UpdateScrollBarVisibility(ScrollBar scrollBar, ScrollBarVisibility scrollBarVisibility, double viewportSize)
        {
            if(scrollBar == null)
            {
                return;
            }

            bool visible =
                scrollBarVisibility == ScrollBarVisibility.Visible ||
                (scrollBarVisibility == ScrollBarVisibility.Auto && viewportSize < Double.MaxValue);
            if(visible)
            {
                scrollBar.Visibility = Visibility.Visible;
            }
            else
            {
                scrollBar.Visibility = Visibility.Collapsed;
            }
        }

        private double GetHorizontalScrollBarSize()
        {
            double viewportSize = ViewportBounds.Width;
            double documentSize = TabularCellContentProvider != null ? DocumentSize.Width : viewportSize;
            // When the document and the view are exactly the same size and pixel scrolling is on,
            // the current offset is added to the document length. For example, with an 800 px
            // view, an 800 px document and X = 50, f = 800/850, so the bar stays usable instead of
            // collapsing while the view is scrolled.
            if (MathUtility.IsExactly(viewportSize, documentSize) && PerPixelScrolling)
            {
                documentSize += ViewportPosition.X;
            }
            return GetScrollBarViewportSize(viewportSize, documentSize);
        }

        private double GetVerticalScrollBarSize()
        {
            double viewportSize = ViewportBounds.Height;
            double documentSize = TabularCellContentProvider != null ? DocumentSize.Height : viewportSize;
            if (MathUtility.IsExactly(viewportSize, documentSize) && PerPixelScrolling)
            {
                documentSize += ViewportPosition.Y;
            }
            return GetScrollBarViewportSize(viewportSize, documentSize);
        }

        private static double GetScrollBarViewportSize(double viewportSize, double totalSize)
        {
            // An empty or negative document has nothing to scroll. Returning Double.MaxValue here
            // marks everything as fitting and also avoids dividing by zero.
            if (totalSize <= 0)
            {
                return Double.MaxValue;
            }

            double viewportDivDocument = (viewportSize/totalSize).Clamp(0, 1);
            // Maps the visible fraction f = viewport/document to the WPF ScrollBar.ViewportSize
            // convention, where the thumb share is ViewportSize/(Maximum - Minimum +
            // ViewportSize). For example, a 400 px view of a 1000 px document gives f = 0.4 and a
            // size of 0.4/0.6 ≈ 0.667. When f reaches 1 the division yields +infinity.
            viewportSize = viewportDivDocument / (1 - viewportDivDocument);
            // Caps +infinity at Double.MaxValue. UpdateScrollBarVisibility treats Double.MaxValue
            // as "everything fits" and collapses an Auto scroll bar in that case.
            return Math.Min(viewportSize, Double.MaxValue);
        }

        #endregion Wheel / Scroll Logic

        #region Pass-Throughs

        internal void HandleMouseMove(TableIndex viewportMouseOverIndex)
        {
            Viewport.HandleMouseMove(viewportMouseOverIndex);
        }

        /// <summary>
        /// A consumer may wish to navigate cells programatically.
        /// </summary>
        public void NavigateIntoCells(bool lastElement)
        {
            Viewport.NavigateIntoCells(lastElement);
        }

        /// <summary>
        /// Gets the logically focused cell in the control (TabularCell or editor within).
        /// This cell may not have keyboard focus (i.e. IsFocused) due to other elements being focused.
        /// </summary>
        public FrameworkElement GetFocusedLogicalCell()
        {
            FrameworkElement frozenElement = FrozenViewport?.GetFocusedLogicalCell();
            FrameworkElement viewport = Viewport?.GetFocusedLogicalCell();
            if (frozenElement is not null && viewport is not null)
            {
                // There is a rare case where cells (not the editor if in use) are in both the frozen and
                // normal viewports (gah!).
                // A focus request will have no way of resolving which one is currently visible.
                // The LogicalFocusCellVisualChanged event should provide insight into this.
                if (FrozenViewport.FocusedLogicalCellIndexUpdated > Viewport.FocusedLogicalCellIndexUpdated)
                {
                    // See comment above on why normal viewport is being nulled
                    viewport = null; 
                }
                else
                {
                    // See comment above on why frozen viewport is being nulled
                    frozenElement = null;
                }
            }
            return viewport ?? frozenElement;
        }

        /// <summary>
        /// Gets the keyboard focused cell in the control (TabularCell or editor within)
        /// </summary>
        public virtual Nullable<TableIndex> FocusedLogicalCellIndex
        {
            get
            {
                Nullable<TableIndex> frozenCellIndex = FrozenViewport?.FocusedLogicalCellIndex;
                Nullable<TableIndex> viewport = Viewport?.FocusedLogicalCellIndex;
                if (frozenCellIndex.HasValue && viewport.HasValue)
                {
                    // Both the frozen and normal viewports report a focused cell; the most recently
                    // updated one is used.
                    if (FrozenViewport.FocusedLogicalCellIndexUpdated > Viewport.FocusedLogicalCellIndexUpdated)
                    {
                        // See comment above on why normal viewport is being nulled
                        viewport = null;
                    }
                    else
                    {
                        // See comment above on why frozen viewport is being nulled
                        frozenCellIndex = null;
                    }
                }
                if (viewport == null)
                {
                    return frozenCellIndex;
                }
                // The Viewport index is local, so FrozenColumnCount is added to report an absolute
                // column.
                return new Nullable<TableIndex>(new TableIndex(viewport.Value.RowIndex, viewport.Value.ColumnIndex + FrozenColumnCount));
            }
        }

        internal FrameworkElement KeyboardFocusCell
        {
            get
            {
                // When both grids have a keyboard focus cell, Viewport is preferred.
                return Viewport?.KeyboardFocusCell ?? FrozenViewport?.KeyboardFocusCell;
            }
        }

        /// <summary>
        /// Forces a hit test using the control point.  If the control is being virtualized, it is likely
        /// that the mouse over did not occur.  Calling this method will lookup the related TableIndex.
        /// If the position exists in the window, the tabular cell will be considered to have a mouseover.
        /// </summary>
        public void ForceMouseOverControlFromHitTest(Point controlPoint)
        {
            Viewport?.ForceMouseOverControlFromHitTest(controlPoint);
        }

        internal FrameworkElement GetMouseOverControl()
        {
            return Viewport.GetMouseOverControl();
        }

        internal void SetActiveCellIndex(TableIndex index, bool programmaticEditMode = false)
        {
            CoerceIndex(index, out VirtualizedGrid activeViewport, out VirtualizedGrid otherViewport, out TableIndex indexInViewport);
            // Cells outside the trimmed data range are ignored. The other viewport's active cell
            // is cleared, so only one grid holds the active cell.
            if(activeViewport is not null && IsCellInNavigableArea(index))
            {
                if (KeepCurrentCellInView)
                {
                    ScrollIntoView(index);
                }
                activeViewport.SetActiveCellIndex(indexInViewport, programmaticEditMode);
                otherViewport?.SetActiveCellIndex(TableIndex.Invalid, false);
            }
        }

        private void ScrollIntoView(TableIndex index)
        {
            bool isFrozen = index.ColumnIndex < FrozenColumnCount;
            VirtualizedGrid viewport = isFrozen ? FrozenViewport : Viewport;
            TableIndex offsetIndex = isFrozen ? index : new TableIndex(index.RowIndex, index.ColumnIndex - FrozenColumnCount);

            // The view does not move when the cell is already in view. The true argument is passed
            // on to IsCellInViewport.
            if (viewport.IsCellInViewport(offsetIndex, true))
            {
                return;
            }

            Point curPosition = viewport.ViewportPosition;
            // Bound is the right and bottom edge of the viewport's visible region. It is compared
            // with the target cell's rectangle in the same viewport's coordinates.
            Point bound = new Point(viewport.ViewportBounds.Right, viewport.ViewportBounds.Bottom);
            Rect translatedRect = new Rect(
                viewport.CellContentProvider.ColumnWidthManager.GetTablePosition(offsetIndex.ColumnIndex), 
                RowHeightManager.GetTablePosition(offsetIndex.RowIndex), 
                ColumnWidthManager.GetCellLength(index.ColumnIndex).Value, 
                RowHeightManager.GetCellLength(index.RowIndex).Value);

            double left;
            if (translatedRect.Right >= bound.X)
            {
                // When the cell spills past the right edge, the view shifts just enough to show
                // its right side, but never past its left edge, so a cell wider than the view
                // shows its start.
                left = Math.Min(translatedRect.X, curPosition.X + translatedRect.Right - bound.X);
            }
            else
            {
                // When the cell begins left of the view, the view aligns to the cell's left edge.
                // Otherwise the view does not move.
                if (translatedRect.X < curPosition.X)
                {
                    left = translatedRect.X;
                }
                else
                {
                    left = viewport.ViewportPosition.X;
                }
            }

            double top;
            if (translatedRect.Bottom >= bound.Y)
            {
                // Mirrors the horizontal rule for rows.
                top = Math.Min(translatedRect.Y, curPosition.Y + translatedRect.Bottom - bound.Y);
            }
            else
            {
                if (translatedRect.Y < curPosition.Y)
                {
                    top = translatedRect.Y;
                }
                else
                {
                    top = viewport.ViewportPosition.Y;
                }
            }
            ViewportPosition = new Point(left, top);
        }

        private void CoerceIndex(TableIndex index, out VirtualizedGrid activeViewport, out VirtualizedGrid otherViewport, out TableIndex indexInViewport)
        {
            // Columns before FrozenColumnCount live in FrozenViewport with unchanged indices.
            // Later columns live in Viewport, shifted left by FrozenColumnCount.
            if (index.ColumnIndex < FrozenColumnCount)
            {
                activeViewport = FrozenViewport;
                otherViewport = Viewport;
                indexInViewport = index;
            }
            else
            {
                activeViewport = Viewport;
                otherViewport = FrozenViewport;
                indexInViewport = FrozenColumnCount > 0
                    ? new TableIndex(index.RowIndex, index.ColumnIndex - FrozenColumnCount)
                    : index;
            }
        }

        internal TableIndex GetActiveCellIndex()
        {
            TableIndex viewportIndex = Viewport.GetActiveCellIndex();
            // Viewport indices are local. When Viewport has no active cell, the frozen grid's
            // index is already absolute. Otherwise FrozenColumnCount is added back.
            if (viewportIndex == TableIndex.Invalid && FrozenViewport != null)
            {
                viewportIndex = FrozenViewport.GetActiveCellIndex();
            }
            else if (FrozenColumnCount > 0)
            {
                viewportIndex = new TableIndex(viewportIndex.RowIndex, viewportIndex.ColumnIndex + FrozenColumnCount);
            }

            return viewportIndex;
        }

        /// <summary>
        /// The viewport position and size of the control, updated on arrange and viewport changes.
        /// </summary>
        public Rect ViewportBounds
        {
            get
            {
                return Viewport?.ViewportBounds ?? Rect.Empty;
            }
        }

        internal bool IsCellInNavigableArea(TableIndex index)
        {
            // A null provider makes the comparison false, so a trimmed axis with no provider is
            // not navigable. An untrimmed axis is always navigable.
            return (index.RowIndex < TabularCellContentProvider?.Rows || !TrimToData.HasFlag(TrimToDataModes.Rows)) &&
                (index.ColumnIndex < TabularCellContentProvider?.Columns || !TrimToData.HasFlag(TrimToDataModes.Columns));
        }

        #endregion Passthroughs

        #region DPRD Change Event Handlers

        private void OnColumnHeaderHeightChanged()
        {
            // Applying the property to the manager raises CellLengthChanged, which writes back the
            // same value through SafeSetCurrentValue.
            ColumnHeaderHeightManager.DefaultCellLength = ColumnHeaderHeightManager.DefaultCellLength.ChangeLength(ColumnHeaderHeight);
        }

        private void OnRowHeaderWidthChanged()
        {
            RowHeaderWidthManager.DefaultCellLength = RowHeaderWidthManager.DefaultCellLength.ChangeLength(RowHeaderWidth);
        }

        private void OnTabularCellContentProviderChanged(ITabularCellContentProvider oldValue, ITabularCellContentProvider newValue)
        {
            if(oldValue != null)
            {
                oldValue.InvalidateViewportRender -= HandlePossibleViewportChange;
            }
            if(newValue != null)
            {
                newValue.InvalidateViewportRender += HandlePossibleViewportChange;
            }
            InvalidateMeasure();
            InvalidateViewportRender();
        }

        private void HandlePossibleViewportChange(object source, EventArgs e)
        {
            InvalidateViewportRender();
        }

        private void OnFrozenColumnCountChanged()
        {
            InvalidateFrozenViewports();
        }

        private void OnAlternatingRowBackgroundsChanged(IEnumerable<Brush> oldValue, IEnumerable<Brush> newValue)
        {
            if(oldValue is INotifyCollectionChanged oldCollection)
            {
                oldCollection.CollectionChanged -= OnAlternatingRowColorsCollectionChanged;
            }
            if(newValue is INotifyCollectionChanged newCollection)
            {
                newCollection.CollectionChanged += OnAlternatingRowColorsCollectionChanged;
            }
            InvalidateViewportRender();
        }

        private void OnAlternatingRowColorsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            InvalidateViewportRender();
        }

        private static void OnVisualDependencyPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {  
            d.AssertType<TabularView>().InvalidateViewportRender();
        }

        #endregion

        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Review to suppress or address.")]
        private void OnLiveCellsChanged()
        {
            if (FrozenViewport != null)
            {
                FrozenViewport.LiveCellManager.LiveRegion = LiveCells;
            }
            if (Viewport != null)
            {
                // Viewport's live region is shifted left by FrozenColumnCount so that it matches
                // Viewport's local column numbering. The frozen grid uses absolute columns.
                Viewport.LiveCellManager.LiveRegion = LiveCells.ShiftColumns(-FrozenColumnCount);
            }
            InvalidateViewportRender();
        }

        /// <summary>
        /// Passes TrimToData on to the row header, column header and viewport.
        /// </summary>
        private void OnTrimToDataChanged()
        {
            if (RowHeader != null)
            {
                RowHeader.TrimToData = TrimToData;
            }
            if (ColumnHeader != null)
            {
                ColumnHeader.TrimToData = TrimToData;
            }
            if (Viewport != null)
            {
                Viewport.TrimToData = TrimToData;
            }
        }

        #region OnApplyTemplate

        /// <summary>
        /// Called when the ContentControl of this object is instantiated.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            VirtualizedGrid oldRowHeader = RowHeader;
            // Each old part is captured before being replaced, so the viewport helpers can detach
            // handlers from the previous template.
            _privateBackingFieldForProperty_RowHeader = GetTemplateChild("PART_RowHeader") as VirtualizedGrid;

            VirtualizedGrid oldFrozenColumnHeader = FrozenColumnHeader;
            _privateBackingFieldForProperty_FrozenColumnHeader = GetTemplateChild("PART_FrozenColumnHeader") as VirtualizedGrid;

            VirtualizedGrid oldFrozenViewport = FrozenViewport;
            _privateBackingFieldForProperty_FrozenViewport = GetTemplateChild("PART_FrozenViewport") as VirtualizedGrid;
            InitializeFrozenViewport(oldFrozenViewport, FrozenViewport);

            VirtualizedGrid oldColumnHeader = ColumnHeader;
            _privateBackingFieldForProperty_ColumnHeader = GetTemplateChild("PART_ColumnHeader") as VirtualizedGrid;

            VirtualizedGrid oldViewport = Viewport;
            _privateBackingFieldForProperty_Viewport = GetTemplateChild("PART_Viewport") as VirtualizedGrid;
            InitializeViewport(oldViewport, Viewport);

            ScrollBar oldHorizontalScrollBar = HorizontalScrollBar;
            _privateBackingFieldForProperty_HorizontalScrollBar = GetTemplateChild("PART_HorizontalScrollBar") as ScrollBar;

            ScrollBar oldVerticalScrollBar = VerticalScrollBar;
            _privateBackingFieldForProperty_VerticalScrollBar = GetTemplateChild("PART_VerticalScrollBar") as ScrollBar;

            InitializeTemplateParts();
        }

        private void InitializeTemplateParts()
        {
            // Null parts are dropped, so every loop over the grids can skip null checks. Viewport
            // is first.
            _activeViewports = new[] { Viewport, FrozenViewport, RowHeader, FrozenColumnHeader, ColumnHeader }.WhereNotNull().ToArray();
            if (RowHeader != null)
            {
                RowHeader.CellContentProvider = new RowHeaderContentProvider(this);
            }
            if (ColumnHeader != null)
            {
                ColumnHeader.CellContentProvider = new ColumnHeaderContentProvider(this, false);
            }
            // FrozenViewport's content provider is done in InitializeViewport
            if (FrozenColumnHeader != null)
            {
                FrozenColumnHeader.CellContentProvider = new ColumnHeaderContentProvider(this, true);
            }

            // Viewport's content provider is done in InitializeViewport

            if (HorizontalScrollBar != null)
            {
                // Only the new scroll bars are subscribed. The old ones captured above are not
                // unsubscribed here.
                HorizontalScrollBar.Scroll += OnViewportScroll;
            }
            if (VerticalScrollBar != null)
            {
                VerticalScrollBar.Scroll += OnViewportScroll;
            }

            // The new parts are brought up to the current position, scroll bars and rendering,
            // since they may have been created after these were set.
            UpdateViewportPositionsOfHeadersAndViewport();
            UpdateScrollBarsVisibilityAndViewport();
            InvalidateViewportRender();
        }

        private void InitializeViewport(VirtualizedGrid oldViewport, VirtualizedGrid newViewport, bool frozenViewport)
        {
            // A new delegate is built on each call. RemoveHandler compares delegates by target and
            // method, so an equal delegate still removes the earlier one.
            var handler = new MouseButtonEventHandler(HandleViewportMouseDown);
            if (oldViewport != null)
            {
                oldViewport.CellContentProvider = null;
                oldViewport.PreviewCellMouseDown -= ViewportOnPreviewCellMouseDown;
                oldViewport.PreviewCellMouseMove -= ViewportOnPreviewCellMouseMove;
                oldViewport.RemoveHandler(MouseDownEvent, handler);
                oldViewport.MouseMove -= ViewportOnMouseMove;
                oldViewport.LogicalFocusCellVisualChanged -= ViewportOnLogicalFocusCellVisualChanged;
                oldViewport.ActiveCellIndexChanged -= ViewportOnActiveCellIndexChanged;
                oldViewport.RenderStarted -= OnRenderStarted;
                oldViewport.RenderCompleted -= OnRenderCompleted;
            }
            if (newViewport != null)
            {
                newViewport.CellContentProvider = new ViewportContentProvider(this, frozenViewport);
                newViewport.PreviewCellMouseDown += ViewportOnPreviewCellMouseDown;
                newViewport.PreviewCellMouseMove += ViewportOnPreviewCellMouseMove;
                // handledEventsToo is true, so the grid's own handling of mouse down does not hide
                // the event from this control.
                newViewport.AddHandler(MouseDownEvent, handler, true);
                newViewport.MouseMove += ViewportOnMouseMove;
                newViewport.LogicalFocusCellVisualChanged += ViewportOnLogicalFocusCellVisualChanged;
                newViewport.ActiveCellIndexChanged += ViewportOnActiveCellIndexChanged;

                // Only the main Viewport raises RenderStarted and RenderCompleted. A frozen grid
                // just resizes and refreshes its live region.
                if (frozenViewport)
                {
                    InvalidateFrozenViewports();
                }
                else
                {
                    newViewport.RenderStarted += OnRenderStarted;
                    newViewport.RenderCompleted += OnRenderCompleted;
                    OnLiveCellsChanged();
                }
            }
        }

        public event EventHandler<EventArgs> RenderStarted;
        public event EventHandler<EventArgs> RenderCompleted;

        protected virtual void OnRenderStarted(object sender, EventArgs e)
        {
            // Render notifications are suppressed during a thumb drag. This keeps scroll bar
            // updates from fighting the drag.
            if (!_isScrolling)
            {
                RenderStarted?.Invoke(this, EventArgs.Empty);
            }
        }

        protected virtual void OnRenderCompleted(object sender, EventArgs e)
        {
            if (!_isScrolling)
            {
                // Scroll bar sizes are updated before the values, because the values depend on the
                // current document and view sizes.
                UpdateScrollBarsVisibilityAndViewport();
                UpdateScrollBarValues();
                RenderCompleted?.Invoke(this, EventArgs.Empty);
            }
        }

        private void ViewportOnActiveCellIndexChanged(object sender, EventArgs e)
        {
            OnActiveCellIndexChanged(e);
        }

        private void ViewportOnLogicalFocusCellVisualChanged(object sender, LogicalFocusCellVisualChangedEventArgs e)
        {
            OnLogicalFocusCellVisualChanged(e);
        }

        private void ViewportOnMouseMove(object sender, MouseEventArgs e)
        {
            var viewportMouseOverIndex = GetViewportIndexFromMouseEvent(e);
            OnViewportMouseMove(new TableCellEventArgs(viewportMouseOverIndex, e));
        }

        private void ViewportOnPreviewCellMouseMove(object sender, TableCellEventArgs e)
        {
            OnPreviewCellMouseMove(e);
        }

        private void ViewportOnPreviewCellMouseDown(object sender, TableCellEventArgs e)
        {
            OnPreviewCellMouseDown(e);
        }

        private void HandleViewportMouseDown(object sender, MouseEventArgs e)
        {
            // Mouse downs from elements outside this control's visual tree are ignored, for
            // example from popups routed through the grid.
            if (e.OriginalSource is UIElement originalSourceElement && !originalSourceElement.IsDescendantOf(this))
            {
                return;
            }
            var viewportMouseOverIndex = GetViewportIndexFromMouseEvent(e);
            OnViewportMouseDown(new TableCellEventArgs(viewportMouseOverIndex, e));
        }

        private TableIndex GetViewportIndexFromMouseEvent(MouseEventArgs e)
        {
            return GetTableIndexFromScreenPosition(e.GetPosition(this));
        }

        #endregion OnApplyTemplate

        #region State Variables

        /// <summary>
        /// Represents the viewport position, in a grid-cell indexed coordinate system.  The viewport position
        /// is not the actual value of the viewport, but is instead the value of the top left corner
        /// of the cell that the viewport's top left corner is located within.
        /// </summary>
        private Point _viewportPosition;
        private Size _documentSize;
        private bool _isScrolling;

        // Provide a basic accumulator of partial mouse wheel deltas so they are applied only on a full click
        // Excel 2016 compatibility.
        private int _cumulativeMouseWheelScrollDelta = 0;

        #endregion State Variables

        #region Size Managers

        /// <summary>
        /// Gets the size of DocumentHeight x DocumentWidth, with DocumentWidth = ColumnHeaderHeight + ColumnWidthManger.GetTotalLength,
        /// and DocumentHeight = RowWidth + RowHeightManger.GetTotalLength
        /// </summary>
        protected Size DocumentSize
        {
            get
            {
                if (Viewport != null)
                {
                    // While the thumb is being dragged, keep the last known document size.
                    if (_isScrolling == true && _documentSize.Width > 0 && _documentSize.Height > 0)
                    {
                        // keep using the existing value
                    }
                    else
                    {
                        // update to see if it's a new value, because something may have changed in the document
                        _documentSize = Viewport.DocumentSize;
                    }
                }

                return _documentSize;
            }
        }


        /// <summary>
        /// Gets the ColumnHeaderHeightManager.
        /// The actual size of the column header is affected by the visibility.  This will
        /// return the desired size.
        /// </summary>
        public ICellLengthManager ColumnHeaderHeightManager { get; private set; }

        /// <summary>
        /// Gets the RowHeaderWidthManager.
        /// The actual size of the row header is affected by the visibility.  This will
        /// return the desired size.
        /// </summary>
        public ICellLengthManager RowHeaderWidthManager { get; private set; }

        /// <summary>
        /// Gets the ColumnWidthManager.
        /// </summary>
        public ICellLengthManager ColumnWidthManager { get; private set; }

        /// <summary>
        /// Gets the RowHeightManager.
        /// </summary>
        public ICellLengthManager RowHeightManager { get; private set; }

        /// <summary>
        /// Gets or sets the ViewportColumnWidthBehaviorManager
        /// </summary>
        public ICellLengthBehaviorManager ViewportColumnWidthBehaviorManager { get; private set; }

        /// <summary>
        /// Gets or sets the ViewportRowHeightBehaviorManager
        /// </summary>
        public ICellLengthBehaviorManager ViewportRowHeightBehaviorManager { get; private set; }

        /// <summary>
        /// Gets or sets the ColumnHeaderWidthBehaviorManager
        /// </summary>
        public ICellLengthBehaviorManager ColumnHeaderWidthBehaviorManager { get; private set; }

        /// <summary>
        /// Gets or sets the ColumnHeaderHeightBehaviorManager
        /// </summary>
        public ICellLengthBehaviorManager ColumnHeaderHeightBehaviorManager { get; private set; }

        /// <summary>
        /// Gets or sets the RowHeaderHeightBehaviorManager
        /// </summary>
        public ICellLengthBehaviorManager RowHeaderHeightBehaviorManager { get; private set; }

        /// <summary>
        /// Gets or sets the RowHeaderWidthBehaviorManager
        /// </summary>
        public ICellLengthBehaviorManager RowHeaderWidthBehaviorManager { get; private set; }

        #endregion Size Managers

        #region ContentProviders

        /// <summary>
        /// Initializes a new instance of the <see cref="TabularView"/> class.
        /// </summary>
        public TabularView()
        {
            // Compat: Moved to constructor from OnInitialized. Should be OK since we can expect the new defaults
            // have all been set when the constructor is invoked.
            InitializeInstance();
        }

        #endregion ContentProviders

        #region InitializeInstance

        /// <summary>
        /// Creates the cell length managers and cell length behavior managers of the control.
        /// </summary>
        private void InitializeInstance()
        {
            // The row height default is seeded from ColumnHeaderHeight and the column width from
            // RowHeaderWidth, using the property defaults available in the constructor.
            RowHeightManager = new CellLengthManager(new CellLength(ColumnHeaderHeight));
            RowHeightManager.CellLengthChanged += delegate
            {
                InvalidateViewportRender();
            };
            ViewportRowHeightBehaviorManager = new CellLengthBehaviorManager();

            ColumnWidthManager = new CellLengthManager(new CellLength(RowHeaderWidth));
            ColumnWidthManager.CellLengthChanged += delegate
            {
                // A column width change can change the frozen width, so the frozen grids are
                // resized, which also re-renders.
                InvalidateFrozenViewports();
            };
            ViewportColumnWidthBehaviorManager = new CellLengthBehaviorManager();

            RowHeaderWidthManager = new CellLengthManager(new CellLength(RowHeaderWidth));
            RowHeaderWidthManager.CellLengthChanged += delegate
            {
                // The dependency property follows the manager, so a resize made through the
                // manager shows up in RowHeaderWidth.
                this.SafeSetCurrentValue(RowHeaderWidthProperty, RowHeaderWidthManager.DefaultCellLength.Value);
            };
            RowHeaderWidthBehaviorManager = new CellLengthBehaviorManager();

            RowHeaderHeightBehaviorManager = new CellLengthBehaviorManager();

            ColumnHeaderHeightManager = new CellLengthManager(new CellLength(ColumnHeaderHeight));
            ColumnHeaderHeightManager.CellLengthChanged += delegate
            {
                this.SafeSetCurrentValue(ColumnHeaderHeightProperty, ColumnHeaderHeightManager.DefaultCellLength.Value);
            };
            ColumnHeaderHeightBehaviorManager = new CellLengthBehaviorManager();

            ColumnHeaderWidthBehaviorManager = new CellLengthBehaviorManager();
        }
        #endregion InitializeInstance

        #region Static Helpers

        /// <summary>
        /// Updates the given virtualized grid to have the new viewport position.
        /// </summary>
        private static void UpdateVirtualizedGridViewportPosition(VirtualizedGrid virtualizedGrid, Point viewportPosition)
        {
            // Equal positions are skipped, so the grids are not asked to redo layout.
            if (virtualizedGrid != null && virtualizedGrid.ViewportPosition != viewportPosition)
            {
                virtualizedGrid.ViewportPosition = viewportPosition;
            }
        }

        private void UpdateViewportPositionsOfHeadersAndViewport()
        {
            UpdateVirtualizedGridViewportPosition(Viewport, ViewportPosition);
            // The frozen grid and the row header follow only vertical scroll, and the column
            // header only horizontal. The frozen column header does not scroll.
            UpdateVirtualizedGridViewportPosition(FrozenViewport, new Point(0, ViewportPosition.Y));
            UpdateVirtualizedGridViewportPosition(RowHeader, new Point(0, ViewportPosition.Y)); // vertical only
            UpdateVirtualizedGridViewportPosition(ColumnHeader, new Point(ViewportPosition.X, 0)); // horizontal only
        }

        #endregion Static Helpers

        #region ContentProviders
        
        /// <summary>
        /// Presents the shared behaviour manager to the scrolling grid with indices shifted past
        /// the frozen columns. Writes throw because exceptions are owned by the underlying manager.
        /// </summary>
        private sealed class OffsetCellLengthBehaviorManager : ICellLengthBehaviorManager
        {
            public OffsetCellLengthBehaviorManager(TabularView tabularView, ICellLengthBehaviorManager manager)
            {
                _tabularView = tabularView;
                _manager = manager;
            }
            public CellLengthBehavior DefaultCellBehavior
            {
                get
                {
                    return _manager.DefaultCellBehavior;
                }
                set
                {
                    _manager.DefaultCellBehavior = value;
                }
            }
            public bool HasStarSizedCells
            {
                get
                {
                    return _manager.HasStarSizedCells;
                }
            }

            public CellLengthBehavior GetCellBehavior(int cellIndex)
            {
                return _manager.GetCellBehavior(cellIndex + _tabularView.FrozenColumnCount);
            }

            public void SetCellBehaviorExceptions(IDictionary<int, CellLengthBehavior> exceptions)
            {
                throw ExceptionBuilderBase.NotSupported("Cell length exceptions should not be modified from filtered manager.");
            }

            public void SetCellBehavior(int cellIndex, CellLengthBehavior exception)
            {
                throw ExceptionBuilderBase.NotSupported("Cell length exceptions should not be modified from filtered manager.");
            }

            public void ClearCellBehavior(int cellIndex)
            {
                throw ExceptionBuilderBase.NotSupported("Cell length exceptions should not be modified from filtered manager.");
            }

            public IDictionary<int, CellLengthBehavior> GetStarSizedCells(int cellCount)
            {
                // Asks for cellCount plus FrozenColumnCount cells and shifts the keys back. Frozen
                // entries end up with negative keys.
                return _manager.GetStarSizedCells(cellCount + _tabularView.FrozenColumnCount)
                         .ToDictionary(kvp => kvp.Key - _tabularView.FrozenColumnCount, kvp => kvp.Value);
            }
            #region Members

            private readonly TabularView _tabularView;
            private readonly ICellLengthBehaviorManager _manager;

            #endregion
        }

        /// <summary>
        /// Presents the shared column manager so that local index 0 is the first non-frozen column.
        /// Positions and lengths are measured from the end of the frozen block.
        /// </summary>
        private sealed class OffsetCellLengthManager : ICellLengthManager
        {
            public event EventHandler CellLengthChanged = delegate { };

            public OffsetCellLengthManager(TabularView tabularView, ICellLengthManager manager)
            {
                _tabularView = tabularView;
                _manager = manager;
                _manager.CellLengthChanged += (sender, e) =>
                {
                    // Change events are raised again with this wrapper as the sender, so listeners
                    // of the wrapper hear changes to the shared manager.
                    CellLengthChanged(this, e);
                };
            }

            public CellLength DefaultCellLength
            {
                get
                {
                    return _manager.DefaultCellLength;
                }
                set
                {
                    _manager.DefaultCellLength = value;
                }
            }

            public void SetCellLengthExceptions(IDictionary<int, CellLength> exceptions)
            {
                throw ExceptionBuilderBase.NotSupported("Cell length exceptions should not be modified from filtered manager.");
            }

            public Dictionary<int, CellLength> GetCellLengthExceptions()
            {
                throw ExceptionBuilderBase.NotSupported("Cannot access cell length exceptions from filtered manager.");
            }

            public double GetTableLength(int cellCount)
            {
                int offset = _tabularView.FrozenColumnCount;
                double offsetLength = _manager.GetTableLength(offset);
                // The length of the first cellCount scrolling columns is total(offset + n) minus
                // total(offset). For example, with two frozen 50 px columns and 3 scrolling 60 px
                // columns, 280 - 100 = 180.
                return _manager.GetTableLength(cellCount + offset) - offsetLength;
            }

            public double GetTablePosition(int cellIndex)
            {
                int offset = _tabularView.FrozenColumnCount;
                double offsetPosition = _manager.GetTableLength(offset);
                // Negative indices clamp to 0, and the upper clamp keeps index + offset from
                // overflowing Int32.
                return _manager.GetTablePosition(cellIndex.Clamp(0, Int32.MaxValue - offset) + offset) - offsetPosition;
            }

            public int GetCellIndex(double documentPosition, out double cellPosition)
            {
                int offset = _tabularView.FrozenColumnCount;
                double offsetPosition = _manager.GetTableLength(offset);
                // Local positions are shifted into absolute ones for the lookup and back again.
                // Both results are floored at 0, so points inside the frozen block map to local
                // cell 0.
                int cellIndex = _manager.GetCellIndex(documentPosition + offsetPosition, out cellPosition);
                cellPosition = Math.Max(0, cellPosition - offsetPosition);
                return Math.Max(0, cellIndex - offset);
            }

            public CellLength GetCellLength(int cellIndex)
            {
                return _manager.GetCellLength(cellIndex.Clamp(0, Int32.MaxValue - _tabularView.FrozenColumnCount) + _tabularView.FrozenColumnCount);
            }

            public void SetCellLength(int cellIndex, CellLength length)
            {
                _manager.SetCellLength(cellIndex + _tabularView.FrozenColumnCount, length);
            }

            public void SetCellLength(int cellIndex, double length)
            {
                _manager.SetCellLength(cellIndex + _tabularView.FrozenColumnCount, length);
            }

            public void RemoveCellLength(int cellIndex)
            {
                _manager.RemoveCellLength(cellIndex + _tabularView.FrozenColumnCount);
            }

            public IEnumerable<CellLocation> GetCellsInViewport(double viewportPosition, double viewportLength)
            {
                int offset = _tabularView.FrozenColumnCount;
                double offsetPosition = _manager.GetTableLength(offset);
                // The viewport is found in absolute space, and the indices are reported locally.
                // The table and viewport positions come back from the underlying manager
                // unchanged.
                return _manager.GetCellsInViewport(viewportPosition + offsetPosition, viewportLength).Select(l => new CellLocation(l.Index - offset, l.TablePosition, l.ViewportPosition, l.Length));
            }

            public int GetIndexOfLastCellInRange(double range, bool fullyVisible)
            {
                int offset = _tabularView.FrozenColumnCount;
                double offsetPosition = _manager.GetTableLength(offset);
                // The range is converted to absolute terms for the lookup, and the returned index
                // is shifted back into local terms.
                return _manager.GetIndexOfLastCellInRange(range + offsetPosition, fullyVisible) - offset;
            }

            #region Members

            private readonly TabularView _tabularView;
            private readonly ICellLengthManager _manager;

            #endregion
        }
        
        /// <summary>
        /// Feeds either the frozen grid (absolute columns) or the scrolling grid (columns shifted
        /// by FrozenColumnCount) from the single TabularCellContentProvider.
        /// </summary>
        private sealed class ViewportContentProvider : IVirtualizedGridCellContentProvider
        {
            public ViewportContentProvider(TabularView tabularView, bool frozenProvider)
            {
                _tabularView = tabularView;
                _frozenProvider = frozenProvider;

                if (_frozenProvider)
                {
                    ColumnWidthBehaviorManager = tabularView.ViewportColumnWidthBehaviorManager;
                    ColumnWidthManager = tabularView.ColumnWidthManager;
                }
                else
                {
                    ColumnWidthBehaviorManager = new OffsetCellLengthBehaviorManager(tabularView, tabularView.ViewportColumnWidthBehaviorManager);
                    ColumnWidthManager = new OffsetCellLengthManager(tabularView, tabularView.ColumnWidthManager);
                }
            }

            private int ColumnOffset
            {
                get
                {
                    return _frozenProvider ? 0 : _tabularView.FrozenColumnCount;
                }
            }

            public TabularCellLoader GetCellTemplate(int row, int column)
            {
                return _tabularView.TabularCellContentProvider?.GetCellTemplate(row, column + ColumnOffset);
            }

            public IProvideTabularCellDataKey GetCellDataContext(int row, int column)
            {
                return _tabularView.TabularCellContentProvider?.GetCellDataContext(row, column + ColumnOffset);
            }

            public Brush GetCellBackground(int row, int column)
            {
                return _tabularView.TabularCellContentProvider?.GetCellBackground(row, column + ColumnOffset);
            }

            public Brush GetCellBorder(int row, int column)
            {
                return _tabularView.TabularCellContentProvider?.GetCellBorder(row, column + ColumnOffset);
            }

            public double GetCellBorderThickness(int row, int column)
            {
                return _tabularView.TabularCellContentProvider?.GetCellBorderThickness(row, column + ColumnOffset) ?? 0.0;
            }

            public ICellLengthBehaviorManager ColumnWidthBehaviorManager { get; }

            public ICellLengthBehaviorManager RowHeightBehaviorManager
            {
                get
                {
                    return _tabularView.ViewportRowHeightBehaviorManager;
                }
            }

            public ICellLengthManager ColumnWidthManager { get; }

            public ICellLengthManager RowHeightManager
            {
                get
                {
                    return _tabularView.RowHeightManager;
                }
            }

            public int Rows
            {
                get
                {
                    return _tabularView.TabularCellContentProvider?.Rows ?? 0;
                }
            }

            public int Columns
            {
                get
                {
                    // The frozen grid always reports FrozenColumnCount columns, even beyond the
                    // data. The scrolling grid gets the remainder, or 0 with no provider.
                    return _frozenProvider 
                        ? _tabularView.FrozenColumnCount
                        : _tabularView.TabularCellContentProvider?.Columns - ColumnOffset ?? 0;
                }
            }

            #region Members

            private readonly TabularView _tabularView;
            private readonly bool _frozenProvider;

            #endregion Members
        }

        #region RowHeaderContentProvider

        /// <summary>
        /// The row header is a single column that shares RowHeightManager with the cells, so header
        /// rows line up with data rows.
        /// </summary>
        private sealed class RowHeaderContentProvider : IVirtualizedGridCellContentProvider
        {
            public RowHeaderContentProvider(TabularView tabularView)
            {
                _tabularView = tabularView;
            }

            public TabularCellLoader GetCellTemplate(int row, int column)
            {
                return _tabularView.TabularCellContentProvider?.GetRowHeaderTemplate(row);
            }

            public IProvideTabularCellDataKey GetCellDataContext(int row, int column)
            {
                return _tabularView.TabularCellContentProvider?.GetRowHeaderDataContext(row);
            }

            public Brush GetCellBackground(int row, int column)
            {
                return null;
            }

            public Brush GetCellBorder(int row, int column)
            {
                return null;
            }

            public double GetCellBorderThickness(int row, int column)
            {
                return 0.0;
            }

            public ICellLengthBehaviorManager ColumnWidthBehaviorManager
            {
                get
                {
                    return _tabularView.RowHeaderWidthBehaviorManager;
                }
            }

            public ICellLengthBehaviorManager RowHeightBehaviorManager
            {
                get
                {
                    return _tabularView.RowHeaderHeightBehaviorManager;
                }
            }

            public ICellLengthManager ColumnWidthManager
            {
                get
                {
                    return _tabularView.RowHeaderWidthManager;
                }
            }

            public ICellLengthManager RowHeightManager
            {
                get
                {
                    return _tabularView.RowHeightManager;
                }
            }

            public int Rows
            {
                get
                {
                    return _tabularView.TabularCellContentProvider?.Rows ?? 0;
                }
            }

            public int Columns
            {
                get
                {
                    return 1;
                }
            }

            #region Members

            private readonly TabularView _tabularView;

            #endregion Members
        }

        #endregion RowHeaderContentProvider

        #region ColumnHeaderContentProvider

        /// <summary>
        /// The column header is a single row. It shares the same column managers, frozen or offset,
        /// as the viewport it sits above, so header columns line up.
        /// </summary>
        private sealed class ColumnHeaderContentProvider : IVirtualizedGridCellContentProvider
        {
            public ColumnHeaderContentProvider(TabularView tabularView, bool frozenProvider)
            {
                _tabularView = tabularView;
                _frozenProvider = frozenProvider;

                if (_frozenProvider)
                {
                    ColumnWidthBehaviorManager = tabularView.ColumnHeaderWidthBehaviorManager;
                    ColumnWidthManager = tabularView.ColumnWidthManager;
                }
                else
                {
                    ColumnWidthBehaviorManager = new OffsetCellLengthBehaviorManager(tabularView, tabularView.ColumnHeaderWidthBehaviorManager);
                    ColumnWidthManager = new OffsetCellLengthManager(tabularView, tabularView.ColumnWidthManager);
                }
            }

            private int ColumnOffset
            {
                get
                {
                    return _frozenProvider ? 0 : _tabularView.FrozenColumnCount;
                }
            }

            public TabularCellLoader GetCellTemplate(int row, int column)
            {
                return _tabularView.TabularCellContentProvider?.GetColumnHeaderTemplate(column + ColumnOffset);
            }

            public IProvideTabularCellDataKey GetCellDataContext(int row, int column)
            {
                return _tabularView.TabularCellContentProvider?.GetColumnHeaderDataContext(column + ColumnOffset);
            }

            public Brush GetCellBackground(int row, int column)
            {
                return null;
            }

            public Brush GetCellBorder(int row, int column)
            {
                return null;
            }

            public double GetCellBorderThickness(int row, int column)
            {
                return 0.0;
            }

            public ICellLengthBehaviorManager ColumnWidthBehaviorManager { get; }

            public ICellLengthBehaviorManager RowHeightBehaviorManager
            {
                get
                {
                    return _tabularView.ColumnHeaderHeightBehaviorManager;
                }
            }

            public ICellLengthManager ColumnWidthManager { get; }
            public ICellLengthManager RowHeightManager
            {
                get
                {
                    return _tabularView.ColumnHeaderHeightManager;
                }
            }

            public int Rows
            {
                get
                {
                    return 1;
                }
            }

            public int Columns
            {
                get
                {
                    return _frozenProvider
                        ? _tabularView.FrozenColumnCount
                        : _tabularView.TabularCellContentProvider?.Columns - ColumnOffset ?? 0;
                }
            }
            #region Members

            private readonly TabularView _tabularView;
            private readonly bool _frozenProvider;
            #endregion Members
        }

        #endregion ColumnHeaderContentProvider
        #endregion ContentProviders
    }
}
