/*
 * Drives the horizontal zoom of a LayeredGraph from a slider. Its position is the ratio of the
 * full data range to the visible span, so 1 shows everything and 4 shows a quarter. Setting Graph
 * hooks the default horizontal AxisDouble's RangeChanged event and the graph's DataProcessed
 * event. Processed data updates FullRange and SliderMaximum. Slider moves, buttons and the mouse
 * wheel go through DoZoom, which centers the new span, clamps it to 0 through FullRange, and sets
 * the axis range. Axis changes made elsewhere feed back only into the slider position, through
 * UpdateSliderWithoutAdjustingZoom.
 */
using NationalInstruments.Controls;
using NationalInstruments.Controls.Design;
using NationalInstruments.Controls.Graphs.Design;
using NationalInstruments.Controls.Primitives;
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using IComponent = System.ComponentModel.IComponent;
using NationalInstruments.DataInfrastructure;

#pragma warning disable 1591

namespace NationalInstruments.DataManagement.Design
{
    /// <summary>
    /// HorizontalZoomControl
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Delayed for API Review.")]
    public partial class HorizontalZoomControl : INotifyPropertyChanged
    {
        #region Constructors
        /// <summary>
        /// FullRange starts at 1e-06 and SliderMaximum at 100. They keep these values until
        /// processed data gives SetFullRange timing values.
        /// </summary>
        public HorizontalZoomControl()
        {
            _fullRange = 1e-06;
            _sliderMaximum = 100;
            InitializeComponent();
        }
        #endregion

        public static readonly DependencyProperty GraphProperty = DependencyProperty.Register(
            "Graph",
            typeof(LayeredGraph),
           typeof(HorizontalZoomControl),
            new FrameworkPropertyMetadata(null, OnGraphPropertyChanged));

        public LayeredGraph Graph
        {
            get { return (LayeredGraph) GetValue(GraphProperty); }
            set { SetValue(GraphProperty, value);}
        }

        /// <summary>
        /// Unhooks both events from the old graph before hooking the new one. Without this, the old
        /// graph would keep updating this control. The casts throw if a graph does not implement
        /// IQueryableGraph and IInteractiveGraph.
        /// </summary>
        private static void OnGraphPropertyChanged(DependencyObject source, DependencyPropertyChangedEventArgs e)
        {
            if (e.OldValue != null)
            {
                var verticalAxis = ((IProxy<IScale>) ((IQueryableGraph) e.OldValue).GetDefaultAxis(Orientation.Horizontal)).Value as AxisDouble;
                if (verticalAxis != null)
                {
                    verticalAxis.RangeChanged -= ((HorizontalZoomControl) source).OnRangeChanged;
                }
                ((LayeredGraph)e.OldValue).DataProcessed -= ((HorizontalZoomControl)source).OnDataProcessed;
            }
            // A null graph clears HorizontalAxis, which makes DoZoom return without doing
            // anything.
            if (e.NewValue == null)
            {
                ((HorizontalZoomControl)source).HorizontalAxis = null;
                return;
            }
            ((IInteractiveGraph)e.NewValue).ZoomFactor = 1.25d;
            ((HorizontalZoomControl)source).HorizontalAxis = ((IProxy<IScale>)((IQueryableGraph)e.NewValue).GetDefaultAxis(Orientation.Horizontal)).Value as AxisDouble;
            // The as cast yields null when the axis is not an AxisDouble. Range changes are then
            // not tracked, but DataProcessed is still hooked.
            if (((HorizontalZoomControl) source).HorizontalAxis != null)
            {
                ((HorizontalZoomControl) source).HorizontalAxis.RangeChanged += ((HorizontalZoomControl) source).OnRangeChanged;    
            }
            ((LayeredGraph) e.NewValue).DataProcessed += ((HorizontalZoomControl) source).OnDataProcessed;
        }

        #region Properties
        /// <summary>
        /// Setting a new value zooms to an absolute span of FullRange divided by that value. For
        /// example, 4 with a FullRange of 10 shows a span of 2.5. Setting an equal value does
        /// nothing.
        /// </summary>
        public double SliderPosition
        {
            get
            {
                return _sliderPosition;
            }

            set
            {
                if (!_sliderPosition.Equals(value))
                {
                    _sliderPosition = value;
                    OnPropertyChanged("SliderPosition");

                    DoZoom(_sliderPosition, false);
                }
            }
        }

        public double SliderMaximum
        {
            get
            {
                return _sliderMaximum;
            }

            set
            {
                if (_sliderMaximum != value)
                {
                    _sliderMaximum = value;
                    OnPropertyChanged("SliderMaximum");
                }
            }
        }

        public AxisDouble HorizontalAxis { get; private set; }

        /// <summary>
        /// Steps in log10 space, so each step changes the zoom by a constant factor. For example,
        /// position 10 gives log 1. A step of 0.1 gives 1.1, which converts back to about 12.59.
        /// The clamp compares the log value with ZoomSlider's Minimum and Maximum, so those limits
        /// are in log units.
        /// </summary>
        public void Zoom(ZoomDirection zoomDirection, ZoomStep zoomSize)
        {
            var converter = new SliderLogScaleConverter();
            var currentValue = (double)converter.Convert(SliderPosition, null, null, null);

            var stepSize = zoomSize == ZoomStep.Large ? ZoomSlider.LargeChange : ZoomSlider.SmallChange;
            var newValue = zoomDirection == ZoomDirection.In
                ? Math.Min(currentValue + stepSize, ZoomSlider.Maximum)
                : Math.Max(currentValue - stepSize, ZoomSlider.Minimum);

            // Going through the SliderPosition setter applies the zoom through DoZoom.
            SliderPosition = (double)converter.ConvertBack(newValue, null, null, null);
        }
        #endregion

        #region Private

        private double FullRange
        {
            get
            {
                return _fullRange;
            }

            // Non-positive values are ignored. A stored value immediately recomputes the slider
            // ratio from the current axis span.
            set
            {
                if (value > 0)
                {
                    _fullRange = value;
                    if (HorizontalAxis != null)
                    {
                        var newSliderPosition = _fullRange / (HorizontalAxis.Range.Maximum - HorizontalAxis.Range.Minimum);
                        UpdateSliderWithoutAdjustingZoom(newSliderPosition);
                    }
                }
            }
        }

        private void OnHorizontalZoomIn(object sender, RoutedEventArgs e)
        {
            if (Graph != null)
            {
                // Divides the current span by ZoomFactor. The graph setter sets this to 1.25, so a
                // span of 10 becomes 8. Zooming out divides by 0.8, so 10 becomes 12.5.
                DoZoom(((IInteractiveGraph)Graph).ZoomFactor, true);
            }
        }

        private void OnHorizontalZoomOut(object sender, RoutedEventArgs e)
        {
            if (Graph != null)
            {
                DoZoom(1/((IInteractiveGraph)Graph).ZoomFactor, true);
            }
        }

        /// <summary>
        /// Handles range changes that come from outside this control. It updates only the slider,
        /// so no zoom is fed back to the axis.
        /// </summary>
        private void OnRangeChanged(object sender, ValueChangedEventArgs<Range<double>> e)
        {
            double sliderPosition = FullRange / (e.NewValue.Maximum - e.NewValue.Minimum);
            UpdateSliderWithoutAdjustingZoom(sliderPosition);
        }

        private void OnDataProcessed(object sender, DataProcessedEventArgs e)
        {
            SetFullRange();
        }

        /// <summary>
        /// When no cursor lies in the visible range, stores the current center. The whole drag then
        /// zooms around a fixed point even if clamping at 0 or FullRange moves the range. A visible
        /// cursor, or a missing axis, leaves the center unset.
        /// </summary>
        private void SliderThumb_OnPreviewLeftMouseButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Left && e.ButtonState == MouseButtonState.Pressed)
            {
                // HorizontalAxis is null when no graph or no double axis is attached.
                if (HorizontalAxis == null)
                {
                    _positionOnMousedDown = null;
                }
                else if (!GetCursorPosition(HorizontalAxis.Range).HasValue)
                {
                    _positionOnMousedDown = (HorizontalAxis.Range.Maximum + HorizontalAxis.Range.Minimum) / 2;
                }
                else
                {
                    _positionOnMousedDown = null;
                }
            }
        }

        /// <summary>
        /// Releasing the left button drops the fixed center, so later zooms pick their center
        /// again.
        /// </summary>
        private void SliderThumb_OnPreviewLeftMouseButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Left && e.ButtonState == MouseButtonState.Released)
            {
                _positionOnMousedDown = null;
            }
        }

        /// <summary>
        /// A positive wheel delta zooms in. The wheel always uses the large step.
        /// </summary>
        private void ZoomSlider_OnMouseWheel(object sender, MouseWheelEventArgs e)
        {
            Zoom(e.Delta > 0 ? ZoomDirection.In : ZoomDirection.Out, ZoomStep.Large);
        }

        /// <summary>
        /// Chooses the center from the fixed drag center first, then a visible cursor, then the
        /// middle of the range. For example, with FullRange 100 and relativeSize 4 (absolute), the
        /// span is 25. A center of 90 gives 77.5 to 102.5, which is clamped to 75 to 100. A center
        /// of 5 gives 0 to 25.
        /// </summary>
        private void DoZoom(double relativeSize, bool relativeToCurrent)
        {
            if (HorizontalAxis == null)
            {
                return;
            }

            var cursor = GetCursorPosition(HorizontalAxis.Range);
            var centerPosition = _positionOnMousedDown.HasValue
                                                 ? _positionOnMousedDown.Value
                                                 : cursor.HasValue
                                                       ? cursor.Value
                                                       : (HorizontalAxis.Range.Maximum + HorizontalAxis.Range.Minimum) / 2;

            // relativeToCurrent scales the visible span. Otherwise the new span is computed from
            // FullRange.
            var range = relativeToCurrent ? HorizontalAxis.Range.Maximum - HorizontalAxis.Range.Minimum : FullRange;
            range /= relativeSize;

            var minimum = Math.Max(0, centerPosition - range/2);
            var maximum = minimum + range;

            // Moves the window left so that it ends at FullRange. Applying the zero clamp again
            // afterwards handles a span wider than FullRange.
            if (maximum >= FullRange)
            {
                maximum = FullRange;
                minimum = maximum - range;
            }
            minimum = Math.Max(minimum, 0);

            // Detaches OnRangeChanged while the control sets the axis range itself. The slider is
            // then updated once, directly below.
            HorizontalAxis.RangeChanged -= this.OnRangeChanged;
            HorizontalAxis.Range = new Range<double>(minimum, maximum);
            HorizontalAxis.RangeChanged += this.OnRangeChanged;

            var newSliderPosition = FullRange / (maximum - minimum);
            UpdateSliderWithoutAdjustingZoom(newSliderPosition);
        }

        /// <summary>
        /// Writes the field and raises the notification without going through the SliderPosition
        /// setter. This avoids starting another DoZoom.
        /// </summary>
        private void UpdateSliderWithoutAdjustingZoom(double newSliderPosition)
        {
            _sliderPosition = newSliderPosition;
            OnPropertyChanged("SliderPosition");
        }

        /// <summary>
        /// Sets FullRange to the largest final timing value across the SamplingProbeWaveform
        /// buffers that have timing data. SliderMaximum becomes half of the largest of 10 and
        /// FullRange divided by DataRate, truncated to an integer. For example, a FullRange of 2
        /// and a DataRate of 0.001 give 2000, so SliderMaximum is 1000. With no timing data,
        /// nothing changes.
        /// </summary>
        private void SetFullRange()
        {
            if (Graph == null)
            {
                return;
            }

            var hasNonzeroTimingData = false;
            var timeRange = 0.0;

            var bufferTimingCollection = Graph.Data
                    .OfType<SamplingProbeWaveform>()
                    .Select(waveform => waveform.Timing as Buffer<double>)
                    .Where(timingData => timingData != null && timingData.Any());

            foreach (var timingData in bufferTimingCollection)
            {
                timeRange = Math.Max(timeRange, timingData.Last());
                hasNonzeroTimingData = true;
            }

            if (hasNonzeroTimingData)
            {
                // If every final timing value is 0, the setter ignores it. The loop below then
                // divides the previous FullRange.
                this.FullRange = timeRange;

                var maximum = 10.0;
                foreach (var element in Graph.Data.OfType<SamplingProbeWaveform>())
                {
                    if (element.DataRate.HasValue && element.Sample != null && element.Sample.Size > 0)
                    {
                        maximum = Math.Max(maximum, this.FullRange/element.DataRate.Value);
                    }
                }

                // Define the Maximum as half of the buffer range, scaled logarithmically. 
                this.SliderMaximum = (int)(maximum/2);
            }
        }

        /// <summary>
        /// Returns the position of the first visible MultiPlotCursor child whose first value's
        /// element 0 lies inside the given range. Returns null when there is no graph or no such
        /// cursor.
        /// </summary>
        private double? GetCursorPosition(Range<double> currentGraphRange)
        {
            if (Graph == null)
            {
                return null;
            }

            foreach (var child in Graph.Children)
            {
                var cursor = child as MultiPlotCursor;
                if (cursor != null && cursor.Visibility == Visibility.Visible && cursor.Values != null && cursor.Values.Any())
                {
                    var data = cursor.Values.First();
                    if (data != null && data.Value != null)
                    {
                        var cursorPosition = (double) data.Value[0];
                        if (currentGraphRange.Contains(cursorPosition))
                        {
                            return cursorPosition;
                        }
                    }
                }
            }

            return null;
        }
        #endregion

        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion

        private double _fullRange;
        private double _sliderPosition;
        private double _sliderMaximum;
        /// <summary>
        /// Holds the center fixed while the slider thumb is held down. It is null when no fixed
        /// center applies.
        /// </summary>
        private double? _positionOnMousedDown;
    }
}
