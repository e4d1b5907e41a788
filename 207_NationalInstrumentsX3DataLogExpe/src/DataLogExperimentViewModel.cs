/*
 * Presents a datalogging experiment's data service to a WPF view. It mirrors the service's
 * datasets, vertical axes, graph children and oscilloscope datasets into observable collections
 * and chart buffers, and relays the service's property changes as its own PropertyChanged
 * notifications. The constructor imports Client, builds the empty collections and fills them from
 * the service's current contents. Only after that does it subscribe to the service events, so
 * later additions and removals arrive through the collection-changed handlers. Setters and actions
 * that change the model wrap the service call in a named transaction and commit it.
 * TimeDiscretization, a sorted list of distinct x values, is extended or rebuilt whenever dataset
 * points are added, replaced or removed.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Data;
using NationalInstruments.X3.ClientInterfaces;
using NationalInstruments.X3.DataLogExperiment.DataServices;
using NationalInstruments.X3.Localization;
using NationalInstruments.X3.Model;
using NationalInstruments.X3.Base;
using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.SourceModel.Modeling;

namespace NationalInstruments.X3.DataLogExperiment.ViewModels
{
    /// <summary>
    /// The ViewModel for the DataLog Instrument
    /// </summary>
    public class DataLogExperimentViewModel : INotifyPropertyChanged, IWeakEventListener
    {
        /// <summary>
        /// Filled by MEF in the constructor's SatisfyImportsOnce call. It is handed to each
        /// dataset, axis and port-config view model this class creates.
        /// </summary>
        [Import]
        public IClient Client { get; set; }

        /// <summary>
        /// Filled by the same import pass as Client.
        /// </summary>
        [Import]
        public PortClaimerModel PortClaimerModel { get; set; }

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the datalog view model.
        /// </summary>
        /// <param name="dataService">Datalog data service - used for data binding to the model</param>
        /// <param name="host">The composition host</param>
        public DataLogExperimentViewModel(DataLogExperimentDataService dataService, ICompositionHost host)
        {
            // Imports are satisfied first so that Client is already set when the Initialize calls
            // below build axis and dataset view models that take it as an argument.
            AttributedModelServices.SatisfyImportsOnce(host.CompositionContainer, this);

            // Assigned before any of the setup below, because InitializeOscilloscopeCharts is
            // followed by property setters and Initialize methods that read DataService.
            DataService = dataService;

            // Holds pairs of dataset ID and chart buffer for non-oscilloscope, non-constant
            // datasets. DataSetsChartCollectionArray is derived from this collection and keeps its
            // order.
            DataSetsChartCollection = new ObservableCollection<Tuple<string, ChartCollection<double, double>>>();
            // Filled only when the service's OscilloscopeDatasets collection reports additions.
            // Its charts are the shared slots from OscilloscopeDataSetsChartCollectionArray, not
            // new charts.
            OscilloscopeDataSetsChartCollection = new ObservableCollection<Tuple<string, ChartCollection<double, double>>>();

            // Receives only axes that are neither calculated nor generic. The graph programming
            // selection is always taken from this list.
            VerticalAxesList = new ObservableCollection<DatalogVerticalAxisViewModel>();
            // Receives a view model for every axis the service reports, including calculated and
            // generic ones, so it is a superset of VerticalAxesList.
            AxisSets = new ObservableCollection<DatalogVerticalAxisViewModel>();

            DataSets = new ObservableCollection<DatalogDataSetViewModel>();

            // Goes through the private setter, which raises GraphChildren; no handler is attached
            // yet, so the notification reaches nobody.
            GraphChildren = new ObservableCollection<DatalogGraphChild>();

            TimeDiscretization = new ObservableCollection<double>();

            // The backing field already defaults to false and the setter ignores equal values, so
            // this raises nothing on a fresh instance.
            IsPredictionDialogueVisible = false;

            // Ideally, this should be based on the count of oscilloscope plugs on the device
            OscilloscopeDataSetsChartCollectionArray = new ChartCollection<double, double>[8];
            // Every slot is filled with an empty chart before any event can arrive. This lets
            // OscilloscopeDatasets_CollectionChanged and the ClearOscilloscopeData case index and
            // clear slots without null checks.
            InitializeOscilloscopeCharts();

            // Builds the palette for the calculated-dataset formula editor. The four arithmetic
            // entries carry a single operator character and are flagged IsCharacterOperator. The
            // other entries carry a function name followed by empty parentheses.
            var functions = new ObservableCollection<DataSetCalculationFunctionViewModel>();
            functions.Add(new DataSetCalculationFunctionViewModel
            {
                DisplayName = Datalogging.AddFunctionText,
                FormulaString = "+",
                IsCharacterOperator = true
            });
            functions.Add(new DataSetCalculationFunctionViewModel
            {
                DisplayName = Datalogging.SubtractFunctionText,
                FormulaString = "-",
                IsCharacterOperator = true
            });
            functions.Add(new DataSetCalculationFunctionViewModel
            {
                DisplayName = Datalogging.DivideFunctionText,
                FormulaString = "/",
                IsCharacterOperator = true
            });
            functions.Add(new DataSetCalculationFunctionViewModel
            {
                DisplayName = Datalogging.MultiplyFunctionText,
                FormulaString = "*",
                IsCharacterOperator = true
            });
            functions.Add(new DataSetCalculationFunctionViewModel
            {
                DisplayName = Datalogging.AbsoluteValueFunctionText,
                FormulaString = "Abs()"
            });
            functions.Add(new DataSetCalculationFunctionViewModel
            {
                DisplayName = Datalogging.AverageFunctionText,
                FormulaString = "Avg()"
            });
            functions.Add(new DataSetCalculationFunctionViewModel
            {
                DisplayName = Datalogging.FloorFunctionText,
                FormulaString = "Floor()"
            });
            functions.Add(new DataSetCalculationFunctionViewModel
            {
                DisplayName = Datalogging.CeilingFunctionText,
                FormulaString = "Ceil()"
            });
            functions.Add(new DataSetCalculationFunctionViewModel
            {
                DisplayName = Datalogging.MinimumFunctionText,
                FormulaString = "Min()"
            });
            functions.Add(new DataSetCalculationFunctionViewModel
            {
                DisplayName = Datalogging.MaximumFunctionText,
                FormulaString = "Max()"
            });
            functions.Add(new DataSetCalculationFunctionViewModel
            {
                DisplayName = Datalogging.RoundFunctionText,
                FormulaString = "Round()"
            });
            functions.Add(new DataSetCalculationFunctionViewModel
            {
                DisplayName = Datalogging.SquareRootFunctionText,
                FormulaString = "Sqrt()"
            });
            functions.Add(new DataSetCalculationFunctionViewModel
            {
                DisplayName = Datalogging.SineFunctionText,
                FormulaString = "Sin()"
            });
            functions.Add(new DataSetCalculationFunctionViewModel
            {
                DisplayName = Datalogging.CosineFunctionText,
                FormulaString = "Cos()"
            });
            functions.Add(new DataSetCalculationFunctionViewModel
            {
                DisplayName = Datalogging.TangentFunctionText,
                FormulaString = "Tan()"
            });
            functions.Add(new DataSetCalculationFunctionViewModel
            {
                DisplayName = Datalogging.InverseTangent2FunctionText,
                FormulaString = "Atan2()"
            });
            functions.Add(new DataSetCalculationFunctionViewModel
            {
                DisplayName = Datalogging.NaturalLogFunctionText,
                FormulaString = "Ln()"
            });
            functions.Add(new DataSetCalculationFunctionViewModel
            {
                DisplayName = Datalogging.CommonLogFunctionText,
                FormulaString = "Log()"
            });
            functions.Add(new DataSetCalculationFunctionViewModel
            {
                DisplayName = Datalogging.DerivativeFunctionText,
                FormulaString = "Slope()"
            });
            // Functions is assigned only here, so the palette is fixed for the lifetime of the
            // view model.
            Functions = functions;

            // A null selection ensures that the first qualifying axis added by
            // InitializeAxesFromDataService becomes selected, since VerticalAxesList never
            // contains null at that point.
            _selectedGraphProgrammingAxisViewModel = null;

            // Datasets are seeded first, then axes, then graph children. The first two replay the
            // service's contents through the same Add methods the collection-changed handlers use.
            // Graph children are copied directly.
            InitializeDataChartCollectionSetsToDataService();
            InitializeAxesFromDataService();
            InitializeGraphChildrenFromDataService();

            // An empty property name subscribes to every property change of the service. These
            // changes come back through ReceiveWeakEvent, and the weak manager does not keep this
            // view model reachable from the service.
            PropertyChangedEventManager.AddListener(DataService, this, string.Empty);
            // These direct subscriptions are made after seeding, so items already present are not
            // added a second time. Unlike the weak listener, each of these handlers gives the
            // service a strong reference to this view model.
            DataService.OnDatasetCollectionChanged += ModelCollectionChangedHandler;
            DataService.Axes.CollectionChanged += Axes_CollectionChanged;
            DataService.DataSetDictionary.CollectionChanged += DataSetDictionary_CollectionChanged;
            // Only Add actions from this collection are acted on; see
            // OscilloscopeDatasets_CollectionChanged.
            DataService.OscilloscopeDatasets.CollectionChanged += OscilloscopeDatasets_CollectionChanged;
            DataService.GraphChildDictionary.CollectionChanged += GraphChildDictionary_CollectionChanged;
        }

        #endregion

        #region Properties

        /// <summary>
        /// The getter reads straight from the service. The view therefore refreshes only when the
        /// service raises EditPencilPredictionMode and ModelPropertyChangedHandler relays it, not
        /// when this setter runs.
        /// </summary>
        public bool EditPencilPredictionMode
        {
            get { return DataService.EditPencilPredictionMode; }
            set
            {
                using (var transaction = DataService.TransactionManager.BeginTransaction("Change EditPencilPredictionMode"))
                {
                    DataService.EditPencilPredictionMode = value;
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// View-only state kept in this class rather than in the service. ShowPredictionDialogue
        /// sets it to true.
        /// </summary>
        public bool IsPredictionDialogueVisible
        {
            get { return _isPredictionDialogueVisible; }
            set
            {
                if (value != _isPredictionDialogueVisible)
                {
                    _isPredictionDialogueVisible = value;
                    NotifyPropertyChanged(IsPredictionDialogueVisiblePropertyName);
                }
            }
        }

        /// <summary>
        /// For data binding to ZoomSux.XAxisRange
        /// </summary>
        public Range<double> XAxisRange
        {
            // A new Range is built from the service's tuple on every read, with Item1 as the
            // minimum and Item2 as the maximum.
            get
            {
                return new Range<double>(DataService.XAxisRange.Item1, DataService.XAxisRange.Item2);
            }
            set
            {
                // The transaction is skipped when both ends already match. A binding that echoes
                // back the current range therefore causes no model change.
                if (DataService.XAxisRange.Item1 != value.Minimum || DataService.XAxisRange.Item2 != value.Maximum)
                {
                    using (var transaction = DataService.TransactionManager.BeginTransaction("Change XAxisRange"))
                    {
                        DataService.XAxisRange = new Tuple<double, double>(value.Minimum, value.Maximum);
                        transaction.Commit();
                    }
                }
            }
        }

        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "TODO")]
        public ObservableCollection<DatalogVerticalAxisViewModel> VerticalAxesList { get; set; }

        /// <summary>
        /// Null and the current value are ignored. Once an axis is selected, the selection can be
        /// changed through this setter but never cleared.
        /// </summary>
        public DatalogVerticalAxisViewModel SelectedGraphProgrammingAxisViewModel
        {
            get
            {
                return _selectedGraphProgrammingAxisViewModel;
            }
            set
            {
                if (value != _selectedGraphProgrammingAxisViewModel && value != null)
                {
                    // The listener is moved from the previous axis to the new one. As a result,
                    // only the selected axis's zone and color changes reach
                    // SelectedAxisViewModelPropertyChangedHandler.
                    if (_selectedGraphProgrammingAxisViewModel != null)
                        PropertyChangedEventManager.RemoveListener(_selectedGraphProgrammingAxisViewModel, this, string.Empty);
                    _selectedGraphProgrammingAxisViewModel = value;
                    PropertyChangedEventManager.AddListener(_selectedGraphProgrammingAxisViewModel, this, string.Empty);
                    // HACK: Since AxisViewModels can't detect when they become associated with the GraphProgramming Row/Column
                    // everytime the SelectedViewModel is changed, then we need to refresh both set and get property 
                    // changed events so data binding is refreshed on the client side when the a new AxisModel is 
                    // associated with the GraphChild.
                    RefreshSelectedGraphProgrammingAxisViewModelProperties();
                }
            }
        }

        /// <summary>
        /// Returns null when nothing is selected. It is refreshed when the selected axis raises
        /// TriggerColor.
        /// </summary>
        public SolidColorBrush SelectedGraphProgrammingAxisColor
        {
            get
            {
                if (SelectedGraphProgrammingAxisViewModel != null)
                    return SelectedGraphProgrammingAxisViewModel.TriggerColor;
                else
                    return null;
            }
        }

        /// <summary>
        /// The three zone properties forward to the selected axis. With no selection, reads return
        /// false and writes are dropped without opening a transaction.
        /// </summary>
        public bool IsZone0Enabled
        {
            get
            {
                if (SelectedGraphProgrammingAxisViewModel != null)
                    return SelectedGraphProgrammingAxisViewModel.IsZone0Enabled;
                else
                    return false;
            }
            set
            {
                if (SelectedGraphProgrammingAxisViewModel != null)
                {
                    using (var transaction = DataService.TransactionManager.BeginTransaction("Change IsZone0Enabled"))
                    {
                        // The active transaction's contained items are set to the Preserve
                        // category before the axis value changes, and the same step is used by the
                        // other zone setters and by ShowEnabledZones.
                        DataService.TransactionManager.SetActiveTransactionContainedItems(ContainedItemCategory.Preserve);
                        SelectedGraphProgrammingAxisViewModel.IsZone0Enabled = value;
                        transaction.Commit();
                    }
                }
            }
        }

        public bool IsZone1Enabled
        {
            get
            {
                if (SelectedGraphProgrammingAxisViewModel != null)
                    return SelectedGraphProgrammingAxisViewModel.IsZone1Enabled;
                else
                    return false;
            }
            set
            {
                if (SelectedGraphProgrammingAxisViewModel != null)
                {
                    using (var transaction = DataService.TransactionManager.BeginTransaction("Change IsZone1Enabled"))
                    {
                        DataService.TransactionManager.SetActiveTransactionContainedItems(ContainedItemCategory.Preserve);
                        SelectedGraphProgrammingAxisViewModel.IsZone1Enabled = value;
                        transaction.Commit();
                    }
                }
            }
        }

        public bool IsZone2Enabled
        {
            get
            {
                if (SelectedGraphProgrammingAxisViewModel != null)
                    return SelectedGraphProgrammingAxisViewModel.IsZone2Enabled;
                else
                    return false;
            }
            set
            {
                if (SelectedGraphProgrammingAxisViewModel != null)
                {
                    using (var transaction = DataService.TransactionManager.BeginTransaction("Change IsZone2Enabled"))
                    {
                        DataService.TransactionManager.SetActiveTransactionContainedItems(ContainedItemCategory.Preserve);
                        SelectedGraphProgrammingAxisViewModel.IsZone2Enabled = value;
                        transaction.Commit();
                    }
                }
            }
        }

        /// <summary>
        /// The zone values come from the selected axis's zone VI names, or are null with no
        /// selection. They have no setters and are raised by
        /// RefreshSelectedGraphProgrammingAxisViewModelProperties.
        /// </summary>
        public string Zone0Value
        {
            get { return SelectedGraphProgrammingAxisViewModel != null ? SelectedGraphProgrammingAxisViewModel.Zone0VIName : null; }
        }

        public string Zone1Value
        {
            get { return SelectedGraphProgrammingAxisViewModel != null ? SelectedGraphProgrammingAxisViewModel.Zone1VIName : null; }
        }

        public string Zone2Value
        {
            get { return SelectedGraphProgrammingAxisViewModel != null ? SelectedGraphProgrammingAxisViewModel.Zone2VIName : null; }
        }

        public ObservableCollection<DataSetCalculationFunctionViewModel> Functions
        {
            get;
            private set;
        }

        public bool IsExperimentConfigured
        {
            get { return DataService.IsExperimentConfigured; }
        }

        /// <summary>
        /// For data binding to TabControl.SelectedIndex
        /// </summary>
        public int ExperimentTabIndex
        {
            // Reports tab 0 while the experiment is not configured, whatever index is stored. The
            // stored index shows again once IsExperimentConfigured becomes true, and
            // ModelPropertyChangedHandler raises ExperimentTabIndex at that moment.
            get
            {
                return DataService.IsExperimentConfigured ? _experimentTabIndex : 0;
            }
            set
            {
                // Only the local field is compared. Setting the index while the experiment is
                // unconfigured still stores it, even though the getter keeps returning 0.
                if (value != _experimentTabIndex)
                {
                    _experimentTabIndex = value;
                    NotifyPropertyChanged(ExperimentTabIndexPropertyName);
                }
            }
        }

        public DatalogRateMode RateMode
        {
            get { return DataService.RateMode; }
            set
            {
                using (var transaction = DataService.TransactionManager.BeginTransaction("Change experiment rate mode"))
                {
                    DataService.RateMode = value;
                    transaction.Commit();
                }
            }
        }

        public DatalogDurationUnit DurationUnits
        {
            get { return DataService.DurationUnits; }
            set
            {
                using (var transaction = DataService.TransactionManager.BeginTransaction("Change experiment duration units"))
                {
                    DataService.DurationUnits = value;
                    transaction.Commit();
                }
            }
        }

        public DatalogDurationUnit XAxisUnits
        {
            get { return DataService.XAxisUnits; }
            // Writes straight to the service without opening a transaction. The view refreshes
            // when the service raises XAxisUnits.
            set
            {
                DataService.XAxisUnits = value;
            }
        }

        public ObservableCollection<DatalogVerticalAxisViewModel> AxisSets { get; private set; }

        public DataLogExperimentDataService DataService { get; set; }

        /// <summary>
        /// For data binding to ZedGraph.DataSourceCollection
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures", Justification = "TODO")]
        public ObservableCollection<Tuple<string, ChartCollection<double, double>>> OscilloscopeDataSetsChartCollection { get; private set; }

        /// <summary>
        /// For data binding to ZedGraph.DataSource
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays", Justification = "OK")]
        public ChartCollection<double, double>[] OscilloscopeDataSetsChartCollectionArray { get; set; }

        /// <summary>
        /// Holds all of the PlotChildren i.e. Plots
        /// Bound to ExperimentTabUserControl Plots panel
        /// </summary>
        public ObservableCollection<DatalogGraphChild> GraphChildren
        {
            get { return _graphChildren; }
            private set
            {
                if (value != _graphChildren)
                {
                    _graphChildren = value;
                    NotifyPropertyChanged(GraphChildrenPropertyName);
                }
            }
        }

        /// <summary>
        /// For data binding to ZedGraph.DataSourceCollection
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures", Justification = "TODO")]
        public ObservableCollection<Tuple<string, ChartCollection<double, double>>> DataSetsChartCollection { get; private set; }

        /// <summary>
        /// For data binding to ZedGraph.DataSource
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays", Justification = "OK")]
        public ChartCollection<double, double>[] DataSetsChartCollectionArray
        {
            // Rebuilt on every read as a new array holding the charts in DataSetsChartCollection
            // order. For example, the pairs ("a", c1) and ("b", c2) give [c1, c2]. The chart
            // objects are shared with the pairs, so later appends through a pair are visible in an
            // array already returned.
            get
            {
                var datasourcearray = new ChartCollection<double, double>[DataSetsChartCollection.Count];
                int i = 0;
                foreach (Tuple<string, ChartCollection<double, double>> t in DataSetsChartCollection)
                {
                    datasourcearray[i] = t.Item2;
                    ++i;
                }
                return datasourcearray;
            }
        }

        public string Duration
        {
            get
            {
                // Duration is stored in seconds. In Minutes mode the getter divides by 60 and
                // rounds to two places, so 150 seconds shows as 2.5 and 100 seconds as 1.67. Other
                // units show the stored value rounded to two places.
                if (DurationUnits == DatalogDurationUnit.Minutes)
                {
                    return ConfiguredValueUtilities.GetUserValueString(Math.Round(DataService.Duration / 60.0, 2));
                }
                else
                {
                    return ConfiguredValueUtilities.GetUserValueString(Math.Round(DataService.Duration, 2));
                }
            }
            set
            {
                object parsedValue;
                // Only a string that parses as a double reaches the model. The parsed object is
                // then unboxed as double.
                if (ConfiguredValueUtilities.TryParseUserValueString(value, BuiltinDataType.Double, out parsedValue))
                {
                    using (var transaction = DataService.TransactionManager.BeginTransaction("Change experiment duration"))
                    {
                        // Minutes input is converted back to seconds before storing, so entering
                        // 2.5 stores 150 without rounding.
                        DataService.Duration = DurationUnits == DatalogDurationUnit.Minutes ? (double)parsedValue * 60.0 : (double)parsedValue;
                        transaction.Commit();
                    }
                }
                else
                {
                    // Raise property changed event to snap back to old value.
                    NotifyPropertyChanged(DurationPropertyName);
                }
            }
        }

        public string DurationInSeconds
        {
            get
            {
                // The unrounded value in seconds, independent of DurationUnits.
                return ConfiguredValueUtilities.GetUserValueString(DataService.Duration);
            }
        }

        public string Rate
        {
            // Shown rounded to three places, so a stored 0.33333 displays as 0.333. The setter
            // stores whatever was parsed, without rounding.
            get { return ConfiguredValueUtilities.GetUserValueString(Math.Round(DataService.Rate, 3)); }
            set
            {
                object parsedValue;
                if (ConfiguredValueUtilities.TryParseUserValueString(value, BuiltinDataType.Double, out parsedValue))
                {
                    using (var transaction = DataService.TransactionManager.BeginTransaction("Change experiment rate"))
                    {
                        DataService.Rate = (double)parsedValue;
                        transaction.Commit();
                    }
                }
                else
                {
                    // Raise property changed event to snap back to old value.
                    NotifyPropertyChanged(RatePropertyName);
                }
            }
        }

        public bool IsHighFrequencyRate
        {
            get
            {
                return DataService.IsHighFrequencyRate;
            }
        }

        /// <summary>
        /// Holds all the experiment datasets
        /// </summary>
        public ObservableCollection<DatalogDataSetViewModel> DataSets
        {
            get { return _dataSets; }
            private set
            {
                if (value != _dataSets)
                {
                    _dataSets = value;
                    NotifyPropertyChanged(DataSetsPropertyName);
                }
            }
        }

        /// <summary>
        /// Holds all VIO experiment datasets that are not curve fits
        /// </summary>
        public ReadOnlyCollection<DatalogDataSetViewModel> NonCurveFitDataSets
        {
            get
            {
                // A new read-only snapshot is built on every read. Bindings therefore see changes
                // only when NonCurveFitDataSets is raised, which AddDatasetViewModel and
                // RemoveDatasetViewModel do.
                return new ReadOnlyCollection<DatalogDataSetViewModel>(DataSets.Where(dataset => dataset.Source != DataSetSource.CurveFit).ToList());
            }
        }

        /// <summary>
        /// Bound to the Toolbar Oscilloscope Start/Stop VIOScopeBorrowedView button
        /// </summary>
        public bool IsOscilloscopeMode
        {
            get
            {
                return DataService.IsOscilloscopeMode;
            }
        }

        public ObservableCollection<DatalogExpPortConfigInfoViewModel> ConfigInfoList
        {
            get
            {
                // A new collection of new port-config view models is built on every read, one per
                // entry of the service's configuration manager list. Bindings refresh only when
                // ConfigInfoList is raised.
                var configInfos = new ObservableCollection<DatalogExpPortConfigInfoViewModel>();

                DataService.ConfigurationManager.ConfigInfoList.ForEach(configInfo =>
                    configInfos.Add(new DatalogExpPortConfigInfoViewModel(configInfo, DataService, Client)));

                return configInfos;
            }
        }

        /// <summary>
        /// Selected dataset (x,f(x))
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "Dataset", Justification = "TODO")]
        public string CalculatedDatasetFormula
        {
            get
            {
                return DataService.CalculatedDatasetFormula;
            }
            set
            {
                using (var transaction = DataService.TransactionManager.BeginTransaction("Change calculated dataset formula"))
                {
                    DataService.CalculatedDatasetFormula = value;
                    transaction.Commit();
                }
            }
        }

        public string CalculatedDataSetName
        {
            get
            {
                return DataService.CalculatedDatasetName;
            }
            set
            {
                using (var transaction = DataService.TransactionManager.BeginTransaction("Change calculated dataset name"))
                {
                    DataService.CalculatedDatasetName = value;
                    transaction.Commit();
                }
            }
        }

        public bool IsCalculatedDataSetFormulaValid
        {
            get
            {
                return DataService.IsCalculatedDatasetFormulaValid;
            }
        }

        [SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "Dataset", Justification = "TODO")]
        public string CalculatedDatasetUnit
        {
            get
            {
                return DataService.CalculatedDatasetUnit;
            }
            set
            {
                using (var transaction = DataService.TransactionManager.BeginTransaction("Change calculated dataset unit"))
                {
                    DataService.CalculatedDatasetUnit = value;
                    transaction.Commit();
                }
            }
        }

        public string CalculatedDatasetNameWatermark
        {
            get { return DataService.CalculatedDatasetNameWatermark; }
        }

        public string CalculatedDatasetUnitWatermark
        {
            get { return DataService.CalculatedDatasetUnitWatermark; }
        }

        public bool ShowEnabledZones
        {
            get
            {
                return DataService.ShowEnabledZones;
            }
            set
            {
                // After the service changes, ModelPropertyChangedHandler also pushes the new flag
                // to every axis in VerticalAxesList through SetGraphProgramTriggerVisibility.
                using (var transaction = DataService.TransactionManager.BeginTransaction("Change ShowEnabledZones"))
                {
                    DataService.TransactionManager.SetActiveTransactionContainedItems(ContainedItemCategory.Preserve);
                    DataService.ShowEnabledZones = value;
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// SuperImposedDataSetsProxyCollection decides where to display lines on the graph
        /// Notifies when an added or removed dataset changes the used x-coords 
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Discretization", Justification = "This is an actual word.")]
        public ObservableCollection<double> TimeDiscretization
        {
            // Holds every distinct x value merged from the datasets, in ascending order.
            // RemoveDatasetViewModel replaces the whole instance, which raises TimeDiscretization.
            // The other paths edit the instance in place and rely on its own collection events.
            get
            {
                return _timeDiscretization;
            }
            private set
            {
                if (value != _timeDiscretization)
                {
                    _timeDiscretization = value;
                    NotifyPropertyChanged(TimeDiscretizationPropertyName);
                }
            }
        }

        public DatalogDataSetViewModel SelectedDataSet
        {
            get
            {
                // Null when no dataset is selected. SingleOrDefault throws if more than one is
                // selected.
                return DataSets.Where(x => x.IsSelected).SingleOrDefault();
            }
        }

        /// <summary>
        /// Indicates whether the experiment is running.
        /// </summary>
        public bool ExperimentRunning
        {
            get { return DataService.ExperimentRunning; }
        }

        public bool IsGraphProgrammingDisabled
        {
            // Graph programming is disabled while the experiment runs, or while the connected
            // device reports one particular runtime type string. ModelPropertyChangedHandler
            // raises IsGraphProgrammingDisabled when either input changes.
            get { return ExperimentRunning || DataService.ConnectedDeviceRuntimeType == "NXT"; }
        }
        #endregion

        #region Initialize From DataService

        /// <summary>
        /// Replaces every slot with a new empty chart and tells the view that the array changed.
        /// </summary>
        private void InitializeOscilloscopeCharts()
        {
            for (int i = 0; i < OscilloscopeDataSetsChartCollectionArray.Count(); i++)
            {
                OscilloscopeDataSetsChartCollectionArray[i] = new ChartCollection<double, double>();
            }
            NotifyPropertyChanged(OscilloscopeDataSetsChartCollectionArrayPropertyName);
        }

        private void GraphChildDictionary_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Only Add and Remove are mirrored. Other actions, such as Reset, Replace or Move,
            // leave GraphChildren unchanged.
            switch (e.Action)
            {
                case System.Collections.Specialized.NotifyCollectionChangedAction.Add:
                    foreach (DatalogGraphChild graphChild in e.NewItems)
                    {
                        GraphChildren.Add(graphChild);
                    }
                    break;
                case System.Collections.Specialized.NotifyCollectionChangedAction.Remove:
                    foreach (DatalogGraphChild graphChild in e.OldItems)
                    {
                        GraphChildren.Remove(graphChild);
                    }
                    break;
            }
        }

        private void DataSetDictionary_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Only the first new or old item is used. A change carrying several datasets updates
            // the view model for just one of them.
            switch (e.Action)
            {
                case System.Collections.Specialized.NotifyCollectionChangedAction.Add:
                    AddDatasetViewModel((DatalogDataSet)e.NewItems[0]);
                    break;
                case System.Collections.Specialized.NotifyCollectionChangedAction.Remove:
                    RemoveDatasetViewModel((DatalogDataSet)e.OldItems[0]);
                    break;
            }
        }

        private void Axes_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Unlike the dataset handler, this handler processes every item in the event.
            switch (e.Action)
            {
                case System.Collections.Specialized.NotifyCollectionChangedAction.Add:
                    foreach (var axis in e.NewItems)
                    {
                        AddVerticalAxisViewModel((DatalogVerticalAxisModel)axis);
                    }
                    break;
                case System.Collections.Specialized.NotifyCollectionChangedAction.Remove:
                    foreach (var axis in e.OldItems)
                    {
                        RemoveVerticalAxisViewModel((DatalogVerticalAxisModel)axis);
                    }
                    break;
            }
        }

        private void OscilloscopeDatasets_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Only Add is handled. Each new pair's name is matched with the fixed chart slot
            // chosen by the dataset's OscilloscopeIndex, which must be between 0 and 7 to index
            // the array. Pairs leave the collection only through the ClearOscilloscopeData case,
            // which clears every slot and the whole collection.
            switch (e.Action)
            {
                case System.Collections.Specialized.NotifyCollectionChangedAction.Add:
                    foreach (Tuple<string, DatalogDataSet> t in e.NewItems)
                    {
                        OscilloscopeDataSetsChartCollection.Add(new Tuple<string, ChartCollection<double, double>>(t.Item1, OscilloscopeDataSetsChartCollectionArray[t.Item2.OscilloscopeIndex]));
                    }
                    break;
            }
        }

        public void UpdatePlots()
        {
            // UpdatePlots and RefreshModel pass straight to the service without opening a
            // transaction.
            DataService.UpdatePlots();
        }

        public void RefreshModel()
        {
            DataService.RefreshModel();
        }

        /// <summary>
        /// Raises every property derived from the selected axis, including the selection itself. It
        /// then sets TriggerLock to false on the selected axis and to true on each other axis in
        /// VerticalAxesList. The final name has no matching property in this class; the event
        /// itself is what listeners receive.
        /// </summary>
        public void RefreshSelectedGraphProgrammingAxisViewModelProperties()
        {
            NotifyPropertyChanged(IsZone0EnabledPropertyName);
            NotifyPropertyChanged(IsZone1EnabledPropertyName);
            NotifyPropertyChanged(IsZone2EnabledPropertyName);
            NotifyPropertyChanged(Zone0ValuePropertyName);
            NotifyPropertyChanged(Zone1ValuePropertyName);
            NotifyPropertyChanged(Zone2ValuePropertyName);
            NotifyPropertyChanged(SelectedGraphProgrammingAxisColorPropertyName);
            NotifyPropertyChanged(SelectedGraphProgrammingAxisViewModelPropertyName);
            foreach (DatalogVerticalAxisViewModel axis in VerticalAxesList)
            {
                if (axis == SelectedGraphProgrammingAxisViewModel)
                {
                    axis.TriggerLock = false;
                }
                else
                {
                    axis.TriggerLock = true;
                }
            }
            NotifyPropertyChanged("ChangeVerticalAxisZOrder");
        }

        public void SetDataSetSelection(string dataSetID)
        {
            DataService.SetDataSetSelection(dataSetID);
        }

        public void SetAxisSelection(string axisID)
        {
            DataService.SetAxisSelection(axisID);
        }

        public void ToggleOscilloscopeMode()
        {
            DataService.ToggleOscilloscopeMode();
        }

        public void StopOscilloscopeMode()
        {
            DataService.StopOscilloscopeMode();
        }

        public void AddDatalogGraphChild(DatalogGraphChildType graphChildType)
        {
            // Every graph child is added with null as the second argument to the service.
            using (var transaction = DataService.TransactionManager.BeginTransaction("Add graph child"))
            {
                DataService.AddDatalogGraphChild(graphChildType, null);
                transaction.Commit();
            }
        }

        public void RemoveDatalogGraphChild(string id)
        {
            using (var transaction = DataService.TransactionManager.BeginTransaction("Remove graph child"))
            {
                DataService.RemoveDatalogGraphChild(id);
                transaction.Commit();
            }
        }

        /// <summary>
        /// Create a dataset calculated using the formula specified by VP Combo Box and scaled with the Unit selected for the Unit Button
        /// </summary>
        /// <param name="formula">Formula</param>
        /// <param name="unit">Unit</param>
        public void CalculateDataSet(string formula, string unit)
        {
            using (var transaction = DataService.TransactionManager.BeginTransaction("Create calculated dataset"))
            {
                DataService.CreateCalculatedDataSet(formula, unit);
                transaction.Commit();
            }
        }

        public void CreateFormulaPredictionDataSet(string newDataSetName, DatalogVerticalAxisViewModel axisViewModel, FormulaPredictionType formulaType, string formula, bool isEditPredictionMode)
        {
            // Unlike the other actions, this transaction is opened with
            // TransactionPurpose.Preemptive. axisViewModel must not be null, because its model is
            // read to pass to the service.
            using (var transaction = DataService.TransactionManager.BeginTransaction("Create formula prediction dataset", TransactionPurpose.Preemptive))
            {
                DataService.CreateFormulaPredictionDataSet(newDataSetName, axisViewModel.DatalogVerticalAxisModel, formulaType, formula, isEditPredictionMode);
                transaction.Commit();
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
        public void CreatePencilPredictionDataSet(PencilPredictionInfo predictionInfoList, List<Point> predictionDataList, int index)
        {
            using (var transaction = DataService.TransactionManager.BeginTransaction("Create pencil prediction"))
            {
                DataService.CreatePencilPredictionDataSet(predictionInfoList, predictionDataList, index);
                transaction.Commit();
            }
        }

        public double[] CalculateCurveFitDataSet(string controlID, DatalogCurveFit curveFitType, string dataSetName, double rangeMinXValue, double rangeMaxXValue)
        {
            double[] result;
            // The service's result is captured inside the transaction and returned only after the
            // commit and dispose.
            using (var transaction = DataService.TransactionManager.BeginTransaction("Create curve fit dataset"))
            {
                result = DataService.CalculateCurveFitDataSet(controlID, curveFitType, dataSetName, rangeMinXValue, rangeMaxXValue);
                transaction.Commit();
            }

            return result;
        }

        /// <summary>
        /// Initialize DatatSetCollection with DatatLogPluginChartCollectionVisibilityProperty pairs from the DataLogExperimentDataService
        /// </summary>
        private void InitializeDataChartCollectionSetsToDataService()
        {
            // Each dataset goes through AddDatasetViewModel in dictionary order. Each one
            // therefore finds its own index in the dictionary and is inserted at that position.
            foreach (var dataset in DataService.DataSetDictionary)
            {
                AddDatasetViewModel(dataset);
            }
        }

        private void InitializeAxesFromDataService()
        {
            foreach (var axis in DataService.Axes)
            {
                AddVerticalAxisViewModel(axis);
            }
        }

        private void InitializeGraphChildrenFromDataService()
        {
            // Graph children are copied as the service's own objects, with no wrapper view models.
            // GraphChildDictionary_CollectionChanged can therefore remove them later by the same
            // reference.
            foreach (var graphChild in DataService.GraphChildDictionary)
            {
                GraphChildren.Add(graphChild);
            }
        }

        /// <summary>
        /// Pushes the flag to every axis in VerticalAxesList. Calculated and generic axes, which
        /// are held only in AxisSets, are not touched.
        /// </summary>
        public void SetGraphProgramTriggerVisibility(bool triggerVisibility)
        {
            foreach (DatalogVerticalAxisViewModel viewModel in VerticalAxesList)
            {
                viewModel.ShowEnabledTriggers = triggerVisibility;
            }
        }

        /// <summary>
        /// Command from ViewModel to the View to Take Snapshot
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        public void TakeSnapshot()
        {
            // No property has this name. A handler of PropertyChanged receives the event itself as
            // the request.
            NotifyPropertyChanged("TakeSnapshot");
        }

        /// <summary>
        /// Raises one of two named events, depending on the mode, and then marks the dialogue
        /// visible. A second call while the dialogue is already visible still raises the named
        /// event, but IsPredictionDialogueVisible is not raised again.
        /// </summary>
        public void ShowPredictionDialogue(bool isEditPredictionMode)
        {
            if (isEditPredictionMode)
            {
                NotifyPropertyChanged("ShowEditPredictionDialogue");
            }
            else
            {
                NotifyPropertyChanged("ShowPredictionDialogue");
            }

            IsPredictionDialogueVisible = true;
        }

        public void ToggleEditPredictionMode()
        {
            // Raises only the named event. EditPencilPredictionMode itself is not changed here.
            NotifyPropertyChanged("ToggleEditPredictionMode");
        }

        public void RemoveDataSet(string dataSetID)
        {
            using (var transaction = DataService.TransactionManager.BeginTransaction("Remove dataset"))
            {
                // The second argument to the service is always false from this path.
                DataService.RemoveDataSet(dataSetID, false);
                transaction.Commit();
            }
        }

        public void ModifyPencilPredictionDataSet(DatalogDataSet dataSet, double timeIndex, double newValue)
        {
            using (var transaction = DataService.TransactionManager.BeginTransaction("Modify pencil prediction"))
            {
                DataService.ModifyPencilPredictionDataset(dataSet, timeIndex, newValue);
                transaction.Commit();
            }
        }

        public void RemoveValuesFromSelectedDataSet(double startValue, double endValue)
        {
            using (var transaction = DataService.TransactionManager.BeginTransaction("Remove values from dataset"))
            {
                // Exactly one dataset must be selected. With none selected, SelectedDataSet is
                // null and reading its ID throws inside the open transaction.
                DataService.RemoveValuesFromDataset(SelectedDataSet.ID, startValue, endValue);
                transaction.Commit();
            }
        }

        #endregion

        #region AddRemove ViewModels

        /// <summary>
        /// Add new VM each time in Model adds new axis
        /// </summary>
        private DatalogVerticalAxisViewModel AddVerticalAxisViewModel(DatalogVerticalAxisModel newVerticalAxisModel)
        {
            // A view model is created for every axis, but only axes that are neither calculated
            // nor generic enter VerticalAxesList.
            DatalogVerticalAxisViewModel newVerticalAxisViewModel = new DatalogVerticalAxisViewModel(newVerticalAxisModel, DataService, Client);

            if (!newVerticalAxisModel.IsCalculatedAxis && !newVerticalAxisModel.IsGenericAxis)
            {
                VerticalAxesList.Add(newVerticalAxisViewModel);

                // When the current selection is null or no longer listed, the new axis becomes the
                // selection. At start-up this makes the first qualifying axis selected, because
                // the selection begins as null.
                if (!VerticalAxesList.Contains(SelectedGraphProgrammingAxisViewModel))
                {
                    SelectedGraphProgrammingAxisViewModel = newVerticalAxisViewModel;
                }
            }
            AxisSets.Add(newVerticalAxisViewModel);
            return newVerticalAxisViewModel;
        }

        /// <summary>
        /// Add new x-coords to the TimeDiscretization global buffer
        /// </summary>
        /// <param name="point"> </param>
        private void ModifyTimeDiscretization(Point point)
        {
            // Inserts point.X at its sorted place in the ascending list, using a linear scan from
            // index 0, and ignores duplicates. For the list [0, 1, 3] and X = 2, the scan passes 0
            // and 1, stops at index 2 because 2 < 3, and inserts, giving [0, 1, 2, 3]. X = 1
            // matches and changes nothing, and X = 5 reaches the last element and is appended.
            if (TimeDiscretization.Count > 0)
            {
                bool isAdded = false;
                int i = 0;
                while (!isAdded)
                {
                    if (point.X < TimeDiscretization[i])
                    {
                        TimeDiscretization.Insert(i, point.X);
                        isAdded = true;
                    }
                    else if (point.X == TimeDiscretization[i])
                    {
                        isAdded = true;
                    }
                    else if (point.X > TimeDiscretization[i])
                    {
                        // At the last element, with X still larger, the value is appended instead
                        // of advancing i past the end.
                        if (i + 1 >= TimeDiscretization.Count)
                        {
                            TimeDiscretization.Add(point.X);
                            isAdded = true;
                        }
                        else
                        {
                            i++;
                        }
                    }
                }
            }
            else
            {
                // An empty list simply takes the value.
                TimeDiscretization.Add(point.X);
            }
        }

        private void ModifyTimeDiscretization(DatalogDataSetViewModel dataSet)
        {
            // i is declared outside the point loop, so each point's scan resumes at the index
            // where the previous point was placed or matched instead of restarting at 0. Merging
            // the points [1, 2] into [0, 3] works as follows. Point 1 moves from index 0 to 1 and
            // is inserted there, giving [0, 1, 3]. Point 2 starts at index 1, moves to 2 and is
            // inserted before 3.
            int i = 0;
            foreach (Point point in dataSet.DataLogDataSetModel.DataPoints)
            {
                bool isAdded = false;
                // The first point into an empty list is added directly and leaves i at 0. The
                // while loop then does not run for that point.
                if (TimeDiscretization.Count == 0)
                {
                    TimeDiscretization.Add(point.X);
                    isAdded = true;
                }
                while (!isAdded)
                {
                    if (point.X < TimeDiscretization[i])
                    {
                        TimeDiscretization.Insert(i, point.X);
                        isAdded = true;
                    }
                    else if (point.X == TimeDiscretization[i])
                    {
                        isAdded = true;
                    }
                    else if (point.X > TimeDiscretization[i])
                    {
                        if (i + 1 >= TimeDiscretization.Count)
                        {
                            TimeDiscretization.Add(point.X);
                            isAdded = true;
                        }
                        else
                        {
                            i++;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Remove the VM of an axis removed from the Model
        /// </summary>
        /// <param name="axis">The axis model removed from the experiment</param>
        private DatalogVerticalAxisViewModel RemoveVerticalAxisViewModel(DatalogVerticalAxisModel axis)
        {
            // The view model is found by ID in AxisSets, which holds every axis. vm is null when
            // no view model has that ID, and null is then returned without any list changing.
            DatalogVerticalAxisViewModel vm = AxisSets.Where(a => a.ID == axis.ID).FirstOrDefault();
            if (vm != null) AxisSets.Remove(vm);

            if (VerticalAxesList.Contains(vm))
            {
                VerticalAxesList.Remove(vm);

                // If the selected axis is removed while others remain, the first remaining axis
                // becomes the selection. If none remain, the setter rejects null, so the removed
                // axis stays as the selection.
                if (vm == SelectedGraphProgrammingAxisViewModel && VerticalAxesList.Count > 0)
                    SelectedGraphProgrammingAxisViewModel = VerticalAxesList[0];
            }

            return vm;
        }

        /// <summary>
        /// Add new VM each time in Model adds new DataSet
        /// </summary>
        /// <param name="newDataset">DataLogDataSetVM</param>
        private void AddDatasetViewModel(DatalogDataSet newDataset)
        {
            // Builds the chart first and then the view model. Each step is skipped when one with
            // the same ID already exists, so replaying a dataset adds nothing new.
            if (newDataset != null)
            {
                // Constant datasets get no chart, but they still get a view model below.
                if (newDataset.Source != DataSetSource.Constant)
                {
                    ChartCollection<double, double> newChart;

                    // Sets the size passed to the chart. With a zero rate or duration, curve fits
                    // get 1024 and other datasets get their current point count. Otherwise the
                    // size is duration × rate + 100, rounded up, so a duration of 10 and a rate of
                    // 50 give 600.
                    if (newDataset.Rate == 0 || newDataset.Duration == 0)
                    {
                        if (newDataset.Source == DataSetSource.CurveFit)
                        {
                            newChart = new ChartCollection<double, double>(1024);
                        }
                        else
                        {
                            newChart = new ChartCollection<double, double>(newDataset.DataPoints.Count);
                        }
                    }
                    else
                        newChart = new ChartCollection<double, double>((int)Math.Ceiling(newDataset.Duration * newDataset.Rate + 100));

                    if (newDataset.DataPoints.Count > 0)
                    {
                        // The points are split into parallel x and y lists so that they can be
                        // added with one bulk Append.
                        List<double> xs = (from p in newDataset.DataPoints select p.X).ToList();
                        List<double> ys = (from p in newDataset.DataPoints select p.Y).ToList();
                        newChart.Append(xs, ys);
                    }

                    // At most one pair per ID is expected. When a pair already exists, it is kept
                    // and the chart just built is dropped.
                    var dataset = DataSetsChartCollection.Where(x => x.Item1 == newDataset.ID).SingleOrDefault();

                    if (dataset == null)
                        DataSetsChartCollection.Add(new Tuple<string, ChartCollection<double, double>>(newDataset.ID, newChart));

                }
                // Raised even for constant datasets, which add no chart.
                NotifyPropertyChanged(DataSetsChartCollectionArrayPropertyName);

                //Any dataset currently in the VM?
                var datasetVM = DataSets.Where(d => d.ID == newDataset.ID).FirstOrDefault();
                // The ID check against DataSets keeps a dataset that is already mirrored from
                // getting a second view model.
                if (datasetVM == null)
                {
                    // Insert based on the ordering in DataLogExperimentDataService.DataSetDictionary.
                    int index = DataService.DataSetDictionary.IndexOf(newDataset);
                    // A dataset missing from the service dictionary gets no view model, no
                    // TimeDiscretization entries and no listener, though its chart may already
                    // have been added above.
                    if (index >= 0)
                    {
                        var newDatasetViewModel = new DatalogDataSetViewModel(newDataset, Client, this);
                        // The dataset's x values are merged into TimeDiscretization before the
                        // view model enters DataSets.
                        ModifyTimeDiscretization(newDatasetViewModel);
                        DataSets.Insert(index, newDatasetViewModel);
                        NotifyPropertyChanged(DataSetsPropertyName);
                        NotifyPropertyChanged(NonCurveFitDataSetsPropertyName);
                        // Listens to the dataset model itself, so its ReplaceDataPoints and style
                        // changes reach ModelPropertyChangedHandler through ReceiveWeakEvent.
                        PropertyChangedEventManager.AddListener(newDataset, this, string.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// If the collected x/y value is the only one currently being used to plot that x-coordinate,
        /// remove that x-coordinate from TimeDiscretization 
        /// </summary>
        /// <param name="oldDataset">The datasetmodel removed from the experiment</param>
        private void RemoveDatasetViewModel(DatalogDataSet oldDataset)
        {
            if (oldDataset != null)
            {
                // remove chart
                var item = DataSetsChartCollection.Where(x => x.Item1 == oldDataset.ID).SingleOrDefault();
                if (item != null)
                {
                    // Removing the pair drops the chart from DataSetsChartCollectionArray on its
                    // next read, which the notification below triggers.
                    DataSetsChartCollection.Remove(item);
                }
                NotifyPropertyChanged(DataSetsChartCollectionArrayPropertyName);

                // remove dataset
                var datasetVM = DataSets.Where(d => d.ID == oldDataset.ID).FirstOrDefault();
                if (datasetVM != null)
                {
                    // The listener is detached first, so later events from the removed dataset
                    // stop reaching this class.
                    PropertyChangedEventManager.RemoveListener(oldDataset, this, string.Empty);
                    DataSets.Remove(datasetVM);
                }

                // The list is rebuilt from scratch over the remaining view models rather than
                // edited, because x values used only by the removed dataset must disappear. The
                // new instance raises TimeDiscretization through the private setter. The list
                // stays empty when the service dictionary is already empty.
                TimeDiscretization = new ObservableCollection<double>();
                if (DataService.DataSetDictionary.Count != 0)
                {
                    foreach (DatalogDataSetViewModel dataset in DataSets)
                        ModifyTimeDiscretization(dataset);
                }

                NotifyPropertyChanged(DataSetsPropertyName);
                NotifyPropertyChanged(NonCurveFitDataSetsPropertyName);
            }
        }

        private Tuple<string, ChartCollection<double, double>> GetChartCollectionForDataset(DatalogDataSet dataset)
        {
            // Oscilloscope datasets are looked up in the oscilloscope pair list and all others in
            // the regular one. The result is null when no pair has the ID.
            if (dataset.Source == DataSetSource.Oscilloscope)
            {
                return OscilloscopeDataSetsChartCollection.Where(x => x.Item1 == dataset.ID).SingleOrDefault();
            }
            else
            {
                return DataSetsChartCollection.Where(x => x.Item1 == dataset.ID).SingleOrDefault();
            }
        }

        private static Tuple<string, ChartCollection<double, double>> CreateChartTuple(DatalogDataSet dataset)
        {
            return new Tuple<string, ChartCollection<double, double>>(dataset.ID, new ChartCollection<double, double>());
        }

        private static Tuple<string, ChartCollection<double, double>> CreateChartTuple(string id, ChartCollection<double, double> chart)
        {
            return new Tuple<string, ChartCollection<double, double>>(id, chart);
        }

        /// <summary>
        /// Brings a dataset's chart back in line after its points were replaced as a whole. Curve
        /// fits reuse their existing chart; other datasets get a freshly built chart swapped into
        /// the same position.
        /// </summary>
        private void ReplacePointsInDatasetViewModel(DatalogDataSet dataset)
        {
            if (dataset != null)
            {
                ChartCollection<double, double> newChart;

                // Non-curve-fit, non-constant datasets get a freshly built chart. Curve fits reuse
                // their existing chart, which is cleared and refilled in place.
                if (dataset.Source != DataSetSource.CurveFit)
                {
                    if (dataset.Source != DataSetSource.Constant)
                    {
                        // Uses the same sizing rule as AddDatasetViewModel, minus the curve-fit
                        // case, which the outer branch excludes.
                        if (dataset.Rate == 0 || dataset.Duration == 0)
                        {
                            newChart = new ChartCollection<double, double>(dataset.DataPoints.Count);
                        }
                        else
                        {
                            newChart = new ChartCollection<double, double>((int)Math.Ceiling(dataset.Duration * dataset.Rate + 100));
                        }

                        if (dataset.DataPoints.Count > 0)
                        {
                            // Points are appended one at a time here rather than as parallel
                            // lists.
                            foreach (Point p in dataset.DataPoints)
                            {
                                newChart.Append(p.X, p.Y);
                            }
                        }

                        Tuple<string, ChartCollection<double, double>> item = DataSetsChartCollection.Where(x => x.Item1 == dataset.ID).SingleOrDefault();

                        // The new pair is inserted at the old pair's index, so
                        // DataSetsChartCollectionArray keeps its order. A dataset with no existing
                        // pair gets none from this path.
                        if (item != null)
                        {
                            int index = DataSetsChartCollection.IndexOf(item);
                            DataSetsChartCollection.Remove(item);
                            DataSetsChartCollection.Insert(index, CreateChartTuple(dataset.ID, newChart));
                        }
                    }

                    // Constant datasets skip the chart rebuild but still reach this notification
                    // and the TimeDiscretization merge below.
                    NotifyPropertyChanged(DataSetsChartCollectionArrayPropertyName);
                    if (dataset.Source != DataSetSource.CurveFit)
                    {
                        var dataSetVM = DataSets.Where(d => d.ID == dataset.ID).FirstOrDefault();
                        if (dataSetVM != null)
                        {
                            // ModifyTimeDiscretization only inserts values, so x values present
                            // only in the old points stay in the list.
                            ModifyTimeDiscretization(dataSetVM);
                            NotifyPropertyChanged(DataSetsPropertyName);
                        }
                    }
                }
                else
                {
                    // The curve-fit chart is found by ID and refilled in place. When the new point
                    // list is empty, the chart is left as it was.
                    var item = this.GetChartCollectionForDataset(dataset);
                    List<double> xs = (from p in dataset.DataPoints select p.X).ToList();
                    List<double> ys = (from p in dataset.DataPoints select p.Y).ToList();
                    if (xs.Count > 0)
                    {
                        item.Item2.Clear();
                        item.Item2.Append(xs, ys);
                    }
                }
            }
        }
        #endregion

        #region Message Pathway
        public void ConvertDataSetUnits(string dataSetID, string oldUnit, string newUnit)
        {
            using (var transaction = DataService.TransactionManager.BeginTransaction("Convert Dataset Units"))
            {
                DataService.ConvertDatasetUnits(dataSetID, oldUnit, newUnit);
                transaction.Commit();
            }
        }

        public void MoveDataSetToDifferentAxis(string dataSetID, string axisID, Boolean isNewAxis)
        {
            using (var transaction = DataService.TransactionManager.BeginTransaction("Move dataset to different axis"))
            {
                DataService.MoveDatasetToDifferentAxis(dataSetID, axisID, isNewAxis);
                transaction.Commit();
            }
        }

        public void SetPlotVisibility(DatalogDataSet dataSet, bool visibility)
        {
            using (var transaction = DataService.TransactionManager.BeginTransaction("Change plot visibility"))
            {
                DataService.SetPlotVisibility(dataSet, visibility);
                transaction.Commit();
            }
        }

        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRE003:EventsHaveProtectedEventRaiserMethods", Justification = "TODO")]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Public, so code outside this class can raise named events through this instance. Nothing
        /// happens when no handler is attached.
        /// </summary>
        public void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

        #region IWeakEventListener Members

        /// <summary>
        /// This is where I hook up to the model event handlers for Vertical and Horizontal Axis changes
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "TODO")]
        public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            // Only PropertyChangedEventManager events are routed. Service and dataset changes go
            // to ModelPropertyChangedHandler, and axis view model changes go to
            // SelectedAxisViewModelPropertyChangedHandler. Returning true for every event tells
            // the weak event manager it was handled.
            if (managerType == typeof(PropertyChangedEventManager))
            {
                if (sender is DataLogExperimentDataService || sender is DatalogDataSet)
                {
                    ModelPropertyChangedHandler(sender, (PropertyChangedEventArgs)e);
                }
                else if (sender is DatalogVerticalAxisViewModel)
                {
                    SelectedAxisViewModelPropertyChangedHandler(sender, (PropertyChangedEventArgs)e);
                }
            }
            return true;
        }

        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "TODO")]
        private void ModelPropertyChangedHandler(object sender, PropertyChangedEventArgs e)
        {

            // Service events and dataset events share this switch. A name such as Color from any
            // dataset is therefore raised here as Color. Most cases re-raise the same name so
            // bindings on the forwarding properties re-read the service, and some map to different
            // names or also raise dependent properties.
            var p = e.PropertyName;

            switch (p)
            {
                case RateModePropertyName:
                    NotifyPropertyChanged(RateModePropertyName);
                    break;

                case RatePropertyName:
                    NotifyPropertyChanged(RatePropertyName);
                    break;

                case IsHighFrequencyRatePropertyName:
                    NotifyPropertyChanged(IsHighFrequencyRatePropertyName);
                    break;

                case DurationUnitsPropertyName:
                    NotifyPropertyChanged(DurationUnitsPropertyName);
                    break;

                case DurationPropertyName:
                    NotifyPropertyChanged(DurationPropertyName);
                    break;

                // A dictionary change refreshes both the dataset bindings and the axis bindings.
                case "DataSetDictionary":
                    NotifyPropertyChanged(DataSetsPropertyName);
                    NotifyPropertyChanged(AxisSetsPropertyName);
                    break;

                // ExperimentTabIndex reads IsExperimentConfigured, so it is raised along with it.
                case IsExperimentConfiguredPropertyName:
                    NotifyPropertyChanged(IsExperimentConfiguredPropertyName);
                    NotifyPropertyChanged(ExperimentTabIndexPropertyName);
                    break;

                case IsOscilloscopeModePropertyName:
                    NotifyPropertyChanged(IsOscilloscopeModePropertyName);
                    break;

                case "OscilloscopeDatasets":
                    NotifyPropertyChanged(OscilloscopeDataSetsChartCollectionArrayPropertyName);
                    break;

                case "PlotVisibility":
                    NotifyPropertyChanged("PlotVisibility");
                    break;

                // A color change also raises PlotPointShape.
                case "Color":
                    NotifyPropertyChanged("Color");
                    NotifyPropertyChanged("PlotPointShape");
                    break;

                case "PlotPointShape":
                    NotifyPropertyChanged("PlotPointShape");
                    break;

                case XAxisRangePropertyName:
                    NotifyPropertyChanged(XAxisRangePropertyName);
                    break;

                case XAxisUnitsPropertyName:
                    NotifyPropertyChanged(XAxisUnitsPropertyName);
                    break;

                case ShowEnabledZonesPropertyName:
                    NotifyPropertyChanged(ShowEnabledZonesPropertyName);
                    // Besides relaying the change, pushes the new flag to each graph programming
                    // axis.
                    SetGraphProgramTriggerVisibility(DataService.ShowEnabledZones);
                    break;

                // The service raises CalculatedDatasetName while this class's property is
                // CalculatedDataSetName, so the name is translated. The formula-valid case below
                // does the same.
                case "CalculatedDatasetName":
                    NotifyPropertyChanged(CalculatedDataSetNamePropertyName);
                    break;

                case CalculatedDatasetFormulaPropertyName:
                    NotifyPropertyChanged(CalculatedDatasetFormulaPropertyName);
                    break;

                case CalculatedDatasetUnitPropertyName:
                    NotifyPropertyChanged(CalculatedDatasetUnitPropertyName);
                    break;

                case "IsCalculatedDatasetFormulaValid":
                    NotifyPropertyChanged(IsCalculatedDataSetFormulaValidPropertyName);
                    break;

                case ConfigInfoListPropertyName:
                    NotifyPropertyChanged(ConfigInfoListPropertyName);
                    break;

                // The sender is cast to DatalogDataSet, so this name is handled as coming from a
                // dataset model. The chart is rebuilt before the event is relayed.
                case "ReplaceDataPoints":
                    ReplacePointsInDatasetViewModel((DatalogDataSet)sender);
                    NotifyPropertyChanged("ReplaceDataPoints");
                    break;

                case ExperimentRunningPropertyName:
                    NotifyPropertyChanged(ExperimentRunningPropertyName);
                    NotifyPropertyChanged(IsGraphProgrammingDisabledPropertyName);
                    break;

                // Every oscilloscope slot is emptied in place and the pair list is cleared. The
                // same slot objects are reused by the next OscilloscopeDatasets additions.
                case ClearOscilloscopeDataPropertyName:
                    foreach (ChartCollection<double, double> chart in OscilloscopeDataSetsChartCollectionArray)
                    {
                        chart.Clear();
                    }

                    OscilloscopeDataSetsChartCollection.Clear();
                    NotifyPropertyChanged(ClearOscilloscopeDataPropertyName);
                    break;

                case EditPencilPredictionModePropertyName:
                    NotifyPropertyChanged(EditPencilPredictionModePropertyName);
                    break;

                // A runtime type change only affects IsGraphProgrammingDisabled, so only that
                // property is raised.
                case "ConnectedDeviceRuntimeType":
                    NotifyPropertyChanged(IsGraphProgrammingDisabledPropertyName);
                    break;

                case IsGraphProgrammingDisabledPropertyName:
                    NotifyPropertyChanged(IsGraphProgrammingDisabledPropertyName);
                    break;

                default:
                    //Currently, no updated properties need to be handled
                    break;
            }
        }

        /// <summary>
        /// Streams new samples into the matching chart and, for non-oscilloscope datasets, into
        /// TimeDiscretization. All other actions are ignored.
        /// </summary>
        private void ModelCollectionChangedHandler(object sender, DatalogModelCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case DatalogModelCollectionChangedAction.AddDataPoints:

                    // For AddDataPoints, the sender is the dataset itself. DataPointIndices holds the
                    // new x values and DataPointValues the matching y values, and both lists have
                    // the same count.
                    DatalogDataSet updatedDataset = (DatalogDataSet)sender;
                    Tuple<string, ChartCollection<double, double>> chart = GetChartCollectionForDataset(updatedDataset);
                    // Constant datasets have no chart pair, so their new points are not drawn.
                    if (chart != null)
                    {
                        chart.Item2.Append(e.DataPointIndices, e.DataPointValues);
                    }

                    // Oscilloscope samples are drawn but kept out of TimeDiscretization.
                    if (updatedDataset.Source != DataSetSource.Oscilloscope)
                    {
                        for (int i = 0; i < e.DataPointIndices.Count; ++i)
                        {
                            // Each sample gets its own linear scan from index 0 through the Point
                            // overload.
                            ModifyTimeDiscretization(new Point() { X = e.DataPointIndices[i], Y = e.DataPointValues[i] });
                        }
                    }

                    break;
            }
        }
     
        /// <summary>
        /// Zone-enabled changes are re-raised under the same names, and TriggerColor is re-raised
        /// as SelectedGraphProgrammingAxisColor. Other axis properties are ignored. Only the
        /// selected axis has a listener, so only its events arrive here.
        /// </summary>
        private void SelectedAxisViewModelPropertyChangedHandler(object sender, PropertyChangedEventArgs e)
        {
            var p = e.PropertyName;
            switch (p)
            {
                case IsZone0EnabledPropertyName:
                    NotifyPropertyChanged(IsZone0EnabledPropertyName);
                    break;

                case IsZone1EnabledPropertyName:
                    NotifyPropertyChanged(IsZone1EnabledPropertyName);
                    break;

                case IsZone2EnabledPropertyName:
                    NotifyPropertyChanged(IsZone2EnabledPropertyName);
                    break;
                case "TriggerColor":
                    NotifyPropertyChanged(SelectedGraphProgrammingAxisColorPropertyName);
                    break;
            }
        }

        #endregion

        #region Private Properties
        private bool _isPredictionDialogueVisible;
        private DatalogVerticalAxisViewModel _selectedGraphProgrammingAxisViewModel;
        private int _experimentTabIndex;
        private ObservableCollection<DatalogGraphChild> _graphChildren;
        private ObservableCollection<DatalogDataSetViewModel> _dataSets;
        private ObservableCollection<double> _timeDiscretization;

        #endregion

        #region Property Strings
        /// <summary>
        /// These names are passed to NotifyPropertyChanged and matched in the handler switches.
        /// Each must equal its property's name for bindings to refresh.
        /// </summary>
        public const string EditPencilPredictionModePropertyName = "EditPencilPredictionMode";
        public const string IsPredictionDialogueVisiblePropertyName = "IsPredictionDialogueVisible";
        public const string XAxisRangePropertyName = "XAxisRange";
        public const string SelectedGraphProgrammingAxisViewModelPropertyName = "SelectedGraphProgrammingAxisViewModel";
        public const string SelectedGraphProgrammingAxisColorPropertyName = "SelectedGraphProgrammingAxisColor";
        public const string IsZone0EnabledPropertyName = "IsZone0Enabled";
        public const string IsZone1EnabledPropertyName = "IsZone1Enabled";
        public const string IsZone2EnabledPropertyName = "IsZone2Enabled";
        public const string Zone0ValuePropertyName = "Zone0Value";
        public const string Zone1ValuePropertyName = "Zone1Value";
        public const string Zone2ValuePropertyName = "Zone2Value";
        public const string IsExperimentConfiguredPropertyName = "IsExperimentConfigured";
        public const string ExperimentTabIndexPropertyName = "ExperimentTabIndex";
        public const string RateModePropertyName = "RateMode";
        public const string DurationUnitsPropertyName = "DurationUnits";
        public const string XAxisUnitsPropertyName = "XAxisUnits";
        public const string AxisSetsPropertyName = "AxisSets";
        public const string OscilloscopeDataSetsChartCollectionArrayPropertyName = "OscilloscopeDataSetsChartCollectionArray";
        public const string GraphChildrenPropertyName = "GraphChildren";
        public const string DataSetsChartCollectionArrayPropertyName = "DataSetsChartCollectionArray";
        public const string DurationPropertyName = "Duration";
        public const string RatePropertyName = "Rate";
        public const string IsHighFrequencyRatePropertyName = "IsHighFrequencyRate";
        public const string DataSetsPropertyName = "DataSets";
        public const string NonCurveFitDataSetsPropertyName = "NonCurveFitDataSets";
        public const string IsOscilloscopeModePropertyName = "IsOscilloscopeMode";
        public const string ConfigInfoListPropertyName = "ConfigInfoList";
        [SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "Dataset", Justification = "TODO")]
        public const string CalculatedDatasetFormulaPropertyName = "CalculatedDatasetFormula";
        public const string CalculatedDataSetNamePropertyName = "CalculatedDataSetName";
        public const string IsCalculatedDataSetFormulaValidPropertyName = "IsCalculatedDataSetFormulaValid";
        [SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "Dataset", Justification = "TODO")]
        public const string CalculatedDatasetUnitPropertyName = "CalculatedDatasetUnit";
        public const string ShowEnabledZonesPropertyName = "ShowEnabledZones";
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Discretization", Justification = "This is an actual word.")]
        public const string TimeDiscretizationPropertyName = "TimeDiscretization";
        public const string ExperimentRunningPropertyName = "ExperimentRunning";
        public const string ClearOscilloscopeDataPropertyName = "ClearOscilloscopeData";
        public const string IsGraphProgrammingDisabledPropertyName = "IsGraphProgrammingDisabled";
        #endregion

        internal void ModifyDatasetName(DatalogDataSet dataset, string newDatasetName)
        {
            // The name is trimmed first, so "  Temp  " is stored as "Temp". A blank name, or one
            // the service rejects, falls back to the dataset's current name, and the assignment
            // still runs inside a committed transaction in that case.
            newDatasetName = newDatasetName.Trim();
            if (string.IsNullOrWhiteSpace(newDatasetName) || !DataService.IsDatasetNameValid(newDatasetName))
            {
                newDatasetName = dataset.Name;
            }
            using (var transaction = DataService.TransactionManager.BeginTransaction("Change dataset name"))
            {
                dataset.Name = newDatasetName;
                transaction.Commit();
            }
        }
    }
}
