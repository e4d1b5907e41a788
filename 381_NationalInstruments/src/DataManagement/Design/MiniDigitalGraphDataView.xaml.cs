using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Rendering;
using NationalInstruments.Core;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.LabVIEW.VI.Resources;
using NationalInstruments.Restricted;

using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Threading;

namespace NationalInstruments.DataManagement.Design
{
    /// <summary>
    /// View presented in the SamplingProbePresenter and IProviderDataViewer.
    /// Prefer to delegate to things in the namespace of the view model.
    ///
    /// The SamplingProbeDigitalDataViewModel provides hooks that let us do the majority of our rendering tasks.
    ///  Ex/ We can set the renderer upon rendering a plot, and can use that for custom rendering capabilities.
    /// </summary>
    public partial class MiniDigitalGraphDataView :
        UserControl,
        IDataView,
        INotifyPropertyChanged
    {
        #region Constants
        // Width=120 is equal to about 25 characters in the font and size we are using.
        // 25 characters is roughly the length of 'Timing diagram driving source name'
        // Increase these contstants if we want labels to be longer.
        public const double MaximumLabelWidth = 120;
        public const double MessageIconSize = 16;
        #endregion

        #region Data

        /// <summary>
        /// A custom digital graph containing 1 plot.
        /// </summary>
        private readonly SamplingProbeDataViewModel _graphViewModel;

        #endregion

        #region XAML Bindings
        /// <summary>
        /// The horizontal axis never auto-adjusts; its range is set only by the code in this view
        /// and by user interaction.
        /// </summary>
        public static readonly RangeAdjuster HorizontalAxisRangeAdjuster = RangeAdjuster.None;

        /// <summary>
        /// The default X range zooms into a 200 cycle when any new data is taken, to kill off visual junk from
        /// the default initialization set by LabVIEW.  For the general case of timing diagrams, this feels very natural.
        /// In the future if we make this graph a general graph for viewing captured data, we may want different
        /// defaults, perhaps deep zoomed in while using digitizers, for examples.
        /// </summary>
        public Range<double> DefaultRangeX
        {
            get
            {
                // The default view spans 0 to 1e-6 seconds; restoring persistence compares against
                // this minimum.
                return new Range<double>(0, 1e-6);
            }
        }

        /// <summary>
        /// Subscriptions are detached and reattached around each source change so handlers do not
        /// write stale axis and cursor state into persistence data while the source is switched.
        /// </summary>
        private void DataContextReady(bool dataContextReady)
        {
            if (dataContextReady)
            {
                // Attach graph Events
                HorzAxis.RangeChanged += OnHorzAxisRangeChanged;
                VerticalAxis.Invalidated += OnVertAxisChanged;
                PlotCursor.PositionChanged += OnCursorPositionChanged;
                //DataProcessed and MouseWheel already occur on graph.
            }
            else
            {
                // Detach graph events.
                HorzAxis.RangeChanged -= OnHorzAxisRangeChanged;
                VerticalAxis.Invalidated -= OnVertAxisChanged;
                PlotCursor.PositionChanged -= OnCursorPositionChanged;
            }
        }
        #endregion

        #region xaml bindings
        public string ProbeName
        {
            // A null name falls back to a localized default and is cached on first read; setting
            // null brings the default back.
            get => _probeName ?? (_probeName = DataCaptureStrings.CapturedSamplingProbeItemName);
            set
            {
                _probeName = value;
                // Any name change rebuilds GraphDataElement, so its label and source stay current.
                UpdateBindingGraphElement();
            } 
        }

        
        public string SourceName
        {
            get => _sourceName ?? (_sourceName = DataCaptureStrings.ProbeName);
            set
            {
                _sourceName = value;
                UpdateBindingGraphElement();
            } 
        }

        private string _probeName;
        private string _sourceName;

        public SamplingProbeDataViewModel DataViewModel
        {
            get
            {
                return _graphViewModel;
            }
        }

        /// <summary>
        /// Provides toolip functionality for this graph view.
        /// </summary>
        private readonly DispatcherTimer _toolTipTimer = new DispatcherTimer();
        private TimeSpan _toolTipShowDuration;
        private TimeSpan _toolTipDelayDuration;
        #endregion

        #region Constructor
        public MiniDigitalGraphDataView()
        {
            InitializeComponent();
            // The view model is the one created in XAML, read back here so the code-behind and
            // bindings share one instance.
            _graphViewModel = (SamplingProbeDataViewModel)MainGraph.DataContext;

            // If no plots exist when we first initialize the data view, just keep one invisible plot and a dummy label.
            // This is only the case when the probe is maximized, as we still expect one waveform to exist in that case.
            var plot = !MainGraph.Plots.IsEmpty() ? MainGraph.Plots.First() : new DigitalPlot { LabelTemplate = Resources["SamplingProbePlotLabelTemplate"] as DataTemplate };

            // This is an extremely sad hack to take advantage of PlatformVisual rendering in our viewmodel.  This is
            // needed for the MaximumLabelSize = Size.Empty thing that we want to do.
            // The long term solution is to change DigitalGraph and FullSpectralGraph, but this is a "close enough" patch for now.
            DataContextReady(true);
            _graphViewModel.Initialize(this, plot);
            _graphViewModel.PlotRadixChanged += OnPlotRadixChanged;
            _graphViewModel.PlotLabelChanged += OnPlotLabelChanged;
            // When the view model has no plots yet, the label margin is sized for a placeholder
            // label "Plot 1" so the plot area does not jump once real plots arrive.
            _graphViewModel.PlotsUpdated += (sender, args) =>
            {
                // If we have not synchronized the label areas properly, do it before we add the newly generated plots.
                if (!_graphViewModel.Plots.Any())
                {
                    SetLabelAreaMargin(SamplingProbeDataViewModel.GetLabelTextWidth("Plot 1"));
                }
                MainGraph.Plots.ReplaceAll(_graphViewModel.Plots);
            };
            MainGraph.DataContext = _graphViewModel;

            InteractionPalette.DataContext = _graphViewModel;
            DataContextChanged += (sender, args) =>
            {
                // ViewModel was Initialized.  UI should update:
                UpdateBindingGraphElement();

                // Detach, assign the source, then reattach; reversing this order would let range
                // and cursor events fire against half-updated persistence data.
                DataContextReady(false);
                _graphViewModel.Source = DataContext;
                DataContextReady(true);
            };

            _graphViewModel.PostSourceDataChanged += (sender, args) =>
            {
                // Restoring happens after the source data changes, so the restored ranges apply to
                // the new plots.
                RestorePlotPersistenceData(((PlotSourceChangedEventArgs)args).SourceData);
            };

            //Initialize the graph axis's beginning range for X.
            HorzAxis.Range = DefaultRangeX;

            // We need to do this because XAML disallows us from constructing an IMxLabelPresenter without constructor params.
            // { value:0 } doesn't work from a markupextension perspective, and creating custom subclasses or using converters
            // is equal work.  Therefore, we just get the resources and do it this way.
            var formatter = Resources["AxisLabelPresenter"] as MiniDigitalGraphAxisValueFormatter;

            // This is on the graph and not the ViewModel because WPF is unable to raise events outside
            // of the graph.  The event is raised by OnChangeReferences and OnRemoveReferences of the Active event context.
            // If the ViewModel were to hook to these events, it would trigger a memory leak.
            MainGraph.DataProcessed += (sender, args) =>
            {
                if (_graphViewModel != null)
                {
                    _graphViewModel.InvalidateAllSelectionSpecificActions();
                }
            };
            PlotCursor.Formatter = formatter;

            _graphViewModel.PropertyChanged += OnViewModelPropertyChanged;
            this._toolTipTimer.Tick += OnTooltipTimer;
            MainGraph.MouseEnter += (sender, args) =>
            {
                // Tooltip timings come from the graph's ToolTipService settings, read each time
                // the mouse enters so changes to them take effect.
                _toolTipShowDuration = TimeSpan.FromMilliseconds(ToolTipService.GetShowDuration(MainGraph));
                _toolTipDelayDuration = TimeSpan.FromMilliseconds(ToolTipService.GetInitialShowDelay(MainGraph));
            };
            MainGraph.MouseLeave += (sender, args) =>    
            {
                _graphViewModel.HoveredWaveform = -1;
            };
        }

        private void OnTooltipTimer(object sender, EventArgs eventArgs)
        {
            // The timer alternates: the first tick shows the tooltip, the next hides it; after
            // showing, later delays use the shorter between-show delay.
            if (_graphViewModel.ShouldShowTooltip)
            {
                // Tooltip already being shown, so hide it.
                _toolTipTimer.Stop();
                _graphViewModel.ShouldShowTooltip = false;
            }
            else
            {
                // Tooltip is not being shown, so show it and set the timer to hide it instead.
                _graphViewModel.ShouldShowTooltip = true;
                _toolTipDelayDuration = TimeSpan.FromMilliseconds(ToolTipService.GetBetweenShowDelay(MainGraph));
                ResetToolTipTimer();
            }
        }

        private void ResetToolTipTimer()
        {
            _toolTipTimer.Interval = _graphViewModel.ShouldShowTooltip ? _toolTipShowDuration : _toolTipDelayDuration;
            _toolTipTimer.Start();
        }

        private void OnViewModelPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            if (propertyChangedEventArgs.PropertyName == SamplingProbeDataViewModel.HoveredDataPropertyName)
            {
                // Only create a timer to show the tooltip when there is a plot below the mouse.
                var sample = _graphViewModel.HoveredData.Sample;
                // A tooltip is scheduled only for a non-empty sample on a parent plot (ParentIndex
                // set, no StateIndex); any other hover stops the timer and hides it.
                if (sample.StateIndex == -1 && sample.ParentIndex >= 0 && !sample.IsEmpty())
                {
                    ResetToolTipTimer();
                }
                else
                {
                    // Not hovering over a plot, so hide the tooltip.
                    _toolTipTimer.Stop();
                    _graphViewModel.ShouldShowTooltip = false;
                }
            }
        }

        private void OnPlotRadixChanged(object sender, PlotRadixChangedEventArgs args)
        {
            SetPlotRadix(args.Waveform);
            // Setting the cursor to its own relative position forces it to re-read and redraw its
            // value with the new radix formatter.
            PlotCursor.SetRelativePosition(PlotCursor.GetRelativePosition());
        }

        public static void SetPlotRadix(SamplingProbeWaveform waveform)
        {
            if (waveform == null)
            {
                return;
            }

            var renderer = waveform.PlotInfo.Plot.GetGroupRenderer();
            if (renderer != null)
            {
                var plotRadix = waveform.PlotInfo.Plot.GetPlotRadixFromDataType(waveform.DataType);
                // Fixed-point data in base 10 uses the fixed-point formatter; every other case
                // uses the radix formatter, recreated only when its radix differs, so repeated
                // calls are cheap.
                if (waveform.DataType.IsAnyFixedPoint() && plotRadix == RadixBase.Ten)
                {
                    // If we are using the fixed point VP, and the radix is base 10, then we should decimal instead of binary string formatting.
                    if (!(renderer.ValuePresenter is SamplingProbeFixedPointFormatter))
                    {
                        renderer.ValuePresenter = new SamplingProbeFixedPointFormatter(waveform.DataType);
                    }
                }
                else if (!(renderer.ValuePresenter is SamplingProbeRadixValueFormatter)
                         || ((SamplingProbeRadixValueFormatter)renderer.ValuePresenter).RadixBase != plotRadix)
                {
                    renderer.ValuePresenter = new SamplingProbeRadixValueFormatter(waveform.DataType, plotRadix);
                }
            }
        }

        private void OnPlotLabelChanged(object sender, PlotLabelChangedEventArgs args)
        {
            SetLabelAreaMargin(args.Width);
        }

        private void SetLabelAreaMargin(double value)
        {
            // +24 to account for number of paddings.
            var newLabelWidth = Math.Min(value, MaximumLabelWidth) + 24;
            var currentMargins = MainGraph.PlotAreaMargin;
            // The margin is assigned only when the left edge changes, to avoid needless layout
            // passes.
            if (currentMargins.Left != newLabelWidth)
            {
                MainGraph.PlotAreaMargin = new Thickness(
                     newLabelWidth,
                     currentMargins.Top,
                     currentMargins.Right,
                     currentMargins.Bottom);
            }
        }
        #endregion

        #region Properties
        public IDataElement GraphDataElement
        {
            get;
            private set;
        }

        public PlatformVisual View
        {
            get { return this; }
        }

        double IDataView.MinWidth
        {
            get { return MinWidth; }
            set { MinWidth = value; }
        }

        double IDataView.MinHeight
        {
            get { return MinHeight; }
            set { MinHeight = value; }
        }
        #endregion

        /// <summary>
        /// Uses the default interaction so it works for PMV.
        /// </summary>
        private void OnPlotAreaMouseMove(object sender, MouseEventArgs e)
        {
            GraphInteraction interaction = this.MainGraph.DefaultInteraction;
            // Hover tracking runs only under the plot-selecting interactions; other interactions
            // such as zoom or pan leave HoveredData unchanged.
            if (interaction.Equals(SelectPlotGraphInteraction.Instance)
                || interaction.Equals(SelectPlotAndSetCursorPositionGraphInteraction
                            .Instance))
            {
                this.HandlePlotAreaMouseMoveDefault(this.MainGraph.GetPlotAreaPosition(e));
            }
        }

        private void HandlePlotAreaMouseMoveDefault(Point point)
        {
            _graphViewModel.HoveredData = MainGraph.GetDigitalSampleAt(point);
        }

        private void UpdateBindingGraphElement()
        {
            ValriTor dataContextValriTor = (this.DataContext == null) ?
                ValriTor.Unset :
                this.DataContext.GetValriTor();

            // The element reads DataContext through a delegate, so it always returns the current
            // value, while the type is fixed when the element is built.
            GraphDataElement = new NativeDataElement(
                () => { return this.DataContext; }, ProbeName,
                    SourceName, dataContextValriTor);
            OnPropertyChanged("GraphDataElement");
        }

        #region event handlers

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this,
                new PropertyChangedEventArgs(propertyName));
        }
        #endregion

        private void PlotLabel_OnMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (((FrameworkElement)sender).DataContext is SamplingProbePlotLabelViewModel plotLabel)
            {
                var newWaveformIndex = plotLabel.PlotIndex;
                var currentWaveformIndex = _graphViewModel.ActiveWaveform;
                // Clicking the active plot's label again clears the selection (-1); clicking
                // another label makes that plot active.
                _graphViewModel.ActiveWaveform = newWaveformIndex == currentWaveformIndex ? -1 : newWaveformIndex;
            }
        }

        private void PlotLabel_OnMouseEnter(object sender, MouseEventArgs e)
        {
            if (((FrameworkElement)sender).DataContext is SamplingProbePlotLabelViewModel plotLabel)
            {
                _graphViewModel.HoveredWaveform = plotLabel.PlotIndex;
            }
        }

        private void PlotLabel_OnMouseLeave(object sender, MouseEventArgs e)
        {
            _graphViewModel.HoveredWaveform = -1;
        }

        /// <summary>
        /// Returns the largest value contained within any waveform timing data. If there timing data is empty then 0 is returned.
        /// </summary>
        public double FindMaxTimeValue()
        {
            // The trailing 0 makes Max defined when no waveform has timing data, so the result is
            // never negative and empty data gives 0.
            return MainGraph.Data.OfType<SamplingProbeWaveform>()
                .Select(wf => wf.Timing as Buffer<double>)
                .Where(timingData => (timingData != null) && timingData.Any())
                .Select(timingData => timingData.Last())
                .Concat(new double[] { 0 })
                .Max();
        }

        /// <summary>
        /// Restores the graph view specific persistence data.
        /// </summary>
        private void RestorePlotPersistenceData(object sourceData)
        {
            // Data of any other type counts as having no persistence, which resets to the default
            // view with cursor and offset at 0.
            var persistenceData = sourceData != null && sourceData is SamplingProbeData ? ((SamplingProbeData)sourceData).PlotPersistenceData : null;
            var maxTimeValue = 0.0;
            if (persistenceData != null)
            {
                maxTimeValue = persistenceData.MaxPlotTimeValue;

                // The same data was only extended, so keep the current view.
                if (persistenceData == _graphViewModel.PlotPersistenceData
                    && persistenceData.PreviousMaxPlotTimeValue > double.Epsilon
                    && persistenceData.PreviousMaxPlotTimeValue <= maxTimeValue)
                {
                    persistenceData.PreviousMaxPlotTimeValue = maxTimeValue;
                    return;
                }
            }

            // Grab a reference to the view range of the plot, since it should NOT be restored.
            var rangeX = HorzAxis.Range;
            var offsetY = 0.0;
            var cursorPos = 0.0;
            _graphViewModel.PlotPersistenceData = persistenceData;
            if (_graphViewModel.PlotPersistenceData != null)
            {
                _graphViewModel.PlotPersistenceData.PreviousMaxPlotTimeValue = maxTimeValue;
                if (_graphViewModel.PlotPersistenceData.HasPlotRangeX)
                {
                    // 1e-9 is the smallest value that comes out of the Timing Export as a max time (it is two orders of magnitude larger than the
                    // the smallest value that a 64 bit double can hold). Therefore, if we have a max time greater than this, we assume that
                    // we have populated the timing data at some point.
                    if (maxTimeValue > double.Epsilon)
                    {
                        // It is possible to populate the persistence data range x minimum with the default graph zoom (0 .. 1E-6). When we zoom 
                        // to another waveform then back, we don't want this lost zoom to persist. Therefore, if the persistence data range x max is 
                        // greater than the max time, we just restore the previous view range.
                        if (_graphViewModel.PlotPersistenceData.PlotRangeX.Maximum <= maxTimeValue)
                        {
                            rangeX = _graphViewModel.PlotPersistenceData.PlotRangeX;
                        }
                        else
                        {
                            // A saved range reaching past the data end is slid back to end at the
                            // max time, keeping its width and clamped at the default minimum; e.g.
                            // a saved 2..5 with max 4 becomes 1..4.
                            rangeX = new Range<double>(Math.Max(DefaultRangeX.Minimum, maxTimeValue - (_graphViewModel.PlotPersistenceData.PlotRangeX.Maximum - _graphViewModel.PlotPersistenceData.PlotRangeX.Minimum)), maxTimeValue);
                        }
                    }
                    else
                    {
                        rangeX = _graphViewModel.PlotPersistenceData.PlotRangeX;
                    }
                }

                // Get the hidden persistence values.
                cursorPos = _graphViewModel.PlotPersistenceData.CursorPosition;

                // Restore y range data
                if (_graphViewModel.PlotPersistenceData.HasPlotRangeY)
                {
                    // Don't restore offset if the visibility of the plots has changed.
                    if (_graphViewModel.PlotPersistenceData.PlotRangeYVisiblePlotCount.Equals(VisibleTraceCount))
                    {
                        offsetY = _graphViewModel.PlotPersistenceData.PlotRangeYScreenOffset;
                    }
                }
            }

            // Apply the new values
            HorzAxis.Range = rangeX;
            PlotCursor.AxisValue = cursorPos;
            VerticalAxis.ScreenOffset = offsetY;
        }

        /// <summary>
        /// Handles the old probe functionality where if there is waveform data with a time larger than the
        /// current view range, the view is restored to show all of the waveform data.
        /// </summary>
        private void OnHorzAxisRangeChanged(object sender, ValueChangedEventArgs<Range<double>> args)
        {
            var range = HorzAxis.Range;
            var rangeMin = range.Minimum;
            var rangeMax = range.Maximum;
            var maxTimeValue = FindMaxTimeValue();
            

            // Pin the minimum start at 0.
            if (rangeMin < 0)
            {
                // A negative start shifts the window to begin at 0 and keeps its width; e.g. -2..3
                // becomes 0..5.
                HorzAxis.Range = new Range<double>(0, rangeMax - rangeMin);
            }

            // Only maintain the view range if there is a positive range X value, and the current range goes past that value.
            // 1e-9 is the smallest value that comes out of the Timing Export as a max time (it is two orders of magnitude larger than the
            // the smallest value that a 64 bit double can hold). Therefore, if we have a max time greater than this, we assume that
            // we have populated the timing data at some point.
            else if (maxTimeValue > double.Epsilon && rangeMax > maxTimeValue)
            {
                var minTime = maxTimeValue - (rangeMax - rangeMin);
                HorzAxis.Range = minTime > 0 ? new Range<double>(minTime, maxTimeValue) : new Range<double>(0, maxTimeValue);
            }

            // Save to persistence data to restore on load.
            if (_graphViewModel.PlotPersistenceData != null)
            {
                // The range is saved after any correction, so the saved value matches what is
                // shown.
                _graphViewModel.PlotPersistenceData.PlotRangeX = HorzAxis.Range;
            }
        }

        /// <summary>
        /// Verifies that the currently selected plots that would be visible have the same total height as the view.
        /// </summary>
        private void OnVertAxisChanged(object sender, EventArgs args)
        {
            var plotAreaSize = MainGraph.GetValueOrDefault(g => g.GetPlotAreaSize(), Size.Empty);
            var visibleTraceCount = VisibleTraceCount;

            if (plotAreaSize.Width > 0 && plotAreaSize.Height > 0 && visibleTraceCount > 0)
            {
                // One trace's height is the group height plus signal padding, with half the group
                // height used when the padding is NaN.
                var totalPlotHeight = VerticalAxis.GroupHeight + (Double.IsNaN(VerticalAxis.SignalPadding) ?
                    VerticalAxis.GroupHeight / 2 : VerticalAxis.SignalPadding);

                // The offset is clamped only when one trace fits in the plot area, so scrolling
                // cannot leave the traces fully out of view.
                if (totalPlotHeight < plotAreaSize.Height)
                {
                    if (totalPlotHeight - VerticalAxis.ScreenOffset > plotAreaSize.Height)
                    {
                        VerticalAxis.ScreenOffset = totalPlotHeight - plotAreaSize.Height;
                    }
                    else if (totalPlotHeight * (visibleTraceCount - 1) - VerticalAxis.ScreenOffset < 0)
                    {
                        VerticalAxis.ScreenOffset = totalPlotHeight * (visibleTraceCount - 1);
                    }
                }
            }

            if (_graphViewModel.PlotPersistenceData != null)
            {
                _graphViewModel.PlotPersistenceData.PlotRangeYScreenOffset = VerticalAxis.ScreenOffset;
                _graphViewModel.PlotPersistenceData.PlotRangeYVisiblePlotCount = VisibleTraceCount;
            }
        }

        /// <summary>
        /// Updates the plot persistence data when the cursor position changes.
        /// </summary>
        private void OnCursorPositionChanged(object sender, EventArgs args)
        {
            if (_graphViewModel.PlotPersistenceData != null && PlotCursor.AxisValue is double)
            {
                _graphViewModel.PlotPersistenceData.CursorPosition = (double)PlotCursor.AxisValue;
            }
        }

        /// <summary>
        /// Returns the total number of currently visible traces (expanded + parent signals)
        /// </summary>
        public int VisibleTraceCount
        {
            get
            {
                var visibleTraceCount = 0;
                // Collapsed plots are skipped; an expanded plot counts as itself plus each signal
                // plot.
                foreach(var plot in MainGraph.Plots.Where(pt => pt.Visibility != Visibility.Collapsed))
                {
                    visibleTraceCount += 1;
                    if (plot.IsExpanded)
                    {
                        visibleTraceCount += plot.AllSignalPlots.Count;
                    }
                }
                return visibleTraceCount;
            }
        }

        /// <summary>
        /// Listens for mouse scroll events emitted from the MiniGraph and zooms or pans the view,
        /// depending on the modifier keys held down.
        /// </summary>
        private void MainGraph_OnMouseWheel(object sender, MouseWheelEventArgs e)
        {
            // Zoom horizontal if holding down the Ctrl key and zoom palette is present
            if (Keyboard.Modifiers == ModifierKeys.Control &&
                InteractionPalette.ZoomControl != null)
            {
                InteractionPalette.ZoomControl.Zoom(e.Delta > 0 ? ZoomDirection.In : ZoomDirection.Out, ZoomStep.Large);
            }
            // Pan horizontally if holding down the shift key.
            else if (Keyboard.Modifiers == ModifierKeys.Shift)
            {
                var currentRange = HorzAxis.Range;
                // Shift-scroll pans by a fifth of the visible width; e.g. over 0..10 one notch
                // down moves it to 2..12.
                var step = (currentRange.Maximum - currentRange.Minimum) / 5;
                var multiplier = e.Delta > 0 ? -1 : 1;
                step = step * multiplier;
                HorzAxis.Range = new Range<double>(currentRange.Minimum + step, currentRange.Maximum + step);
            }
            // By default, pan vertically.
            else
            {
                double groupHeight = VerticalAxis.GroupHeight;
                double padding = VerticalAxis.GroupPadding;
                if (Double.IsNaN(padding))
                {
                    padding = VerticalAxis.GroupHeight / 2;
                }

                double delta = groupHeight + padding;

                // A plain scroll moves by one group plus padding; a positive delta lowers the
                // screen offset.
                VerticalAxis.ScreenOffset -= (e.Delta > 0 ? delta : -delta);
            }
        }
    }
}
