/*
 * Shows a stored, non-live data element as a time-domain graph with a thumbnail overview, plot
 * cards, statistics and an optional column-to-plot transpose for 2D numeric arrays. When the graph
 * first loads, LoadDataAsync reads either the whole value or, for range data, a decimated
 * thumbnail. SetupDataForViewing then turns the data into plots, binders and cards. For range
 * data, moving the main graph's horizontal axis schedules a delayed fetch of that span. Each block
 * read is spliced between the thumbnail's points before and after it, so the main graph shows
 * detail only where the user is looking. Pending-fetch flags guarded by locks keep at most one
 * delayed thumbnail fetch and one delayed main-graph fetch waiting at a time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Common;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Data;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DataManagement.Resources;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.Design;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Shell;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Restricted;
using Buffer = NationalInstruments.DataInfrastructure.Buffer<double>;
using IBuffer = NationalInstruments.DataInfrastructure.IBuffer;

namespace NationalInstruments.DataManagement.Design
{
    /// <summary>
    ///     ViewModel for Static Graph Placeholder. Provides the interface and implementation for connecting
    ///     the raw data to a kind of visual component view model.
    /// </summary>
    internal sealed partial class StaticGraphPanelViewModel : BaseGraphPanelViewModel, IProvideCommandContent, IChainedService, IWeightedService, IGraphDataDecimationInfo
    {
        #region Constructors

        /// <summary>
        ///     Intializes a new instance of the <see cref="StaticGraphPanelViewModel" /> class.
        /// </summary>
        /// <param name="editSite">The edit site.</param>
        /// <param name="dataElement">The data element.</param>
        /// <param name="groupSubDataElements">The group sub-data elements.</param>
        /// <param name="dataView">The visual to bind to.</param>
        public StaticGraphPanelViewModel(DocumentEditSite editSite, IDataElement dataElement, IEnumerable<IDataElement> groupSubDataElements, PlatformVisual dataView)
            : base(editSite)
        {
            // The view is bound before any data is stored, so InitializeViews and the graph's
            // Loaded and Unloaded hooks below can use the views it sets up.
            BindToView(dataView);

            _dataElement = dataElement;
            _groupSubDataElements = groupSubDataElements;
            // Watches the main element and every group sub-element for name changes through a weak
            // subscription, so these elements do not keep the view model alive. Elements that
            // offer no INotifyPropertyChanged service are skipped.
            foreach (INotifyPropertyChanged bindable in _groupSubDataElements.ToSafeEnumerable().Append(dataElement).Select(element => element.QueryService<INotifyPropertyChanged>().FirstOrDefault()).Where(notifyPropertyChanged => notifyPropertyChanged != null))
            {
                WeakEventManager<INotifyPropertyChanged, PropertyChangedEventArgs>.AddHandler(bindable, "PropertyChanged", DataElementPropertyChanged);
            }

            InitializeViews();

            // Both handlers unsubscribe themselves when first raised, so data is loaded once per
            // view and the decimation link is detached once.
            TimeDomainGraph.Loaded += TimeDomainGraphOnLoaded;
            TimeDomainGraph.Unloaded += TimeDomainGraphOnUnLoaded;
        }

        /// <summary>
        /// When the property name is "Name", this will update the plot labels
        /// </summary>
        /// <param name="sender">The object being watched</param>
        /// <param name="propertyChangedEventArgs">The event arguments for changing a property</param>
        private void DataElementPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            // Renaming an element only changes labels. Plot infos are rebuilt from the data now
            // displayed and applied to binders by position, so there must be at least as many
            // binders as plot infos.
            if (propertyChangedEventArgs.PropertyName == "Name")
            {
                List<PlotInfo> plotInfoList = new List<PlotInfo>();
                PlotInfoUtilities.AppendPlotInfoList(CurrentDisplayData, plotInfoList, Host, _dataElement.DataType);
                for (int i = 0; i < plotInfoList.Count; i++)
                {
                    GraphBinders.ElementAt(i).Label = GetProperPlotLabel(i, plotInfoList);
                }
            }
        }
        #endregion Constructors

        public override object Data { get { return CurrentDisplayData; } }

        /// <summary>
        /// Holds two copies of the displayed data, one for each layout. Reads and writes go to the
        /// copy that matches the current TreatColumnsAsPlots setting, so toggling back and forth
        /// reuses both without rebuilding either.
        /// </summary>
        private object CurrentDisplayData
        {
            get { return TreatColumnsAsPlots ? _transposedData : _data; }
            set
            {
                if (TreatColumnsAsPlots)
                {
                    _transposedData = value;
                }
                else
                {
                    _data = value;
                }
            }
        }

        /// <summary>
        /// Determines, whether columns in given element can be treated as plots
        /// </summary>
        /// <param name="dataElement">Checked element</param>
        /// <returns>True if columns in given element can be treated as plots, false otherwise</returns>
        internal bool CanTreatColumnsAsPlots(IDataElement dataElement)
        {
            // Range data is read in decimated blocks and is never a plain array, so only non-range
            // elements whose type is a 2D numeric array qualify.
            return RangeData == null && dataElement.DataType.IsArrayOfType(type => type.IsNumeric(), 2);
        }

        private bool TreatColumnsAsPlots { get; set; }

        private async Task TransposeDataAsync()
        {
            // The transposed copy is built once and then cached. Later toggles reuse it because
            // _transposedData is no longer null.
            if (TreatColumnsAsPlots && _transposedData == null && CanTreatColumnsAsPlots(_dataElement))
            {
                var originalData = (Array)await _dataElement.GetValueAsync();
                int rowLength = originalData.GetLength(0);
                int columnLength = originalData.GetLength(1);

                // Columns past MaximumPlotCount are dropped. For example, a 500 x 1500 array
                // becomes a 1000 x 500 array, so only the first 1000 columns become plots.
                if (columnLength > MaximumPlotCount)
                {
                    columnLength = MaximumPlotCount;
                }

                var transposedData = Array.CreateInstance(originalData.GetElementType(), columnLength, rowLength);
                for (int i = 0; i < columnLength; i++)
                {
                    for (int j = 0; j < rowLength; j++)
                    {
                        // Row j, column i of the source becomes row i, column j, so each source
                        // column becomes one row, which is one plot.
                        transposedData.SetValue(originalData.GetValue(j, i), i, j);
                    }
                }

                _transposedData = transposedData;
            }
        }

        private static void SetTreatColumnsAsPlots(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // Only a checkbox parameter carries the new checked state. Any other parameter does
            // nothing.
            var checkableCommandParameter = parameter as CheckableCommandParameter;
            if (checkableCommandParameter != null)
            {
                var viewModel = GetStaticGraphPanelViewModelFromSite(site);
                var columnsAsPlots = checkableCommandParameter.IsChecked == true;
                // Runs in the background. The command returns before transposing and redrawing are
                // done.
                TransposeAndUpdateViewsAsync(viewModel, columnsAsPlots).IgnoreAwait();
            }
        }

        private static async Task TransposeAndUpdateViewsAsync(StaticGraphPanelViewModel viewModel, bool treatColumnsAsPlots)
        {
            // Nothing changes while no data has been loaded yet.
            if (viewModel?.Data != null)
            {
                // The flag must be set first. TransposeDataAsync only runs when it is true, and
                // Data reads from the copy that matches it, so the next steps see the new layout.
                viewModel.TreatColumnsAsPlots = treatColumnsAsPlots;
                await viewModel.TransposeDataAsync();
                viewModel.InitializeViews();
                viewModel.SetupDataForViewing(viewModel.Data);
            }
        }

        private static bool CanSetTreatColumnsAsPlots(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // Besides deciding whether the command is enabled, this keeps the checkbox in step
            // with the view model. With no data loaded, the option is turned off and disabled.
            var viewModel = GetStaticGraphPanelViewModelFromSite(site);
            if (viewModel != null)
            {
                if (viewModel.Data == null)
                {
                    viewModel.TreatColumnsAsPlots = false;
                    CheckableCommandParameter.SetChecked(parameter, false);
                    return false;
                }

                CheckableCommandParameter.SetChecked(parameter, viewModel.TreatColumnsAsPlots);
            }

            // When no view model can be found from the site, the command stays enabled.
            return true;
        }

        private static StaticGraphPanelViewModel GetStaticGraphPanelViewModelFromSite(DocumentEditSite site)
        {
            StaticGraphPanelViewModel viewModel = null;
            // The view model is found as the DataContext of the viewer's current view. A null at
            // any step gives null.
            var control = (site.EditControl as DataViewerView)?.CurrentView as FrameworkElement;
            if (control != null)
            {
                viewModel = control.DataContext as StaticGraphPanelViewModel;
            }

            return viewModel;
        }

        public override void Activate()
        {
            base.Activate();

            var editControl = EditSite?.EditControl;
            // Raises the current card selection again on activation, so listeners of the edit
            // control learn which plots are selected.
            if (editControl != null && _cardPanelViewModel != null)
            {
                editControl.RaiseEvent(new SelectionGroupChangedEventArgs(editControl, _cardPanelViewModel.SelectedCards));
            }
        }

        internal void SetupDataForViewing(object data)
        {
            // Buffered 2D controls are transposed first. Plots are built from this formatted data
            // before complex values are split, so the plot infos describe the data as the user
            // sees it.
            CurrentDisplayData = FormatDataForViewing(data);

            InitializePlots();

            // The split data replaces the stored copy and is what the graph, the binders and
            // GetRawData work on afterwards.
            CurrentDisplayData = ComplexSplitter.SplitComplexData(CurrentDisplayData);

            UpdateGraphTimestamp();

            // InitializePlots has just cleared DataSource and always leaves at least one plot
            // info, so this normally hands the split data to the graph.
            if (PlotInfoByPlotIndex.Any() && TimeDomainGraph.DataSource == null)
            {
                TimeDomainGraph.DataSource = CurrentDisplayData;
            }

            // DataProcessed sets up the thumbnail adapter and the axis handlers once the graph has
            // processed the new source.
            TimeDomainGraph.DataProcessed += DataProcessed;
            ResetGraphBinders();

            if (CurrentMode == GraphViewerMode.Statistics)
            {
                StatisticsView.StatisticsViewModel.UpdateData();
            }

            // Cards are rebuilt after the binders are reset, because the card panel is built from
            // the current GraphBinders, and the axes are then fitted to the selected cards.
            InitializePlotCards();
            TimeDomainGraphView.ViewModel.UpdateAxis(CardsToPlotAxisInfo(_cardPanelViewModel.SelectedCards));

            NotifyPropertyChanged(nameof(Data));
            NotifyPropertyChanged(nameof(HiddenPlotsWarningMessage));
        }

        protected override void OnResetGraphBinders(IEnumerable<GraphPlotBinder> newBinders)
        {
            // Binders and plot infos are paired by position, so binder i gets the Y value
            // formatter of plot i.
            foreach (var pair in newBinders.Zip(PlotInfoByPlotIndex))
            {
                var binder = pair.Key;
                var plotInfo = pair.Value;

                binder.CustomYValueFormatter = plotInfo.CustomYValueFormatter;
            }
        }

        protected override void UpdateGraphTimestamp()
        {
            // For range data, the thumbnail is reloaded only when the IgnoreStartTime setting
            // differs from the one the data was read with. Other data uses the base behavior.
            var graphRangeData = Data as GraphRangeData;
            if (graphRangeData != null)
            {
                // Since ThumbnailViewerView has a fixed set of settings, we must check whether or no the time stamp needs to be ignored
                // in the event it has changed from the previous setting. If so, then the thumbnail view needs to be redrawn for
                // accurate data fetching
                if (IgnoreStartTime != graphRangeData.IgnoreStartTime)
                {
                    RefreshThumbnailAsync().IgnoreAwait();
                }
            }
            else
            {
                base.UpdateGraphTimestamp();
            }
        }

        /// <summary>
        /// Gets the start time from the underlying waveform data.
        /// </summary>
        /// <remarks>
        /// The value is null for waveform data with non-date timestamps.
        /// </remarks>
        public override PrecisionDateTime? StartTime
        {
            get
            {
                // A date-based thumbnail range gives its minimum as the start. Otherwise the
                // offset of the main graph's first horizontal axis is used. The result is null
                // when neither is available.
                var waveformStartTime = ThumbnailRangeData?.XAxisRange.GetMinimum() as PrecisionDateTime?;
                if (waveformStartTime.HasValue)
                {
                    return waveformStartTime;
                }

                return
                    (TimeDomainGraph?.Axes.First(axis => axis.Orientation == Orientation.Horizontal)
                        as Axis<double>)?.GetPrecisionOffsetFromAxis();
            }
        }
        /// <summary>
        /// Gets the relative timestamp from the underlying waveform data.
        /// </summary>
        /// <remarks>
        /// The value is null for relative waveform data or non-date timestamps
        /// </remarks>
        public override PrecisionTimeSpan? RelativeTimeOffset => null;


        private object FormatDataForViewing(object data)
        {
            var metadata = _dataElement.QueryService<IControlMetadata>().FirstOrDefault();
            // A buffered control's 2D array is transposed in full, with no plot limit. For
            // example, a 3 x 200 array becomes 200 x 3, so rows and columns swap places. Any other
            // data is passed through unchanged.
            if (metadata != null && metadata.ControlIsBuffered && _dataElement.DataType.IsArray() && _dataElement.DataType.GetRank() == 2)
            {
                Array dat = (Array)data;
                int x = dat.GetLength(0);
                int y = dat.GetLength(1);
                var arr = Array.CreateInstance(dat.GetElementType(), y, x);

                for (int i = 0; i < y; i++)
                {
                    for (int j = 0; j < x; j++)
                    {
                        arr.SetValue(dat.GetValue(j, i), i, j);
                    }
                }
                return arr;
            }

            return data;
        }

        /// <summary>
        /// Both properties build new data elements on every read. The filtered one keeps to the
        /// graph's visible range and plot visibility. The other covers the whole range.
        /// </summary>
        public override IEnumerable<IDataElement> FilteredCaptureDataItems { get { return GetDataElements(true); } }

        public override IEnumerable<IDataElement> CaptureDataItem { get { return GetDataElements(false); } }

        /// <summary>
        /// If the layeredgraph has been initialized the second time, remove the dataprocessed handler and reset the
        /// actual and displayed range of the graph.
        /// </summary>
        /// <param name="sender">The object that raised the event, i.e the time domain graph.</param>
        /// <param name="e">The event arguments for the data processed event --> none.</param>
        private void DataProcessed(object sender, DataProcessedEventArgs e)
        {
            // The handler unsubscribes itself on the second call after each new subscription,
            // because ReloadThumbnailRangeDataAsync clears the flag before it subscribes again.
            if (_secondDataProcessingCall)
            {
                TimeDomainGraph.DataProcessed -= DataProcessed;
            }

            IRange range = null;

            // Try to reset the thumbnail axis range if there is a thumbnail graph and _needToRecoverRange is true.
            if (ThumbnailRangeData != null && _needToRecoverRange)
            {
                // The saved thumbnail range is captured before the adapter is replaced, so it can
                // be restored after the new adapter resets the axis.
                range = ThumbnailRange;
            }

            // Format the graph data plot-wise, and thumbGraph to fit the actual data range.
            GraphDataView.ThumbnailGraph.GraphAdapter = CreateThumbnailGraphAdapter();

            // Without a horizontal axis on the thumbnail, no range handlers are hooked up and the
            // axes are not redrawn.
            var xAxis = GraphDataView.ThumbnailGraph.GraphAdapter.Axes.FirstOrDefault(x => x.Orientation == Orientation.Horizontal) as Axis<double>;
            if (xAxis == null)
            {
                return;
            }

            WeakEventManager<Axis<double>, ValueChangedEventArgs<Range<double>>>.AddHandler(xAxis, "RangeChanged", MainGraphAxisLimiting);

            // If there exists a thumbnail range data. The old axis range for thumbnail graph should be wiped out and set the new range to be [0,relative difference of entire time],
            // because the time stamp is relative..
            if (ThumbnailRangeData != null)
            {
                // Range data is shown on a relative axis, from 0 to the length of the total range.
                // For example, a total range of 100 to 160 gives a thumbnail axis of 0 to 60.
                xAxis.Range = new Range<double>(0, ThumbnailRangeData.XAxisRange.RelativeDifference());

                // _needToRecoverRange is true only when the data view is loaded, i.e ThumbnailRangeData is null.
                // If the graph data has already loaded before the axis is currently changed, then set the thumbnail range to be the actual range of the change.
                // Else, if we are loading the graph the first time, to reflect the data shown in the graph, the thumbnail range has to equal to the actual range of the
                // thumbnail axis. This will also ensure that any additional plot series can match the thumbnail complete data range i.e load all decimated waveforms
                ThumbnailRange = !_needToRecoverRange ? new Range<double>(xAxis.Range.Minimum, xAxis.Range.Maximum) : range;
                _needToRecoverRange = true;
            }
            else
            {
                // Data that is not range data always uses the full thumbnail axis range.
                ThumbnailRange = new Range<double>(xAxis.Range.Minimum, xAxis.Range.Maximum);
            }

            xAxis = TimeDomainGraph.Axes.FirstOrDefault(x => x.Orientation == Orientation.Horizontal) as Axis<double>;
            if (xAxis != null)
            {
                // Range changes on the main graph's horizontal axis go to OnThumbnailRangeChanged,
                // which schedules a detailed fetch for the newly shown span.
                WeakEventManager<Axis<double>, ValueChangedEventArgs<Range<double>>>.AddHandler(xAxis, "RangeChanged", OnThumbnailRangeChanged);
            }

            _secondDataProcessingCall = true;

            // Redraw the graph axis.
            RedrawGraphAxis();
        }

        /// <summary>
        /// Checks if the type of data of a data element is complex (either single complex, 1D or 2D).
        /// </summary>
        private bool IsComplex(IDataElement dataElement)
        {
            // Counts as complex: a complex 2D or 1D array, a complex analog waveform, or a 1D
            // array of complex waveforms. Complex single values are not included.
            if (!dataElement.DataType.IsArrayOfType(type => type.IsComplex(), 2) &&
                !dataElement.DataType.IsArrayOfType(type => type.IsComplex(), 1) &&
                !dataElement.DataType.IsComplexAnalogWaveform() &&
                !dataElement.DataType.IsArrayOfType(type => type.IsComplexAnalogWaveform(), 1))
            {
                return false;
            }

            return true;
        }

        public override IReadOnlyList<IPlotAxisInfo> PlotAxisInformation
        {
            // Returns a new list on each read, built from all cards whether they are selected or
            // not.
            get { return new List<IPlotAxisInfo>(CardsToPlotAxisInfo(_cardPanelViewModel.Cards)); }
        }

        public override object RawFilteredData
        {
            get { return GetRawData(false, filterData: true); }
        }

        private object GetRawData(bool removeHiddenPlots, bool filterData)
        {
            if (TimeDomainGraph == null)
                return null;

            IRange adjustedRange = null;
            // An unfiltered request uses an infinite range, so the whole data set is returned.
            if (!filterData)
            {
                adjustedRange = NationalInstruments.Controls.Range.Create(double.NegativeInfinity, double.PositiveInfinity);
            }
            else
            {
                Host.InvokeIfNecessary(() =>
                {
                    // The graph is read on the host's thread. A precision range is preferred, and
                    // the plain data range is used when the precision range is null.
                    adjustedRange = (IRange)TimeDomainGraph.GetPrecisionDataRange() ?? TimeDomainGraph.GetDataRange();
                }, "GetRawData");
            }

            object plotData = null;

            var rangedData = CurrentDisplayData as GraphRangeData;
            if (rangedData == null)
            {
                // Non-range data is first cut to the range as a waveform subset. When that gives
                // null, plot data is taken from the graph itself.
                plotData = CurrentDisplayData.GetSubsetOfWaveformArray(adjustedRange);
                if (plotData == null)
                {
                    Host.InvokeIfNecessary(() =>
                    {
                        plotData = GetPlotData(CurrentDisplayData, TimeDomainGraph, ThumbnailRange, removeHiddenPlots);
                    }, "GetRawData");
                }
                else if (removeHiddenPlots)
                {
                    if (plotData is object[] array)
                    {
                        var plotList = array.ToList();
                        // Goes backwards so that RemoveAt does not shift the indexes still to be
                        // checked. Plot i is matched to binder i.
                        for (int i = plotList.Count - 1; i >= 0; i--)
                        {
                            if (!GraphBinders.ElementAt(i).IsVisible)
                            {
                                plotList.RemoveAt(i);
                            }
                        }

                        // Returns null rather than an empty list when every plot is hidden.
                        return plotList.Any() ? plotList : null;
                    }

                    // Data that is not an object array counts as a single plot, controlled by the
                    // first binder.
                    if (!GraphBinders.ElementAt(0).IsVisible)
                    {
                        return null;
                    }
                }
            }
            else
            {
                // we should prevent slight decimation artifacts from the thumbnail data
                if (_mainGraphDelayFetchPending)
                {
                    Host.InvokeIfNecessary(() =>
                    {
                        plotData = ThumbnailRangeData.GetSubRangeOfData(adjustedRange);
                    }, "GetRawData");
                }
                else
                {
                    Host.InvokeIfNecessary(() =>
                    {
                        plotData = rangedData.GetSubRangeOfData(adjustedRange);
                    }, "GetRawData");
                }
            }

            return plotData;
        }

        /// <summary>
        /// Get the flags to show if the plot data is decimated or not
        /// </summary>
        public Collection<bool> IsPlotDataDecimated
        {
            get
            {
                if (MainGraphRangeReader != null)
                {
                    // While a main-graph fetch is pending, every plot is reported as decimated,
                    // because the main graph still shows thumbnail data. After that, the main
                    // reader's flags are used, then the thumbnail reader's flags, and otherwise an
                    // empty collection.
                    return _mainGraphDelayFetchPending
                        ? new Collection<bool>(Enumerable.Repeat(true, MainGraphRangeData.PlotData.Count).ToList())
                        : MainGraphRangeReader.IsPlotDataDecimated;
                }

                return ThumbnailRangeReader == null ? new Collection<bool>() : ThumbnailRangeReader.IsPlotDataDecimated;
            }
        }

        internal IEnumerable<PlotInfo> PlotInfoByPlotIndex
        {
            get;
            private set;
        }

        private void InitializePlots()
        {
            List<PlotInfo> plotInfoList = new List<PlotInfo>();
            PlotInfoUtilities.AppendPlotInfoList(CurrentDisplayData, plotInfoList, Host, _dataElement.DataType);
            // An empty plot info list gets one default entry, so the graph always has at least one
            // plot and the binder and card code has something to pair with.
            if (!plotInfoList.Any())
            {
                plotInfoList.Add(new PlotInfo());
            }

            PlotInfoByPlotIndex = plotInfoList;

            TimeDomainGraph.Plots.Clear();
            TimeDomainGraph.DataSource = null;
            var plots = new List<Plot>();
            for (int i = 0; i < plotInfoList.Count; i++)
            {
                var plot = new Plot();
                // Plots after index 32 start collapsed, so only the first 33 are drawn at first.
                if (i > 32)
                {
                    plot.Visibility = Visibility.Collapsed;
                }

                var label = GetProperPlotLabel(i, plotInfoList);
                if (!string.IsNullOrWhiteSpace(label))
                {
                    plot.Label = label;
                }

                plot.Renderer = GraphViewerUtility.InitializeLinePlotRenderer(i, plotInfoList[i]);
                plots.Add(plot);
            }

            // All plots are added in one call, after the old plots and data source have been
            // cleared.
            TimeDomainGraph.Plots.AddRange(plots);
        }

        private string GetProperPlotLabel(int plotIndex, List<PlotInfo> plotInfoList)
        {
            // If a single data item is present in the plot info list, the data item name is used
            if (plotInfoList.Count == 1)
            {
                // Labels are chosen in this order. For example, with three group sub-elements and
                // three plot infos, plot 1 takes the second sub-element's name. A single plot
                // always takes the main element's name.
                return _dataElement.Name;
            }

            if (_groupSubDataElements != null && _groupSubDataElements.Count() == plotInfoList.Count)
            {
                return _groupSubDataElements.ToList()[plotIndex].Name;
            }

            // Else, plot information estimated by PlotInfo is used.
            return plotInfoList[plotIndex].Label;
        }

        private void InitializePlotCards()
        {
            TestPanelMap panelMap = null;
            // Complex data, or a view model with no edit site, gets no test panel map, and the
            // cards are built without one.
            if (!IsComplex(_dataElement) && EditSite != null)
            {
                panelMap = new TestPanelMap(_dataElement, _groupSubDataElements, Host, PlotInfoByPlotIndex);
            }

            // A new card panel is created each time data is set up, so cards always match the
            // current binders and plot infos.
            _cardPanelViewModel = new CapturePlotCardPanelViewModel(this, GraphBinders, PlotInfoByPlotIndex, panelMap);

            _cardPanelViewModel.BindToView(GraphDataView.CardPanelView);
            _cardPanelViewModel.CardVisibilityChanged += CardPanelVisibilityChanged;
            _cardPanelViewModel.SelectedCardsChanged += PlotCardPanelViewModel_SelectedCardsChanged;
        }

        private void PlotCardPanelViewModel_SelectedCardsChanged(object sender, SelectedCardsChangedEventArgs e)
        {
            TimeDomainGraphView.ViewModel.UpdateAxis(CardsToPlotAxisInfo(e.SelectedItems));
        }

        private void CardPanelVisibilityChanged(object sender, SelectedCardsChangedEventArgs e)
        {
            // Hiding or showing a card fits the axes to the cards in the event and refreshes the
            // statistics. Usage logging runs only when a project is open and logging is enabled.
            TimeDomainGraphView.UpdateAxis(CardsToPlotAxisInfo(e.SelectedItems));
            StatisticsView.StatisticsViewModel.UpdateData();

            Project project = EditSite?.ActiveDocument?.Envoy?.Project;
            if (project != null && DataItemUsageDataLogging.IsUsageLoggerEnabled)
            {
                DataItemUsageDataLogging.LogVisiblePlotInformation(project, PlotAxisInformation.Count(p => p.IsPlotVisible));
            }
        }

        /// <summary>
        /// Parses the raw displayed data and creates new native data elements representing each plot on the graph.
        /// </summary>
        /// <param name="filterData">should the returned elements respect the graph's currently visible selection</param>
        private IEnumerable<IDataElement> GetDataElements(bool filterData)
        {
            // Group sub-elements are treated as separate plots only when their count equals the
            // number of plots on the graph.
            var treatMultipleDataElementsAsPlots = _groupSubDataElements != null &&
                _groupSubDataElements.Count() == TimeDomainGraph.Plots.Count;

            var result = new List<IDataElement>();
            if (RangeData != null)
            {
                Func<int, string, bool> isPlotInvisible = null;
                IRange range;
                if (filterData)
                {
                    // A plot counts as hidden only when every binder mapped to its name is hidden.
                    isPlotInvisible = (_, name) => ThumbnailRangeData.GetGraphBinderIndexesForPlot(name).All(i => !GraphBinders.ElementAt(i).IsVisible);

                    var xAxis = TimeDomainGraph.Axes.FirstOrDefault(x => x.Orientation == Orientation.Horizontal) as Axis<double>;
                    // The main axis range is relative, so the thumbnail minimum is added back and
                    // the result is clamped to the total range. For example, an axis of 5 to 15
                    // over a total range of 100 to 160 gives 105 to 115.
                    range = ThumbnailRangeData == null ? null : xAxis?.Range.AddOffset(ThumbnailRangeData.XAxisRange.GetMinimum()).FitToRange(ThumbnailRangeData.XAxisRange);
                }
                else
                {
                    range = ThumbnailRangeData.XAxisRange;
                }

                var subRangeData = RangeData.QueryService<ISubRangeData>().FirstOrDefault();
                if (subRangeData != null && range != null)
                {
                    // No element is added when there is no sub-range service or no range could be
                    // worked out.
                    result.Add(subRangeData.CreateSubDataElement(range, IgnoreStartTime, isPlotInvisible));
                }
            }
            else if (treatMultipleDataElementsAsPlots && _groupSubDataElements.Count() > 1)
            {
                var plotDataCollection = GetRawData(false, filterData) as IEnumerable;
                if (plotDataCollection != null)
                {
                    int dataIndex = 0;
                    // Each item from the raw data is matched by position to a binder and a
                    // sub-element. A new loop variable is captured on each pass, so each element's
                    // getter returns its own item.
                    foreach (var itemLocalCopy in plotDataCollection)
                    {
                        if (GraphBinders.ElementAt(dataIndex).IsVisible)
                        {
                            result.Add(new NativeDataElement(() => itemLocalCopy, _groupSubDataElements.ElementAt(dataIndex).Name, LocalizedStrings.DataViewer_SourceName, itemLocalCopy.GetValriTor()));
                        }

                        dataIndex++;
                    }

                    // When every plot is hidden, one empty element is added, named and typed after
                    // the first sub-element, so callers never receive an empty list.
                    if (result.Count == 0)
                    {
                        var element = _groupSubDataElements.First();
                        result.Add(new NativeDataElement(() => null, element.Name, LocalizedStrings.DataViewer_SourceName, element.DataType));
                    }
                }
                else
                {
                    // When the raw data is not enumerable, the sub-elements are returned as they
                    // are.
                    result.AddRange(_groupSubDataElements);
                }
            }
            else
            {
                // A single element wraps the visible plots. When no data is left, the element's
                // declared type is used instead of the data's type.
                var plotData = GetRawData(true, filterData);
                var elementType = plotData != null ? plotData.GetValriTor() : _dataElement.DataType;
                result.Add(new NativeDataElement(() => plotData, _dataElement.Name, LocalizedStrings.DataViewer_SourceName, elementType));
            }

            return result;
        }

        /// <summary>
        /// Gets whether or not the graph is live. Static data is never live.
        /// </summary>
        public override bool LiveData { get { return false; } set { } }

        public double GetWeight<T>()
        {
            // These constant answers set how this service ranks and chains with other registered
            // services.
            return 0.5;
        }

        public bool GetHandled<T>()
        {
            return false;
        }

        public string EditingContext => GetType().FullName;

        public void CreateCommandContent(ICommandPresentationContext context)
        {
        }

        public override void CreateDocumentCommandContent(ICommandPresentationContext context)
        {
            base.CreateDocumentCommandContent(context);

            // The columns-as-plots checkbox is offered only for non-range 2D numeric arrays,
            // inside its own group in the configuration pane.
            if (CanTreatColumnsAsPlots(_dataElement))
            {
                using (context.AddConfigurationPaneContent())
                using (context.AddGroup(_array2DGroupCommand))
                {
                    context.Add(TreatColumnsAsPlotsCommand);
                }
            }
        }

        public override string HiddenPlotsWarningMessage
        {
            get
            {
                var message = base.HiddenPlotsWarningMessage;
                // && binds tighter than ||, so the warning depends on the flag that matches the
                // current layout. The too-many-plots text is placed before any base message, with
                // a line break between them.
                if (TreatColumnsAsPlots && ShowWarningForTooManyPlotsAfterTransposed ||
                    !TreatColumnsAsPlots && ShowWarningForTooManyPlots)
                {
                    if (!string.IsNullOrEmpty(message))
                    {
                        message = Environment.NewLine + message;
                    }

                    int numberOfPlots;
                    if (TreatColumnsAsPlots && _dataElement.DataType.IsArray())
                    {
                        // After transposing, the plot count is the number of columns in the
                        // original data. For example, a 200 x 1500 array reports 1500 against the
                        // limit of 1000.
                        numberOfPlots = ((Array)_data).GetLength(1);
                    }
                    else
                    {
                        numberOfPlots = _dataElement.QueryService<IIndexableDataMetadata>().FirstOrDefault()?.Length ?? 1;
                    }

                    message = string.Format(CultureInfo.CurrentCulture, LocalizedStrings.TooManyPlotsWarningMessage,
                        MaximumPlotCount, numberOfPlots) + message;
                }

                // The hint to use the columns-as-plots option is added after the other text, and
                // only while the option is off.
                if (!TreatColumnsAsPlots && ShowMessageForColumnsAsPlotsOption)
                {
                    if (!string.IsNullOrEmpty(message))
                    {
                        message += Environment.NewLine;
                    }

                    message = message + string.Format(CultureInfo.CurrentCulture,
                        LocalizedStrings.TreatColumnsAsPlotsHelpMessage, LocalizedStrings.TreatColumnsAsPlots);
                }

                return message;
            }
        }

        private bool ShowMessageForColumnsAsPlotsOption
        {
            get { return _showMessageForColumnsAsPlotsOption; }
            set
            {
                // HiddenPlotsWarningMessage is raised only when the value actually changes. This
                // holds for all three flags.
                if (_showMessageForColumnsAsPlotsOption != value)
                {
                    _showMessageForColumnsAsPlotsOption = value;
                    NotifyPropertyChanged(nameof(HiddenPlotsWarningMessage));
                }
            }
        }

        private bool ShowWarningForTooManyPlots
        {
            get { return _showWarningForTooManyPlots; }
            set
            {
                if (_showWarningForTooManyPlots != value)
                {
                    _showWarningForTooManyPlots = value;
                    NotifyPropertyChanged(nameof(HiddenPlotsWarningMessage));
                }
            }
        }

        private bool ShowWarningForTooManyPlotsAfterTransposed
        {
            get { return _showWarningForTooManyPlotsAfterTransposed; }
            set
            {
                if (_showWarningForTooManyPlotsAfterTransposed != value)
                {
                    _showWarningForTooManyPlotsAfterTransposed = value;
                    NotifyPropertyChanged(nameof(HiddenPlotsWarningMessage));
                }
            }
        }

        private void TimeDomainGraphOnLoaded(object sender, RoutedEventArgs routedEventArgs)
        {
            // The handler unsubscribes itself so data loads once per view.
            TimeDomainGraph.Loaded -= TimeDomainGraphOnLoaded;
            TryLoadDataAsync().IgnoreAwait();
        }

        private void TimeDomainGraphOnUnLoaded(object sender, RoutedEventArgs routedEventArgs)
        {
            TimeDomainGraph.Unloaded -= TimeDomainGraphOnUnLoaded;
            // Detaches the decimation client link that LoadDataAsync attached, if there is range
            // data.
            RangeData?.QueryService<IRangeDataDecimationClientLink>().FirstOrDefault()?.Detach();
        }

        /// <summary>
        /// Loads the previously fetched data.
        /// </summary>
        /// <remarks>
        /// This method is associated with the panel visual and this method SHOULD NOT fetch any data and it should depend on the previously fetched data.
        /// The returned task from this <see cref="TryLoadDataAsync"/> will be ignored.
        /// </remarks>
        async private Task TryLoadDataAsync()
        {
            // A NullReferenceException ends the load quietly. Any other exception goes into the
            // task, which the caller ignores.
            try
            {
                await LoadDataAsync();
            }
            catch (NullReferenceException)
            {
            }
        }

        async private Task LoadDataAsync()
        {
            // Range data is attached to its decimation link and loaded as a decimated thumbnail
            // that is reloaded on resize. Any other element is read whole.
            RangeData = _dataElement.GetRangeData();
            if (RangeData != null)
            {
                var rangeDataClientLink = RangeData.QueryService<IRangeDataDecimationClientLink>();
                rangeDataClientLink.FirstOrDefault()?.Attach();

                await ReloadThumbnailRangeDataAsync();
                GraphDataView.ThumbnailGraph.SizeChanged += ThumbnailGraphOnSizeChanged;
            }
            else
            {
                _data = await _dataElement.GetValueAsync();
            }

            // && short-circuits, so the array cast only runs for non-range 2D numeric data, never
            // on a GraphRangeData. For example, a 5000 x 4 array shows the hint, because its rows
            // exceed the limit of 1000 but its columns fit.
            ShowMessageForColumnsAsPlotsOption = CanTreatColumnsAsPlots(_dataElement) && ((Array)_data)?.GetLength(0) > MaximumPlotCount && ((Array)_data)?.GetLength(1) <= MaximumPlotCount;

            ShowWarningForTooManyPlotsAfterTransposed = CanTreatColumnsAsPlots(_dataElement) && ((Array)_data)?.GetLength(1) > MaximumPlotCount;

            var indexableData = _dataElement.QueryService<IIndexableDataMetadata>().FirstOrDefault();
            if (indexableData != null && indexableData.Length > MaximumPlotCount)
            {
                ShowWarningForTooManyPlots = true;
                // Element data with more than MaximumPlotCount entries is cut down to that many
                // plots before display, and a warning is shown.
                _data = PlotInfoUtilities.ReducePlots(_data, MaximumPlotCount);
            }

            SetupDataForViewing(_data);

            Project project = EditSite?.ActiveDocument?.Envoy?.Project;
            if (project != null && DataItemUsageDataLogging.IsUsageLoggerEnabled)
            {
                DataItemUsageDataLogging.LogPlotInformation(project, PlotAxisInformation.Count);
                DataItemUsageDataLogging.LogVisiblePlotInformation(project, PlotAxisInformation.Count(p => p.IsPlotVisible));
            }
        }

        private void ThumbnailGraphOnSizeChanged(object sender, SizeChangedEventArgs sizeChangedEventArgs)
        {
            if (ThumbnailRangeData != null)
            {
                // Only one delayed fetch waits at a time. Further size changes during the wait are
                // picked up by the size check in ThumbnailDelayFetchRangeDataAsync.
                lock (_thumbnailDelayFetchLock)
                {
                    if (!_thumbnailDelayFetchPending)
                    {
                        _thumbnailDelayFetchPending = true;
                        ThumbnailDelayFetchRangeDataAsync(TimeSpan.FromSeconds(0.3), sizeChangedEventArgs.NewSize).IgnoreAwait();
                    }
                }
            }
        }

        private async Task ThumbnailDelayFetchRangeDataAsync(TimeSpan delay, Size newSize)
        {
            await Task.Delay(delay);
            lock (_thumbnailDelayFetchLock)
            {
                var actualGraphSize = GraphDataView.ThumbnailGraph.GetPlotAreaSize();
                // Refreshes only once the size has stayed the same for a whole delay. While
                // resizing goes on, the fetch is rescheduled every 0.3 seconds with the latest
                // size, and the pending flag stays set.
                if (newSize == actualGraphSize)
                {
                    RefreshThumbnailAsync().IgnoreAwait();
                    _thumbnailDelayFetchPending = false;
                }
                else
                {
                    ThumbnailDelayFetchRangeDataAsync(delay, actualGraphSize).IgnoreAwait();
                }
            }
        }

        private async Task RefreshThumbnailAsync()
        {
            await ReloadThumbnailRangeDataAsync();
            TimeDomainGraph.Refresh();
        }

        async private Task ReloadThumbnailRangeDataAsync()
        {
            var graphSize = GraphDataView.ThumbnailGraph.GetPlotAreaSize();
            // The thumbnail covers the total range, decimated to the thumbnail's plot area size.
            // Only the first block is awaited here, and the rest is read in the background.
            var range = RangeData.GetTotalRange(IgnoreStartTime);
            var decimatedRangeReader = GetDecimatedRangeData();

            ThumbnailRangeReader = decimatedRangeReader.CreateDecimatedDataReader(range, IgnoreStartTime, graphSize);
            var dataBlock = await ThumbnailRangeReader.ReadNextDataBlockAsync();

            ThumbnailRangeData = new GraphRangeData(range, RangeData.PlotProperties) { IgnoreStartTime = IgnoreStartTime };
            ThumbnailRangeData.AppendDataBlock(dataBlock);

            // The main graph starts by showing the thumbnail data. The previous main data is kept
            // so OnThumbnailGraphAdapterFilterData can still match its plots.
            OldMainGraphRangeData = MainGraphRangeData;
            MainGraphRangeData = ThumbnailRangeData;

            //Update data of display.
            _data = ThumbnailRangeData;

            // Clears the flag before subscribing, so DataProcessed runs twice for this source and
            // then unsubscribes.
            _secondDataProcessingCall = false;
            TimeDomainGraph.DataProcessed += DataProcessed;
            TimeDomainGraph.DataSource = ThumbnailRangeData;
            // The background read stops once a newer reload replaces ThumbnailRangeReader.
            ReadDataBlocksAsync(ThumbnailRangeReader, ThumbnailRangeData, r => r == ThumbnailRangeReader, OnThumbnailDataUpdate).IgnoreAwait();
        }

        private IDecimatedRangeData GetDecimatedRangeData()
        {
            var rangeDataDecimated = RangeData.QueryService<IDecimatedRangeData>().FirstOrDefault();

            if (rangeDataDecimated == null)
            {
                // Range data without a decimation service cannot be shown, so the load fails with
                // NotSupportedException.
                throw new NotSupportedException("Graph viewer expects range data to provide decimated reader");
            }

            return rangeDataDecimated;
        }

        private void OnThumbnailDataUpdate(GraphRangeData newData)
        {
            OnDataChanged(null);
        }

        async private Task ReadDataBlocksAsync(DecimatedDataBlockReader rangeReader, GraphRangeData data, Func<DecimatedDataBlockReader, bool> readerValid, Action<GraphRangeData> postProcessData)
        {
            // The reader is disposed when reading ends, whether it reached the end of data or was
            // replaced.
            using (var reader = rangeReader)
            {
                while (!reader.EndOfData)
                {
                    if (!readerValid(reader))
                        break;

                    var dataBlock = await reader.ReadNextDataBlockAsync();
                    // Checked again after the await, so a block read by a reader that was replaced
                    // in the meantime is thrown away instead of appended.
                    if (!readerValid(reader))
                        break;

                    data.AppendDataBlock(dataBlock);

                    postProcessData?.Invoke(data);
                }
            }
        }

        private object OnThumbnailGraphAdapterFilterData(object dataItem)
        {
            // this logic addresses a unique case in the viewer where upon first data load
            // the main graph displays (by means of hiddenPlotsMessage) how much data is hidden
            // to be fair to the thumbnail the main plot data should be displayed over the thumbnail and the
            // background thumbnail should be greyed out (not-decimated). this is where this logic comes in
            if (ThumbnailRangeData != null && MainGraphRangeData != null)
            {
                var graphDataCollection = dataItem as IGraphDataCollection;
                if (graphDataCollection != null)
                {
                    // A plot collection from the main data, or from the previous main data, is
                    // swapped for the thumbnail's collection at the same index. Unmatched
                    // collections pass through unchanged, and anything else gives null.
                    int index = MainGraphRangeData.PlotData.IndexOf(graphDataCollection);
                    if (index < 0)
                    {
                        index = OldMainGraphRangeData.PlotData.IndexOf(graphDataCollection);
                    }

                    if (index >= 0)
                    {
                        return ThumbnailRangeData.PlotData[index];
                    }

                    return dataItem;
                }
            }

            return null;
        }

        private void UpdateMainGraphRangeData(GraphRangeData graphRangeData)
        {
            // The block loop calls this after every block with the same object, so only the first
            // call for a new fetch swaps the main data and rebuilds the spliced source.
            if (MainGraphRangeData != graphRangeData)
            {
                lock (MainGraphLock)
                {
                    OldMainGraphRangeData = MainGraphRangeData;
                    MainGraphRangeData = graphRangeData;
                    TimeDomainGraph.DataSource = SpliceIntoThumbnailData(graphRangeData);
                    CurrentDisplayData = MainGraphRangeData;

                    NotifyPropertyChanged(nameof(Data));
                }
            }
        }

        private GraphRangeData SpliceIntoThumbnailData(GraphRangeData graphRangeData)
        {
            // For each plot, splices the detailed main data into the thumbnail's decimated data.
            // The blocks are appended in this order: thumbnail points before the main range, the
            // main points, then the thumbnail points after the main range.
            var data = new GraphRangeData(ThumbnailRange, RangeData.PlotProperties);

            var decimatedDataCollectionBeforeMainGraphRange = new Collection<BufferCollection>();
            var decimatedDataCollectionAfterMainGraphRange = new Collection<BufferCollection>();
            var emptyDataCollection = new Collection<BufferCollection>();
            for (int i = 0; i < graphRangeData.PlotData.Count; i++)
            {
                var decimatedData = ThumbnailRangeData.PlotData[i].GetDataBuffers();
                var xBufferType = decimatedData[0].DataType.TypeToValriTor();
                var yBufferType = decimatedData[1].DataType.TypeToValriTor();

                var mainData = graphRangeData.PlotData[i].GetDataBuffers();

                var mainGraphIndexBuffer = mainData[0] as Buffer;
                var decimatedGraphIndexBuffer = decimatedData[0] as Buffer;
                if (decimatedGraphIndexBuffer != null && mainGraphIndexBuffer != null)
                {
                    // When a plot has no main points, the whole thumbnail goes into the first
                    // block and the other two blocks get empty buffers of matching types.
                    if (mainGraphIndexBuffer.Size == 0)
                    {
                        decimatedDataCollectionBeforeMainGraphRange.Add(new BufferCollection(new List<IBuffer> { decimatedData[0], decimatedData[1] }));
                        emptyDataCollection.Add(new BufferCollection(new List<IBuffer> { GraphDataHelper.CreateEmptyBuffer(xBufferType), GraphDataHelper.CreateEmptyBuffer(yBufferType) }));
                        decimatedDataCollectionAfterMainGraphRange.Add(new BufferCollection(new List<IBuffer> { GraphDataHelper.CreateEmptyBuffer(xBufferType), GraphDataHelper.CreateEmptyBuffer(yBufferType) }));
                    }
                    else
                    {
                        // Finds the first thumbnail point at or after the first main point, with a
                        // -1 result clamped to 0, and the first thumbnail point past the last main
                        // point.
                        int startIndexAfterMain = Math.Max(0, decimatedGraphIndexBuffer.IndexOf(v => v >= mainGraphIndexBuffer[0]));
                        int endIndexAfterMain = decimatedGraphIndexBuffer.IndexOf(v => v > mainGraphIndexBuffer[mainGraphIndexBuffer.Size - 1]);

                        decimatedDataCollectionBeforeMainGraphRange.Add(new BufferCollection(new List<IBuffer> { decimatedData[0].Slice(0, startIndexAfterMain), decimatedData[1].Slice(0, startIndexAfterMain) }));

                        // Counts the thumbnail points after the main range. For example, with
                        // thumbnail x values 0 to 9 and main x values 3.2 to 5.8, the start index
                        // is 4 and the end index is 6. Points 0 to 3 come before, and the 4 points
                        // from index 6 come after.
                        int startIndexBeforeMainGraph = Math.Max(0, decimatedData[0].Size - endIndexAfterMain);

                        // When no thumbnail point lies past the main range, the trailing block is
                        // empty.
                        if (endIndexAfterMain != -1)
                        {
                            emptyDataCollection.Add(new BufferCollection(new List<IBuffer> {
                                decimatedData[0].Slice(endIndexAfterMain, startIndexBeforeMainGraph), decimatedData[1]
                                .Slice(endIndexAfterMain, startIndexBeforeMainGraph) }));
                        }
                        else
                        {
                            emptyDataCollection.Add(new BufferCollection(new List<IBuffer> { GraphDataHelper.CreateEmptyBuffer(xBufferType), GraphDataHelper.CreateEmptyBuffer(yBufferType) }));
                        }

                        decimatedDataCollectionAfterMainGraphRange.Add(new BufferCollection(new List<IBuffer> { mainData[0], mainData[1] }));
                    }
                }
            }

            data.AppendPreprocessedDataBlock(decimatedDataCollectionBeforeMainGraphRange);
            data.AppendPreprocessedDataBlock(decimatedDataCollectionAfterMainGraphRange);
            data.AppendPreprocessedDataBlock(emptyDataCollection);

            return data;
        }

        private void OnThumbnailRangeChanged(object sender, ValueChangedEventArgs<Range<double>> e)
        {
            var range = e.NewValue;

            // Always records the latest range, so a pending fetch can tell whether the selection
            // moved during its delay.
            _thumbnailSelectedRange = range;
            if (MainGraphRangeData != null)
            {
                var xAxis = GraphDataView.ThumbnailGraph.GraphAdapter.Axes.FirstOrDefault(x => x.Orientation == Orientation.Horizontal) as Axis<double>;
                // A fetch is scheduled only when the main graph shows less than the full thumbnail
                // axis, and only one is pending at a time.
                if (range != xAxis?.Range)
                {
                    lock (_mainGraphDelayFetchLock)
                    {
                        if (!_mainGraphDelayFetchPending)
                        {
                            _mainGraphDelayFetchPending = true;
                            MainGraphDelayFetchRangeDataAsync(TimeSpan.FromSeconds(0.3), _thumbnailSelectedRange).IgnoreAwait();
                        }
                    }
                }
            }
        }

        private async Task MainGraphDelayFetchRangeDataAsync(TimeSpan delay, Range<double> range)
        {
            await Task.Delay(delay);
            lock (_mainGraphDelayFetchLock)
            {
                bool rangesMatch = range != _thumbnailSelectedRange;
                bool dataProcessingIsCurrent = ThumbnailRangeReader?.EndOfData == false;
                // Continues only when the range passed in still equals the latest selection and
                // the thumbnail reader is null or has reached the end of data. Otherwise the fetch
                // is retried after another delay with the latest range.
                if ((!rangesMatch) && !dataProcessingIsCurrent)
                {
                    var envoy = _dataElement?.QueryService<IDataPaneItem>().FirstOrDefault()?.Envoy;
                    if (envoy == null || envoy.IsDeleted)
                    {
                        return;
                    }

                    // Pads each side by OffscreenBufferSpaceRatio times the span, then shifts the
                    // result from the relative axis to absolute values and clamps it to the total
                    // range. For example, 10 to 20 with a ratio of 0.3 becomes 7 to 23, plus the
                    // thumbnail minimum.
                    var offscreenRangeBufferSpace = (range.Maximum - range.Minimum) * OffscreenBufferSpaceRatio;
                    var adjustedRange = new Range<double>(range.Minimum - offscreenRangeBufferSpace, range.Maximum + offscreenRangeBufferSpace)
                        .AddOffset(ThumbnailRangeData.XAxisRange.GetMinimum()).FitToRange(ThumbnailRangeData.XAxisRange);

                    if (!adjustedRange.IsEmpty)
                    {
                        var decimatedRangeReader = GetDecimatedRangeData();

                        MainGraphRangeReader = decimatedRangeReader.CreateDecimatedDataReader(adjustedRange, IgnoreStartTime, TimeDomainGraph.GetPlotAreaSize());
                        var graphRangeData = new GraphRangeData(adjustedRange, RangeData.PlotProperties)
                        {
                            IgnoreStartTime = IgnoreStartTime
                        };
                        // Blocks are read in the background. Each block replaces the graph source
                        // through UpdateMainGraphRangeData, and reading stops once a newer reader
                        // replaces MainGraphRangeReader.
                        ReadDataBlocksAsync(MainGraphRangeReader, graphRangeData, r => r == MainGraphRangeReader, UpdateMainGraphRangeData).IgnoreAwait();
                    }

                    _mainGraphDelayFetchPending = false;
                }
                else
                {
                    MainGraphDelayFetchRangeDataAsync(delay, _thumbnailSelectedRange).IgnoreAwait();
                }
            }
        }

        private StaticDataThumbnailGraphAdapter CreateThumbnailGraphAdapter()
        {
            // Range data gets an adapter that swaps main-graph plots for their thumbnail
            // counterparts. Other data uses the plain adapter.
            StaticDataThumbnailGraphAdapter adapter = ThumbnailRangeData == null ?
                new StaticDataThumbnailGraphAdapter() :
                new RangeDataThumbnailGraphAdapter(OnThumbnailGraphAdapterFilterData);

            adapter.Graph = TimeDomainGraph;
            return adapter;
        }
    }
}
