/*
 * A Silverlight control that edits one Brush value as a solid color, a linear or radial gradient,
 * or no brush, working through a BrushDataModel bound to LayoutRoot. When Brush is set from
 * outside, OnBrushChanged reloads the model and the tab and radio state from it. When the user
 * edits the model or its gradient stops, the editor builds a new brush from the model with
 * Instance, stores it in _refBrush and assigns it back to Brush. Because _refBrush already
 * matches, that assignment does not reload the model. Gradient stops are mirrored into a
 * horizontal preview brush and can be added by clicking, moved or deleted by dragging thumbs, or
 * deleted with Delete or Backspace. A static recent-brush list of at most MaxColumns entries is
 * shared by every editor.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using NationalInstruments;
using NationalInstruments.Controls;
using System.ComponentModel;
using System.Windows.Controls.Primitives;
using Divelements.SandRibbon;
using System.Windows.Threading;
using System.Collections.Specialized;

#pragma warning disable 3021

namespace NationalInstruments.ShellControls
{
    /// <summary>
    /// This control allows user to create brush with linear or radial gradient.
    /// </summary>
    public partial class BrushEditor : UserControl
    {
        /// <summary>
        /// Upper bound on the shared recent-brush list; once it holds this many brushes, each new
        /// one pushes out the oldest.
        /// </summary>
        private const int MaxColumns = 10;

        /// <summary>
        /// Dependency property corresponding to Brush.
        /// </summary>
        public static readonly DependencyProperty BrushProperty
            = DependencyProperty.Register("Brush", typeof(Brush), typeof(BrushEditor), new PropertyMetadata(
                (sender, e) =>
                {
                    // Calling instance method rather than having statics here because
                    // this is likely to be visited before BrushEditorControl creates all its state.
                    var self = sender as BrushEditor;
                    // The callback is static, so the editor instance is recovered from the sender
                    // before dispatching to the instance method.
                    if (self != null)
                    {
                        self.OnBrushChanged();
                    }
                }));

        // Since all brush editors share the same UI, we can implement recent color list
        // as an attached property on the UI element
        private static Collection<RecentBrushInfo> _recentBrushInfos = new Collection<RecentBrushInfo>();
        /// <summary>
        /// Kept at the same length as _recentBrushInfos, entry for entry, so the info at an index
        /// describes where the brush at that index came from.
        /// </summary>
        private static ObservableCollection<Brush> _recentBrushes = new ObservableCollection<Brush>();

        // This brush is used for gradient stop background
        private LinearGradientBrush _gradientStopBrush = null;

        // This is brush that we are ensuring the brush editor editing here
        private Brush _refBrush = null;

        // Start position used for drag and drop
        private Point _startPos;
        /// <summary>
        /// Accumulates the drag deltas from the start position, in adorner-layer coordinates.
        /// </summary>
        private Point _currentPos;
        /// <summary>
        /// Height of the dragged thumb; a vertical drag larger than this means the stop is to be
        /// deleted.
        /// </summary>
        private double _trashDistance;

        /// <summary>
        /// Created once in the constructor and never replaced; it is both the binding source for
        /// the UI and the factory for every brush the editor produces.
        /// </summary>
        private readonly BrushDataModel _dataContext;
        /// <summary>
        /// Non-null only while a thumb drag is in progress, so Escape in OnKeyDown can cancel that
        /// drag.
        /// </summary>
        private NIThumb _draggingThumb;
        /// <summary>
        /// Captured when the drag area loads; its width clamps the thumb cursor and converts a
        /// pixel drag into a 0 to 1 offset.
        /// </summary>
        private UIElement _dragArea;

        /// <summary>
        /// Shortcut to the model's stop collection, which the preview brush and the stop list both
        /// follow.
        /// </summary>
        private ObservableCollection<GradientStopData> GradientStops
        {
            get { return _dataContext.GradientStops; }
        }

        /// <summary>
        /// Initializes an instance of a BrushEditor
        /// </summary>
        public BrushEditor()
        {
            // Must run first, because the named elements used below are created by it.
            InitializeComponent();

            // Defaults are put into the model before it becomes the DataContext, so the first
            // binding pass already sees two stops and centered geometry.
            _dataContext = new BrushDataModel();
            InitDataContext();
            LayoutRoot.DataContext = _dataContext;

            // If user selects brush type tab, we will default to sailent brush color
            _brushTypeSelector.SelectionChanged += OnBrushTypeSelectionChanged;

            // The preview runs left to right across the middle, so offset 0 is at the left edge
            // and 1 at the right, matching how clicks and drags turn X positions into offsets.
            _gradientStopBrush = new LinearGradientBrush();
            _gradientStopBrush.StartPoint = new Point(0, 0.5);
            _gradientStopBrush.EndPoint = new Point(1, 0.5);
            GradientStopsDisplay.Background = _gradientStopBrush;

            // Delete and Backspace anywhere in the editor remove the selected gradient stop.
            LayoutRoot.KeyDown += OnLayoutRootKeyDown;
        }

        /// <summary>
        /// Brush that this brush editor is editing
        /// </summary>
        public Brush Brush
        {
            get { return (Brush)GetValue(BrushProperty); }
            set { SetValue(BrushProperty, value); }
        }

        /// <summary>
        /// Clean up and set the editor based on the new Brush.
        /// </summary>
        private void OnBrushChanged()
        {
            // When the editor itself assigns a brush it has just built, _refBrush is already that
            // same object, so the model is not reinitialized from its own output while one of its
            // change handlers is still running.
            if (!ReferenceEquals(_refBrush, Brush))
            {
                // Handlers come off before Init so that the model changes Init makes do not
                // trigger OnDataModelPropertyChanged and build a new brush in the middle of
                // loading.
                UnregisterForDataModelChanges();
                _dataContext.Init(Brush);
                // Changing the tab here raises OnBrushTypeSelectionChanged, but that only replaces
                // Brush when its type differs from the tab, so a brush that matches the tab is
                // kept.
                SetBrushTypeSelection();

                _refBrush = Brush;

                // Handlers are attached again only after Init, and to whatever stop collection and
                // stop items the model holds at that point.
                RegisterForDataModelChanges();
            }
        }

        private void UnregisterForDataModelChanges()
        {
            if (GradientStops != null)
            {
                GradientStops.ForEach(p => p.PropertyChanged -= OnGradientStopDataPropertyChanged);
                GradientStops.CollectionChanged -= OnGradientStopsCollectionChanged;
            }

            if (_dataContext != null)
            {
                _dataContext.PropertyChanged -= OnDataModelPropertyChanged;
            }
        }

        private void RegisterForDataModelChanges()
        {
            if (_dataContext != null)
            {
                _dataContext.PropertyChanged += OnDataModelPropertyChanged;
            }

            if (GradientStops != null)
            {
                GradientStops.ForEach(p => p.PropertyChanged += OnGradientStopDataPropertyChanged);
                GradientStops.CollectionChanged += OnGradientStopsCollectionChanged;
            }
        }

        #region Initialize brush metadata

        /// <summary>
        /// Seeds the model with the values used when the editor first switches to a gradient: two
        /// stops plus default radial and linear geometry.
        /// </summary>
        private void InitDataContext()
        {
            InitDefaultGradientStopInfo();
            InitDefaultRadialInfo();
            InitDefaultLinearInfo();
        }

        /// <summary>
        /// A white stop at offset 0 and a black stop at offset 1, giving a white-to-black gradient.
        /// </summary>
        private void InitDefaultGradientStopInfo()
        {
            GradientStopData gs0 = new GradientStopData();
            gs0.Offset = 0;
            gs0.Color = Colors.White;

            GradientStopData gs1 = new GradientStopData();
            gs1.Offset = 1;
            gs1.Color = Colors.Black;

            GradientStops.Add(gs0);
            GradientStops.Add(gs1);
        }

        /// <summary>
        /// Linear default runs vertically, from top center (0.5, 0) to bottom center (0.5, 1), in
        /// relative brush coordinates.
        /// </summary>
        private void InitDefaultLinearInfo()
        {
            _dataContext.StartPointX = 0.5;
            _dataContext.StartPointY = 0.0;
            _dataContext.EndPointX = 0.5;
            _dataContext.EndPointY = 1.0;
        }

        /// <summary>
        /// Radial default is a circle centered in the area, with its origin at the center and both
        /// radii reaching the edges.
        /// </summary>
        private void InitDefaultRadialInfo()
        {
            _dataContext.CenterX = 0.5;
            _dataContext.CenterY = 0.5;
            _dataContext.GradientOriginX = 0.5;
            _dataContext.GradientOriginY = 0.5;
            _dataContext.RadiusX = 0.5;
            _dataContext.RadiusY = 0.5;
        }

        #endregion // Initialize brush metadata

        #region Set transparents based on brush type

        /// <summary>
        /// The first added item is the newly selected tab; any tab other than the solid or gradient
        /// item is treated as the no-brush choice.
        /// </summary>
        private void OnBrushTypeSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.AddedItems.Count != 0)
            {
                TabItem t = e.AddedItems[0] as TabItem;
                if (t != null)
                {
                    if (object.ReferenceEquals(t, _solidBrushItem))
                    {
                        OnSelectedSolidColor();
                    }
                    else if (object.ReferenceEquals(t, _gradientBrushItem))
                    {
                        OnSelectedGradient();
                    }
                    else
                    {
                        OnSelectedNull();
                    }
                }
            }
        }

        /// <summary>
        /// The check skips setting Brush to null when it is already null.
        /// </summary>
        private void OnSelectedNull()
        {
            if (Brush != null)
            {
                Brush = null;
            }
        }

        /// <summary>
        /// An existing solid brush is kept as it is; otherwise the model builds one from its
        /// current values.
        /// </summary>
        private void OnSelectedSolidColor()
        {
            if (!(Brush is SolidColorBrush))
            {
                Brush = _dataContext.Instance(BrushType.SolidColorBrush);
            }
        }

        /// <summary>
        /// An existing gradient of either kind is kept; otherwise the linear radio decides which
        /// kind of gradient is built.
        /// </summary>
        private void OnSelectedGradient()
        {
            if (!(Brush is GradientBrush))
            {
                if (_linearGradientRadio.IsChecked.Value)
                {
                    CreateLinearGradientBrush();
                }
                else
                {
                    CreateRadialGradientBrush();
                }
            }
        }

        private void CreateLinearGradientBrush()
        {
            Brush = _dataContext.Instance(BrushType.LinearGradientBrush);
        }

        private void CreateRadialGradientBrush()
        {
            Brush = _dataContext.Instance(BrushType.RadialGradientBrush);
        }

        /// <summary>
        /// Switches only from a radial gradient, so checking the radio while a solid or null brush
        /// is shown changes nothing.
        /// </summary>
        private void OnLinearRadioChecked(object sender, RoutedEventArgs e)
        {
            if (Brush is RadialGradientBrush)
            {
                CreateLinearGradientBrush();
            }
        }

        /// <summary>
        /// Mirror of the linear case: it converts only an existing linear gradient.
        /// </summary>
        private void OnRadialRadioChecked(object sender, RoutedEventArgs e)
        {
            if (Brush is LinearGradientBrush)
            {
                CreateRadialGradientBrush();
            }
        }

        /// <summary>
        /// Every model property change rebuilds the whole brush for the kind shown in the UI.
        /// _refBrush is set before Brush, so OnBrushChanged sees the same reference and leaves the
        /// model alone.
        /// </summary>
        private void OnDataModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // This method listens for changes on the model and creates a brush
            BrushDataModel dm = sender as BrushDataModel;
            if (dm != null)
            {
                var current = CurrentBrushType();
                switch (current)
                {
                    case BrushType.None:
                        _refBrush = null;
                        break;

                    default:
                        _refBrush = dm.Instance(current);
                        break;
                }

                Brush = _refBrush;
            }
        }

        /// <summary>
        /// The answer comes from the UI state, meaning the selected tab and the radial radio, not
        /// from the current Brush, so it reflects what the user has chosen even before a matching
        /// brush exists.
        /// </summary>
        private BrushType CurrentBrushType()
        {
            if (object.ReferenceEquals(_brushTypeSelector.SelectedItem, _solidBrushItem))
            {
                return BrushType.SolidColorBrush;
            }
            else if (object.ReferenceEquals(_brushTypeSelector.SelectedItem, _gradientBrushItem))
            {
                // The gradient tab means linear unless the radial radio is checked.
                if (!_radialGradientRadio.IsChecked.Value)
                {
                    return BrushType.LinearGradientBrush;
                }
                else
                {
                    return BrushType.RadialGradientBrush;
                }
            }

            return BrushType.None;
        }

        /// <summary>
        /// Puts the tabs, radios and parameter panels in line with Brush after the model has been
        /// reloaded. Only the solid case points the color pickers at the model; for gradients the
        /// pickers are pointed at the selected stop later, when the stop list selection changes.
        /// </summary>
        private void SetBrushTypeSelection()
        {
            if (Brush is SolidColorBrush)
            {
                _brushTypeSelector.SelectedItem = _solidBrushItem;
                SetColorPickerDataContext(_dataContext);
            }
            else if (Brush is GradientBrush)
            {
                RadialGradientBrush brush = Brush as RadialGradientBrush;
                if (brush != null)
                {
                    _radialGradientRadio.IsChecked = true;
                    _linearBrushParams.Visibility = Visibility.Collapsed;
                    _radialBrushParams.Visibility = Visibility.Visible;
                }
                else
                {
                    _linearGradientRadio.IsChecked = true;
                    _linearBrushParams.Visibility = Visibility.Visible;
                    _radialBrushParams.Visibility = Visibility.Collapsed;
                }
                _brushTypeSelector.SelectedItem = _gradientBrushItem;
                // The preview is rebuilt from the freshly loaded stops, and the first stop is then
                // scheduled for selection.
                InitGradientBackgroundBrush();
                UpdateGradientStopsDisplaySelection();
            }
            else
            {
                _brushTypeSelector.SelectedItem = _nullBrushItem;
            }
        }

        /// <summary>
        /// Both pickers share one data context, so either one edits the same color source.
        /// </summary>
        private void SetColorPickerDataContext(object dataContext)
        {
            _solidBrushColorPicker.DataContext = dataContext;
            _gradientColorPicker.DataContext = dataContext;
        }

        #endregion // Set transparents based on brush type

        #region Attend to change in gradient info

        /// <summary>
        /// Keeps the preview brush in step with the model by index. Added items are inserted at
        /// NewStartingIndex plus their position in the batch. Each removed item is taken out at
        /// OldStartingIndex, because every removal shifts the next one down into that slot; for
        /// example, removing two items starting at index 1 calls RemoveAt(1) twice.
        /// </summary>
        private void OnGradientStopsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                int i = 0;
                foreach (GradientStopData gsInfo in e.NewItems)
                {
                    GradientStop gs = new GradientStop();
                    gs.Offset = gsInfo.Offset;
                    gs.Color = gsInfo.Color;
                    _gradientStopBrush.GradientStops.Insert(e.NewStartingIndex + i, gs);
                    i++;
                }
            }

            if (e.OldItems != null)
            {
                for (int i = 0; i < e.OldItems.Count; i++)
                {
                    _gradientStopBrush.GradientStops.RemoveAt(e.OldStartingIndex);
                }
            }
        }

        /// <summary>
        /// A full rebuild, needed because the preview's GradientStop objects are separate copies
        /// with no link back to the GradientStopData they were made from.
        /// </summary>
        private void InitGradientBackgroundBrush()
        {
            _gradientStopBrush.GradientStops.Clear();
            foreach (GradientStopData gsInfo in GradientStops)
            {
                GradientStop gs = new GradientStop();
                gs.Offset = gsInfo.Offset;
                gs.Color = gsInfo.Color;
                _gradientStopBrush.GradientStops.Add(gs);
            }
        }

        /// <summary>
        /// Runs only when nothing is selected yet and the brush has at least one stop.
        /// </summary>
        private void UpdateGradientStopsDisplaySelection()
        {
            GradientBrush gradientBrush = Brush as GradientBrush;
            if (gradientBrush != null && GradientStopsDisplay.SelectedIndex < 0)
            {
                if (gradientBrush.GradientStops.Count != 0)
                {
                    // We need to visit this at a later time since we need to wait until the
                    // GradientStops listbox has a chance to create its item containers
                    GradientStopsDisplay.LayoutUpdated += OnGradientStopLayoutUpdated;
                }
            }
        }

        /// <summary>
        /// LayoutUpdated fires many times; the handler stays attached until the first stop's
        /// container exists, and then selects that stop. It also detaches at once if the brush is
        /// no longer a gradient or has no stops.
        /// </summary>
        private void OnGradientStopLayoutUpdated(object sender, EventArgs e)
        {
            GradientBrush gradientBrush = Brush as GradientBrush;
            if (gradientBrush != null && gradientBrush.GradientStops.Count != 0)
            {
                // Visit this when list item containers are created
                object firstItem = GradientStops.FirstOrDefault();
                if (firstItem != null)
                {
                    DependencyObject container = GradientStopsDisplay.ItemContainerGenerator.ContainerFromItem(firstItem);
                    if (container != null)
                    {
                        // The GradientStops listbox has the item container.
                        // We can set the selection now.
                        GradientStopsDisplay.SelectedItem = firstItem;
                        GradientStopsDisplay.LayoutUpdated -= OnGradientStopLayoutUpdated;
                    }
                }
            }
            else
            {
                GradientStopsDisplay.LayoutUpdated -= OnGradientStopLayoutUpdated;
            }
        }

        /// <summary>
        /// Any change to a stop's data, such as its color or offset, rebuilds the preview and, in
        /// gradient mode, the edited brush.
        /// </summary>
        private void OnGradientStopDataPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            InitGradientBackgroundBrush();

            var current = CurrentBrushType();
            if (current == BrushType.LinearGradientBrush || current == BrushType.RadialGradientBrush)
            {
                _refBrush = _dataContext.Instance(current);
                Brush = _refBrush;
            }
        }

        /// <summary>
        /// Removing the item raises CollectionChanged, which drops the matching preview stop; the
        /// brush is then rebuilt without it.
        /// </summary>
        private void DeleteGradientStop(GradientStopData gsd)
        {
            GradientStops.Remove(gsd);
            var current = CurrentBrushType();
            if (current == BrushType.LinearGradientBrush || current == BrushType.RadialGradientBrush)
            {
                _refBrush = _dataContext.Instance(current);
                Brush = _refBrush;
            }
        }

        #endregion // Attend to change in gradient info

        #region Gradient stop display events

        /// <summary>
        /// Converts the click's X position into a fraction of the element's width; for example, a
        /// click at 50 pixels in a 200-pixel-wide strip adds a stop at offset 0.25.
        /// </summary>
        private void OnAddGradientStopClick(object sender, MouseButtonEventArgs e)
        {
            UIElement element = sender as UIElement;
            if (element != null)
            {
                AddGradientStop(e.GetPosition(element).X / element.RenderSize.Width);
                e.Handled = true;
            }
        }

        /// <summary>
        /// The new stop takes the gradient picker's current color and is appended to the end of the
        /// collection, whatever its offset. Its PropertyChanged handler is attached here because
        /// RegisterForDataModelChanges only covered the stops present when it ran.
        /// </summary>
        internal void AddGradientStop(double offset)
        {
            GradientStopData gs = new GradientStopData();
            gs.Offset = offset;
            gs.Color = _gradientColorPicker.Color;
            GradientStops.Add(gs);
            gs.PropertyChanged += OnGradientStopDataPropertyChanged;

            var current = CurrentBrushType();
            if (current == BrushType.LinearGradientBrush || current == BrushType.RadialGradientBrush)
            {
                _refBrush = _dataContext.Instance(current);
                Brush = _refBrush;
            }
        }

        /// <summary>
        /// Once deferred, the pickers edit the selected GradientStopData directly, and its
        /// PropertyChanged rebuilds the brush.
        /// </summary>
        private void OnGradientStopsDisplaySelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (Brush is GradientBrush)
            {
                // The reason why we do this is to give an opportunity to actually update
                // reference brush and the gradient stop brush as a result of user clicking
                // on the gradient display
                Dispatcher.BeginInvoke(() =>
                    {
                        SetColorPickerDataContext(GradientStopsDisplay.SelectedItem);
                    });
            }
        }

        #endregion Gradient stop display events

        #region Gradient Stop Dragging

        /// <summary>
        /// Both cursors start at the thumb's top-left corner in adorner-layer coordinates and stay
        /// hidden until the first drag delta decides which one to show. The thumb's height becomes
        /// the distance for deletion.
        /// </summary>
        private void InitThumbDragAdorner(FrameworkElement fe)
        {
            _trashDistance = fe.RenderSize.Height;
            ThumbCursor.Content = fe.DataContext;
            GradientStopAdornerLayer.Visibility = Visibility.Visible;
            ThumbCursor.Visibility = Visibility.Collapsed;
            TrashCursor.Visibility = Visibility.Collapsed;

            _startPos = fe.TransformToVisual(GradientStopAdornerLayer).Transform(new Point(0, 0));
            _currentPos = _startPos;
            ThumbCursor.SetValue(Canvas.LeftProperty, _startPos.X);
            ThumbCursor.SetValue(Canvas.TopProperty, _startPos.Y);
            TrashCursor.SetValue(Canvas.LeftProperty, _startPos.X);
            TrashCursor.SetValue(Canvas.TopProperty, _startPos.Y);
        }

        /// <summary>
        /// Clearing Content releases the stop data the cursor displayed during the drag.
        /// </summary>
        private void FinalizeThumbDragAdorner()
        {
            ThumbCursor.Content = null;
            GradientStopAdornerLayer.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// The thumb cursor's X is clamped to the drag area's width, while the trash cursor follows
        /// the pointer freely. For example, with a 12-pixel thumb started at Y 10, reaching Y 25 is
        /// 15 pixels away, so the trash cursor replaces the thumb cursor.
        /// </summary>
        private void UpdateThumbDragAdorner(double xOffset, double yOffset)
        {
            _currentPos.X += xOffset;
            _currentPos.Y += yOffset;

            double temp = _currentPos.X;
            if (temp < 0)
            {
                temp = 0;
            }
            else if (temp > _dragArea.RenderSize.Width)
            {
                temp = _dragArea.RenderSize.Width;
            }

            ThumbCursor.SetValue(Canvas.LeftProperty, temp);
            TrashCursor.SetValue(Canvas.LeftProperty, _currentPos.X);
            TrashCursor.SetValue(Canvas.TopProperty, _currentPos.Y);

            if (Math.Abs(_startPos.Y - _currentPos.Y) > _trashDistance)
            {
                TrashCursor.Visibility = Visibility.Visible;
                ThumbCursor.Visibility = Visibility.Collapsed;
            }
            else
            {
                TrashCursor.Visibility = Visibility.Collapsed;
                ThumbCursor.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Selecting the dragged stop also raises the list's selection change, which points the
        /// color pickers at that stop.
        /// </summary>
        private void OnThumbDragStarted(object sender, DragStartedEventArgs e)
        {
            NIThumb thumb = sender as NIThumb;
            if (thumb != null)
            {
                _draggingThumb = thumb;
                InitThumbDragAdorner(thumb);
                this.GradientStopsDisplay.SelectedItem = thumb.DataContext;
            }
        }

        /// <summary>
        /// Escape cancels only an active thumb drag, and OnThumbEndDrag then sees the drag as
        /// canceled and leaves the stop unchanged.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);

            if (_draggingThumb != null && _draggingThumb.IsDragging && e.Key == Key.Escape)
            {
                _draggingThumb.CancelDrag();
                e.Handled = true;
            }
        }

        private void OnThumbContinueDrag(object sender, DragDeltaEventArgs e)
        {
            UpdateThumbDragAdorner(e.HorizontalChange, e.VerticalChange);
        }

        /// <summary>
        /// Stored so that drag handling can read the area's rendered width.
        /// </summary>
        private void OnDragAreaLoaded(object sender, RoutedEventArgs e)
        {
            _dragArea = sender as UIElement;
        }

        /// <summary>
        /// The dragging thumb is cleared before anything else, so a later Escape cannot target a
        /// finished drag. The same vertical rule as the trash cursor decides deletion. Otherwise
        /// the pixel move becomes an offset change clamped to 0 to 1; for example, offset 0.5 moved
        /// 50 pixels in a 200-pixel area becomes 0.75, and moved -150 pixels becomes -0.25, which
        /// is clamped to 0.
        /// </summary>
        private void OnThumbEndDrag(object sender, DragCompletedEventArgs e)
        {
            _draggingThumb = null;
            FinalizeThumbDragAdorner();
            if (!e.Canceled)
            {
                NIThumb thumb = sender as NIThumb;
                if (thumb != null)
                {
                    GradientStopData gsd = thumb.DataContext as GradientStopData;
                    if (gsd != null)
                    {
                        if (Math.Abs(e.VerticalChange) > _trashDistance)
                        {
                            DeleteGradientStop(gsd);
                        }
                        else
                        {
                            double newOffset;
                            // A zero-width area would make the pixel-to-offset division
                            // meaningless, so in that case the offset is left as it was.
                            if (_dragArea.RenderSize.Width != 0)
                            {
                                newOffset = gsd.Offset + (e.HorizontalChange / _dragArea.RenderSize.Width);
                                if (newOffset < 0)
                                {
                                    newOffset = 0;
                                }
                                else if (newOffset > 1)
                                {
                                    newOffset = 1;
                                }

                                // Setting Offset raises the stop's PropertyChanged, which rebuilds
                                // the preview and the edited brush.
                                gsd.Offset = newOffset;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Works only in gradient mode and marks the key as handled once a stop is deleted.
        /// </summary>
        private void OnLayoutRootKeyDown(object sender, KeyEventArgs e)
        {
            if (Brush is GradientBrush)
            {
                if (e.Key == Key.Delete || e.Key == Key.Back)
                {
                    GradientStopData gsd = GradientStopsDisplay.SelectedItem as GradientStopData;
                    if (gsd != null)
                    {
                        DeleteGradientStop(gsd);
                        e.Handled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Unlike the LayoutRoot handler, this one deletes the selected stop without checking the
        /// brush type and without marking the key as handled.
        /// </summary>
        private void OnGradientStopsDisplayKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Delete || e.Key == Key.Back)
            {
                ListBox lb = sender as ListBox;
                if (lb != null)
                {
                    GradientStopData gsd = lb.SelectedItem as GradientStopData;
                    if (gsd != null)
                    {
                        DeleteGradientStop(gsd);
                    }
                }
            }
        }

        #endregion // Gradient Stop Dragging

        #region Recent color list

        /// <summary>
        /// Static, so every editor instance reads and changes the same list.
        /// </summary>
        public static ObservableCollection<Brush> RecentBrushes
        {
            get { return _recentBrushes; }
        }

        /// <summary>
        /// Null brushes are ignored, as are brushes already in the list by reference or by
        /// SameBrush. If the previous entry came from the same element and property, the new brush
        /// takes its place instead of being added. Otherwise it is appended while there is room.
        /// Once the list is full, entries 1 to 9 shift down to 0 to 8 and the new brush goes into
        /// slot 9.
        /// </summary>
        public static void AddToRecentColors(FrameworkElement element, string propertyName, Brush brush)
        {
            RecentBrushInfo rci = new RecentBrushInfo();
            rci.Element = element;
            rci.PropertyName = propertyName;
            rci.Brush = brush;

            if (brush == null)
            {
                return;
            }

            // This check uses default equality; the SameBrush loop that follows also catches
            // distinct brush objects that have the same values.
            if (RecentBrushes.Contains(rci.Brush))
            {
                return;
            }

            foreach (Brush b in RecentBrushes)
            {
                if (SameBrush(b, brush))
                {
                    return;
                }
            }

            // compare to last added color to avoid consecutive additions caused by opening and closing the same editor multiple times
            if ((_recentBrushes.Count > 0))
            {
                RecentBrushInfo lastBrush = _recentBrushInfos[_recentBrushInfos.Count - 1];
                if ((lastBrush.Element == element) && (lastBrush.PropertyName == propertyName))
                {
                    // if the last color was also set in the brush editor, replace it
                    RecentBrushes[RecentBrushes.Count - 1] = rci.Brush;
                    return;
                }
            }

            // Add symmetrically consistent with the appearance
            // Evenly insert from the last one
            if (RecentBrushes.Count < MaxColumns)
            {
                RecentBrushes.Add(rci.Brush);
                _recentBrushInfos.Add(rci);
            }
            else
            {
                // The shifted list is built in arrays and then written back with Clear and Add, so
                // observers see one reset followed by ten additions.
                Brush[] brushes = new Brush[MaxColumns];
                RecentBrushInfo[] brushInfos = new RecentBrushInfo[MaxColumns];

                for (int i = 0; i < MaxColumns - 1; i++)
                {
                    brushes[i] = RecentBrushes[i + 1];
                    brushInfos[i] = _recentBrushInfos[i + 1];
                }

                brushes[MaxColumns - 1] = brush;
                brushInfos[MaxColumns - 1] = new RecentBrushInfo();
                brushInfos[MaxColumns - 1].Brush = brush;
                brushInfos[MaxColumns - 1].Element = element;
                brushInfos[MaxColumns - 1].PropertyName = propertyName;

                RecentBrushes.Clear();
                _recentBrushInfos.Clear();
                for (int i = 0; i < MaxColumns; i++)
                {
                    RecentBrushes.Add(brushes[i]);
                    _recentBrushInfos.Add(brushInfos[i]);
                }
            }
        }

        /// <summary>
        /// Brushes count as the same if they are the same object, two solid brushes of one color,
        /// or two gradients of one kind with equal geometry and equal stops. Stops are compared by
        /// position, so the same stops in a different order count as different. Brushes of
        /// different kinds never match.
        /// </summary>
        internal static bool SameBrush(Brush b1, Brush b2)
        {
            if (object.ReferenceEquals(b1, b2))
            {
                return true;
            }

            // Solid color brush
            var scb1 = b1 as SolidColorBrush;
            var scb2 = b2 as SolidColorBrush;

            if (scb1 != null && scb2 != null &&
                scb1.Color == scb2.Color)
            {
                return true;
            }

            // Linear gradient brush
            var lgb1 = b1 as LinearGradientBrush;
            var lgb2 = b2 as LinearGradientBrush;
            if (lgb1 != null && lgb2 != null &&
                lgb1.StartPoint == lgb2.StartPoint &&
                lgb1.EndPoint == lgb2.EndPoint &&
                lgb1.GradientStops.Count == lgb2.GradientStops.Count)
            {
                bool found = true;
                for (int i = 0; i < lgb1.GradientStops.Count; i++)
                {
                    GradientStop gs1 = lgb1.GradientStops[i];
                    GradientStop gs2 = lgb2.GradientStops[i];

                    if (gs1.Color != gs2.Color || gs1.Offset != gs2.Offset)
                    {
                        found = false;
                        break;
                    }
                }

                if (found)
                {
                    return true;
                }
            }

            // Radial gradient brush
            var rgb1 = b1 as RadialGradientBrush;
            var rgb2 = b2 as RadialGradientBrush;
            if (rgb1 != null && rgb2 != null &&
                rgb1.Center == rgb2.Center &&
                rgb1.GradientOrigin == rgb2.GradientOrigin &&
                rgb1.RadiusX == rgb2.RadiusX &&
                rgb1.RadiusY == rgb2.RadiusY &&
                rgb1.GradientStops.Count == rgb2.GradientStops.Count)
            {
                bool found = true;
                for (int i = 0; i < rgb1.GradientStops.Count; i++)
                {
                    GradientStop gs1 = rgb1.GradientStops[i];
                    GradientStop gs2 = rgb2.GradientStops[i];

                    if (gs1.Color != gs2.Color || gs1.Offset != gs2.Offset)
                    {
                        found = false;
                        break;
                    }
                }

                if (found)
                {
                    return true;
                }
            }

            return false;
        }

        #endregion // Recent color list

        #region Editor visibility controls

        /// <summary>
        /// Changes are copied into the data model, which is what the editor's UI is bound to.
        /// </summary>
        public static readonly DependencyProperty GradientEditorVisibilityProperty =
            DependencyProperty.Register("GradientEditorVisibility", typeof(Visibility), typeof(BrushEditor),
            new PropertyMetadata(OnGradientEditorVisibilityChanged));

        public Visibility GradientEditorVisibility
        {
            get { return (Visibility)GetValue(GradientEditorVisibilityProperty); }
            set { SetValue(GradientEditorVisibilityProperty, value); }
        }

        private static void OnGradientEditorVisibilityChanged(object sender, DependencyPropertyChangedEventArgs args)
        {
            BrushEditor bec = sender as BrushEditor;
            if (bec != null)
            {
                // The new value is read back through the CLR property rather than taken from args,
                // and gives the same result.
                bec._dataContext.GradientEditorVisibility = bec.GradientEditorVisibility;
            }
        }

        /// <summary>
        /// Set the same way as GradientEditorVisibility: each change is copied into the data model.
        /// </summary>
        public static readonly DependencyProperty NullBrushEditorVisibilityProperty =
            DependencyProperty.Register("NullBrushEditorVisibility", typeof(Visibility), typeof(BrushEditor),
            new PropertyMetadata(OnNullBrushEditorVisibilityChanged));

        public Visibility NullBrushEditorVisibility
        {
            get { return (Visibility)GetValue(NullBrushEditorVisibilityProperty); }
            set { SetValue(NullBrushEditorVisibilityProperty, value); }
        }

        private static void OnNullBrushEditorVisibilityChanged(object sender, DependencyPropertyChangedEventArgs args)
        {
            BrushEditor bec = sender as BrushEditor;
            if (bec != null)
            {
                bec._dataContext.NullBrushEditorVisibility = bec.NullBrushEditorVisibility;
            }
        }

        #endregion // Editor visibility controls
    }
}
