using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Core;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataManagement.Resources;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.Design;
using NationalInstruments.Shell;

namespace NationalInstruments.DataManagement.Design
{
    /// <summary>
    /// Base view model for data graph documents
    /// </summary>
    [StableApi]
    public abstract class BaseGraphPanelViewModel : ViewModelBase, IGraphPanelViewModel, IDataViewerViewModel, IGraphPanelTimingMetadata, IDataCaptureSource
    {
        /// <summary>
        /// Gets filtered capture data items
        /// </summary>
        /// <seealso cref="IDataCaptureSource"/>
        public abstract IEnumerable<IDataElement> FilteredCaptureDataItems { get; }

        /// <summary>
        /// Gets unfiltered capture data items
        /// </summary>
        /// <seealso cref="IDataCaptureSource"/>
        public abstract IEnumerable<IDataElement> CaptureDataItem { get; }

        /// <summary>
        /// Gets the plot axis information.
        /// </summary>
        public abstract IReadOnlyList<IPlotAxisInfo> PlotAxisInformation { get; }

        /// <summary>
        /// Reset the graph binders collection
        /// </summary>
        protected abstract void OnResetGraphBinders(IEnumerable<GraphPlotBinder> newBinders);

        /// <summary>
        /// Gets the raw data passed as input (and may have a start time applied to it).
        /// </summary>
        public abstract object Data
        {
            get;
        }

        /// <summary>
        /// Gets the raw data after filtering but without any start time applied to it.
        /// </summary>
        public abstract object RawFilteredData { get; }

        /// <summary>
        /// Gets start time for the layered graph that this data graph view model uses.
        /// </summary>
        public abstract PrecisionDateTime? StartTime { get; }
        /// <summary>
        /// Gets  data based relative time of the collected data.
        /// </summary>
        public abstract PrecisionTimeSpan? RelativeTimeOffset { get; }

        private readonly DocumentEditSite _documentEditSite;
        private readonly BulkNotificationObservableCollection<GraphPlotBinder> _graphBinders;

        private TimeDomainGraph _timeDomainGraph;
        private StatisticsView _statisticsView;
        private FrequencyGraph _frequencyDomainGraph;
        private FrameworkElement _activeView;
        private Graph _activeGraph;
        private GraphViewerMode _currentMode;
        private bool _ignoreStartTime;
        private Axis<double>? _mainGraphX;

        /// <summary>
        /// Max number of visible plots to allow
        /// </summary>
        protected const uint MaxVisiblePlots = 32;

        /// <summary>
        /// Defines the X axis length
        /// </summary>
        public const double XAxisLength = 10;

        private ICompositionHost _host;
        private bool _showWarningForHiddenPlots;

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseGraphPanelViewModel"/> class.
        /// </summary>
        /// <param name="editSite">The document edit site.</param>
        protected BaseGraphPanelViewModel(DocumentEditSite editSite)
        {
            _documentEditSite = editSite;
            _graphBinders = new BulkNotificationObservableCollection<GraphPlotBinder>();
            DismissWarningCommand = new RelayCommand(obj => ShowWarningForHiddenPlots = false);
        }

        /// <summary>
        /// Gets the DocumentEditSite
        /// </summary>
        public DocumentEditSite EditSite => _documentEditSite;

        /// <summary>
        /// Gets the CompositionHost
        /// </summary>
        public ICompositionHost Host
        {
            // The edit site's host takes priority. The stored host is used only when there is no
            // edit site.
            get => _documentEditSite != null ? _documentEditSite.Host : _host;
            internal set => _host = value;
        }

        /// <summary>
        /// Gets or sets the underlying GraphViewerMode for the current View
        /// <remarks>
        /// <param>
        /// Possible values include:
        /// </param>
        /// <list type="bullet">
        /// <item><see cref="GraphViewerMode.Time"/></item>
        /// <item><see cref="GraphViewerMode.Empty"/></item>
        /// </list>
        /// </remarks>
        /// </summary>
        public GraphViewerMode CurrentMode
        {
            get => _currentMode;

            // The change notification is raised even when the value is unchanged, but the active
            // view is rebuilt only on a real change.
            set
            {
                if (_currentMode != value)
                {
                    _currentMode = value;
                    UpdateActiveViewBasedOnMode();
                }

                NotifyPropertyChanged(nameof(CurrentMode));
            }
        }

        /// <summary>
        /// Gets a reference to the underlying data for graph panel.
        /// </summary>
        public IDataCaptureSource DataCaptureSource => this;

        /// <summary>
        /// Gets Current active view
        /// </summary>
        public FrameworkElement ActiveView
        {
            get => _activeView;
            protected set
            {
                if (!Equals(value, _activeView))
                {
                    _activeView = value;
                    NotifyPropertyChanged(nameof(ActiveView));
                }
            }
        }

        /// <summary>
        /// Gets Time Domain Graph view
        /// </summary>
        public Graph TimeDomainGraph => _timeDomainGraph?.MainGraph;

        /// <summary>
        /// Gets Current active graph
        /// </summary>
        public Graph ActiveGraph
        {
            get => _activeGraph;
            set
            {
                _activeGraph = value;
                NotifyPropertyChanged(nameof(ActiveGraph));
            }
        }

        /// <summary>
        /// Gets the static cursors for the graph
        /// </summary>
        public IEnumerable<InterpolatingMultiPlotCursor> StaticCursors
        {
            get
            {
                if (ActiveGraph != null)
                {
                    // At most the first two cursors are treated as static cursors.
                    return ActiveGraph.Children.OfType<InterpolatingMultiPlotCursor>().Take(2).ToArray();
                }
                return Enumerable.Empty<InterpolatingMultiPlotCursor>();
            }
        }

        /// <summary>
        /// Gets or sets the range used by the thumbnail view.
        /// </summary>
        public IRange ThumbnailRange
        {
            get => GraphDataView.ThumbnailGraph.GraphAdapter.HorizontalRange;
            set
            {
                GraphDataView.ThumbnailGraph.GraphAdapter.HorizontalRange = value;
                NotifyPropertyChanged(nameof(ThumbnailRange));
            }
        }

        /// <summary>
        /// Gets the GraphDataView
        /// </summary>
        public IGraphDataView GraphDataView => View.AsType<IGraphDataView>();

        /// <summary>
        /// Gets the command to dismiss the warning about hidden plots
        /// </summary>
        public ICommand DismissWarningCommand { get; }

        /// <summary>
        /// Gets or sets whether to show a warning message in the graph about the number of visible plots
        /// </summary>
        public bool ShowWarningForHiddenPlots
        {
            get => _showWarningForHiddenPlots;
            set
            {
                _showWarningForHiddenPlots = value;
                NotifyPropertyChanged(nameof(ShowWarningForHiddenPlots));
            }
        }
        /// <summary>
        /// Gets the string definition for the warning about too many visible plots
        /// </summary>
        public virtual string HiddenPlotsWarningMessage => string.Format(CultureInfo.CurrentCulture, LocalizedStrings.HiddenPlotsWarningMessage, MaxVisiblePlots);

        /// <summary>
        /// Empty mode reuses the time view with its data source cleared. Statistics mode still
        /// reports the time graph as the active graph. The frequency view exists only when the
        /// factory enables it, so frequency mode requires that flag.
        /// </summary>
        private void UpdateActiveViewBasedOnMode()
        {
            switch (CurrentMode)
            {
                case GraphViewerMode.Frequency:
                    ActiveView = _frequencyDomainGraph;
                    ActiveGraph = _frequencyDomainGraph.Frequency;
                    break;

                case GraphViewerMode.Time:
                case GraphViewerMode.Empty:
                    if (CurrentMode == GraphViewerMode.Empty)
                    {
                        _timeDomainGraph.MainGraph.DataSource = null;
                    }
                    ActiveView = _timeDomainGraph;
                    ActiveGraph = _timeDomainGraph.MainGraph;
                    break;

                case GraphViewerMode.Statistics:
                    ActiveView = _statisticsView;
                    ActiveGraph = _timeDomainGraph.MainGraph;
                    break;
            }
        }

        /// <summary>
        /// Initialize view(Time Domain view, Frequency Domain view and Statistics view)
        /// </summary>
        protected virtual void InitializeViews()
        {
            // The thumbnail handler must be attached before any range changes, so every viewport
            // drag is limited.
            GraphDataView.ThumbnailGraph.ViewportRelativeHorizontalRangeChanging += ThumbnailGraph_ViewportRelativeHorizontalRangeChanging;

            if (GraphDataViewerFactory.EnableFrequencyGraph)
            {
                _frequencyDomainGraph = new FrequencyGraph();

                //set datacontext
                FrequencyGraphViewModel frequencyViewModel = new FrequencyGraphViewModel(this, _frequencyDomainGraph, Host);
                _frequencyDomainGraph.DataContext = frequencyViewModel;
            }

            //set datacontext
            _timeDomainGraph = new TimeDomainGraph(Host, this);
            var timeDomainViewModel = new TimeDomainGraphViewModel(this);
            _timeDomainGraph.DataContext = timeDomainViewModel;
            timeDomainViewModel.BindToView(_timeDomainGraph);

            // Setting this redraws the axis, so GraphDataView must already exist at this point.
            ShowAbsoluteTime = false;

            _statisticsView = new StatisticsView();
            _statisticsView.DataContext = new StatisticsTableViewModel(this, _statisticsView);

            // The time view must exist before this call, because Time, Empty and Statistics modes
            // all dereference it.
            UpdateActiveViewBasedOnMode();

            _mainGraphX = TimeDomainGraph.Axes.FirstOrDefault(a => (a.Orientation == Orientation.Horizontal))
                as Axis<double>;

            //Monitor main graph axis to update thumbnail graph
            if (_mainGraphX != null)
            {
                // A weak handler keeps the axis from holding this view model alive.
                WeakEventManager<Axis<double>, ValueChangedEventArgs<Range<double>>>.
                    AddHandler(_mainGraphX, nameof(NationalInstruments.Controls.Axis<int>.RangeChanged), MainGraphAxisLimiting);
            }
        }

        /// <summary>
        /// Limits a requested thumbnail viewport range, given in relative units from 0 to 1,
        /// against the current one. A change counts as panning only when both ends move by more
        /// than the tolerance; panning keeps the width, and resizing keeps the end that was not
        /// pushed past a bound.
        /// </summary>
        internal Range<double> LimitRelativeRange(Range<double> currentValue, Range<double> requestedValue)
        {
            double minimum = requestedValue.Minimum;
            double maximum = requestedValue.Maximum;
            double rangeWidth = currentValue.Maximum - currentValue.Minimum;

            const double tolerance = 0.0001;

            bool panning = Math.Abs(currentValue.Minimum - requestedValue.Minimum) > tolerance && Math.Abs(currentValue.Maximum - requestedValue.Maximum) > tolerance;

            // For live data the range is clamped without keeping the width. A request that starts
            // to the right of the data plotted so far is pulled back so it starts where the data
            // ends and runs to 1.
            if (LiveData)
            {
                Plot? plot = this.TimeDomainGraph.Plots.FirstOrDefault();
                if (plot != null && ThumbnailRange != null && TimeDomainGraph.Data.Count > 0)
                {
                    GraphQueryArgs args = new GraphQueryArgs(PlotsToSearch.Single, SearchDimensions.Horizontal);
                    // The point (1.0, 0.5) asks for the plotted value nearest the right edge of
                    // the plot area. Dividing it by the thumbnail maximum gives the fraction of
                    // the range that already holds data, e.g. 6 / 10 = 0.6.
                    double? farRightPlottedValue = TimeDomainGraph.FindNearestValue(plot, new Point(1.0, 0.5), args)?.Value[0] as double?;

                    Nullable<double> max = ThumbnailRange.GetMaximum() as double?;

                    if (farRightPlottedValue.HasValue && max.HasValue)
                    {
                        // Calculate the percentage way through the range that the data has been plotted.
                        Nullable<double> dataWidthPercentage = farRightPlottedValue / max;

                        if (requestedValue.Minimum > dataWidthPercentage && dataWidthPercentage < 1 && dataWidthPercentage.HasValue)
                        {
                            requestedValue = Range.Create(dataWidthPercentage.Value, 1);
                        }
                    }
                }

                // The degenerate cases collapse to a minimal range of width 0.001 at either end,
                // so the viewport never has zero or negative width.
                if (requestedValue.Maximum <= 0)
                {
                    return Range.Create(0, 0.001);
                }
                else if (requestedValue.Minimum <= 0)
                {
                    return Range.Create(0, requestedValue.Maximum);
                }
                else if (requestedValue.Minimum >= 1)
                {
                    return Range.Create(0.999, 1);
                }
                return requestedValue;
            }

            // Non-live case. Example while panning with current [0.2, 0.5] and request [-0.1,
            // 0.2]: the minimum becomes 0 and the maximum becomes 0 + 0.3 = 0.3. Example while
            // resizing: the request becomes [0, 0.5].
            if (minimum < 0)
            {
                minimum = 0;
                if (panning)
                {
                    maximum = minimum + rangeWidth;
                }
                else
                {
                    maximum = currentValue.Maximum;
                }
            }
            else if (minimum >= 1)
            {
                minimum = 0.999;
            }
            // This is the mirror of the left edge. While panning, a request of [0.8, 1.1] against
            // a width of 0.3 becomes [0.7, 1].
            if (maximum > 1)
            {
                maximum = 1;
                if (panning)
                {
                    minimum = maximum - rangeWidth;
                }
                else
                {
                    minimum = currentValue.Minimum;
                }
            }
            else if (maximum <= 0)
            {
                maximum = 0.001;
            }

            // The right-edge adjustment can push the minimum below 0 when the current width is
            // wider than the space left. This final clamp keeps the result inside 0 to 1.
            if (minimum > 1 || minimum < 0)
            {
                minimum = 0;
            }

            return Range.Create(minimum, maximum);
        }

        /// <summary>
        /// While live data streams in, only drags by the user are limited. Range changes made by
        /// the system pass through untouched.
        /// </summary>
        private void ThumbnailGraph_ViewportRelativeHorizontalRangeChanging(object sender, ValueChangingEventArgs<Range<double>> e)
        {
            if (!GraphDataView.ThumbnailGraph.IsDragging && LiveData)
            {
                return;
            }

            e.NewValue = LimitRelativeRange(e.OldValue, e.NewValue);
            NotifyPropertyChanged(nameof(ThumbnailRange));
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance has
        /// hardware that uses live data (indicating playback is unavailable)
        /// </summary>
        public virtual bool LiveData { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether auto-scale is currently enabled for the Y-axis.
        /// </summary>
        public bool AutoScaleAxis
        {
            get { return TimeDomainGraphView.ViewModel.AutoScaleAxis; }
            set { TimeDomainGraphView.ViewModel.AutoScaleAxis = value; }
        }

        /// <summary>
        /// Gets time domain graph view
        /// </summary>
        protected TimeDomainGraph TimeDomainGraphView => _timeDomainGraph;

        /// <summary>
        /// Gets frequency domain graph view
        /// </summary>
        protected FrequencyGraph FrequencyGraphView => _frequencyDomainGraph;

        /// <summary>
        /// Gets statistics view
        /// </summary>
        protected StatisticsView StatisticsView => _statisticsView;

        /// <summary>
        /// Gets or sets a value indicating whether to timestamp the waveform with the current internal timebase start time value or with its original start time value.
        /// </summary>
        public bool IgnoreStartTime
        {
            get
            {
                return _ignoreStartTime;
            }
            set
            {
                if (value != _ignoreStartTime)
                {
                    _ignoreStartTime = value;
                    UpdateGraphTimestamp();

                    NotifyPropertyChanged(nameof(IgnoreStartTime));
                }
            }
        }

        /// <summary>
        /// Refresh graph timestamp according to current internal timebase.
        /// </summary>
        protected virtual void UpdateGraphTimestamp()
        {
            // A null result means the data has no waveform timing to rewrite, and the current data
            // source is kept.
            var wrapped = IgnoreStartTime ? WrapWaveformData() : AlignMultiplexedWaveformData(Data);
            if (wrapped != null)
            {
                TimeDomainGraph.DataSource = wrapped;
            }
        }

        /// <summary>
        /// Only analog waveforms, or arrays of them, are wrapped. Any other data yields null.
        /// </summary>
        private object WrapWaveformData()
        {
            var type = Data.GetValriTor();
            if ((type.IsArray() && type.GetElementType().IsAnalogWaveform()) ||
                type.IsAnalogWaveform())
            {
                var datas = Data as IEnumerable;
                if (datas != null)
                {
                    var wrappedGraphData = new List<GraphPanelDataWrapper>();
                    foreach (var data in datas)
                    {
                        wrappedGraphData.Add(WrapSingleWaveform(data, true));
                    }
                    return wrappedGraphData;
                }
                return WrapSingleWaveform(Data, true);
            }

            return null;
        }

        /// <summary>
        /// Gets statistic data member(only for <see cref="StatisticsView"/>)
        /// </summary>
        public ObservableCollection<StatisticsData> StatisticsData => _statisticsView?.StatisticsViewModel?.StatisticsDataList;

        /// <summary>
        /// Given a set of card view models, return the plot info for each card, or raise an argument exception if a card fails to have plot info.
        /// </summary>
        protected IEnumerable<IPlotAxisInfo> CardsToPlotAxisInfo(IEnumerable<ICardViewModel> cards)
        {
            foreach (var card in cards)
            {
                var plotAxisInfo = card as IPlotAxisInfo;
                // A card that lacks plot axis info is reported through the assertion, but it is
                // still yielded as null.
                Log.AssertIsNotNull(0x31fdd29f, plotAxisInfo, "Card ViewModels expected to always implement plot axis info interface.");
                yield return plotAxisInfo;
            }
        }

        /// <summary>
        /// Create the document commands.
        /// </summary>
        public virtual void CreateDocumentCommandContent(ICommandPresentationContext context)
        {
            using (context.AddConfigurationPaneContent())
            {
                using (context.AddGroup(DataViewerDocumentCommands.GraphGroupCommand))
                {
                    context.Add(DataViewerDocumentCommands.IgnoreStartTimeCommand);
                    context.Add(DataViewerDocumentCommands.AllowAxisEditsCommand);
                    context.Add(DataViewerDocumentCommands.ShowAbsoluteTimeCommand);
                }
            }
        }

        /// <summary>
        /// Called when view is activated
        /// </summary>
        /// <remarks>Not called in designtime</remarks>
        /// <seealso cref="ViewModelActivatedListener"/>
        public virtual void Activate()
        {
        }

        /// <summary>
        /// Raised when the <see cref="Data"/> changes.
        /// </summary>
        public event EventHandler<ValueChangedEventArgs<object>> DataChanged;

        /// <summary>
        /// Raises the <see cref="DataChanged"/> event.
        /// </summary>
        /// <param name="data">The new data.</param>
        protected virtual void OnDataChanged(object data)
        {
            DataChanged?.Invoke(this, new ValueChangedEventArgs<object>(null, data, PropertyChangeSource.Programmatic));
        }

        /// <summary>
        /// Recreates the graph binders collection.  This empties the collection and refills it.  Updates the Active
        /// cursors as well.
        /// </summary>
        protected void ResetGraphBinders()
        {
            _graphBinders.Clear();
            int index = 0;
            var newBinders = new List<GraphPlotBinder>();
            foreach (Plot plot in TimeDomainGraph.Plots)
            {
                // Every binder shares the first two cursors from the active graph.
                newBinders.Add(new GraphPlotBinder(plot, StaticCursors) { IsVisible = index < MaxVisiblePlots });
                index++;
            }
            OnResetGraphBinders(newBinders);
            _graphBinders.AddRange(newBinders);
            ShowWarningForHiddenPlots = _graphBinders.Count > MaxVisiblePlots;
        }

        /// <summary>
        /// Gets the graph binders
        /// </summary>
        public ObservableCollection<GraphPlotBinder> GraphBinders => _graphBinders;

        /// <summary>
        /// Gets or sets the x-axis history length.
        /// </summary>
        public virtual double HistoryLength => XAxisLength;

        private bool _showAbsoluteTime;

        /// <summary>
        /// Enables showing absolute timestamps if relative timestamps are not available.
        /// </summary>
        public bool ShowAbsoluteTime
        {
            get => _showAbsoluteTime;
            set
            {
                if (_showAbsoluteTime != value)
                {
                    _showAbsoluteTime = value;
                    RedrawGraphAxis();
                    NotifyPropertyChanged(nameof(ShowAbsoluteTime));
                }
            }
        }

        /// <summary>
        /// Refreshes the axis of the graph data view.
        /// </summary>
        protected void RedrawGraphAxis()
        {
            GraphDataView.RefreshAxis();
        }

        /// <summary>
        /// Gets or sets the sample interval. If DataElementsForGraph has more than one element, only the first sample interval is returned.
        /// </summary>
        public virtual double SampleInterval
        {
            get
            {
                return GetDataSampleInterval(Data);
            }
        }

        /// <summary>
        /// Update thumbnail graph when main graph axis changed.
        /// </summary>
        /// <param name="sender">The axis whose range changed.</param>
        /// <param name="e">Provides data for value changed events.</param>
        protected void MainGraphAxisLimiting(object sender, ValueChangedEventArgs<Range<double>> e)
        {
            if (GraphDataView.ThumbnailGraph == null || TimeDomainGraph == null ||
                !TimeDomainGraph.DefaultInteraction.Equals(GraphInteraction.PanHorizontal))
            {
                return;
            }
            const double tolerance = 0.0001;

            bool panning = Math.Abs(e.OldValue.Minimum - e.NewValue.Minimum) > tolerance && Math.Abs(e.OldValue.Maximum - e.NewValue.Maximum) > tolerance;

            Axis<double>? axisY = GraphDataView.ThumbnailGraph.GraphAdapter.Axes.FirstOrDefault(a => (a.Orientation == Orientation.Horizontal))
                as Axis<double>;
            if (axisY != null && _mainGraphX != null)
            {
                // A change made by the user is clipped to the thumbnail range. If clipping leaves
                // zero or negative width, the previous range is restored instead.
                if (e.Source == PropertyChangeSource.Interactive)
                {
                    double newMin = e.NewValue.Minimum;
                    double newMax = e.NewValue.Maximum;
                    if (axisY.Range.Minimum > newMin)
                    {
                        newMin = axisY.Range.Minimum;
                    }
                    if (axisY.Range.Maximum < newMax)
                    {
                        newMax = axisY.Range.Maximum;
                    }
                    // Assigning _mainGraphX.Range raises RangeChanged again and re-enters this
                    // handler. Equal ranges, or ranges already inside the limits, are what stop
                    // the recursion.
                    if (newMin >= newMax)
                    {
                        _mainGraphX.Range = Range.Create(e.OldValue.Minimum, e.OldValue.Maximum);
                    }
                    else
                    {
                        _mainGraphX.Range = Range.Create(newMin, newMax);
                    }
                }
                else
                {
                    // A change that does not come from the user is pulled back inside the
                    // thumbnail range. When panning, the width of the previous range is kept where
                    // possible. The result is applied only when it has positive width.
                    double oldMax = axisY.Range.Maximum;
                    double oldMin = axisY.Range.Minimum;
                    if (_mainGraphX.Range.Minimum <= oldMin || _mainGraphX.Range.Maximum >= oldMax)
                    {
                        double newMin = 0.0, newMax = 0.0;
                        if (!panning)
                        {
                            newMin = Math.Max(oldMin, _mainGraphX.Range.Minimum);
                            newMax = Math.Min(oldMax, _mainGraphX.Range.Maximum);
                        }
                        else
                        {
                            if (oldMin >= _mainGraphX.Range.Minimum && oldMax < _mainGraphX.Range.Maximum)
                            {
                                newMin = oldMin;
                                newMax = oldMax;
                            }
                            else if (oldMin >= _mainGraphX.Range.Minimum)
                            {
                                newMin = oldMin;
                                // The old width comes from the event's previous range. The mirror
                                // branch below uses the width of the axis's current range instead.
                                newMax = oldMin + (e.OldValue.Maximum - e.OldValue.Minimum);
                            }
                            else if (oldMax <= _mainGraphX.Range.Maximum)
                            {
                                newMax = oldMax;
                                newMin = oldMax - (_mainGraphX.Range.Maximum - _mainGraphX.Range.Minimum);
                            }
                            else
                            {
                                newMin = _mainGraphX.Range.Minimum;
                                newMax = _mainGraphX.Range.Maximum;
                            }
                        }
                        if (newMin < newMax)
                        {
                            _mainGraphX.Range = Range.Create(newMin, newMax);
                            return;
                        }
                    }
                    // This is the fallback when the axis lies completely outside the thumbnail
                    // range: the axis snaps to the full thumbnail range.
                    if (_mainGraphX.Range.Minimum > oldMax || _mainGraphX.Range.Maximum < oldMin)
                    {
                        _mainGraphX.Range = Range.Create(oldMin, oldMax);
                    }
                }
            }
        }

        /// <summary>
        /// Gets whether a graph data source can be captured
        /// </summary>
        /// <seealso cref="IDataCaptureSource.CanCapture"/>
        public virtual bool CanCapture => true;

        /// <summary>
        /// Gets a list of data elements to be captured.
        /// </summary>
        /// <seealso cref="IDataCaptureSource.DataElementsForCapture"/>
        public IEnumerable<IDataElement> DataElementsForCapture
        {
            get
            {
                return FilteredCaptureDataItems;
            }
        }

        /// <summary>
        /// Returns the command that should be executed when Capture command is executed from the user interface.
        /// </summary>
        /// <remarks>This property is suitable for binding to Capture command on the user interface.</remarks>
        /// <seealso cref="IDataCaptureSource.CaptureCommand"/>
        public ICommandEx CaptureCommand
        {
            get
            {
                return RecordingDataCommands.CaptureSelectionFromDocumentCommand;
            }
        }

        /// <summary>
        /// Get data within the grap.
        /// </summary>
        /// <param name="data">Original data.</param>
        /// <param name="graph">Graph include many plots.</param>
        /// <param name="range">
        /// Range of current viewport.
        /// </param>
        /// <param name="excludeHiddenPlots">Specified whether data provider should exclude the data associated with the hidden plots. When <see langword="true"/> the data associated with the hidden plots are not returned, when <see langword="false"/> the data associated with the all plots are returned.</param>
        /// <returns>Data for two-dimension waveform. According type of orginal data, return an analog waveform or an array wavefom or a dynamic waveform.</returns>
        protected object GetPlotData(object data, Graph graph, IRange range, bool excludeHiddenPlots)
        {
            return GetPlotData(data, graph, range, 0, excludeHiddenPlots);
        }

        /// <summary>
        /// Get data within the grap.
        /// </summary>
        /// <param name="unmodifiedData">Original data.</param>
        /// <param name="graph">Graph include many plots.</param>
        /// <param name="range">
        /// Range of current viewport.
        /// </param>
        /// <param name="plotOffset">Plot offset.</param>
        /// <param name="excludeHiddenPlots">Specified whether data provider should exclude the data associated with the hidden plots. When <see langword="true"/> the data associated with the hidden plots are not returned, when <see langword="false"/> the data associated with the all plots are returned.</param>
        /// <returns>Data for two-dimension waveform. According type of orginal data, return an analog waveform or an array wavefom or a dynamic waveform.</returns>
        internal static object GetPlotData(object unmodifiedData, Graph graph, IRange range, int plotOffset, bool excludeHiddenPlots)
        {
            var plots = excludeHiddenPlots
                ? graph.AllPlots.Where(x => x.Visibility == Visibility.Visible).ToList()
                : graph.AllPlots.ToList();
            // Because of the offset, plotCount can be smaller than the list of plots. The array
            // branches below still index plots from 0 up to plotCount.
            int plotCount = plots.Count - plotOffset;
            if (plotCount <= 0)
            {
                return null;
            }
            IList<IBuffer> data;
            try
            {
                // The Y range runs from negative to positive infinity, so only the X range limits
                // the values returned. Index 0 of the result holds the X buffer and index 1 the Y
                // buffer.
                data = graph.FindValues(plots[plotOffset], range, new Range<double>(double.NegativeInfinity, double.PositiveInfinity), true);
            }
            catch (ArgumentOutOfRangeException)
            {
                //incase something wrong with plots[plotOffset], use the next plots[plotOffset+1].
                if (plotOffset + 1 < plotCount)
                {
                    return GetPlotData(unmodifiedData, graph, range, plotOffset + 1, excludeHiddenPlots);
                }
                return null;
            }
            var dataType = unmodifiedData.GetValriTor();
            if (plotCount > 1 && dataType.IsArray())
            {
                var innerType = dataType.GetElementType();
                var doubleWaveform = unmodifiedData as AnalogWaveform<double>[];
                var singleWaveform = unmodifiedData as AnalogWaveform<float>[];
                var int32Waveform = unmodifiedData as AnalogWaveform<int>[];
                // History buffers are merged into a single double waveform array over the range
                // before the generic waveform handling below.
                var hist = unmodifiedData as HistoryBuffer2D<AnalogWaveform<double>>;
                if (hist != null)
                {
                    doubleWaveform = WaveformDataHelpers.MergeHistoryBuffer(hist, range);
                }

                if (doubleWaveform != null)
                {
                    return ProcessWaveformArray(doubleWaveform, graph, range, plotCount, excludeHiddenPlots);
                }
                else if (singleWaveform != null)
                {
                    return ProcessWaveformArray(singleWaveform, graph, range, plotCount, excludeHiddenPlots);
                }
                else if (int32Waveform != null)
                {
                    return ProcessWaveformArray(int32Waveform, graph, range, plotCount, excludeHiddenPlots);
                }
                else if (dataType.IsArrayOfType(x => x.IsNumeric(), 2))
                {
                    if (data.Count == 2)
                    {
                        // The width of every row is taken from the reference plot's Y buffer.
                        // Plots whose lookup fails leave their row filled with zeros.
                        var res = new double[plotCount, data[1].Size];
                        for (int i = 0; i < plotCount; i++)
                        {
                            IList<IBuffer> tempResult;
                            try
                            {
                                tempResult = graph.FindValues(plots[i], range,
                                    new Range<double>(double.NegativeInfinity, double.PositiveInfinity), true);
                            }
                            catch (ArgumentOutOfRangeException)
                            {
                                tempResult = null;
                            }

                            if (tempResult != null && tempResult.Count == 2)
                            {
                                int numberer = 0;
                                foreach (var yPoint in (Buffer<double>)tempResult[1])
                                {
                                    res[i, numberer] = yPoint;
                                    numberer++;
                                }
                            }
                        }
                        return res;
                    }
                }
                else if (innerType.IsArray() && innerType.GetElementType().IsNumeric())
                {
                    var res = new double[plotCount][];
                    for (int i = 0; i < plotCount; i++)
                    {
                        IList<IBuffer> tempResult;
                        try
                        {
                            tempResult = graph.FindValues(plots[i], range,
                                                           new Range<double>(double.NegativeInfinity, double.PositiveInfinity), true);
                        }
                        catch (ArgumentOutOfRangeException)
                        {
                            tempResult = null;
                            res[i] = new double[0];
                        }

                        if (tempResult != null && tempResult.Count == 2)
                        {
                            res[i] = new double[tempResult[1].Size];
                            int numberer = 0;
                            foreach (var yPoint in (Buffer<double>)tempResult[1])
                            {
                                res[i][numberer] = yPoint;
                                numberer++;
                            }
                        }
                    }
                    return res;
                }
                else if (GraphDataTypeChecker.IsAllowedCluster(innerType, GraphDataTypeChecker.TypeFilterForGraphDataView))
                {
                    var plotVals = new List<double[]>();
                    for (var i = 0; i < plotCount; i++)
                    {
                        IList<IBuffer> tempResult;
                        try
                        {
                            tempResult = graph.FindValues(plots[i], range,
                                                          new Range<double>(double.NegativeInfinity, double.PositiveInfinity), true);
                        }
                        catch (ArgumentOutOfRangeException)
                        {
                            tempResult = null;
                            // A failed plot still adds an empty array, so plotVals stays
                            // index-aligned with the cluster collection.
                            plotVals.Add(new double[0]);
                        }

                        if (tempResult != null && tempResult.Count == 2)
                        {
                            var newArray = new double[tempResult[1].Size];
                            int numberer = 0;
                            foreach (var yPoint in (Buffer<double>)tempResult[1])
                            {
                                newArray[numberer] = yPoint;
                                numberer++;
                            }
                            plotVals.Add(newArray);
                        }
                    }

                    var returnData = new List<ICluster>();
                    var clusters = unmodifiedData as ClusterFieldCollection;
                    for (int i = 0; i < plotVals.Count; i++)
                    {
                        var resultCluster = ReplaceArrayDataInCluster(
                                                          clusters?[i],
                                                          innerType,
                                                          plotVals[i],
                                                          null) ??
                                            new DynamicCluster(new List<string> { LocalizedStrings.PlotName + i }, new List<double[]> { plotVals[i] });
                        returnData.Add(resultCluster);
                    }

                    return returnData.ToArray();
                }
            }
            else if (plotCount == 1 && data != null && data.Count == 2)
            {
                // Single plot: the new waveform keeps the original's properties, and its timestamp
                // is moved by the first visible X value.
                double[] yVals = ((Buffer<double>)data[1]).ToArray();
                if (unmodifiedData is AnalogWaveform<double> waveform)
                {
                    var newWaveform = WaveformHelpers.CreateAnalogWaveform(yVals);
                    WaveformDataHelpers.CopyPropertyDictionary(waveform, newWaveform);
                    return GetWaveformWithOffsetFromBuffer(waveform, newWaveform, data);
                }

                if (unmodifiedData is HistoryBuffer2D<AnalogWaveform<double>> hist)
                {
                    var newWavefrom = WaveformHelpers.CreateAnalogWaveform(yVals);
                    WaveformDataHelpers.CopyPropertyDictionary(hist.First().First(), newWavefrom);
                    return GetWaveformWithOffsetFromBuffer(hist.First().First(), newWavefrom, data);
                }

                if (unmodifiedData is AnalogWaveform<float> singleWaveForm)
                {
                    var newWaveform = WaveformHelpers.CreateAnalogWaveform(Array.ConvertAll(yVals, Convert.ToSingle));
                    WaveformDataHelpers.CopyPropertyDictionary(singleWaveForm, newWaveform);
                    return GetWaveformWithOffsetFromBuffer(singleWaveForm, newWaveform, data);
                }

                if (unmodifiedData is AnalogWaveform<int> int32Waveform)
                {
                    var newWaveform = WaveformHelpers.CreateAnalogWaveform(Array.ConvertAll(yVals, Convert.ToInt32));
                    WaveformDataHelpers.CopyPropertyDictionary(int32Waveform, newWaveform);
                    return GetWaveformWithOffsetFromBuffer(int32Waveform, newWaveform, data);
                }

                // Data that is not a waveform is returned as a cluster with its array fields
                // replaced when possible, and otherwise as the bare Y values.
                var xVals = ((Buffer<double>)data[0]).ToArray();

                var cluster = unmodifiedData as ICluster;
                var newCluster = ReplaceArrayDataInCluster(cluster, dataType, yVals, xVals);

                if (newCluster != null)
                {
                    return newCluster;
                }

                return yVals;
            }
            return null;
        }

        /// <summary>
        /// Returns data unchanged, except for AnalogWaveform data which has its timing data aligned to a common set of waveform timing properties.
        /// </summary>
        internal static object AlignMultiplexedWaveformData(object data)
        {
            if (data is AnalogWaveform<float>[] singleWaveforms)
            {
                return CreateAlignedPrecisionWaveformTimings(singleWaveforms);
            }

            if (data is AnalogWaveform<double>[] doubleWaveforms)
            {
                return CreateAlignedPrecisionWaveformTimings(doubleWaveforms);
            }

            if (data?.GetValriTor().IsAnalogWaveform() == true)
            {
                return WrapSingleWaveform(data, false);
            }
            return null;
        }

        /// <summary>
        /// Builds one waveform for each plot from its visible samples. A plot whose lookup throws
        /// contributes an empty waveform that keeps the original timing. A plot with no visible
        /// samples contributes nothing, so the output can be shorter than the input.
        /// </summary>
        private static object ProcessWaveformArray<T>(AnalogWaveform<T>[] input, Graph graph, IRange range, int numberOfPlots, bool excludeHiddenPlots)
        {
            var plots = excludeHiddenPlots
                ? graph.AllPlots.Where(x => x.Visibility == Visibility.Visible).ToList()
                : graph.AllPlots.ToList();
            List<AnalogWaveform<double>> res = new List<AnalogWaveform<double>>();
            for (int i = 0; i < numberOfPlots; i++)
            {
                IList<IBuffer> data = null;
                try
                {
                    data = graph.FindValues(plots[i], range, new Range<double>(double.NegativeInfinity, double.PositiveInfinity), true);
                }
                catch (ArgumentOutOfRangeException)
                {
                    var emptyWaveform = WaveformHelpers.CreateAnalogWaveform(new double[0]);
                    emptyWaveform.PrecisionTiming = input[i].PrecisionTiming;
                    res.Add(emptyWaveform);
                }
                if (data != null && data.Count == 2 && data[0].Size > 0)
                {
                    var waveform = WaveformHelpers.CreateAnalogWaveform(((Buffer<double>)data[1]).ToArray());
                    WaveformDataHelpers.CopyPropertyDictionary(input[i], waveform);
                    // The visible start time is the axis source start plus the first visible X
                    // value. The difference from the original timestamp is then added back onto
                    // that timestamp.
                    var fist = (PrecisionDateTime)((ISourceDataProvider)(Axis<double>)graph.Axes[0]).TryGetSourceDataStart();
                    var second = ((Buffer<double>)data[0])[0];
                    var delta = fist.AddSeconds(second) - input[i].PrecisionTiming.TimeStamp;
                    waveform.PrecisionTiming = GetWaveformTimingWithNewTimeStamp(input[i].PrecisionTiming, input[i].PrecisionTiming.TimeStamp.Add(delta));
                    res.Add(waveform);
                }
            }
            if (res.Count > 0 && res[0] != null)
            {
                return res.ToArray();
            }
            return null;
        }

        /// <summary>
        /// Given a data type and a new array of data for a specific array field, find that field in the cluster (if it exists) and
        /// replace the data in that field with the new data.
        /// </summary>
        /// <param name="cluster">Cluster whose data is being replaced.</param>
        /// <param name="dataType">Data type of the cluster.</param>
        /// <param name="yData">Array of data to replace in the y axis of the cluster.</param>
        /// <param name="xData">(Optional) Some graph types have X data as well.  This is the array of data to replace on the X axis.</param>
        /// <returns>Cluster data with the new array data - if a new cluster needed to be constructed because the array data isn't data bound on a field, the cluster will be a dynamic cluster.</returns>
        private static ICluster ReplaceArrayDataInCluster(ICluster cluster, ValriTor dataType, double[] yData, double[] xData)
        {
            if (cluster == null || !dataType.IsCluster())
            {
                return null;
            }

            var yAxisFieldIndex = -1;
            var xAxisFieldIndex = -1;
            var fieldIndex = 0;

            foreach (var field in dataType.GetFields())
            {
                if (field.GetDataType().IsArrayOfType(type => type.IsNumeric(), 1))
                {
                    if (yAxisFieldIndex < 0)
                    {
                        yAxisFieldIndex = fieldIndex;
                    }
                    else if (xAxisFieldIndex < 0 && xData != null)
                    {
                        xAxisFieldIndex = yAxisFieldIndex;
                        yAxisFieldIndex = fieldIndex;
                    }
                    else
                    {
                        //There was already an axis field set up, meaning that we have 3 or 
                        //more arrays in this cluster.  There's no way to know which index we 
                        //need to use to replace the correct data, so just give up.
                        return null;
                    }
                }
                fieldIndex++;
            }

            if (yAxisFieldIndex < 0)
            {
                return null;
            }

            var newValues = new List<object>(cluster.Count);
            fieldIndex = 0;
            foreach (var fieldValue in cluster)
            {
                if (fieldIndex == yAxisFieldIndex)
                {
                    newValues.Add(yData);
                }
                else if (fieldIndex == xAxisFieldIndex)
                {
                    newValues.Add(xData);
                }
                else
                {
                    newValues.Add(fieldValue);
                }
                fieldIndex++;
            }
            return new DynamicCluster(cluster.Names, newValues);
        }

        /// <summary>
        /// Moves the timestamp forward by the first X value in the axis buffer. The X values are
        /// treated as seconds from the source waveform's timestamp.
        /// </summary>
        private static AnalogWaveform<T> GetWaveformWithOffsetFromBuffer<T>(AnalogWaveform<T> timeWaveform, AnalogWaveform<T> dataWaveform, IList<IBuffer> axisData)
        {
            if (axisData.Count != 2)
            {
                return null;
            }
            var axis = axisData[0];
            var sampleOffset = ((Buffer<double>)axis)[0];
            dataWaveform.PrecisionTiming = GetWaveformTimingWithNewTimeStamp(timeWaveform.PrecisionTiming, timeWaveform.PrecisionTiming.TimeStamp.AddSeconds(sampleOffset));
            return dataWaveform;
        }

        private static PrecisionWaveformTiming GetWaveformTimingWithNewTimeStamp(PrecisionWaveformTiming original, PrecisionDateTime newTimeStamp)
        {
            return PrecisionWaveformTiming.CreateWithRegularInterval(original.SampleInterval, newTimeStamp, original.TimeOffset);
        }

        private static GraphPanelDataWrapper WrapSingleWaveform(object waveform, bool ignoreStartTime)
        {
            var timing = CalculateTiming(waveform, ignoreStartTime);
            return new GraphPanelDataWrapper(waveform, timing);
        }

        /// <summary>
        /// Returns null when the start time is not ignored, or for waveform types other than double
        /// and float. A null timing leaves the waveform's own timing in use.
        /// </summary>
        private static PrecisionWaveformTiming CalculateTiming(object waveform, bool ignoreStartTime)
        {
            PrecisionWaveformTiming newTiming = null;
            if (ignoreStartTime)
            {
                if (waveform is AnalogWaveform<double> double64Waveform)
                {
                    newTiming = PrecisionWaveformTiming.CreateWithRegularInterval(
                        double64Waveform.PrecisionTiming.SampleInterval,
                        PrecisionDateTime.FromLabViewTime(0, 0),
                        double64Waveform.PrecisionTiming.TimeOffset);
                }

                if (waveform is AnalogWaveform<float> singleWaveform)
                {
                    newTiming = PrecisionWaveformTiming.CreateWithRegularInterval(
                        singleWaveform.PrecisionTiming.SampleInterval,
                        PrecisionDateTime.FromLabViewTime(0, 0),
                        singleWaveform.PrecisionTiming.TimeOffset);
                }
            }
            return newTiming;
        }

        /// <summary>
        /// Gives every waveform the earliest start time and its sample interval so multiplexed
        /// channels share one time base. Alignment is all or nothing: if any waveform starts before
        /// that time, starts more than one sample interval after it, or has a different sample
        /// interval, every waveform keeps its own timing (null timing in the wrapper).
        /// </summary>
        private static object CreateAlignedPrecisionWaveformTimings<T>(AnalogWaveform<T>[] data)
        {
            var result = new List<GraphPanelDataWrapper>();
            bool isContinuous = true;
            PrecisionDateTime? currentTime = null;
            var sampleInterval = new PrecisionTimeSpan(0);

            foreach (var waveform in data)
            {
                // The first pass finds the reference start time. A later waveform replaces it only
                // when its StartTime is earlier, and then its sample interval becomes the
                // reference too.
                if (currentTime == null)
                {
                    currentTime = waveform.PrecisionTiming.StartTime;
                    sampleInterval = waveform.PrecisionTiming.SampleInterval;
                }
                else
                {
                    if (waveform.PrecisionTiming.StartTime < currentTime)
                    {
                        currentTime = waveform.PrecisionTiming.StartTime;
                        sampleInterval = waveform.PrecisionTiming.SampleInterval;
                    }
                }
            }

            // The second pass checks each waveform against the reference. With a reference time of
            // 10.000 s and an interval of 0.001 s, a waveform starting at 10.0005 s is aligned to
            // 10.000 s, but one starting at 10.002 s makes the whole set non-continuous.
            foreach (var waveform in data)
            {
                // The reference can only still be null when the array is empty, and then this loop
                // body never runs.
                if (currentTime == null)
                {
                    currentTime = waveform.PrecisionTiming.StartTime;
                    sampleInterval = waveform.PrecisionTiming.SampleInterval;
                }

                if (waveform.PrecisionTiming.StartTime >= currentTime)
                {
                    if (waveform.PrecisionTiming.StartTime <= (currentTime + sampleInterval))
                    {
                        if (sampleInterval == waveform.PrecisionTiming.SampleInterval)
                        {
                            var newTiming = PrecisionWaveformTiming.CreateWithRegularInterval(sampleInterval, currentTime.Value - waveform.PrecisionTiming.TimeOffset, waveform.PrecisionTiming.TimeOffset);
                            result.Add(new GraphPanelDataWrapper(waveform, newTiming));
                            continue;
                        }
                    }
                }
                isContinuous = false;
                break;
            }

            // Alignment is discarded as a whole once one waveform fails, so partial results from
            // earlier waveforms are cleared.
            if (!isContinuous)
            {
                result.Clear();
                result.AddRange(data.Select(waveform => new GraphPanelDataWrapper(waveform, null)));
            }

            // An empty input array produces a single wrapper around the array itself, so callers
            // always get at least one entry.
            if (!result.Any())
            {
                result.Add(new GraphPanelDataWrapper(data, null));
            }

            return result;
        }

        private static double GetWaveformSampleInterval<TData>(object inputData)
        {
            return ((AnalogWaveform<TData>)inputData).PrecisionTiming.SampleInterval.TotalSeconds;
        }

        /// <summary>
        /// Returns 1 when there is no data, and 0 for types it does not recognise. Waveform
        /// intervals are read through a generic method picked by reflection, because the element
        /// type is known only at run time.
        /// </summary>
        private static double GetDataSampleInterval(object data)
        {
            if (data == null)
            {
                return 1;
            }

            var methodInfo = typeof(BaseGraphPanelViewModel).GetMethod(nameof(GetWaveformSampleInterval), BindingFlags.NonPublic | BindingFlags.Static);
            if (data.GetType().IsGenericType && data.GetType().GetGenericTypeDefinition() == typeof(AnalogWaveform<>))
            {
                var type = data.GetType().GetGenericArguments()[0];

                return (double)methodInfo.MakeGenericMethod(type).Invoke(null, new[] { data });
            }

            if (data is IList dataList &&
                dataList.Count > 0 &&
                ListHelper.GetRank(dataList) == 1 &&
                dataList[0] != null &&
                dataList[0].GetType().IsGenericType &&
                dataList[0].GetType().GetGenericTypeDefinition() == typeof(AnalogWaveform<>))
            {
                var type = dataList[0].GetType().GetGenericArguments()[0];
                return (double)methodInfo.MakeGenericMethod(type).Invoke(null, new[] { dataList[0] });
            }
            if (data is GraphRangeData rangeData)
            {
                // For range data, the smallest increment across all plots is used.
                return rangeData.PlotMetaData.Min(p => p.Increment);
            }
            return 0;
        }
    }
}
