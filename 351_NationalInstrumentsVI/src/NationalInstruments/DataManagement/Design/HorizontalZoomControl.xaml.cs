/*
 * Keeps a zoom slider in step with the default horizontal double axis of a bound graph. Setting
 * Graph subscribes to that axis's RangeChanged and the graph's DataProcessed events. Processed
 * data sets the full span, which is the largest last timing value of the sampling probe waveforms.
 * The slider position is a linear ratio, full span divided by visible span, so 1 shows everything
 * and larger values zoom in. Slider moves, buttons and the wheel all go through DoZoom, which
 * centres, clamps and writes the new axis range and then refreshes the slider without triggering
 * another zoom.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataInfrastructure;

namespace NationalInstruments.DataManagement.Design
{
    /// <summary>
    ///Horizontal zoom control
    /// </summary>
    public partial class HorizontalZoomControl : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// The graph this horizontal control will use for zooming
        /// </summary>
        public static readonly DependencyProperty GraphProperty
            = DependencyProperty.Register(
                "Graph",
                typeof(LayeredGraph),
                typeof(HorizontalZoomControl),
                new FrameworkPropertyMetadata(new PropertyChangedCallback(OnGraphPropertyChanged)));

        /// <summary>
        /// Gets or sets the graph this horizontal control will use for zooming.
        /// </summary>
        public LayeredGraph Graph
        {
            get { return (LayeredGraph)GetValue(GraphProperty); }
            set { SetValue(GraphProperty, value); }
        }

        /// <summary>
        /// The handlers are detached from the old graph before they are attached to the new one, so
        /// a replaced graph stops driving this control. When the default axis is not an AxisDouble,
        /// HorizontalAxis becomes null: only DataProcessed is hooked, and DoZoom does nothing.
        /// </summary>
        private static void OnGraphPropertyChanged(DependencyObject source,
        DependencyPropertyChangedEventArgs e)
        {
            if (e.OldValue != null)
            {
                // Unregister from the axis and graph from the old graph, if it exists
                if (((IProxy<IScale>)((IQueryableGraph)(LayeredGraph)e.OldValue).GetDefaultAxis(Orientation.Horizontal)).Value is AxisDouble oldAxis)
                {
                    oldAxis.RangeChanged -= ((HorizontalZoomControl)source).OnRangeChanged;
                }
                ((LayeredGraph)e.OldValue).DataProcessed -= ((HorizontalZoomControl)source).OnDataProcessed;
            }

            if (e.NewValue == null)
            {
                ((HorizontalZoomControl)source).HorizontalAxis = null;
                // With no graph, clearing HorizontalAxis makes DoZoom return early and
                // OnDataProcessed stop firing.
                return;
            }

            ((IInteractiveGraph)e.NewValue).ZoomFactor = 1.25;
            ((HorizontalZoomControl)source).HorizontalAxis = ((IProxy<IScale>)((IQueryableGraph)(LayeredGraph)e.NewValue).GetDefaultAxis(Orientation.Horizontal)).Value as AxisDouble;

            // Register to the new axis and graph
            if (((HorizontalZoomControl)source).HorizontalAxis != null)
            {
                ((HorizontalZoomControl)source).HorizontalAxis.RangeChanged += ((HorizontalZoomControl)source).OnRangeChanged;
            }
            ((LayeredGraph)e.NewValue).DataProcessed += ((HorizontalZoomControl)source).OnDataProcessed;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public HorizontalZoomControl()
        {
            // Starts at a tiny positive span so the slider ratio has a nonzero numerator before
            // any data arrives. The FullRange setter keeps the span positive by rejecting values
            // that are zero or below.
            _fullRange = 1e-6;
            // Default upper bound until SetFullRange computes one from the data.
            _sliderMaximum = 100.0;
            InitializeComponent();
        }

        /// <summary>
        /// The logarithmic position of the slider.
        /// </summary>
        public double SliderPosition
        {
            get
            {
                return _sliderPosition;
            }
            set
            {
                // Writing the value it already holds does not zoom again.
                if (!_sliderPosition.Equals(value))
                {
                    _sliderPosition = value;
                    OnPropertyChanged("SliderPosition");

                    // This is an absolute zoom, so the visible span becomes FullRange divided by
                    // the position; for example, a full span of 10 at position 4 shows a span of
                    // 2.5.
                    DoZoom(_sliderPosition, false);
                }
            }
        }

        /// <summary>
        /// The maximum logarithmic position of the slider.
        /// </summary>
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

        /// <summary>
        /// Gets the horizontal graph axis.
        /// </summary>
        public AxisDouble HorizontalAxis { get; private set; }

        /// <summary>
        /// Performs a zoom operation according to the specified <see cref="ZoomDirection"/> and <see cref="ZoomStep"/> parameters.
        /// </summary>
        /// <param name="zoomDirection">Specifies the direction of the zoom (in or out).</param>
        /// <param name="zoomSize">Specifies the size of the zoom (medium or large).</param>
        public void Zoom(ZoomDirection zoomDirection, ZoomStep zoomSize)
        {
            SliderLogScaleConverter converter = new SliderLogScaleConverter();

            // Converts the linear ratio into the slider's logarithmic units and steps by the
            // slider's own LargeChange or SmallChange. Assigning the converted-back result to
            // SliderPosition runs DoZoom through the setter.
            double logarithmicPosition = (double)converter.Convert(SliderPosition, null, null, null);
            double logarithmicStepSize = (zoomSize == ZoomStep.Large) ? ZoomSlider.LargeChange : ZoomSlider.SmallChange;

            // Zooming in adds a step and zooming out subtracts one, clamped to the slider's
            // Minimum and Maximum.
            double newLogarithmicPosition = (zoomDirection == ZoomDirection.In)
                                                ? Math.Min(logarithmicPosition + logarithmicStepSize, ZoomSlider.Maximum)
                                                : Math.Max(logarithmicPosition - logarithmicStepSize, ZoomSlider.Minimum);

            //set the value of the slider from the converted value
            SliderPosition = (double)converter.ConvertBack(newLogarithmicPosition, null, null, null);
        }

        /// <summary>
        /// Accepts only positive values. A new span recomputes the slider ratio from the axis range
        /// as it stands, without changing that range; for example, a full span of 10 with range
        /// 2..4 gives position 5.
        /// </summary>
        private double FullRange
        {
            get { return _fullRange; }
            set
            {
                if (value > 0)
                {
                    _fullRange = value;

                    if (HorizontalAxis != null)
                    {
                        double sliderPosition = _fullRange / (HorizontalAxis.Range.Maximum - HorizontalAxis.Range.Minimum);
                        UpdateSliderWithoutAdjustingZoom(sliderPosition);
                    }
                }
            }
        }

        /// <summary>
        /// This is a relative zoom: the current span is divided by ZoomFactor, which is set to 1.25
        /// when the graph is bound, so a span of 10 becomes 8.
        /// </summary>
        private void OnHorizontalZoomIn(object sender, RoutedEventArgs e)
        {
            if (Graph != null)
            {
                DoZoom(((IInteractiveGraph)Graph).ZoomFactor, true);
            }
        }

        /// <summary>
        /// Dividing by the reciprocal widens the span, so 10 becomes 12.5 before DoZoom clamps it
        /// to the full span.
        /// </summary>
        private void OnHorizontalZoomOut(object sender, RoutedEventArgs e)
        {
            if (Graph != null)
            {
                DoZoom(1 / ((IInteractiveGraph)Graph).ZoomFactor, true);
            }
        }

        /// <summary>
        /// Fires when the range changes from outside this control, such as a pan or zoom on the
        /// graph itself, and only moves the slider to match.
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
        /// If no visible cursor lies in range, the zoom centre is pinned to the current middle for
        /// the whole thumb drag. Otherwise each step would use the middle of the previous clamped
        /// range and could drift. When a cursor is in range, the pin is cleared so the cursor's
        /// position is used instead.
        /// </summary>
        private void SliderThumb_OnPreviewLeftMouseButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Left && e.ButtonState == MouseButtonState.Pressed && HorizontalAxis != null)
            {
                if (GetCursorPosition(HorizontalAxis.Range) == null)
                {
                    _positionOnMouseDown = (HorizontalAxis.Range.Maximum + HorizontalAxis.Range.Minimum) / 2.0;
                }
                else
                {
                    _positionOnMouseDown = null;
                }
            }
        }

        private void SliderThumb_OnPreviewLeftMouseButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Left && e.ButtonState == MouseButtonState.Released)
            {
                _positionOnMouseDown = null;
            }
        }

        /// <summary>
        /// A positive wheel delta zooms in by a large step, and any other delta zooms out.
        /// </summary>
        private void ZoomSlider_OnMouseWheel(object sender, MouseWheelEventArgs e)
        {
            Zoom(e.Delta > 0 ? ZoomDirection.In : ZoomDirection.Out, ZoomStep.Large);
        }

        // Assumes that FullRange is set already.
        private void DoZoom(double relativeSize, bool relativeToCurrent)
        {
            if (HorizontalAxis == null)
            {
                return;
            }

            double? positionOnCursor = GetCursorPosition(HorizontalAxis.Range);
            // The centre is chosen in priority order: the point pinned on mouse down, then an
            // in-range cursor, then the middle of the current range.
            double middlePoint = _positionOnMouseDown ?? (positionOnCursor ?? ((HorizontalAxis.Range.Maximum + HorizontalAxis.Range.Minimum) / 2.0));

            // Relative zooms scale the visible span, while absolute zooms scale the full span.
            double newDiff = relativeToCurrent ? (HorizontalAxis.Range.Maximum - HorizontalAxis.Range.Minimum) : FullRange;

            newDiff /= relativeSize;

            // The window is kept inside 0..FullRange. For example, with a full span of 10, centre
            // 9 and span 4, the range first becomes 7..11 and is then shifted back to 6..10. A
            // span of 12 becomes 0..12, then -2..10, and finally 0..10.
            double newMinimum = Math.Max(0, middlePoint - newDiff / 2);
            double newMaximum = newMinimum + newDiff;

            if (newMaximum >= FullRange)
            {
                newMaximum = FullRange;
                newMinimum = newMaximum - newDiff;
            }

            newMinimum = Math.Max(newMinimum, 0);

            // Detaching the handler keeps the Range assignment from re-entering OnRangeChanged.
            // The slider is updated explicitly below instead.
            HorizontalAxis.RangeChanged -= OnRangeChanged;

            HorizontalAxis.Range = new Range<double>(newMinimum, newMaximum);
            HorizontalAxis.RangeChanged += OnRangeChanged;

            // Update the slider without changing the zoom
            double newSliderPosition = FullRange / (newMaximum - newMinimum);
            // The ratio comes from the clamped range, so it can differ from the requested
            // position; in the span-12 example, a full span of 10 over 0..10 gives 1.
            UpdateSliderWithoutAdjustingZoom(newSliderPosition);
        }

        /// <summary>
        /// Writes the backing field directly so the SliderPosition setter, and with it DoZoom, is
        /// bypassed while bindings are still notified.
        /// </summary>
        private void UpdateSliderWithoutAdjustingZoom(double newSliderPosition)
        {
            _sliderPosition = newSliderPosition;
            OnPropertyChanged("SliderPosition");
        }

        private void SetFullRange()
        {
            if (Graph == null)
            {
                return;
            }

            bool rangeSet = false;
            double newRange = 0;
            // Only waveforms whose Timing is a non-empty double buffer count, and each one
            // contributes its last element. If none qualify, FullRange and SliderMaximum stay as
            // they are.
            foreach (var timingDataArray in from waveform in Graph.Data.OfType<SamplingProbeWaveform>()
                                            let timingData = waveform.Timing as Buffer<double>
                                            where timingData != null && timingData.Any()
                                            select timingData)
            {
                newRange = Math.Max(newRange, timingDataArray.Last());
                rangeSet = true;
            }
            if (rangeSet)
            {
                FullRange = newRange;

                // The maximum is at least 10, raised by the ratio of full span to each sampled
                // waveform's DataRate, then halved and truncated. For example, a span of 10 with a
                // DataRate of 0.001 gives 10000, so the maximum becomes 5000.
                double minSliderMax = 10.0;

                foreach (SamplingProbeWaveform waveform in Graph.Data.OfType<SamplingProbeWaveform>())
                {
                    if (waveform.DataRate != null && waveform.Sample != null && waveform.Sample.Size > 0)
                    {
                        minSliderMax = Math.Max(minSliderMax, FullRange / waveform.DataRate.GetValueOrDefault());
                    }
                }

                SliderMaximum = (int)(minSliderMax / 2.0);
            }
        }

        /// <summary>
        /// Returns the first element of the first plot value of the first visible MultiPlotCursor
        /// whose value lies inside the given range. Cursors whose value is out of range are
        /// skipped, and null means none matched or there is no graph.
        /// </summary>
        private double? GetCursorPosition(Range<double> currentGraphRange)
        {
            if (Graph == null)
            {
                return null;
            }

            foreach (var child in Graph.Children)
            {
                if (child is MultiPlotCursor cursor && cursor.Visibility == Visibility.Visible)
                {
                    if (cursor.Values != null && cursor.Values.Any())
                    {
                        PlotValue plotValue = cursor.Values.First();
                        if (plotValue != null && plotValue.Value != null)
                        {
                            double xPoint = (double)plotValue.Value[0];

                            if (currentGraphRange.Contains(xPoint))
                            {
                                return xPoint;
                            }
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Raised when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises <see cref="PropertyChanged"/> for the named property.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Upper bound of the axis range and numerator of the slider ratio.
        /// </summary>
        private double _fullRange;
        private double _sliderPosition;
        private double _sliderMaximum;
        /// <summary>
        /// Zoom centre pinned during a thumb drag; null when not dragging or when a cursor supplies
        /// the centre.
        /// </summary>
        private double? _positionOnMouseDown;
    }
}
