using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Rendering;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.DataManagement.Design
{
    /// <summary>
    /// Interaction logic for TimeDomainGraph.xaml.
    /// </summary>
    [StableApi]
    public partial class TimeDomainGraph : UserControl
    {
        private readonly ControlAdorner _graphCursorAdorner;
        private readonly GraphCursorBox _graphCursorBox;
        /// <summary>
        /// This is the label offset used before any label has been measured. It is updated in
        /// UpdateCursorAdornerPosition.
        /// </summary>
        private double _topOffset = -14;
        private readonly double _graphCursorMargin = 12;
        private readonly double _cursorMarginOffset = -3;
        private ControlAdorner _graphFirstStaticCursorAdorner;
        private ControlAdorner _graphSecondStaticCursorAdorner;
        private AdornerLayer _adornerLayer;

        /// <summary>
        /// Identifies the <see cref="CursorVisibility"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty CursorVisibilityProperty = DependencyProperty.Register(nameof(CursorVisibility), typeof(Visibility), typeof(TimeDomainGraph), new PropertyMetadata(Visibility.Hidden));

        /// <summary>
        /// Gets the Visibility of the cursor, it becomes Hidden when live is enabled or set to Visible when live is disabled.
        /// </summary>
        public Visibility CursorVisibility
        {
            get { return (Visibility)GetValue(CursorVisibilityProperty); }
            private set { SetValue(CursorVisibilityProperty, value); }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TimeDomainGraph" /> class.
        /// </summary>
        /// <param name="host">The host for composition in this class used to update thread at runtime.</param>
        /// <param name="timingMetadata">The timing metadata to be consumed by this class.</param>
        public TimeDomainGraph(ICompositionHost host, IGraphPanelTimingMetadata timingMetadata)
        {
            InitializeComponent();
            if (host != null)
            {
                // Renderer setup runs on the host's thread when the constructor is called from
                // another one.
                host.InvokeIfNecessary(() =>
                {
                    MainGraph.DefaultPlotRenderers.Clear();
                    MainGraph.DefaultPlotRenderers.AddRange(GraphViewerUtility.CreateDefaultPlotRenderers());
                }, System.Reflection.ConstructorInfo.ConstructorName);
            }

            Loaded += TimeDomainGraph_Loaded;
            MainGraph.PlotAreaMouseLeave += MainGraph_PlotAreaMouseLeave;
            MainGraph.PlotAreaMouseMove += MainGraph_PlotAreaMouseMove;

            _graphCursorBox = new GraphCursorBox();
            _graphCursorAdorner = new ControlAdorner(MainGraph, _graphCursorBox);

            Cursor1.TargetShape = new HollowEllipseShape();
            Cursor2.TargetShape = new HollowEllipseShape();

            // The static cursors are drawn above the mouse cursor. Lower ZIndex values are drawn
            // further back.
            Cursor1.ZIndex = -1;
            Cursor2.ZIndex = -1;
            MouseCursor.ZIndex = -2;

            MainGraph.DataProcessed += MainGraphDataProcessed;
            DataContextChanged += TimeDomainGraph_DataContextChanged;

            // Allow panning only in the X direction.
            GraphInteractionCollection interactions = new GraphInteractionCollection();

            interactions.Add(GraphInteraction.PanHorizontal);
            // A frozen collection cannot be changed afterwards, so a change of interactions needs
            // a new collection.
            interactions.Freeze();

            MainGraph.Interactions = interactions;

            // The divisions are cloned so that the alignment and label presenter edits below apply
            // to this axis's own instance.
            MainGraph_xAxis.MajorDivisions = (RangeLabeledDivisions)MainGraph_xAxis.MajorDivisions.Clone();
            MainGraph_xAxis.MajorDivisions.MaximumLabelAlignment = RelativeAlignment.Far;
            MainGraph_xAxis.MajorDivisions.MinimumLabelAlignment = RelativeAlignment.Near;
            MainGraph_xAxis.MajorDivisions.LabelPresenter = new TimeDomainAxisFormatter(timingMetadata);

            // The listener resets IsInverted whenever it changes, so the x-axis always stays
            // non-inverted.
            _xAxisInvertedChanged = DependencyPropertyDescriptor.FromProperty(Axis<double>.IsInvertedProperty, MainGraph_xAxis.GetType());
            _xAxisInvertedChanged.AddValueChanged(MainGraph_xAxis, XAxisInvertedChangedOnChanged);
        }

        /// <summary>
        /// Update the axis visibility based on the selected axis.
        /// </summary>
        /// <param name="currentSelection">The items to search the plots within and the key/value pairs to search with.</param>
        public void UpdateAxis(IEnumerable<IPlotAxisInfo> currentSelection)
        {
            ViewModel.UpdateAxis(currentSelection);
            UpdateCursors(false);
        }

        /// <summary>
        /// Gets the view model.
        /// </summary>
        public TimeDomainGraphViewModel ViewModel
        {
            get { return DataContext as TimeDomainGraphViewModel; }
        }

        #region Event Handlers

        #region Data Context Changes

        private void TimeDomainGraph_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            //During the unload of the DataViewer, the DataContext is asigned to the WorkingData of the TabSwitcher.
            //We do not need to execute the following code in this scenario because it won't never be going to show in live mode
            //Also, the calls to update the axis are heavy for this scenario because we are not showing anything.
            var oldViewModel = e.OldValue as TimeDomainGraphViewModel;
            if (oldViewModel != null)
            {
                oldViewModel.PropertyChanged -= ViewModel_PropertyChanged;
                if (oldViewModel.OwningViewModel != null)
                {
                    WeakEventManager<ObservableCollection<GraphPlotBinder>, EventArgs>.RemoveHandler(oldViewModel.OwningViewModel.GraphBinders, nameof(ObservableCollection<GraphPlotBinder>.CollectionChanged), OwningViewModelGraphBindersCollectionChanging);
                    WeakEventManager<INotifyPropertyChanged, PropertyChangedEventArgs>.RemoveHandler(oldViewModel.OwningViewModel, nameof(INotifyPropertyChanged.PropertyChanged), OwningViewModelPropertyChanged);
                }
            }
            if (ViewModel != null)
            {
                ViewModel.PropertyChanged += ViewModel_PropertyChanged;
                Cursor1.PositionChanged -= Cursor1PositionChanged;
                Cursor2.PositionChanged -= Cursor2PositionChanged;
                GraphCursorDragThumb thumb = new GraphCursorDragThumb(Cursor1, MainGraph, "C1:", ViewModel.OwningViewModel);
                thumb.TextContainerPanel.Background = StockDiagramUIResources.RootDiagramBackgroundBrush;
                thumb.PositionChanged += FirstStaticCursorThumbPositionChanged;

                //Set up cursor adorners above the graph cursors.
                _graphFirstStaticCursorAdorner = new ControlAdorner(MainGraph, thumb);
                _graphFirstStaticCursorAdorner.Placement = Placement.TopCenter;

                // The initial left comes from the cursor before it is positioned. Later values
                // come from the PositionChanged handlers.
                _graphFirstStaticCursorAdorner.CustomLeft = Cursor1.GetScreenPosition().X;
                _graphFirstStaticCursorAdorner.CustomTop = _topOffset;

                thumb = new GraphCursorDragThumb(Cursor2, MainGraph, "C2:", ViewModel.OwningViewModel);
                thumb.TextContainerPanel.Background = StockDiagramUIResources.RootDiagramBackgroundBrush;
                thumb.PositionChanged += SecondStaticCursorThumbPositionChanged;

                _graphSecondStaticCursorAdorner = new ControlAdorner(MainGraph, thumb);
                _graphSecondStaticCursorAdorner.Placement = Placement.TopCenter;

                _graphSecondStaticCursorAdorner.CustomLeft = Cursor2.GetScreenPosition().X;
                _graphSecondStaticCursorAdorner.CustomTop = _topOffset;

                // Start the two cursors at opposite ends so their labels do not overlap at first.
                Cursor1.SetRelativePosition(0.0);
                Cursor2.SetRelativePosition(1.0);

                Cursor1.PositionChanged += Cursor1PositionChanged;
                Cursor2.PositionChanged += Cursor2PositionChanged;

                WeakEventManager<ObservableCollection<GraphPlotBinder>, EventArgs>.AddHandler(ViewModel.OwningViewModel.GraphBinders, nameof(ObservableCollection<GraphPlotBinder>.CollectionChanged), OwningViewModelGraphBindersCollectionChanging);
                WeakEventManager<INotifyPropertyChanged, PropertyChangedEventArgs>.AddHandler(ViewModel.OwningViewModel, nameof(INotifyPropertyChanged.PropertyChanged), OwningViewModelPropertyChanged);
            }
        }

        private void OwningViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Rebinding here as well as on GraphBinders changes makes sure the readout bindings
            // are refreshed after each LiveData switch.
            if (e.PropertyName == nameof(IGraphPanelViewModel.LiveData))
            {
                // We don't know when the GraphBinders collection was modified, but we know it changes
                // before LiveData changes. By handling the GraphBinders changes directly (as well as for
                // LiveData changes) we can make sure that we update the bindings each time. We MUST update
                // the bindings every time because we suppress errors otherwise. By updating them every time
                // we don't have to worry where LiveData was turned on or off.
                RefreshMouseAdornerBindings();
            }
        }

        private void OwningViewModelGraphBindersCollectionChanging(object sender, EventArgs eventArgs)
        {
            RefreshMouseAdornerBindings();
            // A binder change can change which plots are visible, so cursor visibility is
            // recomputed without moving the cursors.
            UpdateCursors(false);
        }

        #endregion

        #region Property Changes

        private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(ViewModel.LiveData))
            {
                UpdateAdornerState();
                // Leaving or entering live mode puts the cursors back at the plot ends.
                UpdateCursors(true); // This hides the graph cursors if in live mode.

                if (ViewModel.LiveData)
                {
                    SetAxisToLiveMode();
                }
                else
                {
                    SetAxisToStaticMode();
                }
            }
        }

        private void SetAxisToLiveMode()
        {
            MainGraph_xAxis.Style = (Style)Resources["GraphViewerNullGridlinesStyle"];
        }

        private void SetAxisToStaticMode()
        {
            MainGraph_xAxis.Style = (Style)Resources["GraphViewerAxisStyle"];
        }

        #endregion

        #region Mouse Events

        private void MainGraph_PlotAreaMouseLeave(object sender, MouseEventArgs e)
        {
            // The layer is looked up the same way as in the mouse-move handler. If there is no
            // layer, only the mouse cursor is hidden.
            var adornerLayer = AdornerLayer.GetAdornerLayer(MainGraph);
            if (adornerLayer != null && adornerLayer.Contains(_graphCursorAdorner))
            {
                adornerLayer.Remove(_graphCursorAdorner);
            }

            MouseCursor.Visibility = Visibility.Hidden;
        }

        #endregion

        #region Graph Events

        //data processed is called after data is rendered in the plot area but before the updated axis values
        //has been rendered. So when updating the cursors with the latest axes ranges their positions are not
        //up to date at this point. They are updated for the new ranges the next time data is processed.
        //This will not be an issue if the axis is at the max and min and the data is sent for rendering and then
        //the new min and max are updated. in this case the cursor will be updated in the DataProcessed event.
        //this initial update will only happen if the min and max are not 0 and 10, this is most likely, but
        //not guaranteed to happen when the data is initially loaded (and the graph panel animation is resized).
        //The update on the first call to DataProcessed is guaranteed to be correct because the ranges have
        //been updated before the updated values of the data is rendered in the plot area.
        //There is no way to guarantee a second call to data processed if the waveform is not set to be
        //repainted. This is why this is done twice.
        private void UpdateCursors(bool resetPosition)
        {
            // Cursors show only when not live and at least one plot is visible. This applies
            // whether or not positions are reset.
            CursorVisibility = (!ViewModel.LiveData && MainGraph.Plots.Any(plot => plot.Visibility == Visibility.Visible))
                                ? Visibility.Visible
                                : Visibility.Hidden;

            if (resetPosition)
            {
                // A reset puts Cursor1 at the left end and Cursor2 at the right end of the visible
                // x range.
                Cursor1.SetRelativePosition(0.0);
                Cursor2.SetRelativePosition(1.0);
            }
        }

        private void MainGraphDataProcessed(object sender, DataProcessedEventArgs e)
        {
            // The x-axis range (0, 10) is taken as the value before any data has set the range.
            // Cursors are reset to the plot edges on every data pass until the range differs from
            // it. After that this handler unsubscribes itself, so later data never moves the
            // cursors again.
            bool axisUpdated = MainGraph_xAxis.Range != new Range<double>(0, 10);
            UpdateCursors(axisUpdated);

            if (axisUpdated)
            {
                // From here on, cursor positions change only by user drag or by UpdateCursors
                // calls from other events.
                MainGraph.DataProcessed -= MainGraphDataProcessed;
            }
        }

        #endregion

        #region Adorners

        private void AddAdorners()
        {
            if ((ViewModel != null) && !ViewModel.LiveData)
            {
                // The layer is cached here and used later by ClearAdornerLayer and the mouse-leave
                // handler. Before the first add, those calls do nothing.
                _adornerLayer = AdornerLayer.GetAdornerLayer(MainGraph);
                if (_adornerLayer != null)
                {
                    //remove cursor adorners to avoid duplications
                    if (_adornerLayer.Contains(_graphFirstStaticCursorAdorner))
                    {
                        _adornerLayer.Remove(_graphFirstStaticCursorAdorner);
                    }
                    if (_adornerLayer.Contains(_graphSecondStaticCursorAdorner))
                    {
                        _adornerLayer.Remove(_graphSecondStaticCursorAdorner);
                    }

                    _adornerLayer.Add(_graphFirstStaticCursorAdorner);
                    _adornerLayer.Add(_graphSecondStaticCursorAdorner);
                }
            }
        }

        private void UpdateCursorAdornerPosition(ControlAdorner cursorAdorner, double xPosition)
        {
            var thumb = (GraphCursorDragThumb)(cursorAdorner.Child);
            var adornerLayer = AdornerLayer.GetAdornerLayer(MainGraph);
            if (adornerLayer == null)
                return;

            if (cursorAdorner.Placement != Placement.TopCenter)
            {
                cursorAdorner.Placement = Placement.TopCenter;
            }

            // Keep the label's center from going past the right edge of the plot area. Example:
            // graph width 500, right margin 20 and label width 40 limit xPosition to 460.
            if (xPosition > (MainGraph.ActualWidth - MainGraph.DesiredPlotAreaMargin.Right - (cursorAdorner.ActualWidth / 2)))
            {
                xPosition = MainGraph.ActualWidth - MainGraph.DesiredPlotAreaMargin.Right - (cursorAdorner.ActualWidth / 2);
            }

            // Keep the label's center from going past the left edge of the plot area. Example:
            // left margin 30 and label width 40 limit xPosition to at least 10.
            if (xPosition < (MainGraph.DesiredPlotAreaMargin.Left - (cursorAdorner.ActualWidth / 2)))
            {
                xPosition = MainGraph.DesiredPlotAreaMargin.Left - (cursorAdorner.ActualWidth / 2);
            }

            cursorAdorner.CustomLeft = xPosition;

            // These are the label's edges in adorner-layer coordinates. The graph's own margin is
            // added because the layer spans more than the graph.
            double cursorAdornerRightSideScreenPosition = xPosition + cursorAdorner.ActualWidth + MainGraph.Margin.Left;
            double cursorAdornerLeftSideScreenPosition = xPosition + MainGraph.Margin.Left;

            // When the label overflows the layer on the right, the thumb pointer is moved left
            // inside the label. It keeps pointing at the cursor line while the label body stays in
            // view.
            if (cursorAdornerRightSideScreenPosition > adornerLayer.ActualWidth)
            {
                thumb.PointerGrid.HorizontalAlignment = HorizontalAlignment.Left;
                double pointerOffset = (cursorAdorner.ActualWidth / 2) +
                                       (cursorAdornerRightSideScreenPosition - adornerLayer.ActualWidth) -
                                       (thumb.ThumbShape.ActualWidth / 2);
                thumb.PointerGrid.Margin = new Thickness(pointerOffset, 0, 0, 0);
            }
            else if (cursorAdornerLeftSideScreenPosition < 0)
            {
                thumb.PointerGrid.HorizontalAlignment = HorizontalAlignment.Right;
                double pointerOffset = (cursorAdorner.ActualWidth / 2) - cursorAdornerLeftSideScreenPosition -
                                       (thumb.ThumbShape.ActualWidth / 2);
                thumb.PointerGrid.Margin = new Thickness(0, 0, pointerOffset, 0);
            }

            else if (thumb.PointerGrid.HorizontalAlignment != HorizontalAlignment.Center)
            {
                thumb.PointerGrid.HorizontalAlignment = HorizontalAlignment.Center;
                thumb.PointerGrid.Margin = new Thickness(0, 0, 0, 0);
            }

            if (cursorAdorner.ActualHeight > 0)
            {
                // Once the label adorner has a measured height, the offset lifts it so its bottom
                // sits at the top of the plot area. Example: adorner height 30 and plot-area top
                // margin 10 give -20. The stored offset is reused by both cursor labels and by the
                // next call.
                _topOffset = -1 * (cursorAdorner.ActualHeight - MainGraph.DesiredPlotAreaMargin.Top);
            }

            cursorAdorner.CustomTop = _topOffset;
            Thickness graphMargins = MainGrid.Margin;
            // This pushes the whole grid down by the space the labels take above the plot.
            // Example: offset -20 with the -3 adjustment gives a top margin of 17.
            graphMargins.Top = _cursorMarginOffset - _topOffset;
            MainGrid.Margin = graphMargins;

            UpdateAdornerState();
        }

        private void CheckCursorState(MultiPlotCursor cursor, GraphCursorDragThumb thumb)
        {
            // With no thumbnail range, the thumb keeps its current mode.
            if (ViewModel.OwningViewModel.ThumbnailRange != null)
            {
                double thumbnailMaximum = (double)ViewModel.OwningViewModel.ThumbnailRange.GetMaximum();
                double thumbnailMinimum = (double)ViewModel.OwningViewModel.ThumbnailRange.GetMinimum();
                // Delta is the width of one plot-area pixel in axis units. Example: thumbnail
                // range 0..100 over 500 pixels gives 0.2. A cursor is marked off-screen only when
                // it is more than a pixel outside the range, so rounding at the edges does not
                // flip the mode.
                double delta = (thumbnailMaximum - thumbnailMinimum) / MainGraph.GetPlotAreaSize().Width;

                if ((double)cursor.AxisValue < thumbnailMinimum - delta)
                {
                    thumb.Mode = GraphCursorThumbMode.OffScreenLeft;
                }
                else if ((double)cursor.AxisValue > thumbnailMaximum + delta)
                {
                    thumb.Mode = GraphCursorThumbMode.OffScreenRight;
                }
                else
                {
                    thumb.Mode = GraphCursorThumbMode.OnScreen;
                }
            }
        }

        #region Graph Cursor Events
        private void Cursor1PositionChanged(object sender, EventArgs e)
        {
            // The cursor's screen X is relative to the plot area. Adding the left plot margin and
            // subtracting half the label width centers the label over the cursor line.
            UpdateCursorAdornerPosition(_graphFirstStaticCursorAdorner, ((Cursor1.GetScreenPosition().X) + MainGraph.DesiredPlotAreaMargin.Left - (_graphFirstStaticCursorAdorner.ActualWidth / 2)));
            CheckCursorState(Cursor1, (GraphCursorDragThumb)(_graphFirstStaticCursorAdorner.Child));
        }

        private void Cursor2PositionChanged(object sender, EventArgs e)
        {
            UpdateCursorAdornerPosition(_graphSecondStaticCursorAdorner, ((Cursor2.GetScreenPosition().X) + MainGraph.DesiredPlotAreaMargin.Left - (_graphSecondStaticCursorAdorner.ActualWidth / 2)));
            CheckCursorState(Cursor2, (GraphCursorDragThumb)(_graphSecondStaticCursorAdorner.Child));
        }

        private void FirstStaticCursorThumbPositionChanged(object sender, ValueChangedEventArgs<Point> e)
        {
            // The thumb reports the dragged position in the same plot-area coordinates as the
            // cursor, so the same conversion applies.
            UpdateCursorAdornerPosition(_graphFirstStaticCursorAdorner, ((e.NewValue.X) + MainGraph.DesiredPlotAreaMargin.Left - (_graphFirstStaticCursorAdorner.ActualWidth / 2)));
        }

        private void SecondStaticCursorThumbPositionChanged(object sender, ValueChangedEventArgs<Point> e)
        {
            UpdateCursorAdornerPosition(_graphSecondStaticCursorAdorner, ((e.NewValue.X) + MainGraph.DesiredPlotAreaMargin.Left - (_graphSecondStaticCursorAdorner.ActualWidth / 2)));
        }
        #endregion

        #endregion Adorners

        #region Mouse Cursor

        private void MainGraph_PlotAreaMouseMove(object sender, MouseEventArgs e)
        {
            var plotAreaPosition = MainGraph.GetPlotAreaPosition(e);
            MouseCursor.SetScreenPositionIncludeY(plotAreaPosition);
            _graphCursorBox.UpdateCursorBoxForNewValues();
            var plotAreaLeftAbsolutePosition = MainGraph.DesiredPlotAreaMargin.Left;
            _graphCursorAdorner.Placement = Placement.TopCenter;
            // The readout box starts to the right of the mouse, separated by the fixed margin.
            _graphCursorAdorner.CustomLeft = plotAreaPosition.X + plotAreaLeftAbsolutePosition + _graphCursorMargin;
            _graphCursorAdorner.CustomTop = plotAreaPosition.Y;

            var adornerLayer = AdornerLayer.GetAdornerLayer(MainGraph);
            if (adornerLayer != null)
            {
                //When the custom top is set, the adorner is recalculated in such a way that left justifies it with the parent control.
                if (plotAreaPosition.X + plotAreaLeftAbsolutePosition + _graphCursorAdorner.ActualWidth + _graphCursorMargin >= adornerLayer.ActualWidth)
                {
                    _graphCursorAdorner.CustomLeft = plotAreaPosition.X + plotAreaLeftAbsolutePosition - _graphCursorAdorner.ActualWidth - _graphCursorMargin;
                }

                // The adorner is removed on every move and added again only if the conditions
                // below hold. This keeps at most one copy in the layer and hides it when they
                // fail.
                if (adornerLayer.Contains(_graphCursorAdorner))
                {
                    //remove the adorner since the CustomLeft and CustomTop are recalculated each time this event fires
                    adornerLayer.Remove(_graphCursorAdorner);
                }

                // Same rule as in UpdateCursors: cursors show only out of live mode and with at
                // least one visible plot.
                CursorVisibility = (!ViewModel.LiveData && MainGraph.Plots.Any(plot => plot.Visibility == Visibility.Visible))
                    ? Visibility.Visible
                    : Visibility.Hidden;

                //Only show the mouse position adorner if the cursors are visible, at least one plot is visible and the mouse is within the plot area bounds.
                if (CursorVisibility == Visibility.Visible &&
                    ViewModel.OwningViewModel.PlotAxisInformation.Any(plot => plot.IsPlotVisible) &&
                    //Check if the mouse position has a positive X and Y. This is required because when the data is loading, the plot is cleared and the position is set to (-X, -Y).
                    (plotAreaPosition.X > 0
                    && plotAreaPosition.Y > 0
                    && plotAreaPosition.X < MainGraph.ActualWidth - MainGraph.DesiredPlotAreaMargin.Right - MainGraph.DesiredPlotAreaMargin.Left
                    && plotAreaPosition.Y < MainGraph.ActualHeight - MainGraph.DesiredPlotAreaMargin.Bottom - MainGraph.DesiredPlotAreaMargin.Top))
                {
                    adornerLayer.Add(_graphCursorAdorner);
                    if (MouseCursor.Visibility != Visibility.Visible)
                    {
                        MouseCursor.Visibility = Visibility.Visible;
                    }
                    // Return early so the hide step below runs only when the readout is not shown.
                    return;
                }
                if (MouseCursor.Visibility != Visibility.Hidden)
                {
                    MouseCursor.Visibility = Visibility.Hidden;
                }
            }
        }

        #endregion Mouse Cursor

        #endregion Event Handlers

        #region Load-Unload Methods

        /// <summary>
        /// Runs when this class is rendered.
        /// </summary>
        /// <param name="sender">The object emitting the event.</param>
        /// <param name="e">Data associated with the <see cref="FrameworkElement.Loaded"/> event.</param>
        private void TimeDomainGraph_Loaded(object sender, RoutedEventArgs e)
        {
            // Anti-aliasing is turned on only in retained render mode and off in every other mode.
            if (MainGraph.ActualRenderMode != RenderMode.Vector)
            {
                MainGraph.SetValue(GraphConfiguration.IsAntiAliasedProperty, false);
            }
            else
            {
                MainGraph.SetValue(GraphConfiguration.IsAntiAliasedProperty, true);
            }

            // Loaded and Unloaded swap handlers, so each runs once per load cycle and setup
            // repeats when the control is shown again.
            Unloaded += TimeDomainGraph_Unloaded;
            Loaded -= TimeDomainGraph_Loaded;

            RefreshMouseAdornerBindings();
            UpdateCursors(true);
            UpdateAdornerState();

            // Without an edit site, adorners are updated only through LiveData and cursor events,
            // never on document switches.
            DocumentEditSite documentEditSite = DocumentEditSite.GetEditSite(this);
            if (documentEditSite != null)
            {
                //We need to listen for when the active document changes so we can add and remove the cursor adorners when appropriate
                //(Unapplied context changes crossing document boundaries).
                WeakEventManager<DocumentEditSite, ActiveEditorChangedEventArgs>.AddHandler(documentEditSite, nameof(DocumentEditSite.ActiveEditorChanged), ActiveEditorChanged);
            }
        }

        private void UpdateAdornerState()
        {
            // If there is no edit site or active document, the adorner layer is left as it is.
            IContainerEditControl container = null;

            if (ViewModel.OwningViewModel.EditSite != null && ViewModel.OwningViewModel.EditSite.ActiveDocument != null)
            {
                var viewControl = ViewModel.OwningViewModel.EditSite.ActiveDocument.ActiveEditControl;
                if (ViewModel.OwningViewModel.EditSite.ActiveDocument.ActiveEditorInSplitView)
                {
                    viewControl = ViewModel.OwningViewModel.EditSite.ActiveDocument.Editors.FirstOrDefault(e => e is SplitEditControl);
                }
                if (viewControl != null)
                {
                    var splitEditControl = viewControl as SplitEditControl;
                    // Find the first container edit control - we know the active graph viewer must be in the first container. 
                    // If there's a split editor that means we might have two container editors but we only need to update the cursor for one of them.
                    // It can also happen that the Graph viewer might not be the container viewer in the graph viewer like in the case Continous waveform chart viewer. 
                    if (splitEditControl != null)
                    {
                        container =
                            splitEditControl.ContainedEditControls.FirstOrDefault(c => c is IContainerEditControl) as
                                IContainerEditControl;
                    }
                    else
                    {
                        container = viewControl as IContainerEditControl;
                    }
                }
                // Cursor labels appear only when the first container shows a graph data view, the
                // viewer is in no special mode and live data is off. Any other state clears the
                // layer.
                if (container != null && container.ActiveView is IGraphDataView && ViewModel.OwningViewModel.CurrentMode == GraphViewerMode.Time && !ViewModel.LiveData)
                {
                    AddAdorners();
                    return;
                }

                ClearAdornerLayer();
            }
        }

        private void ActiveEditorChanged(object sender, ActiveEditorChangedEventArgs e)
        {
            UpdateAdornerState();
        }

        private void RefreshMouseAdornerBindings()
        {
            // Box elements are built by plot index into GraphBinders, so both lists must be the
            // same length. Until then the bindings are left as they are and get rebuilt on the
            // next GraphBinders or LiveData change.
            if (ViewModel.OwningViewModel.GraphBinders.Count != MainGraph.AllPlots.Count)
            {
                //GraphBinders are not initialized.
                return;
            }

            var multiPointCursorBind = new Binding(nameof(MultiPlotCursor.Values))
            {
                Source = MouseCursor,
                Converter = new MultiPlotCursorXValueConverter(ViewModel.OwningViewModel),
            };
            _graphCursorBox.SetBinding(GraphCursorBox.TextProperty, multiPointCursorBind);
            // Box elements are rebuilt from scratch on each refresh so they never pile up or keep
            // bindings to old plots.
            _graphCursorBox.Children.Clear();
            if (ViewModel.OwningViewModel.GraphBinders.Any())
            {
                foreach (var plotObserver in MainGraph.AllPlots)
                {
                    var plot = (Plot)plotObserver.Value;
                    var cursorBoxElement = MakeBoxElementForPlot(plot);
                    _graphCursorBox.Children.Add(cursorBoxElement);
                }
            }
        }

        private GraphCursorBoxElement MakeBoxElementForPlot(Plot plot)
        {
            var newBoxElement = new GraphCursorBoxElement();
            var lineRenderer = GraphViewerUtility.GetLineRendererOrClone(plot, false); //isFast irrelevant here since we throw away the clone.
            // This uses the plot's index as a position in GraphBinders. It relies on the count
            // check in RefreshMouseAdornerBindings.
            var graphBinder = ViewModel.OwningViewModel.GraphBinders.ElementAt(plot.Index);
            if (lineRenderer != null)
            {
                if (graphBinder != null)
                {
                    var colorBind = new Binding
                    {
                        Source = graphBinder,
                        Path = new PropertyPath(nameof(GraphPlotBinder.Color)),
                    };
                    newBoxElement.SetBinding(GraphCursorBoxElement.ColorProperty, colorBind);

                    var labelBind = new Binding
                    {
                        Source = graphBinder,
                        Path = new PropertyPath(nameof(GraphPlotBinder.Label)),
                    };
                    newBoxElement.SetBinding(GraphCursorBoxElement.LabelProperty, labelBind);
                }
                else
                {
                    newBoxElement.Color = lineRenderer.Stroke;
                    newBoxElement.Label = plot.Label.ToString();
                }
            }

            // The formatter is read from the binder even when no line renderer was found, so every
            // plot gets a value text.
            IMeasurementValueFormatter customValueFormatter = graphBinder != null ? graphBinder.CustomYValueFormatter : null;
            var valueBind = new Binding(nameof(MultiPlotCursor.Values))
            {
                Source = MouseCursor,
                Converter = new MultiPlotCursorYValueConverter(plot, customValueFormatter),
            };
            newBoxElement.SetBinding(GraphCursorBoxElement.TextProperty, valueBind);
            return newBoxElement;
        }

        /// <summary>
        /// Runs when this class is removed from the screen.
        /// </summary>
        /// <param name="sender">The object emitting the event.</param>
        /// <param name="e">Data associated with the <see cref="FrameworkElement.Unloaded"/> event.</param>
        private void TimeDomainGraph_Unloaded(object sender, RoutedEventArgs e)
        {
            ClearAdornerLayer();

            Unloaded -= TimeDomainGraph_Unloaded;
            Loaded += TimeDomainGraph_Loaded;
        }

        private void ClearAdornerLayer()
        {
            if (_adornerLayer != null)
            {
                // Clearing by MainGraph removes every adorner on the graph, both the cursor labels
                // and the mouse readout box.
                _adornerLayer.Clear(MainGraph);
            }
        }

        #endregion Load-Unload Methods

        #region Helper Methods

        private void XAxisInvertedChangedOnChanged(object sender, EventArgs e)
        {
            // Any attempt to invert the x-axis is undone at once.
            MainGraph_xAxis.IsInverted = false;
        }

        private readonly DependencyPropertyDescriptor _xAxisInvertedChanged;

        #endregion

        #region Nested HollowEllipseShape Class

        private sealed class HollowEllipseShape : PointShape
        {
            /// <summary>
            /// Draws the geometric shape into the specified context, in whatever form the context dictates.
            /// </summary>
            /// <param name="context">The StreamGeometryContext that receives the shape description data.</param>
            /// <param name="boundingBox">The enclosing rectangular region to contain the shape.</param>
            public override void DrawShape(StreamGeometryContext context, Rect boundingBox)
            {
                // The radii are half the box size, so the two arcs trace an ellipse that fills the
                // bounding box.
                Size radii = new Size(boundingBox.Width / 2, boundingBox.Height / 2);
                double y = (boundingBox.Y + 0.5 * boundingBox.Height);

                Point left = new Point(boundingBox.Left, y);
                Point right = new Point(boundingBox.Right, y);

                // The first figure is the outer ellipse, drawn as two half arcs from the left
                // point to the right and back.
                context.BeginFigure(left, true, true);
                context.ArcTo(right, radii, 0, false, SweepDirection.Counterclockwise, true, false);
                context.ArcTo(left, radii, 0, false, SweepDirection.Counterclockwise, true, false);

                // Cut the circle out of the half circle with an internal half circle, in the opposite direction.
                double penThickness = 1;
                left = new Point(boundingBox.Left + penThickness, y);
                right = new Point(boundingBox.Right - penThickness, y);

                // The inner ellipse is one pen width smaller, and the line to its start joins both
                // rings into one figure, so fill leaves a ring one unit thick.
                Size internalRadii = new Size((boundingBox.Width - penThickness) / 2, (boundingBox.Height - penThickness) / 2);
                context.LineTo(left, true, false);
                context.ArcTo(right, internalRadii, 0, false, SweepDirection.Counterclockwise, true, false);
                context.ArcTo(left, internalRadii, 0, false, SweepDirection.Counterclockwise, true, false);
            }
        }

        #endregion
    }
}
