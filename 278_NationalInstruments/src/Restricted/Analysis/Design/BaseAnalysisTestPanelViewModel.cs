using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using NationalInstruments.Analysis.Design.TestPanel.Resources;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DataManagement;
using NationalInstruments.DataManagement.Design;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.TestPanel.Design;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.DataValues;
using TestPanelDataTerminalInfo = NationalInstruments.TestPanel.Design.DataTerminalInfo;

namespace NationalInstruments.Restricted.Analysis.Design
{
    /// <summary>
    ///     Base class for test panels shown for analysis functions.
    /// </summary>
    public abstract class BaseAnalysisTestPanelViewModel : ITestPanelProvider, INotifyPropertyChanged
    {
        /// <summary>
        /// Host for the test panel.
        /// </summary>
        private readonly ICompositionHost _testPanelHost;

        /// <summary>
        /// The visual for this panel.
        /// </summary>
        private readonly PlatformVisual _view;

        #region Constructor

        /// <summary>
        /// Creates a base analysis test panel view model
        /// </summary>
        /// <param name="view">The visual for this panel</param>
        /// <param name="testPanelHost">Host for the test panel</param>
        protected BaseAnalysisTestPanelViewModel(PlatformVisual view, ICompositionHost testPanelHost)
        {
            _testPanelHost = testPanelHost;
            _view = view;
            // The object subscribes to its own event so PreviewProvider changes reach
            // HandlePropertyChanged; DetachFromContainer removes the subscription.
            PropertyChanged += HandlePropertyChanged;
            AvailableSignals = new Dictionary<string, IDataElement>();
            // Sets the default of 100 ms between a change and the run it triggers.
            ExecutionDelay = DefaultDelayBetweenAnalysisCalls;
        }
        #endregion // Constructor

        /// <summary>
        /// Gets the host for the test panel.
        /// </summary>
        public ICompositionHost TestPanelHost
        {
            get { return _testPanelHost; }
        }

        /// <summary>
        /// Gets the visual for this panel.
        /// </summary>
        public PlatformVisual Visual
        {
            get { return _view; }
        }

        #region Overrides

        /// <summary>
        /// The title of the test panel to be displayed.
        /// </summary>
        public abstract string TestPanelTitle { get; }

        /// <summary>
        /// Invokes analysis dynamically on the FP.
        /// </summary>
        /// <param name="viName">The name of the function which should be invoked.</param>
        /// <param name="inputs"> The values for the inputs</param>
        /// <param name="outputs"> The values obtained from the outputs</param>
        public abstract void Invoke(string viName, Dictionary<string, Object> inputs, Dictionary<string, Object> outputs);

        #endregion // Overrides

        #region Properties
        /// <summary>
        /// The default plot brush for the test panel.
        /// </summary>
        protected static PlatformBrush TestPanelDefaultPlotBrush
        {
            get
            {
                ResourceDictionary resourceDictionary =
                    ResourceHelpers.LoadDictionary(
                        typeof(BaseAnalysisTestPanelViewModel).Assembly,
                        "TestPanel/Resources/TestPanelStyles.xaml");

                // The dictionary is loaded on every read, and the brush is null when it cannot be
                // loaded.
                return resourceDictionary != null ? PlatformBrush.CastToBrush(resourceDictionary["TPInputSignalPlotBrush"]) : null;
            }
        }

        /// <summary>
        /// State indicating that the initial values for the constants in the test panel are being checked
        /// </summary>
        protected bool InitialValueCheckingInProcess { get; set; }

        /// <summary>
        /// Delay in milliseconds between executing a analysis function
        /// </summary>
        protected int ExecutionDelay { get; set; }

        private SignalInputDragDropHelper _signalInputDragDropHelper;

        /// <summary>
        /// Drag and drop helper class for preview providers where the input terminal is a VT or SG
        /// </summary>
        internal SignalInputDragDropHelper SignalInputDragDropHelper => _signalInputDragDropHelper ?? (_signalInputDragDropHelper = new SignalInputDragDropHelper(this));
        #region ITestPanelProvider

        /// <summary>
        /// Gets the default size for the test panel.
        /// </summary>
		public int TestPanelHeight
        {
            get
            {
                return 700; // This matches the default height in TestPanelStyles
            }
        }

        /// <summary>
        /// Gets the height of the preview diagram.
        /// </summary>
        public virtual int PreviewDiagramHeight
        {
            get { return PreviewDiagramHeightLarge; }
        }

        internal const int PreviewDiagramHeightLarge = 180;
        internal const int PreviewDiagramHeightSmall = 130;

        #endregion

        #region INotifyPropertyChanged

        /// <summary>
        /// Notifies listeners that property has changed value
        /// </summary>
        /// <param name="propertyName">The property that changed.</param>
        protected void NotifyPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Event fired when a property has changed
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        #endregion

        private string _unitDescription = TPStrings.TP_DefaultUnit;
        private string _inputSignalXAxisDescription = TPStrings.TP_TimeAxisLabel;
        private string _inputSignalXAxisUnits = TPStrings.TP_SecondsUnitLabel;

        /// <summary>
        /// Gets or sets the unit description.
        /// </summary>
        /// <value>
        /// The unit description.
        /// </value>
        public string UnitDescription
        {
            get { return _unitDescription; }
            private set
            {
                // Null or empty falls back to the default unit.
                _unitDescription = string.IsNullOrEmpty(value) ? TPStrings.TP_DefaultUnit : value;
                NotifyPropertyChanged();
            }
        }

        private string InputSignalXAxisDescription
        {
            get { return _inputSignalXAxisDescription; }
            set
            {
                _inputSignalXAxisDescription = string.IsNullOrEmpty(value) ? TPStrings.TP_TimeAxisLabel : value;
                // The axis label is composed from the description and the units, so the label is
                // the property raised.
                NotifyPropertyChanged(nameof(InputSignalXAxisLabel));
            }
        }

        private string InputSignalXAxisUnits
        {
            get { return _inputSignalXAxisUnits; }
            set
            {
                // Null or empty units fall back to the index label, not to seconds, which is the
                // initial value.
                _inputSignalXAxisUnits = string.IsNullOrEmpty(value) ? TPStrings.TP_IndexUnitLabel : value;
                NotifyPropertyChanged(nameof(InputSignalXAxisLabel));
            }
        }

        /// <summary>
        /// Gets the input signal axis label used in the test panel.
        /// </summary>
        public virtual string InputSignalXAxisLabel
        {
            get
            {
                return String.Format(CultureInfo.InvariantCulture, TPStrings.TP_DefinitionAndUnitsGraphAxisLabelFormat, InputSignalXAxisDescription, InputSignalXAxisUnits);
            }
        }

        /// <summary>
        /// Gets the state whether the <see cref="InputSignalXAxisUnits"/> is in seconds or index
        /// </summary>
        protected bool IsInputSignalXAxisTimeInSeconds => InputSignalXAxisUnits.Equals(TPStrings.TP_SecondsUnitLabel);

        /// <summary>
        /// Gets or sets the collection of signal ring items for user supplied data.
        /// </summary>
        public Collection<SignalRingItem> SignalItemsCollection { get; } = new Collection<SignalRingItem>();

        /// <summary>
        /// Holds signal data sent in from other places through IDataSupport interface in addition to the dataset from TerminalInfo
        /// </summary>
        public Dictionary<string, IDataElement> AvailableSignals { get; private set; }

        private readonly Dictionary<string, object> _terminalValueMap = new Dictionary<string, object>();

        /// <summary>
        /// Sets input data
        /// </summary>
        /// <param name="terminalName">Name of the input terminal name for which data needs to be set. Not really used here because options today are restricted to VT inputs</param>
        /// <param name="dataElement">
        /// The Data Element that has the VT datatype.
        /// </param>
        public void SetInputData(string terminalName, IDataElement dataElement)
        {
            // The options are built first so the item for this element exists before the search.
            // Sample items are excluded from the search.
            UpdateInputSignalOptions(SignalItemsCollection, DataTerminalInfo.First());
            var selectedItem = FindSignalItemMatchingIdentifier(AnalysisTestPanelUtilities.GetDataItemIdentifier(dataElement));
            if (selectedItem != null)
            {
                SelectedSignal = selectedItem;
            }
            else if (dataElement is IndexingDataElement)
            {
                // An indexing element names one row of its parent. The whole parent is expanded
                // into row items and the row is looked up again; if it is still not found, the
                // selection is left unchanged because SelectedSignal ignores null.
                var parentDataElement = ((IndexingDataElement)dataElement).ParentDataElement;
                AddIndexableDataElement(parentDataElement, SignalItemsCollection, DataTerminalInfo.First());
                selectedItem = FindSignalItemMatchingIdentifier(AnalysisTestPanelUtilities.GetDataItemIdentifier(dataElement));
            }
            else
            {
                // Elements that are neither found nor indexing are appended as a single
                // non-indexed item.
                selectedItem = new SignalRingItem(dataElement, DataTerminalInfo.First()) { IsIndexedData = false };
                SignalItemsCollection.Add(selectedItem);
            }
            SelectedSignal = selectedItem;
        }

        private SignalRingItem _selectedSignal;

        /// <summary>
        /// The currently selected signal item
        /// </summary>
        public SignalRingItem SelectedSignal
        {
            get { return _selectedSignal; }
            set
            {
                // Null is ignored, so a failed lookup never clears the selection. Reassigning the
                // same item does not push its data to the terminal again.
                if (value != null && _selectedSignal != value)
                {
                    _selectedSignal = value;
                    // Selecting an item writes its data into the item's terminal. For terminals
                    // built by InitializeDataTerminalInfo this runs SetTerminalDataValue.
                    _selectedSignal.TerminalInfo.SetData(_selectedSignal.DataElement);
                    NotifyPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Updates the input data for data terminals with values
        /// </summary>
        public virtual  void UpdateInputData()
        {
            // Input data populating can only happen after the complete user interface is instantiated.
            // Getting the input from some SG dataset and using that to setup the test panel is one example
            UpdateInputSignalOptions(SignalItemsCollection, DataTerminalInfo.First());
            if (SelectedSignal == null)
            {
                // Falls back to the first item. When sample data sets exist this is a sample item,
                // since those are inserted at the front.
                SelectedSignal = SignalItemsCollection.FirstOrDefault();
            }
            NotifyPropertyChanged(nameof(SelectedSignal));
            NotifyPropertyChanged(nameof(SignalItemsCollection));

            foreach (IDataTerminalInfo dataTerminal in DataTerminalInfo)
            {
                // Only terminals that accept data and hold none get a default; terminals already
                // holding data keep it.
                if (!dataTerminal.SupportedDataTypes.IsEmpty() && dataTerminal.GetData() == null)
                {
                    if (dataTerminal.SampleDataSets == null || dataTerminal.SampleDataSets.IsEmpty())
                    {
                        // This returns rather than continues, so terminals after the first one
                        // without sample data are not filled here.
                        return;
                    }

                    IDataElement dataElement = dataTerminal.SampleDataSets.First();
                    dataTerminal.SetData(dataElement);
                }
            }
        }

        /// <summary>
        /// Populate dropdown items inside signal ringitem
        /// </summary>
        public void PopulateDropDownItems()
         {
             UpdateInputSignalOptions(SignalItemsCollection, DataTerminalInfo.First());
             NotifyPropertyChanged(nameof(SignalItemsCollection));
         }

        /// <summary>
        /// Update the value of Selected Signal in the signal ringitem on the basis of dataelementidentifier
        /// </summary>
        public void UpdateSignalRingItem(string identifier)
        {
            // When no non-sample item matches, the setter receives null and the selection stays as
            // it was.
            SelectedSignal = FindSignalItemMatchingIdentifier(identifier);
        }

        /// <summary>
        /// Search for the signal item with identifier same as 'identifier'
        /// </summary>
        public SignalRingItem FindSignalItemMatchingIdentifier(string identifier)
        {
            // Sample items never match, even if they share an identifier with a data pane element.
            return SignalItemsCollection.Find(m => !m.IsSampleData && AnalysisTestPanelUtilities.GetDataItemIdentifier(m.DataElement) == identifier);
        }

        /// <summary>
        /// Updates the input signal ringitems that show up in the signal ringitem on test panel
        /// </summary>
        protected void UpdateInputSignalOptions(Collection<SignalRingItem> signalItemsCollection, IDataTerminalInfo terminalInfo)
        {
            UpdateSampleDataOptions(signalItemsCollection, terminalInfo);
            UpdateDataPaneOptions(signalItemsCollection, terminalInfo);
        }

        private void UpdateSampleDataOptions(Collection<SignalRingItem> signalItemsCollection, IDataTerminalInfo terminalInfo)
        {
            if (!IsSampleDataPresent(signalItemsCollection))  // Keeps adding duplicates if we dont check for sample data presence, Hence this check
            {
                int index = 0;
                foreach (var dataElementInDataSet in terminalInfo.SampleDataSets)
                {
                    // Sample sets are inserted at the front in data set order, ahead of any data
                    // pane items.
                    signalItemsCollection.Insert(index++, new SignalRingItem(dataElementInDataSet, terminalInfo) { IsSampleData = true });
                }
            }
        }

        private void UpdateDataPaneOptions(Collection<SignalRingItem> signalItemsCollection, IDataTerminalInfo terminalInfo)
        {
            // Without a host there is no project to query, so only the sample options remain.
            var host = DesignerExtensions.GetHost(Visual);
            if (host == null) { return; }

            foreach (var dataTerminal in terminalInfo.SupportedDataTypes)
            {
                var documentManager = host.GetSharedExportedValue<IDocumentManager>();
                var dataPaneProvider = host.GetSharedExportedValueOrDefault<IDataPaneProvider>();

                // Nothing from the data pane is listed when no project is active.
                if (documentManager?.ActiveProject != null)
                {
                    // Supported data to appear in main diagram...
                    IEnumerable<IDataElement> dataPaneElements = dataPaneProvider.GetDataElementsOfType(documentManager.ActiveProject, dataTerminal);
                    SyncSignalsWithDataPaneElements(dataPaneElements, signalItemsCollection, terminalInfo);

                    // If the data terminal is a column vector find all possible row vectors too
                    if (dataTerminal.GetRankIfArray() == 1 && dataTerminal.GetElementTypeUsingEphemeral().IsNumeric())
                    {
                        // A 1D numeric terminal also lists 2D arrays of the same element type.
                        // Each one is added whole or, when it exposes IIndexableDataMetadata, as one item
                        // per row.
                        ValriTor rowVector = dataTerminal.GetElementTypeUsingEphemeral().MakeArray(2);
                        dataPaneElements = dataPaneProvider.GetDataElementsOfType(documentManager.ActiveProject, rowVector);
                        SyncSignalsWithDataPaneElements(dataPaneElements, signalItemsCollection, terminalInfo);
                    }
                    // If the data terminal is a VT, we also want to check elements on the diagram that are non-scalar
                    if (dataTerminal.IsAnalogWaveform())
                    {
                        // A waveform terminal also lists arrays of that waveform type, which
                        // expand per element through IIndexableDataMetadata in the same way.
                        var analogWaveformArray = dataTerminal.MakeArray();
                        dataPaneElements = dataPaneProvider.GetDataElementsOfType(documentManager.ActiveProject, analogWaveformArray);
                        SyncSignalsWithDataPaneElements(dataPaneElements, signalItemsCollection, terminalInfo);
                    }
                }
            }
        }

        private static bool IsSampleDataPresent(Collection<SignalRingItem> signalItemsCollection)
        {
            return !signalItemsCollection.IsEmpty() && signalItemsCollection.Any(item => item.IsSampleData);
        }

        #region Termina data brushing

        private readonly object _lock = new object();

        private enum UpdateState
        {
            Idle, // No processing is taking place
            Delaying, // The delayed task is scheduled
            Running // The FP is executing
        }

        private UpdateState _outputUpdateProcessingState = UpdateState.Idle;


        private void SyncSignalsWithDataPaneElements(IEnumerable<IDataElement> dataPaneElements, Collection<SignalRingItem> signalItemsCollection, IDataTerminalInfo terminalInfo)
        {
            // Items whose data is no longer valid are dropped before new elements are merged, so
            // they cannot block re-adding by identifier.
            RemoveInvalidOptions(signalItemsCollection);
            // New items are appended in order of the timestamp of their first timing metadata.
            foreach (var item in dataPaneElements.OrderBy(element => element.QueryService<ITimingMetadata>().FirstOrDefault().Timestamp))
            {
                // Duplicates are detected by data pane identifier against non-sample items only,
                // so repeated calls with the same elements add nothing.
                if (!signalItemsCollection.Any(m => !m.IsSampleData && GetDataItemIdentifier(m.DataElement) == GetDataItemIdentifier(item)))
                {
                    if (item.QueryService<IIndexableDataMetadata>().FirstOrDefault() == null)
                    {
                        signalItemsCollection.Add(new SignalRingItem(item, terminalInfo) { IsIndexedData = false });
                    }
                    else
                    {
                        AddIndexableDataElement(item, signalItemsCollection, terminalInfo);
                    }
                }
            }
        }

        /// <summary>
        /// Items are collected first and removed afterwards, because removing from the collection
        /// while enumerating it throws. Sample items and items with no data element are always
        /// kept.
        /// </summary>
        private void RemoveInvalidOptions(Collection<SignalRingItem> signalItemsCollection)
        {
            var invalidItems = new List<SignalRingItem>();
            foreach (var item in signalItemsCollection)
            {
                if (!item.IsSampleData && (item.DataElement != null && (!item.DataElement.IsValidValue)))
                {
                    invalidItems.Add(item);
                }
            }
            foreach (var item in invalidItems)
            {
                signalItemsCollection.Remove(item);
            }
        }

        /// <summary>
        /// Returns the identifier of the element's data pane item, or an empty string when it has
        /// none.
        /// </summary>
        private string GetDataItemIdentifier(IDataElement dataElement)
        {
            var dataPaneItem = dataElement.QueryService<IDataPaneItem>().FirstOrDefault();
            if (dataPaneItem == null)
            {
                return string.Empty;
            }
            return dataPaneItem.Identifier;
        }

        private const int MaximumIndexableDataElementRows = 32;

        private static void AddIndexableDataElement(IDataElement indexableDataElement, Collection<SignalRingItem> signalItemsCollection, IDataTerminalInfo terminalInfo)
        {
            IIndexableDataMetadata indexableData = indexableDataElement.QueryService<IIndexableDataMetadata>().FirstOrDefault();

            // Expansion is capped at 32 rows. For a parent of 50 rows, rows 0 to 31 become items
            // and the rest are not offered.
            int numberOfRows = indexableData.Length <= MaximumIndexableDataElementRows ? indexableData.Length : MaximumIndexableDataElementRows;

            for (int row = 0; row < numberOfRows; row++)
            {
                // Each row gets its own indexing element over the parent. ArrayElementIndex is
                // stored one-based, so row 0 gets 1.
                IndexingDataElement indexableElement = new IndexingDataElement(indexableDataElement.Name, indexableDataElement, new int[] { row });
                signalItemsCollection.Add(new SignalRingItem(indexableElement, terminalInfo)
                {
                    IsIndexedData = true,
                    ArrayElementIndex = row + 1
                });
            }
        }
        #endregion
        #endregion

        #region MocCommonFunction related test panel
        /// <summary>
        /// Gets or sets the node view model.
        /// </summary>
        private NodeViewModel _nodeViewModel;

        /// <summary>
        /// Gets or sets the preview provider.
        /// </summary>
        private ITestPanelDiagramPreviewProvider _previewProvider;

        /// <summary>
        /// Specifies the default delay time in ms between MocCommonFunction calls
        /// </summary>
        private const int DefaultDelayBetweenAnalysisCalls = 100;

        /// <summary>
        /// View commands associated with this test panel.
        /// </summary>
        private List<ICommandEx> _viewDropDownCommands;

        /// <summary>
        /// Command bindings for the test panel.
        /// </summary>
        private CommandBindingCollection _commandBindings;

        /// <summary>
        /// Cached state whether the node is supported by the test panel options filter.
        /// </summary>
        private bool? _isNodeSupported;

        /// <summary>
        /// Gets whether the configured node is supported by the test panel.
        /// </summary>
        protected bool IsNodeSupported
        {
            get
            {
                // Computed once and cached for the panel's lifetime. Without an options filter the
                // node counts as supported. Reads the node's kind, so InitializeFromTargetNode
                // must run first.
                if (!_isNodeSupported.HasValue)
                {
                    _isNodeSupported = true;
                    var optionsFilter = TestPanelHost.GetSharedExportedValue<IApplicationFeatureSet>().QueryService<ITestPanelOptionsFilter>().FirstOrDefault();
                    if (optionsFilter != null)
                    {
                        var messages = new TestPanelOptionsMessages();
                        _isNodeSupported = optionsFilter.GetIsNodeSupported(_nodeViewModel.Model.SpecificKind, out messages);
                    }
                }
                return _isNodeSupported.Value;
            }
        }

        /// <summary>
        /// Gets a preview provider or null if one does not exist.
        /// </summary>
        public ITestPanelDiagramPreviewProvider PreviewProvider
        {
            get
            {
                return _previewProvider;
            }

            set
            {
                _previewProvider = value;

                if (_previewProvider != null)
                {
                    // Builds an alias map from each terminal identifier of the preview's method
                    // call to its description, the same description used as the input key.
                    var selectedMethod = GetSelectedPreviewMethod();
                    var selectedMethodName = selectedMethod.Target.Last;

                    var dictionary = new Dictionary<string, string>();
                    foreach (var terminal in selectedMethod.Terminals)
                    {
                        dictionary[terminal.TerminalIdentifier] = terminal.Description;
                    }

                    _previewProvider.TerminalAliases = dictionary;
                }

                // Raising this runs HandlePropertyChanged, which checks the initial values and
                // starts a run when the new provider is not null.
                NotifyPropertyChanged("PreviewProvider");
            }
        }

        /// <summary>
        /// Gets or sets the selected single channel Analysis function
        /// </summary>
        /// <value>The selected Analysis function.</value>
        private string _selectedFunctionIdentifier;

        /// <summary>
        /// Gets the associated view commands.
        /// </summary>
        public IList<ICommandEx> ViewDropDownCommands { get { return _viewDropDownCommands ?? (_viewDropDownCommands = new List<ICommandEx>()); } }

        /// <summary>
        /// Gets the command bindings used for State actions.
        /// </summary>
        public CommandBindingCollection CommandBindings { get { return _commandBindings ?? (_commandBindings = new CommandBindingCollection()); } }

        /// <summary>
        /// Gets the capture and view command.
        /// </summary>
        public RelayCommand CaptureAndViewCommand { get { return RecordingDataCommands.CaptureDependencyObjectAndViewDataCommand; } }

        /// <summary>
        /// Gets the singlecapture and view command.
        /// </summary>
        public RelayCommand CaptureAndViewElementsCommand { get { return RecordingDataCommands.CaptureElementsAndViewDataCommand; } }

        /// <summary>
        /// Gets the data terminals of the test panel.
        /// </summary>
        public virtual IEnumerable<IDataTerminalInfo> DataTerminalInfo
        {
            get
            {
                return Enumerable.Empty<IDataTerminalInfo>();
            }
        }

        /// <summary>
        /// Gets or sets the selected function identifier.
        /// </summary>
        public virtual string SelectedFunctionIdentifier
        {
            get
            {
                return _selectedFunctionIdentifier;
            }

            set
            {
                // The field holds the translated identifier, so the getter can return a value
                // different from the one set.
                if (_selectedFunctionIdentifier != value)
                {
                    _selectedFunctionIdentifier = TranslateToEquivalentSingleChannelFunctionIdentifier(value);

                    // Raise property changed because if we pass through the initializer
                    // below, this value will be set correctly (ie. the single channel version
                    // of a bundle function)
                    if (value != null)
                    {
                        NotifyPropertyChanged("SelectedFunctionIdentifier");
                        NotifyPropertyChanged("PreviewSourceFileName");
                    }
                }
            }
        }

        /// <summary>
        /// Maps a function identifier potentially indicating a bundle datatype version
        /// to the corresponding function identifier for the single channel (VT) version.
        /// </summary>
        /// <param name="selectedFunctionIdentifier"></param>
        /// <returns></returns>
        protected virtual string TranslateToEquivalentSingleChannelFunctionIdentifier(string selectedFunctionIdentifier)
        {
            return selectedFunctionIdentifier;
        }
        #endregion

        #region ITestPanelProvider Members

        /// <summary>
        /// Initialize from the target node.
        /// </summary>
        /// <param name="targetNodeViewModel"> The configured target node to initialize with. </param>
        public virtual void InitializeFromTargetNode(NodeViewModel targetNodeViewModel)
        {
            _nodeViewModel = targetNodeViewModel;
            // Must run before IsNodeSupported is read.
            SelectedFunctionIdentifier = _nodeViewModel.Model.SpecificKind;
        }

        /// <summary>
        /// Detaches the test panel provider from the container.
        /// </summary>
        public virtual void DetachFromContainer()
        {
            if (PreviewProvider != null)
            {
                // We must unhook all events so we don't run things when we don't want to.
                // It also prevents memory leaks.
                PreviewProvider.PropertyChanged -= HandlePreviewProviderPropertyChanged;
                PreviewProvider = null;
            }

            // Unhooked only after the provider is cleared, so the change raised for the null
            // provider still reaches HandlePropertyChanged, which ignores it.
            PropertyChanged -= HandlePropertyChanged;
            // Setting null raises no notifications in the setter.
            SelectedFunctionIdentifier = null;
        }

        /// <summary>
        /// Binds to the preview.
        /// </summary>
        /// <param name="preview">
        /// The preview.
        /// </param>
        public void BindToPreview(ITestPanelDiagramPreviewProvider preview)
        {
            // Inputs are populated before the provider is set, because setting it starts the
            // initial-value check and a run that read those inputs.
            UpdateInputData();

            if (_previewProvider != null)
            {
                // Clears the warning on the outgoing provider so it does not keep a stale message.
                _previewProvider.CheckInitialInputValuesWarning = string.Empty;
            }

            PreviewProvider = preview;
            // Unsubscribing first keeps a single handler when the same provider is bound twice.
            PreviewProvider.PropertyChanged -= HandlePreviewProviderPropertyChanged;
            PreviewProvider.PropertyChanged += HandlePreviewProviderPropertyChanged;
        }

        /// <summary>
        /// Gets the preview source file name.
        /// </summary>
        public virtual QualifiedName PreviewSourceFileName => new QualifiedName(string.Empty);

        /// <summary>
        /// We are handling everything with the graph so return nothing
        /// for the mode selections.
        /// </summary>
        public virtual TestPanelModeSelectionInfo ModeSelections
        {
            get
            {
                return null;
            }
        }

        #endregion

        /// <summary>
        /// Creates the configured node that should be added to the target.
        /// </summary>
        /// <param name="host">The host.</param>
        /// <returns>The configured node that was created.</returns>
        public virtual Node CreateConfiguredNode(ICompositionHost host)
        {
            var selectedMethod = MocCommonMethodCall.Create(new ElementCreateInfo(host));
            selectedMethod.Target = CreateQualifiedNameFromPaletteIdentifier(SelectedFunctionIdentifier);
            return selectedMethod;
        }

        /// <summary>
        ///  Returns the preview VI's MethodCall whose terminals should be displayed in
        ///  the test panel.
        /// </summary>
        /// <returns></returns>
        private MethodCall GetSelectedPreviewMethod()
        {
            if (PreviewProvider == null)
            {
                return null;
            }

            // Resolves the preview's loaded file in the active target. A failed lookup yields
            // null, which ExecuteAnalysisFunctionAsync treats as nothing to run.
            var envoy = _testPanelHost.GetSharedExportedValue<IDocumentManager>().ActiveProject.ActiveTarget.TargetScope
                    .Resolve(PreviewProvider.LoadedPreviewVI)
                    .FirstOrDefault(e => e.IsReferencedFileEnvoy());
            if (envoy == null)
            {
                return null;
            }

            var vi = (VirtualInstrument)envoy.ReferenceDefinition;
            if (vi == null)
            {
                return null;
            }

            // The preview's terminals come from the first method call on its block diagram.
            return vi.BlockDiagram.Components.OfType<MethodCall>().First();
        }

        /// <summary>
        /// Splits the palette identifier parts.
        /// </summary>
        /// <param name="uniqueId">The unique id.</param>
        /// <returns>An array of palette identifier parts.</returns>
        private string[] SplitPaletteIdentifierParts(string uniqueId)
        {
            // "A:B:C" gives three parts, and the qualified name is built from them in that order.
            return uniqueId.Split(new[] { ':' });
        }

        /// <summary>
        /// Creates the qualified name from palette identifier.
        /// </summary>
        /// <param name="paletteIdentifier">The palette identifier.</param>
        /// <returns>A qualified name.</returns>
        private QualifiedName CreateQualifiedNameFromPaletteIdentifier(string paletteIdentifier)
        {
            return new QualifiedName(SplitPaletteIdentifierParts(paletteIdentifier));
        }

        /// <summary>
        /// Indexer to get/set terminal values
        /// </summary>
        /// <param name="propertyName">The name of the VT property to be accessed</param>
        /// <returns>Value of data part of  the VT represented by the VT property</returns>
        public object this[string propertyName]
        {
            get
            {
                // Configurable constants live on the preview provider. Every other name, outputs
                // included, is read from the local map, and a name never set reads as null.
                if (PreviewProvider != null && PreviewProvider.ConfigurableConstants.Contains(propertyName))
                {
                    return PreviewProvider[propertyName];
                }
                return !_terminalValueMap.ContainsKey(propertyName) ? null : _terminalValueMap[propertyName];
            }

            set
            {
                if (PreviewProvider != null && PreviewProvider.ConfigurableConstants.Contains(propertyName))
                {
                    // Writing a constant only updates the provider; the provider's own change
                    // notification drives the range check and the rerun.
                    PreviewProvider[propertyName] = value;
                }
                else
                {
                    _terminalValueMap[propertyName] = value;
                    // "Item[]" is the name that indexer bindings listen to, so both the named
                    // change and the indexer change are raised.
                    NotifyPropertyChanged(propertyName);
                    NotifyPropertyChanged(ItemIndexerPropertyName);

                    // Every local write requests an update, and UpdateOutputsAsync merges rapid
                    // writes into one run.
                    AsyncHelpers.IgnoreAwait(UpdateOutputsAsync());
                }
            }
        }

        public const string ItemIndexerPropertyName = "Item[]";

        /// <summary>
        /// If value provided in the test panel for a configurable constant is outside
        /// the permitted range this method must return true and also provide suitable message 
        /// along with a suggestion of what could be a valid/sensible value to set that would avoid an error.
        /// Implementations are expected to override behavior based on how they derive the permitted
        /// range of values.
        /// </summary>
        /// <param name="constantName"></param>
        /// <param name="message"></param>
        /// <param name="suggestedValue"></param>
        /// <returns></returns>
        public virtual bool IsValueOutOfRange(string constantName, out string message, out object suggestedValue)
        {
            message = null;
            suggestedValue = null;
            return false;
        }

        /// <summary>
        /// Checks if the initial values set to the configurable constant on reloading of the panel are valid.
        /// Sets such values to the nearest acceptable value 
        /// </summary>
        /// <returns></returns>
        public virtual bool CheckInitialInputValues()
        {
            // While set, provider notifications caused by the writes below raise no change and
            // start no run, and UpdateOutputsAsync does nothing.
            InitialValueCheckingInProcess = true;

            bool valuesInBounds = true;
            string outOfBoundsTabNames = String.Empty;

            // Requires PreviewProvider to be set.
            foreach (string constant in PreviewProvider.ConfigurableConstants)
            {
                string message;
                object suggestedValue;
                if (IsValueOutOfRange(constant, out message, out suggestedValue))
                {
                    // Out-of-range values are replaced by the suggested value before the warning
                    // is built.
                    PreviewProvider[constant] = suggestedValue;
                    valuesInBounds = false;
                    outOfBoundsTabNames = outOfBoundsTabNames + constant + "; ";
                }
            }

            InitialValueCheckingInProcess = false;

            if (!valuesInBounds)
            {
                // Drops the trailing separator, so "a; b; " becomes "a; b". This is only reached
                // after at least one name was appended, so the string is long enough.
                outOfBoundsTabNames = outOfBoundsTabNames.Remove(outOfBoundsTabNames.Length - "; ".Length);
                PreviewProvider.CheckInitialInputValuesWarning = String.Format(CultureInfo.InvariantCulture, ErrMsg.ErrMsg_InputValuesWarningPrefix, outOfBoundsTabNames);
            }
            return valuesInBounds;
        }

        /// <summary>
        /// Handles VI run time errors that the user should be notified about.
        ///  Currently only OutOfMemory show a pop up, and only for pop up panel mode.
        /// </summary>
        protected virtual void HandleRuntimeError(Int32 errorCode)
        {
            // -20001 is the code InvokeAnalysisFunction reports for OutOfMemoryException. Other
            // codes show nothing here unless an override handles them.
            if (errorCode == -20001)
            {
                DisplayMessage(TPStrings.TP_OutOfMemoryBoxMessage, TPStrings.TP_OutOfMemoryBoxTitle, MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
        }

        /// <summary>
        /// Display test panel messages.
        /// </summary>
        public void DisplayMessage(string messageBoxText, string caption, MessageBoxButton button, MessageBoxImage icon)
        {
            var host = DesignerExtensions.GetHost(_view);
            if (host != null)
            {
                var scheduledActivityManager = host.GetSharedExportedValue<ScheduledActivityManager>();

                // Queued on the UI affinity so MessageBox runs there whatever thread calls this.
                // With no host, the message is not shown.
                var displayMessageActivity = new BasicActivity(ActivityResourceAffinities.UIThread,
                    AsyncTaskPriority.Normal, "RollbackValue", () => true, () =>
                        MessageBox.Show(messageBoxText, caption, button, icon));
                scheduledActivityManager.Enqueue(displayMessageActivity);
            }
        }

        protected virtual void HandlePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // The constructor subscribes this handler to the object's own event, so it sees every
            // PreviewProvider assignment. A null provider is ignored.
            if (e.PropertyName == nameof(PreviewProvider) && PreviewProvider != null)
            {
                CheckInitialInputValues();
                // Raises a change for each constant name so bindings reread the values, which may
                // have been replaced just above.
                PreviewProvider.ConfigurableConstants.SafeForEach(NotifyPropertyChanged);

                AsyncHelpers.IgnoreAwait(UpdateOutputsAsync());
            }
        }

        private void HandlePreviewProviderPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs args)
        {
            //If preview provider's property has changed, execute FP with new inputs
            if (sender is ITestPanelDiagramPreviewProvider previewProvider && previewProvider.ConfigurableConstants.Contains(args.PropertyName))
            {
                // Update only if the changed property is handled by indexer
                string message;
                object suggestedValue;
                // An out-of-range value goes back to the provider with the suggested value and
                // message, and no run is started for it here.
                if (IsValueOutOfRange(args.PropertyName, out message, out suggestedValue))
                {
                    previewProvider.SetValueWithinRange(args.PropertyName, suggestedValue, message);
                }
                else
                {
                    //If value is valid - update terminal and refresh panel
                    if (!InitialValueCheckingInProcess)
                    {
                        // Skipped during CheckInitialInputValues, whose caller starts one run
                        // afterwards.
                        NotifyPropertyChanged(args.PropertyName);
                        NotifyPropertyChanged(ItemIndexerPropertyName);

                        AsyncHelpers.IgnoreAwait(UpdateOutputsAsync());
                    }
                }
            }
        }

        /// <summary>
        /// Update the outputs.
        /// </summary>
        /// <returns>The task that updates the outputs.</returns>
        protected async Task UpdateOutputsAsync()
        {
            // Calls made while the flag is set, or while there is no provider, are dropped rather
            // than queued. HandlePropertyChanged starts one run itself after
            // CheckInitialInputValues clears the flag.
            if (PreviewProvider == null || InitialValueCheckingInProcess)
            {
                return;
            }

            // We need to wait for any pending updates to be completed so our method body
            // doesn't overlap with another update. This ensures we have as little contention
            // as possible with the UI and re-run.
            while (_outputUpdateProcessingState == UpdateState.Running)
            {
                // Callers arriving while a run executes poll every 10 ms, then compete for Idle
                // and start a fresh run with the newer values. Callers arriving during the delay
                // skip this loop.
                await Task.Delay(10);
            }

            // We only want to run the method body if we are in the same state, some other task
            // might have gotten in and changed to Running from Idle.
            bool doIt = false;
            // Only one caller can move the state from Idle to Delaying, so at most one run is
            // pending at a time. Every caller that loses this check waits for that run instead of
            // starting its own, which folds a burst of edits into one execution.
            lock (_lock)
            {
                if (_outputUpdateProcessingState == UpdateState.Idle)
                {
                    doIt = true;
                    _outputUpdateProcessingState = UpdateState.Delaying;
                }
            }

            if (doIt)
            {
                // Delay running the method body for a little while to allow any updates to
                // propagate. This allows the UI to "settle down" before running the block
                // diagram, while possibly letting the user experience a "pause in time" while
                // the FP is runninng.
                await Task.Delay(ExecutionDelay);

                // Go to the next state, the FP will be running after this
                lock (_lock)
                {
                    // Inputs are read only after this point, inside ExecuteAnalysisFunctionAsync,
                    // so values changed during the delay are still used by this run.
                    _outputUpdateProcessingState = UpdateState.Running;
                }

                await ExecuteAnalysisFunctionAsync();

                // Go back to idle, the FP is not running anymore, and we can start the process
                // over again if we need to.
                lock (_lock)
                {
                    // The waiting loops above and below end only when the state is back at Idle,
                    // so this must be reached after every run.
                    _outputUpdateProcessingState = UpdateState.Idle;
                }
            }
            else
            {
                // We want to wait until the method body completes before returning to anything
                // that is waiting on the task.
                while (_outputUpdateProcessingState != UpdateState.Idle)
                {
                    // Callers that did not start the run return only once it is back at Idle, so
                    // awaiting any caller's task waits for the run it was folded into.
                    await Task.Delay(10);
                }
            }
        }

        /// <summary>
        /// Executes the method body.
        /// </summary>
        /// <returns>A task that performs the work.</returns>
        private async Task ExecuteAnalysisFunctionAsync()
        {
            var selectedMethod = GetSelectedPreviewMethod();
            if (selectedMethod == null)
            {
                return;
            }

            // Inputs are read here, on the calling side, before the work moves to the invoke
            // activity.
            Dictionary<string, object> inputs = GetInputTerminalValues(selectedMethod);
            Dictionary<string, object> outputs = new Dictionary<string, object>();

            ICompositionHost host = DesignerExtensions.GetHost(_view);
            if (host == null)
            {
                return;
            }

            ScheduledActivityManager scheduledActivityManager = host.GetSharedExportedValue<ScheduledActivityManager>();

            // We need to move this outside of the UI thread.
            var invokeActivity = new BasicActivity(ActivityResourceAffinities.ThreadConsumingBackground, AsyncTaskPriority.Normal, "InvokeAnalysisFunction", () => true, () => InvokeAnalysisFunction(host, SelectedFunctionIdentifier, inputs, outputs));
            // The outputs dictionary is filled by the activity and read only after the activity
            // completes.
            await scheduledActivityManager.RunActivityAsync(invokeActivity);

            // Process the outputs once the function has run.
            ProcessOutputFromAnalysisFunction(SelectedFunctionIdentifier, outputs);
        }

        private Dictionary<string, object> GetInputTerminalValues(MethodCall selectedMethod)
        {
            // Error-typed inputs are skipped. Inputs are keyed by terminal description, which
            // matches the names used by the indexer and by the alias map.
            var inputTerminals = selectedMethod.InputTerminals.Where(terminal => !terminal.DataType.IsError());
            Dictionary<string, object> inputs = new Dictionary<string, object>();
            foreach (WireableTerminal terminal in inputTerminals)
            {
                var terminalName = terminal.Description;
                // A value that cannot be converted is passed as null.
                object obj = DataServices.CanConvertData(this[terminalName], terminal.DataType) ? DataServices.ConvertData(this[terminalName], terminal.DataType) : null;
                // if the ConvertData returns null (null is passed while fpinvoke)
                // and the input type is an array and we an attempt to set the analog waveform so
                // that the x0 and dx values would be passed along to helperset
                if (obj == null && ((this[terminalName] is AnalogWaveform<double>) && (terminal.DataType.GetRankIfArray() == 1 && terminal.DataType.GetElementTypeUsingEphemeral().IsNumeric())))
                {
                    obj = this[terminalName];
                }
                inputs.Add(terminalName, obj);
            }
            return inputs;
        }

        /// <summary>
        /// Invokes the analysis function.
        /// </summary>
        /// <param name="viName">The name of the analysis function which needs to be invoked</param>
        /// <param name="host">The composition host</param>
        /// <param name="inputs">The set of inputs for the FP</param>
        /// <param name="outputs"> The dictionary with outputs from the FP</param>
        private void InvokeAnalysisFunction(ICompositionHost host, string viName, Dictionary<string, object> inputs, Dictionary<string, object> outputs)
        {
            var scheduledActivityManager = host.GetSharedExportedValue<ScheduledActivityManager>();
            try
            {
                Invoke(viName, inputs, outputs);
            }
            catch (OutOfMemoryException)
            {
                // The outputs dictionary may be partial or empty after the failure; it is still
                // processed once the activity ends. The message is queued on the UI affinity
                // rather than shown from the invoke activity.
                var displayOutOfMemoryMessageActivity = new BasicActivity(ActivityResourceAffinities.UIThread, AsyncTaskPriority.Normal, "DisplayOutOfMemoryMessage", () => true, () => HandleRuntimeError(-20001));
                scheduledActivityManager.Enqueue(displayOutOfMemoryMessageActivity);
            }
        }

        /// <summary>
        /// Processes the output from analysis function.
        /// </summary>
        /// <param name="viName">The name of the analysis function which finished exection</param>
        /// <param name="outputs"> The dictionary with outputs from the FP</param>
        private void ProcessOutputFromAnalysisFunction(string viName, Dictionary<string, object> outputs)
        {
            // Check if the FP execution has returned any errors
            const string errorOutTerminalName = "error out";
            // The cast requires the error value to be a boxed int. A negative code stops
            // processing, so no output from that run is shown.
            if (outputs.ContainsKey(errorOutTerminalName) && (int)outputs[errorOutTerminalName] < 0)
            {
                HandleRuntimeError((int)outputs[errorOutTerminalName]);
                return;
            }
            // Update the outputs
            if (SelectedFunctionIdentifier == viName)
            {
                // Results are dropped if the selected function changed while the run was in
                // progress. The error out entry never goes into the map.
                foreach (var output in outputs.Where(item => item.Key != errorOutTerminalName))
                {
                    // Outputs go into the same map the indexer reads, so each output name is
                    // raised here and then Item[] once at the end.
                    _terminalValueMap[output.Key] = output.Value;
                    NotifyPropertyChanged(output.Key);
                }

                NotifyPropertyChanged(ItemIndexerPropertyName);
            }
        }
        #region Protected-Helpers

        /// <summary>
        /// Creates the waveform of default types.
        /// </summary>
        /// <param name="inputSignal">Input signal of type AnalogWaveform.</param>
        /// <returns>Default waveform</returns>
        protected AnalogWaveform<double> DefaultWaveform(AnalogWaveform<double> inputSignal)
        {
            // A placeholder of a single NaN sample. Its timing is 1 ms intervals from time zero,
            // or the input's timing when an input is given.
            var outputWaveform = AnalogWaveform<double>.FromArray1D(new[] { Double.NaN });
            if (inputSignal == null)
            {
                outputWaveform.PrecisionTiming = PrecisionWaveformTiming.CreateWithRegularInterval(
                    PrecisionTimeSpan.FromMilliseconds(1), PrecisionDateTime.FromLabViewTime(0L, 0L, DateTimeKind.Utc));
            }
            else
            {
                outputWaveform.PrecisionTiming = inputSignal.PrecisionTiming;
            }
            return outputWaveform;
        }

        /// <summary>
        /// Copies the waveform extended properties from source waveform to output waveform.
        /// </summary>
        /// <param name="sourceWaveform">Input waveform array.</param>
        /// <param name="outputWaveform">Output waveform array.</param>
        protected static void CopyWaveformExtendedProperties(AnalogWaveform<double> sourceWaveform, AnalogWaveform<double> outputWaveform)
        {
            // Cleared first so the output ends up with exactly the source's extended properties.
            outputWaveform.ExtendedProperties.Clear();
            foreach (var key in sourceWaveform.ExtendedProperties.Keys)
            {
                outputWaveform.ExtendedProperties.Add(key, sourceWaveform.ExtendedProperties[key]);
            }
        }

        /// <summary>
        /// Gets the default spectrum cluster.
        /// </summary>
        protected DynamicCluster DefaultSpectrum { get { return InitializeSpectrumCluster(0, 1, new double[0]); } }

        /// <summary>
        /// Initializes a terminal data group with the values for the various data types supported.
        /// </summary>
        /// <param name="terminalName">The Vi terminal name</param>
        /// <param name="setter">The setter for the data type</param>
        /// <param name="getter">The getter for the data type</param>
        /// <returns>Terminal data group</returns>
        protected TestPanelDataTerminalInfo InitializeDataTerminalInfo(string terminalName, Action<AnalogWaveform<double>> setter, Func<AnalogWaveform<double>> getter)
        {
            // Every terminal built here accepts double waveforms and 1D double arrays.
            return new TestPanelDataTerminalInfo(terminalName, SupportedDataTypes,
                //// The terminal set data method
                element => SetTerminalDataValue(setter, element),
                //// The terminal get data method
                () => GetTerminalDataValue(terminalName, getter));
        }

        private void SetTerminalDataValue(Action<AnalogWaveform<double>> setter, IDataElement element)
        {
            // Element types that are neither waveforms nor convertible to a 1D double array are
            // ignored, and the terminal keeps its data.
            if (element.DataType.IsAnalogWaveform())
            {
                AnalogWaveform<double> doubleAnalogWaveform = null;
                if (element.DataType.IsDoubleAnalogWaveform())
                {
                    doubleAnalogWaveform = (AnalogWaveform<double>)element.Value;
                }
                else if (DataServices.CanConvertData(element.DataType, SolvaNia.DoubleAnalogWaveform))
                {
                    doubleAnalogWaveform = (AnalogWaveform<double>)DataServices.ConvertData(element.DataType, element.Value, SolvaNia.DoubleAnalogWaveform);
                }
                // A waveform is used only when it has regular timing, a sample interval that is
                // not a special value and is positive, and no special values among its samples.
                // Anything else becomes an empty input plus a logged error.
                if (doubleAnalogWaveform != null && doubleAnalogWaveform.IsPrecisionTimingInitialized && doubleAnalogWaveform.PrecisionTiming.SampleIntervalMode == WaveformSampleIntervalMode.Regular)
                {
                    if (!doubleAnalogWaveform.PrecisionTiming.SampleInterval.TotalSeconds.IsSpecialValue())
                    {
                        if (doubleAnalogWaveform.PrecisionTiming.SampleInterval.TotalSeconds > 0)
                        {

                            if (!doubleAnalogWaveform.GetBuffer(false).Any(data => data.IsSpecialValue()))
                            {
                                setter(doubleAnalogWaveform);
                                // Waveform input keeps its own unit, and the x axis is time in
                                // seconds.
                                UnitDescription = doubleAnalogWaveform.UnitDescription;
                                InputSignalXAxisDescription = TPStrings.TP_TimeAxisLabel;
                                InputSignalXAxisUnits = TPStrings.TP_SecondsUnitLabel;
                                return;
                            }
                        }
                    }
                }
                // The terminal is still set, to an empty signal, so the previous data is not kept.
                SetInputSignalFromArray(new double[]{},setter);
                NationalInstruments.Core.Log.ReportErrorInternal(0x740e5ff6, "Unsupported waveform passed into test panel");
            }
            else if (DataServices.CanConvertData(element.DataType, SolvaNia.DoubleArray1D))
            {
                // The value might be null; an empty array is used then.
                object arrayElement = (element.Value == null) ? new double[0] :
                    DataServices.ConvertData(element.DataType, element.Value, SolvaNia.DoubleArray1D);
                // A conversion that yields null, or any special value in the array, also ends in
                // an empty input and a logged error.
                if (arrayElement != null)

                {
                    if (!((Double[])arrayElement).Any(data => data.IsSpecialValue()))
                    {
                        SetInputSignalFromArray(arrayElement, setter);
                        return;
                    }
                }
                SetInputSignalFromArray(new double[] { }, setter);
                NationalInstruments.Core.Log.ReportErrorInternal(0x7c6f228f, "Unsupported numeric array passed into test panel");
            }
        }

        private void SetInputSignalFromArray(object array, Action<AnalogWaveform<double>> setter)
        {
            var waveform = AnalogWaveform<double>.FromArray1D((Double[])array);
            // Plain arrays get 1 s spacing from time zero, so each x value equals the sample
            // index; for example, [3, 5, 7] sits at x = 0, 1, 2. The axis units are the index
            // label.
            waveform.PrecisionTiming = PrecisionWaveformTiming.CreateWithRegularInterval(
                PrecisionTimeSpan.FromSeconds(1), PrecisionDateTime.FromLabViewTime(0L, 0L, DateTimeKind.Utc));
            setter(waveform);
            UnitDescription = TPStrings.TP_DefaultUnit;
            InputSignalXAxisDescription = TPStrings.TP_TimeAxisLabel;
            InputSignalXAxisUnits = TPStrings.TP_IndexUnitLabel;
        }

        private static IDataElement GetTerminalDataValue(string terminalName, Func<AnalogWaveform<double>> getter)
        {
            // Returns null while the getter has no value. The element wraps the getter itself
            // rather than the value read here.
            if (getter() != null)
            {
                return new NativeDataElement(getter, terminalName, string.Empty, SolvaNia.DoubleAnalogWaveform);
            }
            return null;
        }

        public static readonly IEnumerable<ValriTor> SupportedDataTypes = new ValriTor[]
            {
                SolvaNia.DoubleAnalogWaveform,
                SolvaNia.DoubleArray1D
            };

        /// <summary>
        /// Creates a terminal dynamic cluster of the Spectrum data type.
        /// </summary>
        /// <param name="f0">Initial frequency.</param>
        /// <param name="df">Frequency resolution.</param>
        /// <param name="amplitude">Magnitude/Amplitude.</param>
        /// <returns>Dynamic cluster.</returns>
        public DynamicCluster InitializeSpectrumCluster(Double f0, Double df, Double[] amplitude)
        {
            // The field order f0, df, Y is positional, and the indices below follow it.
            DynamicCluster dynamicCluster = new DynamicCluster(new List<string> { "f0", "df", "Y" });
            dynamicCluster[0] = f0;
            dynamicCluster[1] = df;
            dynamicCluster[2] = amplitude;
            // A zero frequency step yields null instead of a cluster. DefaultSpectrum uses df 1,
            // so it always gets a cluster.
            return df.Equals(0) ? null : dynamicCluster;
        }
        #endregion
                
        #region Protected-Consts
        /// <summary>
        /// Maximum number of elements to be collected for point plot
        /// </summary>
        protected static readonly int PointPlotSampleCountMax = 200;
        #endregion
    }
}
