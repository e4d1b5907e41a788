using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using NationalInstruments.Controls;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataManagement.SourceModel;
using System.Windows.Controls.Primitives;
using System.ComponentModel;
using System.Windows.Controls;
using NationalInstruments.Core;
using NationalInstruments.VI.Resources;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Rendering;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted;


namespace NationalInstruments.DataManagement.Design
{
    /// <summary>
    /// Interaction logic for MiniDigitalGraphDataView.xaml
    /// </summary>
    public partial class MiniDigitalGraphDataView : INotifyPropertyChanged, IDataView
    {
        /// <summary>
        /// Constant specifying the maximum width of the plot label area
        /// </summary>
        public const double MaximumLabelWidth = 120;

        /// <summary>
        ///Constant specifying the size of the info, warning, or error icons in a message
        /// </summary>
        public const double MessageIconSize = 16D;

        /// <summary>
        /// Specifies the axis range adjustments to perform when changing the Plot Area size for the horizontal axis.
        /// </summary>
        public static readonly RangeAdjuster HorizontalAxisRangeAdjuster = RangeAdjuster.None;
        
        /// <summary>
        /// The default axis range, used when input probe has no data.
        /// </summary>
        public Range<double> DefaultRangeX => new Range<double>(0.0, 1e-6);

        /// <summary>
        /// Subscribes or unsubscribes the axis, range and cursor handlers that write view state
        /// into the persistence data. Calls must alternate true and false, because a second true
        /// without a false in between would attach every handler twice.
        /// </summary>
        private void DataContextReady(bool dataContextReady)
        {
            if (dataContextReady)
            {
                HorzAxis.RangeChanged += OnHorizontalAxisRangeChanged;
                VerticalAxis.Invalidated += OnVertAxisChanged;
                PlotCursor.PositionChanged += OnCursorPositionChanged;
            }
            else
            {
                HorzAxis.RangeChanged -= OnHorizontalAxisRangeChanged;
                VerticalAxis.Invalidated -= OnVertAxisChanged;
                PlotCursor.PositionChanged -= OnCursorPositionChanged;
            }
        }


        private string _probeName;
        private string _sourceName;
        private readonly SamplingProbeDataViewModel _graphViewModel;

        /// <summary>
        /// Gets or sets the probe name.
        /// </summary>
        /// <value>The name of the probe.</value>
        public string ProbeName
        {
            get
            {
                // Falls back to the localized default name the first time it is read while unset,
                // so the data element built from it never gets a null name.
                if (_probeName == null)
                {
                    _probeName = DataCaptureStrings.CapturedSamplingProbeItemName;
                }
                return _probeName;
            }
            set
            {
                _probeName = value;
                // Rebuilds GraphDataElement so the new name reaches anyone bound to it.
                UpdateBindingGraphElement();
            }
        }

        /// <summary>
        /// Gets or sets the name of the source.
        /// </summary>
        /// <value>The name of the source.</value>
        public string SourceName
        {
            get
            {
                // Same lazy default as ProbeName, using the localized probe name string.
                if (_sourceName == null)
                {
                    _sourceName = DataCaptureStrings.ProbeName;
                }
                return _sourceName;
            }
            set
            {
                _sourceName = value;
                // Rebuilds GraphDataElement so the new source name is published.
                UpdateBindingGraphElement();
            }
        }

        /// <summary>
        /// Gets the data view model.
        /// </summary>
        /// <value>The data view model.</value>
        public SamplingProbeDataViewModel DataViewModel
        {
            get
            {
                return _graphViewModel;
            }
        }

        /// <summary>
        /// A single timer drives both phases of the hover tooltip. It waits for the delay before
        /// showing, then for the show duration before hiding, and ShouldShowTooltip tells the two
        /// phases apart.
        /// </summary>
        readonly System.Windows.Threading.DispatcherTimer _toolTipTimer = new()
        {
            
        };

        TimeSpan _toolTipShowDuration;
        TimeSpan _toolTipDelayDuration;
        /// <summary>
        /// Initializes a new instance of the <see cref="MiniDigitalGraphDataView"/> class.
        /// </summary>
        public MiniDigitalGraphDataView()
        {
            InitializeComponent();
            // The view model is the instance the XAML creates as the graph's DataContext. It is
            // read back here so that code and markup share one object.
            _graphViewModel = (SamplingProbeDataViewModel)MainGraph.DataContext;

            // Reuses the first plot already on the graph if there is one. Otherwise a new plot is
            // created with the clickable label template from the resources, and the view model is
            // initialized with it.
            DigitalPlot plot = MainGraph.Plots.IsEmpty() ? new DigitalPlot
            {
                LabelTemplate = Resources["SamplingProbePlotLabelTemplate"] as DataTemplate
            } : MainGraph.Plots.First();
            // Handlers are attached before Initialize so that any axis or cursor change made
            // during initialization is already routed to the persistence data.
            DataContextReady(true);
            _graphViewModel.Initialize(this, plot);
            _graphViewModel.PlotRadixChanged += OnPlotRadixChanged;
            _graphViewModel.PlotLabelChanged += OnPlotLabelChanged;
            _graphViewModel.PlotsUpdated += (_, _) =>
            {
                // With no plots left, the label margin is sized for a "Plot 1" label, so the plot
                // area keeps a sensible left margin instead of keeping the width of the old
                // labels.
                if(!_graphViewModel.Plots.Any()) SetLabelAreaMargin(SamplingProbeDataViewModel.GetLabelTextWidth("Plot 1"));
                MainGraph.Plots.ReplaceAll(_graphViewModel.Plots);
            };
            MainGraph.DataContext = _graphViewModel;
            InteractionPalette.DataContext = _graphViewModel;
            // On a new source the handlers are detached while the view model swaps its source.
            // Axis and cursor changes caused by the swap are therefore not written into the old or
            // new persistence data; they are reattached afterwards.
            DataContextChanged += (_, _) =>
            {
                UpdateBindingGraphElement();
                DataContextReady(false);
                _graphViewModel.Source = DataContext;
                DataContextReady(true);
            };
            // Runs after the view model has taken the new source data, so the stored axis range,
            // cursor and offset are applied on top of the fresh plots.
            _graphViewModel.PostSourceDataChanged += (_, args) => RestorePlotPersistenceData(((PlotSourceChangedEventArgs)args).SourceData);
            // Starts with a 0 to 1e-6 window, which is the range shown when the probe has no data.
            HorzAxis.Range = DefaultRangeX;

            var labelFormatter = Resources["AxisLabelPresenter"] as MiniDigitalGraphAxisValueFormatter;
            MainGraph.DataProcessed += (_, _) =>
            {
                if (_graphViewModel != null)
                {
                    // Processed data can change what is selectable, so the selection-dependent
                    // actions are re-evaluated.
                    _graphViewModel.InvalidateAllSelectionSpecificActions();
                }
            };
            PlotCursor.Formatter = labelFormatter;
            _graphViewModel.PropertyChanged += OnViewModelPropertyChanged;
            _toolTipTimer.Tick += OnTooltipTimer;
            MainGraph.MouseEnter += (_, _) =>
            {
                // The tooltip timings are re-read on every entry so that ToolTipService values set
                // on the graph take effect.
                _toolTipShowDuration = TimeSpan.FromMilliseconds(ToolTipService.GetShowDuration(MainGraph));
                _toolTipDelayDuration = TimeSpan.FromMilliseconds(ToolTipService.GetInitialShowDelay(MainGraph));
            };
            MainGraph.MouseLeave += (_, _) =>
            {
                // Leaving the graph clears the hover highlight; -1 means no waveform is hovered.
                _graphViewModel.HoveredWaveform = -1;
            };
        }

        void OnTooltipTimer(object sender, EventArgs eventArgs)
        {
            // If the tooltip is showing, the show period has elapsed, so the tooltip is hidden and
            // the cycle ends. Otherwise the initial delay has elapsed, so the tooltip is shown and
            // the timer restarts for the show duration.
            if(_graphViewModel.ShouldShowTooltip)
            {
                _toolTipTimer.Stop();
                _graphViewModel.ShouldShowTooltip = false;
            }
            else
            {
                _graphViewModel.ShouldShowTooltip = true;
                // Later showings use the shorter between-show delay instead of the initial delay.
                // The value takes effect only once the tooltip has been hidden and the timer is
                // reset again.
                _toolTipDelayDuration = TimeSpan.FromMilliseconds(ToolTipService.GetBetweenShowDelay(MainGraph));
                ResetToolTipTimer();
            }
        }

        private void ResetToolTipTimer()
        {
            // While the tooltip is shown, the next tick hides it. While it is hidden, the next
            // tick shows it.
            _toolTipTimer.Interval = _graphViewModel.ShouldShowTooltip ? _toolTipShowDuration : _toolTipDelayDuration;
            _toolTipTimer.Start();
        }

        void OnViewModelPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs propertyChangedEventArgs)
        {
            if(propertyChangedEventArgs.PropertyName == SamplingProbeDataViewModel.HoveredDataPropertyName)
            {
                var sample = _graphViewModel.HoveredData.Sample;
                // The tooltip is armed only for a non-empty sample that belongs to a parent signal
                // (ParentIndex >= 0) and is not a state entry (StateIndex == -1). Any other hover
                // hides the tooltip at once.
                if (!(sample.StateIndex != -1 || sample.ParentIndex < 0) && !sample.IsEmpty())
                {
                    ResetToolTipTimer();
                }
                else
                {
                    _toolTipTimer.Stop();
                    _graphViewModel.ShouldShowTooltip = false;
                }
            }
        }

        private void OnPlotRadixChanged(object sender, PlotRadixChangedEventArgs args)
        {
            SetPlotRadix(args.Waveform);

            // Quick and dirty way to refresh the cursor's values with new radix option
            PlotCursor.SetRelativePosition(PlotCursor.GetRelativePosition());
        }
        /// <summary>
        /// Set numeric display radix
        /// </summary>
        public static void SetPlotRadix(SamplingProbeWaveform waveform)
        {
            // A null waveform is ignored so that callers may pass a missing selection.
            if (waveform == null)
            {
                return;
            }
            var valuePresenter = waveform.PlotInfo.Plot.GetGroupRenderer();
            if (valuePresenter != null)
            {
                var radix = waveform.PlotInfo.Plot.GetPlotRadixFromDataType(waveform.DataType);
                // Formatters are replaced only when the type or radix differs, so repeated radix
                // events keep the existing formatter instance. Decimal fixed-point values use the
                // fixed-point formatter. Scalars, or any non-decimal radix, use the radix
                // formatter. Decimal clusters and arrays use the composite formatter.
                if (waveform.DataType.IsAnyFixedPoint() && radix == RadixBase.Decimal)
                {
                    if (!(valuePresenter.ValuePresenter is SamplingProbeFixedPointFormatter))
                    {
                        valuePresenter.ValuePresenter = new SamplingProbeFixedPointFormatter(waveform.DataType);
                    }
                }
                else if ((!waveform.DataType.IsCluster() && !waveform.DataType.IsArray()) || radix != RadixBase.Decimal)
                {
                    if (!(valuePresenter.ValuePresenter is SamplingProbeRadixValueFormatter) ||
                        ((SamplingProbeRadixValueFormatter)valuePresenter.ValuePresenter).RadixBase != radix)
                    {
                        valuePresenter.ValuePresenter =
                            new SamplingProbeRadixValueFormatter(waveform.DataType, radix);
                    }
                }
                else if (!(valuePresenter.ValuePresenter is CompositeTypeValueFormatter))
                {
                    valuePresenter.ValuePresenter = new CompositeTypeValueFormatter(waveform.DataType);
                }
            }
        }

        private void OnPlotLabelChanged(object sender, PlotLabelChangedEventArgs args)
        {
            SetLabelAreaMargin(args.Width);
        }
        private void SetLabelAreaMargin(double value)
        {
            // The label width is capped at MaximumLabelWidth, and 24 is added for spacing. For
            // example, a 150 wide label gives 120 + 24 = 144, and a 40 wide label gives 64.
            double labelValue = Math.Min(value, MaximumLabelWidth) + 24;
            Thickness currentMargin = MainGraph.PlotAreaMargin;
            // The margin is assigned only when it changes, to avoid a layout pass for an identical
            // value.
            if (currentMargin.Left != labelValue)
            {
                MainGraph.PlotAreaMargin = new Thickness(labelValue, currentMargin.Top, currentMargin.Right, currentMargin.Bottom);
            }
        }

        /// <summary>
        /// Gets the <see cref="IDataElement"/> that represents the graph content.
        /// </summary>
        /// <value>The graph %data element%.</value>
        public IDataElement GraphDataElement
        {
            get;
            private set;
        }


        /// <summary>
        /// See <see cref="IDataView.View"/>
        /// </summary>
        /// <value>The view.</value>
        public PlatformVisual View
        {
            get { return this; }
        }

        private void OnPlotAreaMouseMove(object sender, MouseEventArgs e)
        {
            var interaction = MainGraph.DefaultInteraction;
            // Hover tracking applies only in the two select interactions. Other interactions such
            // as zoom or pan leave HoveredData unchanged.
            if (interaction.Equals(SelectPlotGraphInteraction.Instance) ||
                interaction.Equals(SelectPlotAndSetCursorPositionGraphInteraction.Instance))
            {
                var position = MainGraph.GetPlotAreaPosition(e);
                HandlePlotAreaMouseMoveDefault(position);
            }
        }

        private void HandlePlotAreaMouseMoveDefault(Point point)
        {
            _graphViewModel.HoveredData = MainGraph.GetDigitalSampleAt(point);
        }

        private void UpdateBindingGraphElement()
        {
            // The element reads DataContext lazily through the delegate, so it always returns the
            // current value, while the type is captured now as Unset when there is no context.
            var type = DataContext == null ? ValriTor.Unset : DataContext.GetValriTor();
            GraphDataElement = new NativeDataElement(
                () => DataContext,
                ProbeName,
                SourceName,
                type);
            OnPropertyChanged("GraphDataElement");
        }


        #region INotifyPropertyChanged Members

        /// <summary>
        /// Occurs when property changed.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Called when [property changed].
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
        #endregion

        private void PlotLabel_OnMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (((FrameworkElement)sender).DataContext is SamplingProbePlotLabelViewModel labelViewModel)
            {
                var clickedIndex = labelViewModel.PlotIndex;
                var currentIndex = _graphViewModel.ActiveWaveform;
                // Clicking the active plot's label deselects it (-1); clicking any other label
                // makes that plot active.
                _graphViewModel.ActiveWaveform = (clickedIndex == currentIndex) ? -1 : clickedIndex;
            }
        }

        private void PlotLabel_OnMouseEnter(object sender, MouseEventArgs e)
        {
            if(((FrameworkElement)sender).DataContext is SamplingProbePlotLabelViewModel labelViewModel)
            {
                var hoveredIndex = labelViewModel.PlotIndex;
                _graphViewModel.HoveredWaveform = hoveredIndex;
            }
        }

        private void PlotLabel_OnMouseLeave(object sender, MouseEventArgs e)
        {
            _graphViewModel.HoveredWaveform = -1;
        }

        /// <summary>
        /// Finds the maximum time value in a probe waveform.
        /// </summary>
        /// <returns></returns>
        public double FindMaxTimeValue()
        {
            // Takes the last timing value of each waveform, on the assumption that timing is in
            // ascending order. The 0 added to the sequence makes the result 0 when no waveform has
            // timing, and also when every last value is negative.
            return MainGraph.Data
                .OfType<SamplingProbeWaveform>()
                .Select(waveform => waveform.Timing as Buffer<double>)
                .Where(timingData => timingData != null && timingData.Any())
                .Select(timingData => timingData.Last())
                .Concat(new double[] {0}) // workaround to avoid Max with an empty input sequence
                .Max();
        }

        #region Data persistence

        private void RestorePlotPersistenceData(object sourceData)
        {
            // Anything other than SamplingProbeData, including null, is treated as having no
            // persistence data, and the view falls back to the defaults.
            var samplingProbeData = sourceData != null && sourceData is SamplingProbeData data
                ? data.PlotPersistenceData
                : null;

            var maxTimeValue = 0.0;
            if (samplingProbeData != null)
            {
                maxTimeValue = samplingProbeData.MaxPlotTimeValue;
                // The same persistence object with a positive, non-decreasing max time means more
                // data has arrived for the current run. Only the recorded max is advanced, and the
                // user's current view is left as it is.
                if (ReferenceEquals(samplingProbeData, _graphViewModel.PlotPersistenceData) &&
                    samplingProbeData.PreviousMaxPlotTimeValue > double.Epsilon &&
                    samplingProbeData.PreviousMaxPlotTimeValue <= maxTimeValue)
                {
                    samplingProbeData.PreviousMaxPlotTimeValue = maxTimeValue;
                    return;
                }
            }

            // Default values
            var currentAxisRange = HorzAxis.Range;
            // Without persistence data the axis keeps its current range while the cursor and
            // vertical offset go back to 0.
            double probeOffset = 0;
            double cursorPosition = 0;

            _graphViewModel.PlotPersistenceData = samplingProbeData;
            if (_graphViewModel.PlotPersistenceData != null)
            {
                _graphViewModel.PlotPersistenceData.PreviousMaxPlotTimeValue = maxTimeValue;
                if (_graphViewModel.PlotPersistenceData.HasPlotRangeX)
                {
                    // If the starttime of the current instance of the probe is greater than the maxTime recorded by this probe in the previous stop,
                    // move the horizontal range to start from maxTime and keep the same zoom level as before if possible
                    if (maxTimeValue > double.Epsilon &&
                        _graphViewModel.PlotPersistenceData.PlotRangeX.Maximum > maxTimeValue)
                    {
                        // When the saved window extends past the recorded data, it is slid back so
                        // that it ends at maxTimeValue with the same width, clamped at
                        // DefaultRangeX.Minimum (0). For example, a saved range of 8 to 12 with
                        // max 10 becomes 6 to 10, and with max 3 it becomes 0 to 3.
                        currentAxisRange = new Range<double>(
                            Math.Max(DefaultRangeX.Minimum,
                                maxTimeValue -
                                (_graphViewModel.PlotPersistenceData.PlotRangeX.Maximum -
                                 _graphViewModel.PlotPersistenceData.PlotRangeX.Minimum)), maxTimeValue);
                    }
                    else
                    {
                        currentAxisRange = _graphViewModel.PlotPersistenceData.PlotRangeX;
                    }
                }

                cursorPosition = _graphViewModel.PlotPersistenceData.CursorPosition;

                if (_graphViewModel.PlotPersistenceData.HasPlotRangeY)
                {
                    // The saved vertical scroll is reused only when the visible trace count
                    // matches, since the same offset would point at different rows otherwise.
                    if (_graphViewModel.PlotPersistenceData.PlotRangeYVisiblePlotCount.Equals(VisibleTraceCount))
                    {
                        probeOffset = _graphViewModel.PlotPersistenceData.PlotRangeYScreenOffset;
                    }
                }
            }

            // The range is set while the handlers are attached, so OnHorizontalAxisRangeChanged
            // may clamp it again and write the result back.
            HorzAxis.Range = currentAxisRange;
            PlotCursor.AxisValue = cursorPosition;
            VerticalAxis.ScreenOffset = probeOffset;
        }

        #endregion

        private void OnHorizontalAxisRangeChanged(object sender, ValueChangedEventArgs<Range<double>> args)
        {
            // If user pans beyond left edge, readjust to keep low range at zero
            var range = HorzAxis.Range;
            double low = range.Minimum;
            double high = range.Maximum;
            double maxTimeValue = FindMaxTimeValue();
            // A window panned left of 0 is shifted to start at 0 with its width kept. For example,
            // -2 to 3 becomes 0 to 5.
            if (low < 0) // panned beyond left edge
            {
                // Reset range to start at zero
                HorzAxis.Range = new Range<double>(0, high - low);
            }
            else if (maxTimeValue > double.Epsilon && high > maxTimeValue)
            {
                // If recorded Max>0, and user pans beyond the recording time, subtract the extra from high and low.
                double temp = maxTimeValue - (high - low);
                // A window past the end of the data is shifted to end at maxTimeValue. If the
                // window is wider than the data, it shrinks to 0 to maxTimeValue; for example, 2
                // to 14 with max 10 becomes 0 to 10. The clamp is skipped while there is no data
                // (max about 0).
                HorzAxis.Range = temp > 0 ? new Range<double>(temp, maxTimeValue) : new Range<double>(0, maxTimeValue);
            }

            if (_graphViewModel.PlotPersistenceData != null)
            {
                // Setting HorzAxis.Range above re-raises this event, so the stored range is the
                // clamped one.
                _graphViewModel.PlotPersistenceData.PlotRangeX = HorzAxis.Range;
            }
        }

        private void OnVertAxisChanged(object sender, EventArgs args)
        {
            var plotSize = MainGraph.GetValueOrDefault(g => g.GetPlotAreaSize(false), Size.Empty);
            var traceCount = VisibleTraceCount;
            if (plotSize.Width > 0 && plotSize.Height > 0 && traceCount > 0)
            {
                // The row pitch is the group height plus signal padding. A NaN padding means the
                // default of half the group height, so a height of 20 gives a pitch of 30.
                var totalHeight = VerticalAxis.GroupHeight +
                                  (double.IsNaN(VerticalAxis.SignalPadding) ? VerticalAxis.GroupHeight / 2 : VerticalAxis.SignalPadding);
                // The offset is clamped only when one row fits in the plot area. It is kept so
                // that one row's pitch fills no more than the plot height, and it never exceeds
                // the start of the last trace.
                if (totalHeight < plotSize.Height)
                {
                    if (totalHeight - VerticalAxis.ScreenOffset > plotSize.Height)
                    {
                        VerticalAxis.ScreenOffset = totalHeight - plotSize.Height;
                    }
                    else if (totalHeight * (traceCount - 1) - VerticalAxis.ScreenOffset < 0)
                    {
                        VerticalAxis.ScreenOffset = totalHeight * (traceCount - 1);
                    }

                }
            }
            if (_graphViewModel.PlotPersistenceData != null)
            {
                // Always records the final offset and trace count together, so a restore can check
                // that the offset still matches the layout.
                _graphViewModel.PlotPersistenceData.PlotRangeYScreenOffset = VerticalAxis.ScreenOffset;
                _graphViewModel.PlotPersistenceData.PlotRangeYVisiblePlotCount = VisibleTraceCount;
            }
        }

        private void OnCursorPositionChanged(object sender, EventArgs args)
        {
            // AxisValue may not be a double, for example while the cursor is unset, and in that
            // case the stored position is kept.
            if (_graphViewModel.PlotPersistenceData != null && PlotCursor.AxisValue is double)
            {
                _graphViewModel.PlotPersistenceData.CursorPosition = (double)PlotCursor.AxisValue;
            }
        }

        /// <summary>
        /// Gets the visible trace count.
        /// </summary>
        /// <value>The visible trace count.</value>
        public int VisibleTraceCount
        {
            get
            {
                var traceCount = 0;
                // Collapsed plots are not counted. An expanded plot counts as one row for itself
                // plus one for each of its signal plots.
                foreach (var plot in MainGraph.Plots.Where(pt => pt.Visibility != Visibility.Collapsed))
                {
                    traceCount++;
                    if (plot.IsExpanded)
                    {
                        traceCount += plot.AllSignalPlots.Count;
                    }
                }

                return traceCount;
            }
        }

        private void MainGraph_OnMouseWheel(object sender, MouseWheelEventArgs e)
        {
            // Ctrl+wheel zooms by a large step. Wheel up zooms in.
            if (Keyboard.Modifiers == ModifierKeys.Control && InteractionPalette.ZoomControl != null)
            {
                InteractionPalette.ZoomControl.Zoom(e.Delta > 0 ? ZoomDirection.In : ZoomDirection.Out,
                    ZoomStep.Large);
            }
            else if (Keyboard.Modifiers == ModifierKeys.Shift)
            {
                var range = HorzAxis.Range;
                // Shift+wheel pans by a fifth of the visible width, with wheel up moving left. For
                // example, 0 to 10 becomes -2 to 8, which the range handler then clamps back to 0
                // to 10.
                var step = (range.Maximum - range.Minimum) / 5.0;
                var sign = e.Delta > 0 ? -1.0 : 1.0;
                step *= sign;
                HorzAxis.Range = new Range<double>(range.Minimum + step, range.Maximum + step);
            }
            else
            {
                // The plain wheel scrolls one row at a time. The pitch is group height plus group
                // padding, with NaN padding meaning half the group height.
                var delta = VerticalAxis.GroupHeight;
                var padding = VerticalAxis.GroupPadding;
                if (double.IsNaN(padding))
                {
                    padding = VerticalAxis.GroupHeight / 2;
                }

                delta += padding;
                VerticalAxis.ScreenOffset -= e.Delta > 0 ? delta : -delta;
            }
        }
    }

    /// this class provides the xaml binding between an enumerable value and the
    /// visibility property of a UI element.  This converter will return collapsed
    /// if the collection is empty or visible otherwise.
    public class EnumerableToVisibilityConverter : IValueConverter
    {
        /// <summary>
        /// returns collapsed when the enumerable is empty, and visible otherwise.
        /// </summary>
        /// <param name="value">the value being bound</param>
        /// <param name="targetType">the target type of this conversion</param>
        /// <param name="parameter">non-used</param>
        /// <param name="culture">the current culture being used</param>
        /// <returns>visible if the value being bound has items in it, otherwise returns collapsed </returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Only non-empty string sequences produce Visible. Null, empty, and any other type all
            // give Collapsed.
            if (value == null)
            {
                return Visibility.Collapsed;
            }
            if (value is IEnumerable<string> stringEnumerable)
            {
                return stringEnumerable.Any() ? Visibility.Visible : Visibility.Collapsed;
            }
            return Visibility.Collapsed;
        }

        /// <summary>
        /// not implemented
        /// </summary>
        /// <param name="value">not used</param>
        /// <param name="targetType">not used</param>
        /// <param name="parameter">not used</param>
        /// <param name="culture">not used</param>
        /// <returns>not implmented</returns>
        public object ConvertBack(object value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    /// this class provides the xaml binding between an enumerable of string
    /// and a standard character delimited string using the new line character.  Each item in the
    /// enumerable is placed on its own line.
    public class EnumerableToStringConverter : IValueConverter
    {
        /// <summary>
        /// returns a string that has each item in the enumerable broken up into a newline character delimited string.
        /// </summary>
        /// <param name="value">the enumerable value being bound</param>
        /// <param name="targetType">the target type of this conversion</param>
        /// <param name="parameter">non-used</param>
        /// <param name="culture">the current culture being used</param>
        /// <returns>value bound for the text property</returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
            {
                return string.Empty;
            }
            // Null or non-string values give an empty string. Trim removes the final line break
            // added by AppendLine, and also any leading or trailing whitespace of the first and
            // last items.
            if (value is not IEnumerable<string> messageEnumerable) return string.Empty;
            var builder = new System.Text.StringBuilder();
            foreach (var str in messageEnumerable)
            {
                builder.AppendLine(str);
            }
            return builder.ToString().Trim();
        }

        /// <summary>
        /// not implemented
        /// </summary>
        /// <param name="value">not used</param>
        /// <param name="targetType">not used</param>
        /// <param name="parameter">not used</param>
        /// <param name="culture">not used</param>
        /// <returns>not implmented</returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
