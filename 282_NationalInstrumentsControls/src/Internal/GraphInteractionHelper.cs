// Written new: declared nowhere in the tree; the graphs (Graph, DigitalGraph, MixedGraph, IntensityGraph, PolarGraph)
// create one and hand it their zoom, pan, undo and reset calls, their scale data changes, and take from it their
// interaction collections, selection brushes and which interactions they support. It runs the graph's interactions
// (GraphInteraction.Execute) on the mouse events of the plot area and raises LayeredGraph.OnPanned when it pans.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using NationalInstruments.Controls.Data;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Performs the zoom, pan and undo operations of a graph on the data mappers of its axes, keeps the history of
    /// those operations, and runs the graph's interactions on the mouse input of its plot area.
    /// </summary>
    internal sealed class GraphInteractionHelper
    {
        private static readonly IGenericMaker<Func<IDataMapper, IList<IBuffer>, RangeAdjuster, bool>> _fitRangeMaker =
            GenericMemberUtility.CreateMethodMaker<IDataMapper, IList<IBuffer>, RangeAdjuster, bool>(() => FitRange<double>(null, null, null));

        private readonly IGraphInteractionHelperTarget _target;
        private readonly LayeredGraph _graph;
        private readonly DataProcessorBase _dataProcessor;
        private readonly string _logCategory;
        private readonly List<List<KeyValuePair<IDataMapper, object>>> _history = new List<List<KeyValuePair<IDataMapper, object>>>();
        private readonly List<KeyValuePair<IDataMapper, object>> _original = new List<KeyValuePair<IDataMapper, object>>();
        private List<KeyValuePair<IDataMapper, object>> _recording;
        private int _recordingDepth;

        private PlotArea _plotArea;
        private Rectangle _interactionVisual;
        private GraphInteraction _activeInteraction;
        private bool _isPressed;
        private Point _dragStart;
        private Point _lastMousePosition;

        public GraphInteractionHelper(IGraphInteractionHelperTarget target, DataProcessorBase dataProcessor, string logCategory)
        {
            _target = target;
            _graph = target as LayeredGraph;
            _dataProcessor = dataProcessor;
            _logCategory = logCategory;
            _target.Loaded += OnTargetLoaded;
            AttachPlotArea(_target.PlotArea);
        }

        #region Defaults

        /// <summary>
        /// Gets the default brush of the selection rectangle's outline: blue.
        /// </summary>
        public static Brush DefaultSelectionStroke { get; } = Freeze(new SolidColorBrush(Colors.Blue));

        /// <summary>
        /// Gets the default brush of the selection rectangle's inside: dodger blue with an alpha of 50.
        /// </summary>
        public static Brush DefaultSelectionFill { get; } = Freeze(new SolidColorBrush(Color.FromArgb(50, Colors.DodgerBlue.R, Colors.DodgerBlue.G, Colors.DodgerBlue.B)));

        public static GraphInteractionCollection CreateCartesianGraphInteractionsCollection()
        {
            return CreateInteractions(
                GraphInteraction.Zoom, GraphInteraction.ZoomHorizontal, GraphInteraction.ZoomVertical,
                GraphInteraction.ZoomIn, GraphInteraction.ZoomOut, GraphInteraction.ZoomToFit,
                GraphInteraction.Pan, GraphInteraction.PanHorizontal, GraphInteraction.PanVertical);
        }

        public static GraphInteractionCollection CreateDigitalGraphInteractionsCollection()
        {
            // The same interactions as a Cartesian graph; the vertical ones are unsupported while the digital axis does
            // not follow interactive changes (IsUnsupportedDigitalInteraction).
            return CreateCartesianGraphInteractionsCollection();
        }

        public static GraphInteractionCollection CreatePolarGraphInteractionsCollection()
        {
            // A polar graph zooms its radius (the vertical direction); it does not pan.
            return CreateInteractions(
                GraphInteraction.ZoomVertical, GraphInteraction.ZoomIn, GraphInteraction.ZoomOut, GraphInteraction.ZoomToFit);
        }

        /// <summary>
        /// Coerces a null interactions collection to an empty one.
        /// </summary>
        public static object CoerceInteractionsCollection(DependencyObject sender, object value)
        {
            return value ?? new GraphInteractionCollection();
        }

        public static bool IsUnsupportedCartesianInteraction(GraphInteraction interaction)
        {
            return false;
        }

        /// <summary>
        /// The vertical axis of a digital graph lays out its signals: it zooms and pans vertically only when its scale
        /// mode follows interactive changes.
        /// </summary>
        public static bool IsUnsupportedDigitalInteraction(GraphInteraction interaction, DigitalAxisScaleModes scaleMode)
        {
            return IsZoomOrPan(interaction) && interaction.Orientation == Orientation.Vertical
                && !scaleMode.HasFlag(DigitalAxisScaleModes.InteractiveChange);
        }

        /// <summary>
        /// A polar graph does not pan, and zooms only its radius.
        /// </summary>
        public static bool IsUnsupportedPolarInteraction(GraphInteraction interaction)
        {
            return interaction == GraphInteraction.Pan || interaction == GraphInteraction.PanHorizontal
                || interaction == GraphInteraction.PanVertical || interaction == GraphInteraction.ZoomHorizontal;
        }

        private static bool IsZoomOrPan(GraphInteraction interaction)
        {
            return interaction == GraphInteraction.Zoom || interaction == GraphInteraction.ZoomHorizontal
                || interaction == GraphInteraction.ZoomVertical || interaction == GraphInteraction.ZoomIn
                || interaction == GraphInteraction.ZoomOut || interaction == GraphInteraction.Pan
                || interaction == GraphInteraction.PanHorizontal || interaction == GraphInteraction.PanVertical;
        }

        private static GraphInteractionCollection CreateInteractions(params GraphInteraction[] interactions)
        {
            var collection = new GraphInteractionCollection(interactions);
            collection.Freeze();
            return collection;
        }

        private static Brush Freeze(Brush brush)
        {
            brush.Freeze();
            return brush;
        }

        #endregion

        private IInteractiveGraph Graph => (IInteractiveGraph)_target;

        #region Zoom and pan

        /// <summary>
        /// Fits every axis to the data of its plots.
        /// </summary>
        public void ZoomToFit(RangeAdjuster adjuster)
        {
            Perform(() => FitScales(null, adjuster));
        }

        /// <summary>
        /// Fits one axis to the data of the plots that use it.
        /// </summary>
        public void ZoomToFit(IScale scale, RangeAdjuster adjuster)
        {
            scale.GuardParam("scale").NotNull();
            Perform(() => FitScales(scale, adjuster));
        }

        /// <summary>
        /// Zooms to a rectangle of the plot area in relative coordinates: (relativeX, relativeY) is its corner nearest
        /// the axes' minimums, and the visible range becomes that part of each axis. A direction whose size is the
        /// whole extent (1) is not zoomed, as when a digital graph zooms only horizontally.
        /// </summary>
        public void Zoom(double relativeX, double relativeY, double relativeWidth, double relativeHeight)
        {
            Perform(() =>
            {
                var none = new IScaleObserver[0];
                var horizontal = relativeWidth == 1.0 ? none : Transform(Orientation.Horizontal, relativeX, relativeWidth);
                var vertical = relativeHeight == 1.0 ? none : Transform(Orientation.Vertical, relativeY, relativeHeight);
                AdjustAlternateAxes(horizontal, Orientation.Horizontal);
                AdjustAlternateAxes(vertical, Orientation.Vertical);
            });
        }

        /// <summary>
        /// Zooms the axes of one orientation to a relative part of their range.
        /// </summary>
        public void Zoom(Orientation orientation, double relativePosition, double relativeSize)
        {
            Perform(() => AdjustAlternateAxes(Transform(orientation, relativePosition, relativeSize), orientation));
        }

        /// <summary>
        /// Zooms in by the graph's zoom factor, keeping the point under the screen position in place.
        /// </summary>
        public void ZoomInOnPoint(Point screenPoint)
        {
            ZoomOnPoint(screenPoint, Graph.ZoomFactor);
        }

        /// <summary>
        /// Zooms out by the graph's zoom factor, keeping the point under the screen position in place.
        /// </summary>
        public void ZoomOutOnPoint(Point screenPoint)
        {
            ZoomOnPoint(screenPoint, 1.0 / Graph.ZoomFactor);
        }

        /// <summary>
        /// Moves the visible range of both orientations by relative amounts of their ranges.
        /// </summary>
        public void Pan(double xFactor, double yFactor)
        {
            Perform(() =>
            {
                var horizontal = Transform(Orientation.Horizontal, xFactor, 1.0);
                var vertical = Transform(Orientation.Vertical, yFactor, 1.0);
                AdjustAlternateAxes(horizontal, Orientation.Horizontal);
                AdjustAlternateAxes(vertical, Orientation.Vertical);
                OnPanned(new Vector(horizontal.Count > 0 ? xFactor : 0.0, vertical.Count > 0 ? yFactor : 0.0));
            });
        }

        /// <summary>
        /// Moves the visible range of one orientation by a relative amount of its range.
        /// </summary>
        public void Pan(Orientation orientation, double factor)
        {
            Perform(() =>
            {
                var adjusted = Transform(orientation, factor, 1.0);
                AdjustAlternateAxes(adjusted, orientation);
                if (adjusted.Count > 0)
                {
                    OnPanned(orientation == Orientation.Horizontal ? new Vector(factor, 0.0) : new Vector(0.0, factor));
                }
            });
        }

        /// <summary>
        /// Restores the ranges from before the last zoom or pan.
        /// </summary>
        public void UndoZoomPan()
        {
            if (_history.Count == 0)
            {
                return;
            }

            var entry = _history[_history.Count - 1];
            _history.RemoveAt(_history.Count - 1);
            Restore(entry);
            if (_history.Count == 0)
            {
                _original.Clear();
                SetSuppressAutoScaling(false);
            }
            _target.SetInteractionHistoryCurrentCount(_history.Count);
        }

        /// <summary>
        /// Restores the ranges from before the first zoom or pan and clears the history.
        /// </summary>
        public void ResetZoomPan()
        {
            Restore(_original);
            _original.Clear();
            _history.Clear();
            SetSuppressAutoScaling(false);
            _target.SetInteractionHistoryCurrentCount(0);
        }

        /// <summary>
        /// Records the state a zoom or pan changed a scale's data mapper from, so it can be undone.
        /// </summary>
        public void OnScaleDataChange(IScale scale, ObservedChangeEventArgs e)
        {
            var args = e.EventArgs as DataMapperChangedEventArgs;
            if (_recording == null || args == null || args.RestoreState == null)
            {
                return;
            }

            var mapper = (scale as IScaleObserver)?.GetDataMapper() ?? scale.GetDataMapper(_target);
            if (mapper == null || _recording.Any(kvp => ReferenceEquals(kvp.Key, mapper)))
            {
                return;
            }

            var state = new KeyValuePair<IDataMapper, object>(mapper, args.RestoreState);
            _recording.Add(state);
            if (!_original.Any(kvp => ReferenceEquals(kvp.Key, mapper)))
            {
                _original.Add(state);
            }
        }

        /// <summary>
        /// Runs an operation as one entry of the history; nested operations (an interaction calling the graph's zoom)
        /// join the outer entry.
        /// </summary>
        private void Perform(Action operation)
        {
            BeginRecording();
            try
            {
                operation();
            }
            finally
            {
                EndRecording();
            }
        }

        private void BeginRecording()
        {
            if (_recordingDepth++ == 0)
            {
                _target.CancelAnyPendingAdjusterRefresh();
                _recording = new List<KeyValuePair<IDataMapper, object>>();
            }
        }

        private void EndRecording()
        {
            if (--_recordingDepth > 0)
            {
                return;
            }

            var entry = _recording;
            _recording = null;
            if (entry.Count > 0)
            {
                _history.Add(entry);
                int capacity = Math.Max(0, Graph.InteractionHistoryCount);
                if (_history.Count > capacity)
                {
                    _history.RemoveRange(0, _history.Count - capacity);
                }
                SetSuppressAutoScaling(true);
                _target.SetInteractionHistoryCurrentCount(_history.Count);
            }
        }

        private void ZoomOnPoint(Point screenPoint, double zoomFactor)
        {
            if (!(zoomFactor > 0) || double.IsInfinity(zoomFactor))
            {
                return;
            }

            var relative = Graph.ScreenToRelative(screenPoint);
            double size = 1.0 / zoomFactor;
            // The point keeps its relative place: with the point at 0.25 and a factor of 2, the new range spans
            // relative 0.125 to 0.625 of the old one.
            Zoom(relative.X - (relative.X * size), relative.Y - (relative.Y * size), size, size);
        }

        private IList<IScaleObserver> Transform(Orientation orientation, double panFactor, double zoomFactor)
        {
            var adjusted = new List<IScaleObserver>();
            if (double.IsNaN(panFactor) || double.IsInfinity(panFactor) || !(zoomFactor > 0) || double.IsInfinity(zoomFactor))
            {
                return adjusted;
            }

            foreach (var scale in GetScales(orientation))
            {
                var mapper = scale.GetDataMapper();
                if (mapper != null)
                {
                    mapper.Transform(panFactor, zoomFactor);
                    adjusted.Add(scale);
                }
            }
            return adjusted;
        }

        private IEnumerable<IScaleObserver> GetScales(Orientation orientation)
        {
            var graph = Graph;
            return graph.AllScales
                .Where(scale => graph.ContainsAxis(scale) && graph.GetOrientation(scale) == orientation)
                .ToArray();
        }

        private void AdjustAlternateAxes(IList<IScaleObserver> adjustedAxes, Orientation orientation)
        {
            if (adjustedAxes.Count > 0 && _target.CanAdjustAlternateAxes)
            {
                _target.AdjustAlternateAxesUsingVisibleData(adjustedAxes, orientation);
            }
        }

        private void OnPanned(Vector relativePan)
        {
            _graph?.OnPanned(relativePan);
        }

        private void SetSuppressAutoScaling(bool suppress)
        {
            if (_graph != null)
            {
                _graph.SuppressAutoScaling = suppress;
            }
        }

        private static void Restore(IList<KeyValuePair<IDataMapper, object>> states)
        {
            for (int i = states.Count - 1; i >= 0; i--)
            {
                states[i].Key.Restore(states[i].Value);
            }
        }

        /// <summary>
        /// Fits the range of each axis (or of the one given) to the raw data of the plots that use it, through the
        /// adjuster given (fitting exactly when none is).
        /// </summary>
        private void FitScales(IScale onlyScale, RangeAdjuster adjuster)
        {
            var graph = Graph;
            var onlyMapper = onlyScale == null ? null : (graph.GetScaleObserver(onlyScale)?.GetDataMapper() ?? onlyScale.GetDataMapper(_target));
            var dataByMapper = new Dictionary<IDataMapper, List<IBuffer>>();
            var rawData = new List<IDisposable>();
            try
            {
                var cache = _graph?.ProcessedDataCache;
                if (cache == null)
                {
                    return;
                }

                foreach (var kvp in cache)
                {
                    var mappers = kvp.Value.DataMappers;
                    var raw = _dataProcessor?.GetRawData(kvp.Key);
                    if (raw == null || mappers == null)
                    {
                        continue;
                    }
                    rawData.Add(raw);

                    for (int i = 0; i < mappers.Count && i < raw.Count; i++)
                    {
                        var mapper = mappers[i];
                        if (mapper == null || (onlyMapper != null && !ReferenceEquals(mapper, onlyMapper)))
                        {
                            continue;
                        }

                        List<IBuffer> buffers;
                        if (!dataByMapper.TryGetValue(mapper, out buffers))
                        {
                            dataByMapper[mapper] = buffers = new List<IBuffer>();
                        }
                        buffers.Add(raw[i]);
                    }
                }

                foreach (var kvp in dataByMapper)
                {
                    var fit = _fitRangeMaker.Make(kvp.Key.DataType);
                    if (fit == null || !fit(kvp.Key, kvp.Value, adjuster ?? RangeAdjuster.FitExactly))
                    {
                        Log.Verbose(_logCategory, "Zoom to fit left {0} unchanged.", kvp.Key);
                    }
                }
            }
            finally
            {
                rawData.ForEach(d => d.Dispose());
            }
        }

        private static bool FitRange<TData>(IDataMapper mapper, IList<IBuffer> buffers, RangeAdjuster adjuster)
        {
            var rangeMapper = mapper as IRangeDataMapper<TData>;
            var typed = buffers.OfType<Buffer<TData>>().Where(b => b.Size > 0).ToArray();
            if (rangeMapper == null || typed.Length == 0)
            {
                return false;
            }

            var range = adjuster.GetAdjustedRange(new BufferCollection<TData>(typed), rangeMapper);
            if (range.IsEmpty || !rangeMapper.CanAcceptRange(range))
            {
                return false;
            }

            rangeMapper.Range = range;
            return true;
        }

        #endregion

        #region Mouse interactions

        private void OnTargetLoaded(object sender, RoutedEventArgs e)
        {
            AttachPlotArea(_target.PlotArea);
        }

        private void AttachPlotArea(PlotArea plotArea)
        {
            if (ReferenceEquals(plotArea, _plotArea))
            {
                return;
            }

            if (_plotArea != null)
            {
                _plotArea.MouseLeftButtonDown -= OnMouseLeftButtonDown;
                _plotArea.MouseMove -= OnMouseMove;
                _plotArea.MouseLeftButtonUp -= OnMouseLeftButtonUp;
                if (_interactionVisual != null)
                {
                    _plotArea.RemoveChild(_interactionVisual);
                }
            }

            _plotArea = plotArea;
            if (_plotArea != null)
            {
                _plotArea.MouseLeftButtonDown += OnMouseLeftButtonDown;
                _plotArea.MouseMove += OnMouseMove;
                _plotArea.MouseLeftButtonUp += OnMouseLeftButtonUp;
                _plotArea.AddChild(InteractionVisual, GraphLayerPosition.AbovePlots);
            }
        }

        /// <summary>
        /// The selection rectangle that drag interactions place and size; drawn with the graph's selection brushes.
        /// </summary>
        private Rectangle InteractionVisual
        {
            get
            {
                if (_interactionVisual == null)
                {
                    _interactionVisual = new Rectangle { Visibility = Visibility.Collapsed, IsHitTestVisible = false };
                    var source = _target as DependencyObject;
                    if (source != null)
                    {
                        _interactionVisual.SetBinding(Shape.StrokeProperty, Create.Binding(source, "SelectionStroke"));
                        _interactionVisual.SetBinding(Shape.FillProperty, Create.Binding(source, "SelectionFill"));
                    }
                }
                return _interactionVisual;
            }
        }

        /// <summary>
        /// The graph's default interaction without modifier keys; with modifiers, the first of its interactions that
        /// accepts them.
        /// </summary>
        private GraphInteraction SelectInteraction(ModifierKeys modifiers)
        {
            var graph = Graph;
            var interaction = modifiers == ModifierKeys.None
                ? graph.DefaultInteraction
                : graph.Interactions?.FirstOrDefault(i => i.AcceptsModifier(modifiers));
            if (interaction == null || interaction == GraphInteraction.None || graph.IsUnsupportedInteraction(interaction))
            {
                return null;
            }
            return interaction;
        }

        private void OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            _activeInteraction = SelectInteraction(Keyboard.Modifiers);
            if (_activeInteraction == null)
            {
                return;
            }

            _isPressed = true;
            _dragStart = _lastMousePosition = e.GetPosition(_plotArea);
            _plotArea.CaptureMouse();
            // The whole drag (every pan step of it) is one entry of the history.
            BeginRecording();
            SetInteractionCursor(_activeInteraction.ActiveCursor);
            Execute(GraphInteractionTriggers.MouseDown, PlotAreaMouseAction.Click, _lastMousePosition);
            e.Handled = true;
        }

        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            var position = e.GetPosition(_plotArea);
            if (!_isPressed)
            {
                SetInteractionCursor(SelectInteraction(Keyboard.Modifiers)?.Cursor);
                return;
            }

            Execute(GraphInteractionTriggers.MouseMove, PlotAreaMouseAction.Move, position);
            _lastMousePosition = position;
        }

        private void OnMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (!_isPressed)
            {
                return;
            }

            var position = e.GetPosition(_plotArea);
            _isPressed = false;
            _plotArea.ReleaseMouseCapture();
            try
            {
                Execute(GraphInteractionTriggers.MouseUp | GraphInteractionTriggers.Click, PlotAreaMouseAction.None, position);
            }
            finally
            {
                EndRecording();
                SetInteractionCursor(_activeInteraction?.Cursor);
                _activeInteraction = null;
            }
            e.Handled = true;
        }

        private void Execute(GraphInteractionTriggers trigger, PlotAreaMouseAction action, Point position)
        {
            var interaction = _activeInteraction;
            if (interaction == null || (interaction.Triggers & trigger) == GraphInteractionTriggers.None)
            {
                return;
            }

            var plotAreaSize = new Size(_plotArea.ActualWidth, _plotArea.ActualHeight);
            var args = new GraphInteractionArgs(action, InteractionVisual, plotAreaSize, _dragStart, position, _lastMousePosition);
            interaction.Execute(Graph, args);
            if (args.ActiveCursor != null)
            {
                SetInteractionCursor(args.ActiveCursor);
            }
        }

        private void SetInteractionCursor(System.Windows.Input.Cursor cursor)
        {
            _target.InteractionCursor = cursor;
            if (_plotArea != null)
            {
                _plotArea.Cursor = cursor;
            }
        }

        #endregion
    }
}
