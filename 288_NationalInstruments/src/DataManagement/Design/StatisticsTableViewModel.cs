/*
 * Keeps one row of statistics per visible plot of the owning graph panel and recomputes the rows
 * when the owner's data, thumbnail range or Data property changes, or when it switches into
 * statistics mode. UpdateData claims a lock-guarded ready flag, then UpdateDataCoreAsync snapshots
 * each binder's label, visibility and formatter on the UI thread. GetStatisticsDataAsync then
 * computes the rows, partly on a background context, and the collection is replaced on the UI
 * thread. Afterwards the flag is released, and if any request arrived in the meantime one more
 * pass runs. GetSignalArraysFromData turns the owner's filtered data into one double array per
 * plot. The finished rows feed both the clipboard copy command and a two-dimensional capture
 * element.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using NationalInstruments.Analysis.Math;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Primitives.Tables;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.DataManagement.Resources;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.Shell;

namespace NationalInstruments.DataManagement.Design
{
    /// <summary>
    /// TableViewModel for table viewmode.
    /// </summary>
    [StableApi]
    public class StatisticsTableViewModel : ViewModelBase
    {
        /// <summary>
        /// Bound to the table; it is only ever cleared and refilled as a whole in
        /// UpdateDataCoreAsync, never edited row by row.
        /// </summary>
        private readonly ObservableCollection<StatisticsData> _datasetsList;

        /// <summary>
        /// True while no computation is in flight; it is read and written only under
        /// _readyForUpdateLock.
        /// </summary>
        private bool _readyForNextDataUpdate = true;

        /// <summary>
        /// Set when a request arrives while a pass is running; any number of such requests collapse
        /// into a single rerun.
        /// </summary>
        private bool _skippedUpdate;

        private readonly object _readyForUpdateLock = new object();

        /// <summary>
        /// Times each synchronous chunk of work so that the following delay can be scaled to it.
        /// </summary>
        private readonly Stopwatch _stopwatch;

        private const String TabDelimiter = "\t";

        /// <summary>
        /// Test-and-set: the first caller gets true and clears the ready flag, and later callers
        /// get false and mark a skipped update. Because reading it has side effects, each read
        /// counts as an update request.
        /// </summary>
        private bool CheckAndLockReadyForUpdate
        {
            get
            {
                lock (_readyForUpdateLock)
                {
                    var readyForUpdate = _readyForNextDataUpdate;

                    if (!_readyForNextDataUpdate)
                    {
                        _skippedUpdate = true;
                    }
                    else
                    {
                        _readyForNextDataUpdate = false;
                    }

                    return readyForUpdate;
                }
            }
        }

        /// <summary>
        /// Gets command to copy to clipboard.
        /// </summary>
        public static readonly ShellRelayCommand CopyCommand = new ShellRelayCommand(ExecuteCopyOnTable)
        {
            UniqueId = "NI.DataCommands:CopyStatisticsTable",
            LabelTitle = LocalizedStrings.CopyTable,
            SmallImageSource = ResourceHelpers.LoadImage(typeof(StatisticsTableViewModel), "Resources/Copy_16x16.png"),
        };

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="owner">Data grid viewmodel.</param>
        /// <param name="view">Statistics content view.</param>
        public StatisticsTableViewModel(IGraphPanelViewModel owner, StatisticsView view)
        {
            OwningViewModel = owner;
            _datasetsList = new ObservableCollection<StatisticsData>();
            _stopwatch = new Stopwatch();

            // WeakEventManager holds the handlers weakly, so the owner's events do not keep this
            // view model alive.
            WeakEventManager<INotifyPropertyChanged, PropertyChangedEventArgs>.AddHandler(OwningViewModel, nameof(INotifyPropertyChanged.PropertyChanged), Owner_PropertyChanged);
            WeakEventManager<IGraphPanelViewModel, ValueChangedEventArgs<Object>>.AddHandler(OwningViewModel, nameof(IGraphPanelViewModel.DataChanged), OwningViewModel_DataChanged);
            // Adds the copy command to the view's context menu through HandleCreateContextMenu.
            ContextMenuSupport.AddCreateContextMenuHandler(view, HandleCreateContextMenu);
        }

        /// <summary>
        /// Gets time domain waveform.
        /// </summary>
        public Object TimeDomainData
        {
            get
            {
                return OwningViewModel.RawFilteredData;
            }
        }

        /// <summary>
        /// Gets statistics data list.
        /// </summary>
        public ObservableCollection<StatisticsData> StatisticsDataList
        {
            get
            {
                return _datasetsList;
            }
        }

        /// <summary>
        /// Gets a reference to the graph ViewModel that owns this table.
        /// </summary>
        public IGraphPanelViewModel OwningViewModel { get; }

        /// <summary>
        /// Gets an IDataElement for the statistics data to plot in data capture.
        /// </summary>
        public IDataElement StatisticsCaptureElement
        {
            get
            {
                // Declares the element as a two-dimensional double array, matching the shape that
                // GetCaptureData builds.
                var dataType = new double[1, 1].GetValriTor();
                // GetCaptureData is passed as a delegate, so the rows are read whenever the
                // capture pulls the data, not when this property is read.
                return new NativeDataElement(GetCaptureData, LocalizedStrings.StatisticsTableDataItemName, LocalizedStrings.DataViewer_SourceName, dataType);
            }
        }

        /// <summary>
        /// Gets the IsPlotDataDecimated property from the owning graph content.
        /// </summary>
        public Collection<bool> IsPlotDataDecimated
        {
            get
            {
                // Owners that don't expose decimation info yield an empty collection rather than
                // null.
                var decimationInfo = OwningViewModel as IGraphDataDecimationInfo;
                if (decimationInfo == null)
                {
                    return new Collection<bool>();
                }

                return decimationInfo.IsPlotDataDecimated;
            }
        }

        /// <summary>
        /// Gets if we are currently in a decimated view for any of the plots.
        /// </summary>
        public bool IsAnyPlotDataDecimated
        {
            get
            {
                var isPlotDataDecimated = (OwningViewModel as IGraphDataDecimationInfo)?.IsPlotDataDecimated;
                if (isPlotDataDecimated != null)
                {
                    // True if at least one plot is decimated; an empty collection gives false.
                    return isPlotDataDecimated.Any(channel => channel);
                }

                return false;
            }
        }

        private async Task UpdateDataCoreAsync()
        {
            try
            {
                // Moves to the UI context first, because the owner's binders and the bound
                // collection are touched here.
                await ActivityHelpers.ContinueOnUI(OwningViewModel.Host, AsyncTaskPriorityHelpers.WorkerNormalOrInheritedPriority);

                // Position i in this snapshot is taken to describe signal array i, which
                // GetStatisticsDataAsync relies on.
                var plotProperties = OwningViewModel.GraphBinders.Select(binder => Tuple.Create(binder.Label, binder.IsVisible, binder.CustomYValueFormatter)).ToList();
                var newDatasets = await GetStatisticsDataAsync(plotProperties);

                // Update StatisticsDatas
                _datasetsList.Clear();
                _datasetsList.AddRange(newDatasets);
                // The decimation state can change along with the data, so bindings on it are
                // refreshed after each pass.
                NotifyPropertyChanged(nameof(IsAnyPlotDataDecimated));
            }
            finally
            {
                // This runs in finally so that a failed pass still resets the ready flag. Without
                // that, every later request would only be marked as skipped and never run.
                await ActivityHelpers.ContinueOnBackground(OwningViewModel.Host, AsyncTaskPriorityToken.LowestPriority);

                lock (_readyForUpdateLock)
                {
                    _readyForNextDataUpdate = true;

                    if (_skippedUpdate)
                    {
                        _skippedUpdate = false;
                        // Monitor locks are reentrant, so UpdateData can claim the flag again from
                        // inside this lock on the same thread. It starts a fresh pass on the
                        // latest data, provided statistics mode is still active.
                        UpdateData();
                    }
                }
            }
        }

        private double[,] GetCaptureData()
        {
            // The column count comes from an empty row's array (last, min, max, RMS, standard
            // deviation, which is five). For example, three datasets give a 3×5 array.
            var capturedData = new double[StatisticsDataList.Count, new StatisticsData().GetDataArray().Length];
            var i = 0;
            foreach (var statData in StatisticsDataList)
            {
                var dataArray = statData.GetDataArray();
                for (var j = 0; j < dataArray.Length; j++)
                {
                    capturedData[i, j] = dataArray[j];
                }

                i++;
            }

            return capturedData;
        }

        /// <summary>
        /// Builds a row for each visible plot. It yields between plots with delays scaled to the
        /// work just done, and it finishes on the UI context so the caller can update the bound
        /// collection there.
        /// </summary>
        private async Task<IEnumerable<StatisticsData>> GetStatisticsDataAsync(IReadOnlyList<Tuple<String, Boolean, IMeasurementValueFormatter>> plotProperties)
        {
            _stopwatch.Restart();
            Collection<Double[]> signalArrays = GetSignalArraysFromData(TimeDomainData);
            // Task.Delay receives three times the elapsed milliseconds. For example, 4 ms spent
            // extracting the signals leads to a 12 ms delay before continuing.
            var microsecondsToYield = (Int32)_stopwatch.ElapsedMilliseconds * 3;
            await Task.Delay(microsecondsToYield);

            await ActivityHelpers.ContinueOnBackground(OwningViewModel.Host, AsyncTaskPriorityToken.LowestPriority);
            var statisticsDataList = new List<StatisticsData>();
            if (signalArrays != null)
            {
                // When there are more signals than plot entries, no rows are produced and the
                // returned list is empty, which leaves the table cleared.
                if (plotProperties.Count >= signalArrays.Count)
                {
                    for (var index = 0; index < signalArrays.Count; index++)
                    {
                        _stopwatch.Restart();
                        var signal = signalArrays[index];
                        var nameSeries = plotProperties[index].Item1;
                        var visibleSeries = plotProperties[index].Item2;
                        var formatterSeries = plotProperties[index].Item3;

                        // Hidden plots get no row, so a row's Index keeps the plot's source
                        // position rather than its row position.
                        if (visibleSeries)
                        {
                            // Last, Max and Min throw on an empty sequence, so an empty signal
                            // gets an all-zero row instead.
                            if (signal.Length != 0)
                            {
                                statisticsDataList.Add(new StatisticsData
                                {
                                    LastValue = signal.Last(),
                                    Max = signal.Max(),
                                    Min = signal.Min(),
                                    StandardDeviation = Statistics.StandardDeviation(signal),
                                    RootMeanSquared = Statistics.RootMeanSquared(signal),
                                    Name = nameSeries,
                                    Index = index,
                                    MeasurementValueFormatter = formatterSeries,
                                });
                            }
                            else
                            {
                                statisticsDataList.Add(new StatisticsData
                                {
                                    LastValue = 0,
                                    Max = 0,
                                    Min = 0,
                                    StandardDeviation = 0,
                                    RootMeanSquared = 0,
                                    Name = nameSeries,
                                    Index = index,
                                    MeasurementValueFormatter = formatterSeries,
                                });
                            }

                            // The delay after each plot is again three times that plot's
                            // computation time.
                            microsecondsToYield = (Int32)_stopwatch.ElapsedMilliseconds * 3;
                            await Task.Delay(microsecondsToYield);
                        }
                    }
                }
            }

            // Returns on the UI context so the caller can touch the bound collection without
            // switching again.
            await ActivityHelpers.ContinueOnUI(OwningViewModel.Host, AsyncTaskPriorityHelpers.WorkerNormalOrInheritedPriority);
            return statisticsDataList;
        }

        /// <summary>
        /// Expects the command parameter to be a StatisticsView whose grid ItemsSource is a list of
        /// StatisticsData.
        /// </summary>
        private static void ExecuteCopyOnTable(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var s = new StringBuilder();
            var statisticsView = (StatisticsView)parameter.Parameter;

            // Copy Header Text
            s.Append(String.Join(TabDelimiter, statisticsView.StatDataGrid.Columns.Select(x => x.Header)));
            // The header line holds the column headers joined by tabs. The rows follow, one per
            // line.
            s.Append(Environment.NewLine);

            // Copy Row Values
            s.Append(String.Join(Environment.NewLine, ((IList<StatisticsData>)statisticsView.StatDataGrid.ItemsSource).Select(x => x.ToString())));

            // Each row line comes from StatisticsData.ToString: the formatted last, min, max, RMS
            // and standard deviation, separated by tabs.
            Clipboard.SetText(s.ToString());
        }

        private void OwningViewModel_DataChanged(object sender, ValueChangedEventArgs<object> e)
        {
            UpdateData();
        }

        /// <summary>
        /// Event handler for changed properties in the owning graph VM that relate to this table
        /// to update the statistics data accordingly.
        /// </summary>
        private void Owner_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // This fires only when the mode property itself changes to statistics. The other
            // triggers below rely on UpdateData to ignore calls made outside statistics mode.
            if (OwningViewModel.CurrentMode == GraphViewerMode.Statistics && e.PropertyName == nameof(IGraphPanelViewModel.CurrentMode))
            {
                // when switching to statistics mode, update the statistics data and send it to the
                // statistics plot so it can be plotted.
                UpdateData();
            }

            if (e.PropertyName == nameof(IGraphPanelViewModel.ThumbnailRange))
            {
                // update statistics data when graph styles zoom to selection.
                UpdateData();
            }

            if (e.PropertyName == nameof(IGraphPanelViewModel.Data))
            {
                // update statistics data when current page changes on analog waveform.
                UpdateData();
            }
        }

        /// <summary>
        /// Static and shared by all instances; the clicked object becomes the command's target.
        /// </summary>
        private static void HandleCreateContextMenu(object dependencyObject, RoutedEventArgs e)
        {
            if (e is CreateContextMenuRoutedEventArgs createContextMenuArgs)
            {
                ShellCommandInstance copyInstance = new ShellCommandInstance(CopyCommand, dependencyObject);
                createContextMenuArgs.Add(copyInstance);
            }
        }

        /// <summary>
        /// Update this VM.
        /// </summary>
        public void UpdateData()
        {
            // The mode is checked first, so the short-circuit never reads
            // CheckAndLockReadyForUpdate outside statistics mode, and no skipped update is
            // recorded there.
            if (OwningViewModel.CurrentMode != GraphViewerMode.Statistics || !CheckAndLockReadyForUpdate || OwningViewModel.Host == null)
            {
                return;
            }

            // Fire and forget: completion and reruns are handled inside UpdateDataCoreAsync.
            UpdateDataCoreAsync().IgnoreAwait();
        }

        /// <summary>
        /// Normalizes the supported data shapes into one double array per signal. It returns null
        /// for null input or an unrecognized top-level shape.
        /// </summary>
        internal static Collection<Double[]> GetSignalArraysFromData(Object data)
        {
            if (data == null)
            {
                return null;
            }

            // Data already in the target shape is returned as the same instance.
            if (data is Collection<Double[]> result)
            {
                return result;
            }

            var timeAndData = FrequencyHelper.GetSignalsAndDeltaTimesFromData(data, null);
            // Waveform-like data is resolved through FrequencyHelper, and its signal arrays are
            // taken from Item2.
            if (timeAndData != null)
            {
                // Xy Waveform data must have same number of x (in first item) and y (in second item) elements.
                return new Collection<Double[]>(timeAndData.Item2);
            }

            var type = data.GetValriTor();
            Array array = null;
            var elementType = ValriTor.Unset;

            if (type.IsArray())
            {
                array = (Array)data;
                elementType = type.GetElementType();
            }
            else if (type.IsCluster())
            {
                // A cluster holding one or two arrays uses the last one. For example, an x array
                // followed by a y array yields the y values.
                var items = ((ICluster)data).OfType<Array>().ToList();
                if (items.Count == 1 || items.Count == 2)
                {
                    array = items.Last();
                    elementType = array.GetValriTor().GetElementType();
                }
            }

            if (array != null)
            {
                var signalArrays = new Collection<Double[]>();

                if (elementType.IsNumeric())
                {
                    // A two-dimensional numeric array is split into its rows. For example, a 3×100
                    // array gives three signals of 100 values each.
                    if (array.Rank > 1)
                    {
                        var doubleArray = (Double[,])array;
                        for (var i = 0; i < doubleArray.GetLength(0); i++)
                        {
                            var values = new Double[doubleArray.GetLength(1)];
                            for (var j = 0; j < doubleArray.GetLength(1); j++)
                            {
                                values[j] = doubleArray[i, j];
                            }

                            signalArrays.Add(values);
                        }
                    }
                    else
                    {
                        signalArrays.Add((Double[])array);
                    }
                }
                else if (elementType.IsArray() && elementType.GetElementType().IsNumeric())
                {
                    // Jagged numeric arrays contribute each inner array as a separate signal.
                    foreach (var item in (Double[][])array)
                    {
                        signalArrays.Add(item);
                    }
                }
                else if (elementType.IsCluster())
                {
                    // For an array of clusters, each cluster with one or two double arrays
                    // contributes its last array. Clusters holding any other number of arrays are
                    // skipped.
                    foreach (var element in array)
                    {
                        var items = ((ICluster)element).OfType<Double[]>().ToList();
                        if (items.Count == 1 || items.Count == 2)
                        {
                            signalArrays.Add(items.Last());
                        }
                    }
                }

                // This can be an empty collection when the element type matched none of the
                // branches above.
                return signalArrays;
            }

            return null;
        }
    }
}
