using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.IO;
using System.ComponentModel.Composition;
using System.ComponentModel;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Compiler;
using NationalInstruments.MocCommon;
using NationalInstruments.DataManagement.IO;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.VI.FloatToFixed;
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.VI.Design;
using NationalInstruments.CommonModel;
using ScheduledActivityManager = NationalInstruments.Core.ScheduledActivityManager;
using NationalInstruments.DataTypes;
using NationalInstruments.VI.Resources;

namespace NationalInstruments.Restricted.LabVIEW.VI.NumericProfiling
{
    /// <summary>
    /// Manage the float to fixed conversion for floating-point Terminals in a Vi
    /// </summary>
    [DebuggerDisplay("VI: {_registeredName} Enabled: {Enabled}, {Mode} mode, "
        + "DataSet: {DataSet.CountOfDoubles} doubles, " +
        "DataSetAfterRun: {DataSetAfterRun.CountOfDoubles} doubles")]
    public class NumericProfilingService : EnvoyService, INumericProfilingService, INotifyPropertyChanged, IModelObserver
    {
        /// <summary>
        /// Cache of the data analysis
        /// </summary>
        private readonly SummaryAnalysisCache<BitwiseErrors> _bitwiseErrorSummaryAnalysisCache =
            new SummaryAnalysisCache<BitwiseErrors>();

        private NumericProfilingStatus _status;
        /// <summary>
        /// The field starts as an already completed task, so WaitForAnalysisAsync can be awaited
        /// before any analysis was started.
        /// </summary>
        private Task _asyncAnalysisTask = Task.Delay(0);
        private IDataIOSession _tmpTdmsSession;
        private string _registeredName = string.Empty;

        /// <summary>
        /// Used to lock on to serialize #Enabling and #BeforeAfterRun
        /// </summary>
        private readonly object _lock = new object();
        private const NumericProfilingMode DefaultMode = NumericProfilingMode.FileWrite;
        private NumericProfilingMode _mode = NumericProfilingMode.FileWrite;
        /// <summary>
        /// The shared empty data set is a sentinel that other code compares by reference.
        /// </summary>
        private INumericProfileDataSet _dataSet = NumericProfileDataStore.EmptyDataSet;
        private INumericProfileDataSet _dataSetAfterRun = NumericProfileDataStore.EmptyDataSet;
        private INumericProfileDataSet _dataSetGolden = NumericProfileDataStore.EmptyDataSet;
        /// <summary>
        /// When true, the next completed run is stored as the golden reference.
        /// </summary>
        private bool _firstRun = true;
        private SummaryAnalysis<BitwiseErrors> _errorAnalysisAfterRun =
            new SummaryAnalysis<BitwiseErrors>(NumericProfileDataStore.EmptyDataSet);
        private SummaryAnalysis<OverflowCounts> _overflowAnalysisAfterRun =
            new SummaryAnalysis<OverflowCounts>(NumericProfileDataStore.EmptyDataSet);
        private DualChannelSummaryAnalysis<DualChannelAnalysis> _dualChannelAnalysisAfterRun =
            new DualChannelSummaryAnalysis<DualChannelAnalysis>(NumericProfileDataStore.EmptyDataSet,
            NumericProfileDataStore.EmptyDataSet);
        private const string CreateProfileFolderErrorMessage = "Unable to create folder for saving profiling data";
        private SourceFileBase _sourceFile;
        private IReferencedFileService _referencedFileService;
        private IScheduledActivityManager _scheduledActivityManager;
        private bool _enabled;
        private bool _running;
        private uint _runCountAfterProfile;
        private bool _flushed;
        private CancellationTokenSource _cancellationTokenSource;

        private void OnEnvoySelfOrAncestorReparented(
            object sender, SelfOrAncestorReparentedEventArgs eventArgs)
        {
            // Events raised while a clone is being made are ignored. Only a move of this envoy
            // itself is handled.
            if (eventArgs.ClonedEnvoy != null)
            {
                return;
            }

            Envoy envoy = sender as Envoy;
            if (envoy == null)
            {
                return;
            }

            // If the envoy is no longer a supported target after the move, its inclusion flag and
            // its manager entry are removed, each in its own transaction.
            if (!FixedPointConversionCommands.IsSupportedTarget(envoy))
            {
                // It's not a Vi, but what?
                FunctionDefinition fcnDefinition = envoy.ReferenceDefinition as FunctionDefinition;
                if (fcnDefinition == null)
                {
                    // Doesn't look like Function, we don't care.
                    return;
                }

                // It didn't look like we supported the function. If it's in FTFV terminal list
                // blow that away.
                if (fcnDefinition.IsIncludedInNumericProfiling())
                {
                    using(var transaction = fcnDefinition.TransactionManager.BeginTransaction(
                        "Set Numeric Profiling", TransactionPurpose.Other))
                    {
                        fcnDefinition.IncludeInNumericProfiling(false);
                        transaction.Commit();
                    }

                    FloatToFixedManager fManager = FloatToFixedManager.GetFloatToFixedManager(envoy);
                    if (fManager != null)
                    {
                        using(var transaction = fManager.TransactionManager.BeginTransaction(
                            "Remove Unsupported float to fixed VI", TransactionPurpose.Other))
                        {
                            // The manager keys VI entries by envoy name, as GetFloatToFixedVI
                            // does.
                            fManager.RemoveVI(envoy.Name);
                            transaction.Commit();
                        }
                    }
                }
            }
            else
            {
                // Envoy was moved and it is still target
                ConnectToReferencedFile();
            }
        }

        #region IModelObserver Members
        /// <inheritdoc/>
        public void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            // A rename updates the manager entry before reconnecting, because the reconnect looks
            // up that entry by the envoy's current name. If the entry were missing, profiling
            // would be switched off.
            if (modelElement.HasOwner)
            {
                if (propertyName == "ReferencedFile" || propertyName == "Name")
                {
                    if (propertyName == "Name")
                    {
                        FloatToFixedManager.RenameVI(this);
                    }

                    ConnectToReferencedFile();
                }
            }
        }

        /// <inheritdoc/>
        public void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
        }

        /// <inheritdoc/>
        public void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
        }

        /// <inheritdoc/>
        public virtual bool ModelDetached(Element modelElement)
        {
            return true;
        }
        #endregion

        /// <summary>
        /// Gets and sets whether the associated Vi is included in Numeric Profiling
        /// </summary>
        public bool Included
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets whether the service is enabled.
        /// </summary>
        public bool Enabled
        {
            get
            {
                return _enabled;
            }

            set
            {
                // A change is ignored unless the data set is valid and a referenced file is
                // connected. It is also ignored when the value is unchanged, so the run handler is
                // never attached twice.
                if (_enabled != value && IsValidDataSet(_dataSet) && _referencedFileService != null)
                {
                    _enabled = value;
                    var executionService =
                        IExecutionServiceHelper.GetExecutionService(AssociatedEnvoy);
                    if (executionService == null)
                    {
                        return;
                    }

                    if (_enabled)
                    {
                        // One handler receives both the start and the end of each run. It is
                        // detached again only by the matching false assignment.
                        executionService.ReservedUnreserved += BeforeRunAfterRun;
                        if (_referencedFileService.ReferencedFileLoaded)
                        {
                             // When a source file is set, GetFunctionDefinition prefers it over
                             // the referenced definition.
                             _sourceFile = AssociatedEnvoy.GetSourceFileReferenceService().ReferencedFile;
                        }

                        ReportMessage(MessageSeverity.Info, LocalizedStrings.NumericProfilingService_NumericProfilingEnabledMessage);
                    }
                    else
                    {
                        executionService.ReservedUnreserved -= BeforeRunAfterRun;
                        _sourceFile = null;
                    }
                }
            }
        }

        /// <summary>
        /// Gets and sets the current numeric profiling mode
        /// </summary>
        public NumericProfilingMode Mode
        {
            get
            {
                return _mode;
            }
            set
            {
                SetMode(value);
            }
        }

        /// <summary>
        /// Data captured before a run
        /// </summary>
        public INumericProfileDataSet DataSet
        {
            get
            {
                return _dataSet;
            }
        }

        /// <summary>
        /// Returns whether a run has been captured by this service
        /// </summary>
        public bool HasRun
        {
            get
            {
                // The comparison is by reference against the shared empty data set, which every
                // reset assigns.
                return _dataSetAfterRun != NumericProfileDataStore.EmptyDataSet;
            }
        }

        /// <summary>
        /// List the terminals that are golden
        /// </summary>
        public IEnumerable<TerminalInformation> GoldenTerminals
        {
            get
            {
                if (_dataSetGolden == NumericProfileDataStore.EmptyDataSet || _dataSetGolden == null)
                {
                    return new List<TerminalInformation>();
                }

                return _dataSetGolden.Terminals;
            }
        }

        /// <summary>
        /// Data captured after a run
        /// </summary>
        public INumericProfileDataSet DataSetAfterRun
        {
            get
            {
                return _dataSetAfterRun;
            }
        }

        /// <summary>
        /// The Golden data set defines as true
        /// </summary>
        public INumericProfileDataSet DataSetGolden
        {
            get
            {
                return _dataSetGolden;
            }
        }

        /// <summary>
        /// Gets the error analysis results for the current run compared
        /// to the golden run
        /// </summary>
        public INumericAnalysis<BitwiseErrors> ErrorAnalysisAfterRun
        {
            get
            {
                return _errorAnalysisAfterRun;
            }
        }

        /// <summary>
        /// Gets the overflow analysis results for the current run
        /// </summary>
        public INumericAnalysis<OverflowCounts> OverflowAnalysisAfterRun
        {
            get
            {
                return _overflowAnalysisAfterRun;
            }
        }

        /// <summary>
        /// Gets the dual channel analysis analysis results for the current run compared
        /// to the golden run
        /// </summary>
        public INumericAnalysis<DualChannelAnalysis> DualChannelAnalysisAfterRun
        {
            get
            {
                return _dualChannelAnalysisAfterRun;
            }
        }

        /// <summary>
        /// Whether the data has been flushed since the last run.
        /// </summary>
        public bool Flushed
        {
            get
            {
                return _flushed;
            }
        }

        /// <summary>
        /// Gets the overall profiling status for the FTRF data.
        /// </summary>
        public NumericProfilingStatus ProfilingStatus
        {
            get
            {
                return _status;
            }
            // PropertyChanged is raised on every assignment, even when the value is unchanged.
            private set
            {
                _status = value;
                NotifyPropertyChanged("ProfilingStatus");
            }
        }

        /// <summary>
        /// This event is raised after a property on the class is changed.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Informs FtftSettings that a property has changed
        /// </summary>
        /// <param name="e">PropertyChangedEventArgs</param>
        protected virtual void OnPropertyChanged(System.ComponentModel.PropertyChangedEventArgs e)
        {
            PropertyChanged?.Invoke(this, e);
        }

        /// <summary>
        /// Helper class to call OnPropertyChanged
        /// </summary>
        /// <param name="propertyName">name of the property that has changed</param>
        private void NotifyPropertyChanged(string propertyName)
        {
            OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Connect to Referenced file.
        /// </summary>
        private void ConnectToReferencedFile()
        {
            if (AssociatedEnvoy == null)
            {
                return;
            }

            IReferencedFileService refService =
                AssociatedEnvoy.GetReferencedFileService();
            // The activity manager captured here is the one BeginAnalysisAfterRun uses to run the
            // analysis.
            _scheduledActivityManager = AssociatedEnvoy.Host.GetSharedExportedValue<ScheduledActivityManager>();
            // While the referenced file is not loaded, the service keeps its previous connection
            // state.
            if (refService != null && refService.ReferencedFileLoaded)
            {
                _referencedFileService = refService;
                // A non-empty _registeredName acts as the connected marker. TurnOnOrTurnoffService
                // and InitDataSet do nothing while it is empty.
                _registeredName = AssociatedEnvoy.Name.Last;
                bool enable = false;
                FunctionDefinition fcnDefinition = GetFunctionDefinition();
                if (fcnDefinition != null)
                {
                    if (IsIncludeInNumericProfiling(AssociatedEnvoy))
                    {
                        enable = true;
                    }
                }

                // The service is toggled only when the manager's inclusion disagrees with the
                // current state.
                if (fcnDefinition != null && (enable != Enabled))
                {
                    TurnOnOrTurnoffService(enable);
                }
            }
        }

        /// <summary>
        /// Returns whether the envoy has a float to fixed entry in its manager.
        /// </summary>
        private bool IsIncludeInNumericProfiling(Envoy envoy)
        {
            FloatToFixedManager manager = FloatToFixedManager.GetFloatToFixedManager(envoy);
            if (manager == null)
            {
                return false;
            }

            return manager.GetFloatToFixedVI(envoy.Name) != null;
        }

        /// <summary>
        /// Disconnects from the referenced file.
        /// </summary>
        private async void BeginDisconnectFromReferencedFileAsync()
        {
            // Remove any references to the file. This ensures that if the envoy is externalized in the FileBase then it will 
            // not be allowed to be saved.
            IReferencedFileService referencedFileService = AssociatedEnvoy.GetReferencedFileService();
            if (referencedFileService != null)
            {
                FloatToFixedManager manager = FloatToFixedManager.GetFloatToFixedManager(AssociatedEnvoy);
                if (manager != null)
                {
                    manager.LoadedSourceFiles.Remove(referencedFileService);
                }
            }

            // Profiling is switched off before the mode is reset, because SetMode refuses to
            // change the mode while Enabled is true and would report an error instead.
            Enabled = false;
            Mode = NumericProfilingMode.FileWrite;
            if (_cancellationTokenSource != null)
            {
                // The running analysis is cancelled and awaited before the data sets it reads are
                // disposed in the block below.
                _cancellationTokenSource.Cancel();
                await WaitForAnalysisAsync();
            }

            lock (_lock)
            {
                _bitwiseErrorSummaryAnalysisCache.Clear();
                _dataSet.Dispose();
                _dataSet = NumericProfileDataStore.EmptyDataSet;
                _dataSetAfterRun.Dispose();
                _dataSetAfterRun = NumericProfileDataStore.EmptyDataSet;
                _dataSetGolden.Dispose();
                _dataSetGolden = NumericProfileDataStore.EmptyDataSet;
                // The analyses are rebuilt over the empty data sets, so the public analysis
                // properties never expose analyses of disposed data.
                _errorAnalysisAfterRun = new SummaryAnalysis<BitwiseErrors>(_dataSetGolden);
                _overflowAnalysisAfterRun = new SummaryAnalysis<OverflowCounts>(_dataSetAfterRun);
                _dualChannelAnalysisAfterRun = new DualChannelSummaryAnalysis<DualChannelAnalysis>(
                    _dataSetAfterRun, _dataSetGolden);
                if (_cancellationTokenSource != null)
                {
                    _cancellationTokenSource.Dispose();
                }

                // A null token source means no analysis can be started; BeginAnalysisAfterRun
                // returns early on null.
                _cancellationTokenSource = null;
            }

            _sourceFile = null;
            _referencedFileService = null;
            _registeredName = string.Empty;
            _scheduledActivityManager = null;
            ClearTdmsCachedSession();
        }

        /// <summary>
        /// Gets the number of times Vi had run after Numeric Profiling was enabled.
        /// </summary>
        public uint RunCountAfterProfile
        {
            get
            {
                return _runCountAfterProfile;
            }
        }

        /// <summary>
        /// Set the Numeric Profiling mode
        /// </summary>
        /// <param name="mode"> new NumericProfiling Mode </param>
        private void SetMode(NumericProfilingMode mode)
        {
            // The mode can only change while profiling is disabled. The data set is created for
            // the mode at enable time.
            lock (_lock)
            {
                if (_mode == mode)
                {
                    return;
                }

                if (Enabled)
                {
                    ReportMessage(MessageSeverity.Error, 
                        LocalizedStrings.NumericProfilingService_CannotSetNumericProfilingModeAfterEnablingProfilingMessage);
                    return;
                }

                _mode = mode;
            }
        }

        /// <summary>
        /// Turn on/off Float to FiXed Service
        /// </summary>
        /// <param name="onOrOff">true, turn on the service, false, turn off the service</param>
        public void TurnOnOrTurnoffService(bool onOrOff)
        {
            try
            {
                lock (_lock)
                {
                    // The call does nothing when the service is already in the requested state or
                    // not yet connected.
                    if (Enabled == onOrOff || String.IsNullOrEmpty(_registeredName))
                    {
                        return;
                    }

                    ClearMessages();
                    if (onOrOff) //  turn on ftft service
                    {
                        // The native profiling support must initialize before a data set can
                        // record anything.
                        if (!NumericProfilingDLL.Initialize())
                        {
                            ReportMessage(MessageSeverity.Error,
                                LocalizedStrings.NumericProfilingService_CouldNotInitializeNumericProfilingMessage);
                            return;
                        }


                        string fileName = AssociatedEnvoy.CreateNumericProfilingFileName();
                        if (String.IsNullOrWhiteSpace(fileName))
                        {
                            ReportMessage(MessageSeverity.Error, CreateProfileFolderErrorMessage);
                        }

                        _dataSet = NumericProfileDataStore.Instance.CreateDataSet(
                            GetName(), _mode, fileName, Host);
                        var fileDataSet = _dataSet as FileDataSet;
                        if (fileDataSet != null)
                        {
                            // Only file-backed data sets store their path and id in the manager
                            // for reloading.
                            SetDataSetPathAndIdInFloatToFixedManager(fileDataSet);
                        }

                        // The new data set must be assigned before this line, because the Enabled
                        // setter only acts when IsValidDataSet(_dataSet) holds and when the
                        // referenced file service is connected.
                        Enabled = true;
                        _running = false;

                    }
                    else
                    {
                        // Disabling happens while _dataSet is still the live data set, so the
                        // setter's validity check sees that data set rather than the empty one
                        // assigned below.
                        Enabled = false;
                        _running = false;

                        // remove the current dataset from the TDMSdatastore, releasing it to potentially
                        // be used by another VI
                        if (NumericProfileDataStore.Instance.Contains(_dataSet))
                        {
                            NumericProfileDataStore.Instance.Remove(_dataSet);
                            _dataSet.Clear();
                        }

                        _dataSet = NumericProfileDataStore.EmptyDataSet;
                        // Clearing resets the first-run flag, so the next run after re-enabling
                        // becomes the new golden reference.
                        CleanUpDataSet();
                    }
                }
            }
            catch (IOException)
            {
                ReportMessage(MessageSeverity.Error, LocalizedStrings.NumericProfilingService_OutOfDiskSpaceMessage);
            }
            catch (UnauthorizedAccessException)
            {
                ReportMessage(MessageSeverity.Error, LocalizedStrings.NumericProfilingService_AccessDeniedMessage);
            }
        }

        /// <summary>
        /// Initialize the data set after turning on the service.
        /// </summary>
        public void InitDataSet()
        {
            // This sets _enabled directly, bypassing the setter. No run handler is attached, no
            // validity check is made, and no enabled message is shown.
            lock (_lock)
            {
                if (String.IsNullOrEmpty(_registeredName))
                {
                    return;
                }

                ClearMessages();
                if (!NumericProfilingDLL.Initialize())
                {
                    ReportMessage(MessageSeverity.Error,
                        LocalizedStrings.NumericProfilingService_CouldNotInitializeNumericProfilingMessage);
                    return;
                }

                _enabled = true;
                _running = false;
                // Without a manager, the service is marked enabled but records into the empty data
                // set.
                if (FloatToFixedManager.GetFloatToFixedManager(AssociatedEnvoy) == null)
                {
                    _dataSet = NumericProfileDataStore.EmptyDataSet;
                    return;
                }

                // Only FileWrite mode gets a file name; other modes are created with a null name.
                if (_mode == NumericProfilingMode.FileWrite)
                {
                    _dataSet = NumericProfileDataStore.Instance.CreateDataSet(
                        GetName(), _mode, AssociatedEnvoy.CreateNumericProfilingFileName(), Host);
                }
                else
                {
                    _dataSet = NumericProfileDataStore.Instance.CreateDataSet(
                        GetName(), _mode, null, Host);
                }

            }
        }

        /// <summary>
        /// A dataset is valid when it is not null with a valid Id.
        /// </summary>
        /// <param name="dataSet">The dataset to be validated.</param>
        /// <returns>True if the input is not null and its Id is valid</returns>
        private static bool IsValidDataSet(INumericProfileDataSet dataSet)
        {
            // An Id of int.MinValue marks a data set as invalid.
            return !(dataSet == null || dataSet.Id == int.MinValue);
        }

        private void SetDataSetPathAndIdInFloatToFixedManager(FileDataSet dataSet)
        {
            if (dataSet.Mode == NumericProfilingMode.FileWrite && AssociatedEnvoy != null)
            {
                FloatToFixedManager manager = FloatToFixedManager.GetFloatToFixedManager(AssociatedEnvoy);
                if (manager != null)
                {
                    FloatToFixedVI vi = manager.GetFloatToFixedVI(AssociatedEnvoy.Name);
                    if (vi != null)
                    {
                        vi.DataSetPath = dataSet.FileName;
                        vi.DataSetId = dataSet.Id;
                    }
                }
            }
        }

        private void SetRunCountToFloatToFixedVI(uint runCount)
        {
            if (AssociatedEnvoy != null)
            {
                FloatToFixedManager manager = FloatToFixedManager.GetFloatToFixedManager(AssociatedEnvoy);
                if (manager != null)
                {
                    FloatToFixedVI vi = manager.GetFloatToFixedVI(AssociatedEnvoy.Name);
                    if (vi != null)
                    {
                        vi.RunCountAfterProfile = runCount;
                    }
                }
            }
        }

        /// <summary>
        /// Get FunctionDefinition from either SourceFile or ReferedFileService.
        /// </summary>
        /// <returns>FunctionDefinition if found, and null otherwise</returns>
        private FunctionDefinition GetFunctionDefinition()
        {
            FunctionDefinition fcnDefinition = null;

            if (_sourceFile != null)
            {
                fcnDefinition = _sourceFile.MainDefinition as FunctionDefinition;
            }
            else if (_referencedFileService != null && _referencedFileService.ReferencedFileLoaded)
            {
                fcnDefinition = AssociatedEnvoy.ReferenceDefinition as FunctionDefinition;
            }

            return fcnDefinition;
        }


        /// <summary>
        /// Gets the FTFT name for the application.
        /// </summary>
        /// <returns>Returns the File Name</returns>
        private string GetName()
        {
            Project project = Project.GetProject(AssociatedEnvoy);

            if (project == null)
            {
                throw new InvalidOperationException("Can not get the associated project");
            }

            // The name is the project file name followed by the current UTC time in
            // DataSetTimeFormat. Invariant culture keeps the name independent of locale. With no
            // project this throws InvalidOperationException, which the IOException and
            // UnauthorizedAccessException handlers of callers do not catch.
            return project.ProjectFileName + DateTime.UtcNow.ToString(FloatToFixedManager.DataSetTimeFormat, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Report a message on the calling Vi
        /// </summary>
        /// <param name="severity">severity of the message</param>
        /// <param name="message"> message to be reported</param>
        private void ReportMessage(MessageSeverity severity, string message)
        {
            FunctionDefinition fcnDefinition = GetFunctionDefinition();
            if (fcnDefinition != null)
            {
                // Messages may come from analysis or background threads, so they are marshalled to
                // the definition's host thread.
                if (!fcnDefinition.Host.CheckAccess())
                {
                    fcnDefinition.Host.Invoke(() =>
                    {
                        NumericProfilingServiceExtensions.ReportMessage(severity, fcnDefinition, message);
                    }, "ReportMessage");
                }
                else
                {
                    NumericProfilingServiceExtensions.ReportMessage(severity, fcnDefinition, message);
                }
            }

        }

        /// <summary>
        /// Clear the messages in Vi.
        /// </summary>
        private void ClearMessages()
        {
            FunctionDefinition fcnDefinition = GetFunctionDefinition();
            if (fcnDefinition != null)
            {
                // Only messages in the "Numeric Profiling" category are cleared.
                fcnDefinition.MessageScope.AllMessages.ClearByCategory("Numeric Profiling", fcnDefinition);
            }
        }
        /// <summary>
        /// Before Run and After Run set to NumericProfiling
        /// </summary>
        /// <param name="sender"> sender </param>
        /// <param name="e"> e </param>
        private void BeforeRunAfterRun(object sender, ReservedUnreservedEventArgs e)
        {
            // To be safe. Sometimes at mass-compile, this handler could be called without complete deregistering before
            // the service is detached. And BeforeRun may be called after Detach. 
            // Companion issue to why we have "Host.CheckAccess()"
            if (AssociatedEnvoy.IsDetachedOrDetaching())
            {
                return;
            }

            var senderExecutionService = sender as FunctionExecutionService;
            if (senderExecutionService == null)
            {
                return;
            }

            // A reservation marks the start of a run and is handled synchronously on the calling
            // thread. The release is queued as a UI activity, so AfterRun runs later and takes the
            // lock itself.
            if (e.HasBecomeReserved)
            {
                CacheTdmsSession();
                BeforeRun();
            }
            else
            {
                // The host's activity manager is used here instead of the cached
                // _scheduledActivityManager, which is null after a disconnect.
                Host.GetSharedExportedValue<IScheduledActivityManager>().RunUIActivityAsync(
                    "NumericProfilingService.AfterRun", AfterRun);
            }
        }

        /// <summary>
        /// Creating a new TDMS file per run was pretty expensive, so simply cache one session per service instance.
        /// </summary>
        private void CacheTdmsSession()
        {
            lock (_lock)
            {
                if (_tmpTdmsSession != null)
                {
                    return;
                }

                IDataIOProvider provider = Host.GetSharedExportedValue<IDataIOProvider>();
                // One temporary session is created per service and reused across runs. It is
                // released after each analysis pass and on disconnect, so the next run creates a
                // fresh one.
                _tmpTdmsSession = provider.NewSession(LongPath.GetTempFileName(), FileOpenMode.ReadWrite);
            }
        }

        /// <summary>
        /// Clear the temporary TDMS session cached for the service.
        /// </summary>
        private void ClearTdmsCachedSession()
        {
            lock (_lock)
            {
                if (_tmpTdmsSession == null)
                {
                    return;
                }

                _tmpTdmsSession.Dispose();
                _tmpTdmsSession = null;
            }
        }


        /// <summary>
        /// Before Run and After Run set to NumericProfiling
        /// </summary>
        private void BeforeRun()
        {
            // Any analysis from the previous run is cancelled outside the lock, before this run
            // clears the data it reads. The token source itself is disposed later, by AfterRun.
            if (_cancellationTokenSource != null)
            {
                _cancellationTokenSource.Cancel();
            }

            lock (_lock)
            {
                // _running pairs BeforeRun with AfterRun. A second reservation before the matching
                // AfterRun is ignored, and so is a run while profiling is off.
                if (!_enabled || _running)
                {
                    return;
                }

                if (String.IsNullOrWhiteSpace(AssociatedEnvoy.Project.CreateProfileFolder()))
                {
                    ReportMessage(MessageSeverity.Error, CreateProfileFolderErrorMessage);
                }

                _running = true;

                _flushed = false;
                _dataSet.ClearData(false);

                // this causes us to allocate and register additional handles.
                // Currently we need them for datatype checking, but perf can be improved. See CAR 210300 for the full story.
                // Without this, inlining a loop containing small functions goes from 0.512->1.079.
                _dataSet.InitializeBeforeRun();
            }
        }

        /// <summary>
        /// Flush the data set to file and run analysis.
        /// </summary>
        public void Flush()
        {
            // Flushing is refused during a run. It discards recorded, after-run and golden data,
            // so a new run is needed before any results exist.
            lock (_lock)
            {
                if (!_enabled || _running)
                {
                    return;
                }

                if (String.IsNullOrWhiteSpace(AssociatedEnvoy.Project.CreateProfileFolder()))
                {
                    ReportMessage(MessageSeverity.Error, CreateProfileFolderErrorMessage);
                }

                _dataSet.ClearData(false);
                CleanUpDataSet();

                ProfilingStatus = NumericProfilingStatus.RunRequired;
                _flushed = true;
            }
        }

        /// <summary>
        /// After Run set to NumericProfiling
        /// </summary>
        private void AfterRun()
        {
            try
            {
                lock (_lock)
                {
                    // AfterRun only acts when a matching BeforeRun started recording while
                    // profiling was enabled.
                    if (!_enabled || !_running)
                    {
                        return;
                    }

                    _running = false;
                    // The previous after-run data set and token source are held until the end of
                    // the block. They are disposed only after the new analyses and token are in
                    // place, so the analysis properties never point at a disposed data set.
                    var foundDataSetAfterRun = _dataSetAfterRun;
                    var foundTokenSource = _cancellationTokenSource;

                    // The data recorded by this run becomes the after-run data set. _dataSet
                    // remains the recording target for the next run.
                    _dataSetAfterRun = _dataSet.Move();

                    NumericProfilingStatus profilingStatus = NumericProfilingStatus.DeviationReady;
                    // Terminal types from this run are written to the manager before the data set
                    // paths are recorded.
                    if (_dataSetAfterRun.Mode == NumericProfilingMode.FileWrite)
                    {
                        FloatToFixedManager manager = FloatToFixedManager.GetFloatToFixedManager(AssociatedEnvoy);
                        FloatToFixedVI vi = GetFloatToFixedVI(manager);
                        var terminals = GetSourceModelTerminals();
                        UpdateFloatToFixedTerminals(manager, vi, terminals);

                        SetVIDataSetAfterRun(manager, vi);
                    }

                    // Each run gets its own token, and finalizing and analysis share it. The next
                    // BeforeRun, DoAnalysisAsync or disconnect cancels both together.
                    _cancellationTokenSource = new CancellationTokenSource();

                    // Asynchrounously finalizes the after run dataset
                    _dataSetAfterRun.FinalizeAfterRun(_cancellationTokenSource.Token);

                    // The first completed run after enabling, flushing, turning off or clearing
                    // becomes the golden reference. Later runs are measured against it, so the
                    // status is GoldenReady here and DeviationReady on every later run.
                    if (_firstRun)
                    {
                        _firstRun = false;
                        profilingStatus = NumericProfilingStatus.GoldenReady;
                        if (_dataSetAfterRun is FileDataSet)
                        {
                            if (_dataSetGolden != null)
                            {
                                // The error-analysis cache is keyed by the golden data set, so it
                                // must be emptied whenever the golden set is replaced.
                                _bitwiseErrorSummaryAnalysisCache.Clear();
                            }

                            // The "Golden" name suffix must stay in step with the suffix
                            // OnReferencedFileRenamed adds when it renames the golden file.
                            _dataSetGolden = ((FileDataSet)_dataSetAfterRun).Copy("Golden");
                            FloatToFixedManager manager = FloatToFixedManager.GetFloatToFixedManager(AssociatedEnvoy);
                            FloatToFixedVI vi = GetFloatToFixedVI(manager);
                            SetVIDataSetGolden(manager, vi);
                        }
                        else
                        {
                            // Only file-backed data sets get a golden copy. For other modes, the
                            // error and dual-channel analyses run against the empty data set.
                            _dataSetGolden = NumericProfileDataStore.EmptyDataSet;
                        }
                    }

                    if (_dataSetAfterRun.Mode == NumericProfilingMode.FileWrite)
                    {
                        FloatToFixedManager manager = FloatToFixedManager.GetFloatToFixedManager(AssociatedEnvoy);
                        FloatToFixedVI vi = GetFloatToFixedVI(manager);
                        if (manager != null && vi != null)
                        {
                            manager.DataStatus = profilingStatus;
                            vi.DataStatus = profilingStatus;
                        }
                    }

                    ProfilingStatus = profilingStatus;

                    // The count starts at 0 after a clear, so it reads 1 after the golden run and
                    // 2 after the first compared run. It is mirrored into the manager so it can be
                    // restored by LoadDataSet.
                    _runCountAfterProfile++;
                    SetRunCountToFloatToFixedVI(_runCountAfterProfile);

                    // Check the cache /before/ constructing the analyses, so we don't do any work yet to find the dataset
                    _errorAnalysisAfterRun = _bitwiseErrorSummaryAnalysisCache.GetSummaryAnalysis(_dataSetGolden);
                    NotifyPropertyChanged("ErrorAnalysisAfterRun");

                    _overflowAnalysisAfterRun = new SummaryAnalysis<OverflowCounts>(_dataSetAfterRun);
                    NotifyPropertyChanged("OverflowAnalysisAfterRun");
                    
                    _dualChannelAnalysisAfterRun = 
                        new DualChannelSummaryAnalysis<DualChannelAnalysis>(_dataSetAfterRun, _dataSetGolden);
                    NotifyPropertyChanged("DualChannelAnalysisAfterRun");

                    // When analysis is deferred, the new analyses stay unexecuted until a caller
                    // invokes BeginAnalysisAfterRun or DoAnalysisAsync.
                    if (!DeferAnalysisAfterRun)
                    {
                        BeginAnalysisAfterRun();
                    }

                    foundDataSetAfterRun.Dispose();
                    if (foundTokenSource != null)
                    {
                        foundTokenSource.Dispose();
                    }
                }
            }
            catch (IOException)
            {
                ReportMessage(MessageSeverity.Error, LocalizedStrings.NumericProfilingService_OutOfDiskSpaceMessage);
            }
            catch (UnauthorizedAccessException)
            {
                ReportMessage(MessageSeverity.Error, LocalizedStrings.NumericProfilingService_AccessDeniedMessage);
            }
        }

        private IList<Terminal> GetSourceModelTerminals()
        {
            IList<Terminal> terminals = new List<Terminal>();
            FunctionDefinition definition = GetFunctionDefinition();
            // Verify throws when the definition is null; the check below still guards the read
            // lock.
            Verifier.Verify(definition != null,
                () => { throw new InvalidDataException("The gotten function definition of the vi should not be null"); });

            if (definition != null)
            {
                // The model read lock is held while terminals are enumerated.
                using (definition.AcquireModelReadLock())
                {
                    terminals = FixedPointConversionHintsSelector.GetTerminalList(definition);
                }
            }

            return terminals;
        }

        /// <summary>
        /// After the data is cleared, some values need to be cleaned up too.
        /// </summary>
        private void CleanUpDataSet()
        {
            // Callers hold _lock while these fields are reset.
            _firstRun = true;
            _runCountAfterProfile = 0;
            _dataSetAfterRun = NumericProfileDataStore.EmptyDataSet;
            _bitwiseErrorSummaryAnalysisCache.Clear();
            _dataSetGolden = NumericProfileDataStore.EmptyDataSet;

            _errorAnalysisAfterRun = new SummaryAnalysis<BitwiseErrors>(NumericProfileDataStore.EmptyDataSet);
            _overflowAnalysisAfterRun = new SummaryAnalysis<OverflowCounts>(NumericProfileDataStore.EmptyDataSet);
            _dualChannelAnalysisAfterRun = new DualChannelSummaryAnalysis<DualChannelAnalysis>(
                NumericProfileDataStore.EmptyDataSet, NumericProfileDataStore.EmptyDataSet);
            NotifyPropertyChanged("ErrorAnalysisAfterRun");
            NotifyPropertyChanged("OverflowAnalysisAfterRun");
            NotifyPropertyChanged("DualChannelAnalysisAfterRun");
            if (!DeferAnalysisAfterRun)
            {
                // The analyses run synchronously over the empty data sets without cancellation.
                // This also releases the cached TDMS session.
                DoAnalysisAfterRun(CancellationToken.None);
            }
        }

        /// <summary>
        /// Handle unhandled exceptions that may have been thrown when performing analysis.
        /// </summary>
        /// <param name="e">The thrown exception</param>
        private void ExceptionHandler(Exception e)
        {
            // The full exception text is placed into the reported message.
            string errorMessage = string.Format(
                CultureInfo.CurrentCulture, LocalizedStrings.NumericProfilingService_InternalErrorAnalyzingProfileDataErrorFormat, e);
            ReportMessage(MessageSeverity.Error, errorMessage);
        }

        /// <summary>
        /// Support renaming of referenced vi.
        /// </summary>
        /// <param name="oldVIName">The previous name of the vi</param>
        /// <param name="newVIName">The new name of the vi</param>
        public void OnReferencedFileRenamed(string oldVIName, string newVIName)
        {
            // It is pretty difficult to trigger these exceptions. Let's try to save all of them into simply one general exception
            // and then do the failure reporting on file name renaming.
            bool operationFailed = false;
            // All three renames share one try block, so a failure on one data set skips the
            // renames after it.
            try
            {
                string defaultFileName = AssociatedEnvoy.CreateNumericProfilingFileName();
                var fileDataSet = DataSet as FileDataSet;
                if (fileDataSet != null)
                {
                    fileDataSet.RenameFile(defaultFileName, oldVIName, newVIName);
                }

                var fileDataSetAfterRun = DataSetAfterRun as FileDataSet;
                if (fileDataSetAfterRun != null)
                {
                    fileDataSetAfterRun.RenameFile(defaultFileName, oldVIName, newVIName);
                }

                var fileDataSetGolden = DataSetGolden as FileDataSet;
                if (fileDataSetGolden != null)
                {
                    // The golden file uses the default name plus the "Golden" suffix given when
                    // AfterRun copies it.
                    fileDataSetGolden.RenameFile(defaultFileName + "Golden", oldVIName, newVIName);
                }
            }
            catch (ArgumentException) // If arguments are out of range i.e failed checksum, blank etc.
            {
                operationFailed = true;
            }
            catch (NotSupportedException) // If datagram is corrupt and its structure can not be correctly read.
            {
                operationFailed = true;
            }
            catch (IOException) // If fails to update and save the file.
            {
                operationFailed = true;
            }

            if (operationFailed)
            {
                string message = string.Format(
                         CultureInfo.CurrentCulture, LocalizedStrings.NumericProfilingService_InternalErrorWhileRenamingProfiledVI);
                ReportMessage(MessageSeverity.Error, message);
            }
        }

        #region ISummaryAnalysis
        /// <summary>
        /// True if analysis computations are to be deferred after run.
        /// </summary>
        public bool DeferAnalysisAfterRun { get; set; }

        /// <summary>
        /// Starts the analysis task if not already performed.
        /// </summary>
        public void BeginAnalysisAfterRun()
        {
            // No token source exists before the first AfterRun or after a disconnect, so there is
            // nothing to analyse.
            if (_cancellationTokenSource == null)
            {
                return;
            }

            // This replaces the stored task, so WaitForAnalysisAsync only awaits the most recently
            // started analysis.
            _asyncAnalysisTask = ActionAndHandlerActivity.Run(
                _scheduledActivityManager, this.DoAnalysisAfterRun,
                this._cancellationTokenSource.Token, this.ExceptionHandler);
        }

        /// <summary>
        /// Gets the await for analysis task
        /// </summary>
        /// <returns>Task which will wait for analysis to complete</returns>
        public Task WaitForAnalysisAsync()
        {
            return _asyncAnalysisTask;
        }

        /// <summary>
        /// Cancel if not complete
        /// Run the analysis and update the data, each of which can cancel early if token is met.
        /// </summary>
        public async void DoAnalysisAsync()
        {
            // This is an async void method. The previous analysis is cancelled and awaited before
            // new analyses are built, so two analyses never write the same fields at once.
            if (_cancellationTokenSource != null)
            {
                _cancellationTokenSource.Cancel();
                await WaitForAnalysisAsync();
            }

            _cancellationTokenSource = new CancellationTokenSource();
            _errorAnalysisAfterRun = _bitwiseErrorSummaryAnalysisCache.GetSummaryAnalysis(_dataSetGolden);
            NotifyPropertyChanged("ErrorAnalysisAfterRun");
            _overflowAnalysisAfterRun = new SummaryAnalysis<OverflowCounts>(_dataSetAfterRun);
            NotifyPropertyChanged("OverflowAnalysisAfterRun");
            _dualChannelAnalysisAfterRun = new DualChannelSummaryAnalysis<DualChannelAnalysis>(
                _dataSetAfterRun, _dataSetGolden);
            NotifyPropertyChanged("DualChannelAnalysisAfterRun");
            if (!DeferAnalysisAfterRun)
            {
                // This might overwrite another handled async analysis.
                BeginAnalysisAfterRun();
            }
        }

        /// <summary>
        /// Run the analysis and update the data, each of which can cancel early if token is met.
        /// </summary>
        public void DoAnalysisAfterRun(CancellationToken cancellationToken)
        {
            try
            {
                // The passes run in order: error, then overflow, then dual channel. A token
                // cancelled before the start skips them all.
                cancellationToken.ThrowIfCancellationRequested();

                _errorAnalysisAfterRun.Execute(cancellationToken);

                _overflowAnalysisAfterRun.Execute(cancellationToken);

                _dualChannelAnalysisAfterRun.Execute(cancellationToken);
            }
            finally
            {
                // The cached TDMS session is released even when the analysis is cancelled or
                // throws.
                ClearTdmsCachedSession();
            }
        }

        #endregion

        /// <summary>
        /// Reset profile dataset for terminals configured as profiling possible.
        /// </summary>
        /// <param name="terminals"> Terminals configured for numeric profiling. </param>
        private void ResetDataset(IEnumerable<FloatToFixedTerminal> terminals)
        {
            // Golden terminals are kept in the golden data set only. The new recording tracks the
            // non-golden terminals.
            var nonGoldenTerminals = terminals.Where(term => !term.IsGolden);
            string recordingname = GetName();
            string fileName = AssociatedEnvoy.CreateNumericProfilingFileName();
            _dataSet = NumericProfileDataStore.Instance.CreateDataSet(
                recordingname, NumericProfilingMode.FileWrite, fileName, nonGoldenTerminals, Host);
            var fileDataSet = _dataSet as FileDataSet;
            SetDataSetPathAndIdInFloatToFixedManager(fileDataSet);
            // Enabled is set after _dataSet is assigned because the setter requires a valid data
            // set.
            Enabled = true;
            ProfilingStatus = NumericProfilingStatus.Loaded;
            _bitwiseErrorSummaryAnalysisCache.Clear();
            // The after-run and golden sets are reset to the empty data set, so the next run
            // starts a new comparison.
            _dataSetAfterRun = _dataSetGolden = NumericProfileDataStore.EmptyDataSet;
        }

        /// <summary>
        /// Load profile dataset file if saved data have been updated.
        /// </summary>
        /// <param name="dataSetFileName"> Data set file name. </param>
        /// <param name="dataSetAfterRunFileName"> Data set after run file name. </param>
        /// <param name="goldenDataSetFileName"> Golden data set file name. </param>
        /// <param name="dataSetId"> Data set Id. </param>
        /// <param name="terminals"> Terminals configured for numeric profiling. </param>
        /// <param name="runCount"> Run count of Vi. </param>
        /// <param name="viInstanceIdFile"> Vi instance Id file. </param>
        /// <param name="viInstanceIdFileAfterRun"> Vi instance Id file for after run. </param>
        /// <param name="viInstanceIdFileGolden"> Vi instance Id file for golden data. </param>
        public void LoadDataSet(
            string dataSetFileName,
            string dataSetAfterRunFileName,
            string goldenDataSetFileName,
            int dataSetId,
            IEnumerable<FloatToFixedTerminal> terminals,
            uint runCount,
            string viInstanceIdFile,
            string viInstanceIdFileAfterRun,
            string viInstanceIdFileGolden)
        {
            if (!NumericProfilingDLL.Initialize())
            {
                ReportMessage(MessageSeverity.Error,
                    LocalizedStrings.NumericProfilingService_CouldNotInitializeNumericProfilingMessage);
                return;
            }

            var projectPath = AssociatedEnvoy.Project.RootDirectoryPath;
            // If the recording name or either instance-id file is missing, or the stored id is
            // negative, the saved data is discarded and a fresh recording is started.
            if (string.IsNullOrEmpty(dataSetFileName) ||
                string.IsNullOrEmpty(viInstanceIdFile) || !LongPathFile.Exists(LongPath.Combine(projectPath, viInstanceIdFile))
                || string.IsNullOrEmpty(viInstanceIdFileGolden) || !LongPathFile.Exists(LongPath.Combine(projectPath, viInstanceIdFileGolden)) 
                || dataSetId < 0)
            {
                ResetDataset(terminals);
            }
            else
            {
                List<FloatToFixedTerminal> nonGoldenTerminals = terminals.Where(term => !term.IsGolden).ToList();
                // A saved id may be reused only if the data store does not hold it, or if the
                // manager records that same id for this VI's name.
                if (!CanAddDataSetInDataStore(dataSetId))
                {
                    ReportMessage(MessageSeverity.Error,
                        LocalizedStrings.NumericProfilingService_DataSetIdConflictMessage);
                    return;
                }

                _dataSet = NumericProfileDataStore.DataSetFactory(dataSetId, GetName(), dataSetFileName,
                    viInstanceIdFile, nonGoldenTerminals, Host);
                var fileDataSet = _dataSet as FileDataSet;
                SetDataSetPathAndIdInFloatToFixedManager(fileDataSet);
                // The loaded data set is registered in the store, so another VI instance cannot
                // claim the same id.
                NumericProfileDataStore.Instance.Add(fileDataSet);
                Enabled = true;
                ProfilingStatus = NumericProfilingStatus.Loaded;
                _bitwiseErrorSummaryAnalysisCache.Clear();

                var viInstanceIdInFileAfterRun = LongPath.Combine(projectPath, viInstanceIdFileAfterRun);
                var viInstanceIdInFileGolden = LongPath.Combine(projectPath, viInstanceIdFileGolden);
                // The data set files are checked with the TDMS extension appended. The instance-id
                // files are checked under the names as given.
                var dataSetAfterRunFile = LongPath.Combine(projectPath, dataSetAfterRunFileName + TdmsDatasetHelper.TdmsExtension);
                var goldenDataSetFile = LongPath.Combine(projectPath, goldenDataSetFileName + TdmsDatasetHelper.TdmsExtension);
                // If any after-run or golden file or instance-id file is missing, only the
                // recording is restored. _firstRun is left unchanged, so a still-set flag makes
                // the next run produce a new golden reference.
                bool dataSetsCorrupt = (string.IsNullOrEmpty(dataSetAfterRunFileName) || !LongPathFile.Exists(dataSetAfterRunFile))
                    || (string.IsNullOrEmpty(goldenDataSetFileName) || !LongPathFile.Exists(goldenDataSetFile))
                    || (string.IsNullOrEmpty(viInstanceIdFileAfterRun) || !LongPathFile.Exists(viInstanceIdInFileAfterRun))
                    || (string.IsNullOrEmpty(viInstanceIdFileGolden) || !LongPathFile.Exists(viInstanceIdInFileGolden));

                if (dataSetsCorrupt)
                {
                    return;
                }

                List<FloatToFixedTerminal> goldenTerminals = terminals.Where(term => term.IsGolden).ToList();
                _dataSetAfterRun = NumericProfileDataStore.DataSetFactory(dataSetId, GetName(), dataSetAfterRunFileName,
                    viInstanceIdFileAfterRun, nonGoldenTerminals, Host);
                _dataSetGolden = NumericProfileDataStore.DataSetFactory(dataSetId, GetName(),
                    goldenDataSetFileName, viInstanceIdFileGolden, goldenTerminals, Host);
                // The golden set was restored, so the next run is compared against it instead of
                // replacing it. The run count also resumes from the saved value.
                _firstRun = false;
                _runCountAfterProfile = runCount;
            }
        }

        /// <summary>
        /// Determine whether a new dataset can be added to data store by checking data set Id with VI.
        /// </summary>
        /// <param name="dataSetId"> Dataset Id that is going to be load. </param>
        /// <returns> Returns false if the dataset Id has been used by VI with another VI instance. </returns>
        private bool CanAddDataSetInDataStore(int dataSetId)
        {
            FloatToFixedManager manager = FloatToFixedManager.GetFloatToFixedManager(AssociatedEnvoy);
            // Without a manager there is no record of which id belongs to this VI, so loading is
            // refused.
            if (manager == null)
            {
                return false;
            }

            // If the store does not know the id, it is free to use.
            if (!NumericProfileDataStore.Instance.IsValid(dataSetId))
            {
                return true;
            }

            int vistoredDataSetId = manager.GetVIDataSetId(AssociatedEnvoy.Name);
            if (dataSetId == vistoredDataSetId)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Build FloatToFixed terminal list.
        /// </summary>
        public void BuildFloatToFixedTerminals()
        {
            if (_dataSet.Mode == NumericProfilingMode.FileWrite)
            {
                FloatToFixedManager manager = FloatToFixedManager.GetFloatToFixedManager(AssociatedEnvoy);
                FloatToFixedVI vi = GetFloatToFixedVI(manager);
                IList<Terminal> terminals = GetSourceModelTerminals();
                SetVIDataSet(manager, vi);
                SetVIFloatToFixedTerminals(manager, vi, terminals);

                // After a load, the status saved on the VI entry replaces Loaded. After a
                // completed deviation run, rebuilding the terminal list marks every VI in the
                // manager as out of date.
                if (ProfilingStatus == NumericProfilingStatus.Loaded && vi != null)
                {
                    ProfilingStatus = vi.DataStatus;
                }
                else if (ProfilingStatus == NumericProfilingStatus.DeviationReady)
                {
                    NumericProfilingStatus status = NumericProfilingStatus.DeviationOutOfDate;
                    if (manager != null)
                    {
                        manager.DataStatus = status;
                        foreach (FloatToFixedVI fvi in manager.VIs)
                        {
                            fvi.DataStatus = status;
                        }
                    }

                    ProfilingStatus = status;
                }
            }
        }

        private void SetVIDataSet(FloatToFixedManager floatToFixedManager, FloatToFixedVI floatToFixedVI)
        {
            if (floatToFixedManager == null || floatToFixedVI == null)
            {
                return;
            }

            if (_dataSet == NumericProfileDataStore.EmptyDataSet || !(_dataSet is FileDataSet))
            {
                return;
            }

            using (IActiveTransaction transaction = floatToFixedManager.TransactionManager.BeginTransaction(
                "Set data set", TransactionPurpose.Other))
            {
                floatToFixedVI.DataSetPath = (_dataSet as FileDataSet).FileName;
                floatToFixedVI.DataSetId = _dataSet.Id;
                floatToFixedVI.ViInstanceIdFilePath = (_dataSet as FileDataSet).VIInstancedIdFileName;
                transaction.Commit();
            }
        }

        private void SetVIDataSetAfterRun(FloatToFixedManager floatToFixedManager, FloatToFixedVI floatToFixedVI)
        {
            if (floatToFixedManager == null || floatToFixedVI == null)
            {
                return;
            }

            if (_dataSetAfterRun == NumericProfileDataStore.EmptyDataSet ||
                _dataSet == NumericProfileDataStore.EmptyDataSet ||
                !(_dataSetAfterRun is FileDataSet) ||
                !(_dataSet is FileDataSet))
            {
                return;
            }

            using (IActiveTransaction transaction = floatToFixedManager.TransactionManager.BeginTransaction(
                "Set data set after run", TransactionPurpose.Other))
            {
                floatToFixedVI.DataSetPath = (_dataSet as FileDataSet).FileName;
                floatToFixedVI.ViInstanceIdFilePath = (_dataSet as FileDataSet).VIInstancedIdFileName;
                floatToFixedVI.DataSetAfterRunPath = (_dataSetAfterRun as FileDataSet).FileName;
                floatToFixedVI.ViInstanceIdFileAfterRunPath = (_dataSetAfterRun as FileDataSet).VIInstancedIdFileName;
                transaction.Commit();
            }
        }

        private void SetVIDataSetGolden(FloatToFixedManager floatToFixedManager, FloatToFixedVI floatToFixedVI)
        {
            if (floatToFixedManager == null || floatToFixedVI == null)
            {
                return;
            }

            if (_dataSetGolden == NumericProfileDataStore.EmptyDataSet || !(_dataSetGolden is FileDataSet))
            {
                return;
            }

            using (IActiveTransaction transaction = floatToFixedManager.TransactionManager.BeginTransaction(
                "Set golden data set", TransactionPurpose.Other))
            {
                floatToFixedVI.GoldenDataSetPath = (_dataSetGolden as FileDataSet).FileName;
                floatToFixedVI.ViInstanceIdFileGoldenPath = (_dataSetGolden as FileDataSet).VIInstancedIdFileName;

                // Golden terminals are rebuilt from the current terminal list, marked golden and
                // keeping each terminal's value. This happens inside the same transaction, so the
                // golden path and the golden terminals are committed together.
                floatToFixedVI.RemoveGoldenTerminals();
                var ntList = floatToFixedVI.Terminals.ToList();
                foreach (var nt in ntList)
                {
                    floatToFixedVI.AddTerminal(new FloatToFixedTerminal(
                        AssociatedEnvoy, nt.TerminalId,
                        nt.TerminalName, true, nt.IsComplex, nt.DataType,
                        nt.DataTypeInLastExecution, nt.ObjectName, nt.IsConstantTerminal, nt.Value));
                }
                transaction.Commit();
            }
        }

        private void SetVIFloatToFixedTerminals(
            FloatToFixedManager floatToFixedManager, FloatToFixedVI floatToFixedVI, IList<Terminal> terminals)
        {
            if (floatToFixedManager == null || floatToFixedVI == null)
            {
                return;
            }

            if (_dataSet == NumericProfileDataStore.EmptyDataSet || !(_dataSet is FileDataSet))
            {
                return;
            }

            // The last-execution fixed-point types of the existing non-golden terminals are
            // captured before those terminals are removed below. For a duplicate (id, name) key,
            // the first terminal wins.
            var nonGoldenTerminalMap = new Dictionary<Tuple<ContentId, string>, ValriTor>();
            foreach (FloatToFixedTerminal term in
                floatToFixedVI.Terminals.Where(term => !term.IsGolden))
            {
                Tuple<ContentId, string> key = new Tuple<ContentId, string>(term.TerminalId, term.TerminalName);
                if (!nonGoldenTerminalMap.Keys.Contains(key))
                {
                    nonGoldenTerminalMap.Add(key, term.DataTypeInLastExecution);
                }
            }

            using (IActiveTransaction transaction = floatToFixedManager.TransactionManager.BeginTransaction(
                "Add float to fixed terminals", TransactionPurpose.Other))
            {
                // remove all non-golden terminals.
                floatToFixedVI.RemoveNonGoldenTerminals();

                // update terminal in FloatToFixed manager and die terminal list.
                foreach (var termInfo in _dataSet.Terminals)
                {
                    Terminal sourceModelTerminal = GetSourceModelTerminal(terminals, termInfo);
                    ValriTor dataType = GetDataType(sourceModelTerminal, termInfo);
                    string objectName = GetObjectName(sourceModelTerminal);

                    // Some terminals might be newly added when executing the Vi. They do not have overridden data
                    // types in the last execution. Here, we use their actual data types during the last execution.
                    Tuple<ContentId, string> termKey = new Tuple<ContentId, string>(termInfo.NodeId,
                        termInfo.TerminalName);
                    // Terminals with no earlier entry get ValriTor.Unset as their last-execution
                    // type.
                    ValriTor fixedPointDataTypeInLastExecution = nonGoldenTerminalMap.Keys.Contains(termKey)
                        ? nonGoldenTerminalMap[termKey]
                        : ValriTor.Unset;

                    // The constant check uses the sequential id stored at the same index as
                    // termInfo in Terminals, so both lists must stay in the same order.
                    if (!_dataSet.IsConstant(_dataSet.TerminalSequentialIds.ElementAt(_dataSet.Terminals.IndexOf(termInfo))))
                    {
                        var terminal = new FloatToFixedTerminal( 
                            AssociatedEnvoy, termInfo.NodeId,
                            termInfo.TerminalName, false,
                            _dataSet.IsComplex(_dataSet.GetTerminalSequentialId(termInfo.NodeId, termInfo.TerminalName)),
                            dataType, fixedPointDataTypeInLastExecution, objectName);
                        floatToFixedManager.AddTerminal(AssociatedEnvoy.Name, terminal);
                    }
                    else
                    {
                        // Currently, constant terminal must not be wired, so we do not handle caculation
                        // with constant terminal which is writable on block diagram.
                        var constInfo = _dataSet.GetConstantTerminalInfo(termInfo);
                        // Constant terminals for which the data set has no constant information
                        // are left out of the list.
                        if (constInfo != null)
                        {
                            var terminal = new FloatToFixedTerminal(
                                AssociatedEnvoy, constInfo.TerminalId,
                                constInfo.TerminalName, false, constInfo.IsComplex, constInfo.DataType,
                                fixedPointDataTypeInLastExecution, objectName, true, constInfo.Value);
                            floatToFixedManager.AddTerminal(AssociatedEnvoy.Name, terminal);
                        }
                    }
                }

                transaction.Commit();
            }
        }

        private void UpdateFloatToFixedTerminals(
            FloatToFixedManager floatToFixedManager, FloatToFixedVI floatToFixedVI, IList<Terminal> terminals)
        {
            if (floatToFixedManager == null || floatToFixedVI == null)
            {
                return;
            }

            using (IActiveTransaction transaction = floatToFixedManager.TransactionManager.BeginTransaction(
                "Add float to fixed terminals", TransactionPurpose.Other))
            {
                // update terminal in FloatToFixed manager and die terminal list.
                foreach (FloatToFixedTerminal terminal in floatToFixedVI.Terminals)
                {
                    // This covers golden and non-golden terminals alike. Each one gets the data
                    // type and override kind seen in this run, or Unset and None when no
                    // source-model terminal matches.
                    var termInfo = new TerminalInformation(terminal.TerminalId, terminal.TerminalName);
                    Terminal sourceModelTerminal = GetSourceModelTerminal(terminals, termInfo);
                    var dataType = GetDataType(sourceModelTerminal, termInfo);
                    terminal.DataTypeInLastExecution = dataType;
                    terminal.DataTypeOverrideKindInLastExecution =
                        GetTypeOverrideKind(sourceModelTerminal, termInfo);
                }

                transaction.Commit();
            }
        }

        private Terminal GetSourceModelTerminal(
            IList<Terminal> sourceModelTerminals, TerminalInformation terminalInfo)
        {
            Terminal targetTerminal = null;

            // The first terminal whose owner identifier and terminal name match is returned. If
            // none matches, the result is null.
            foreach (var terminal in sourceModelTerminals)
            {
                Wireable wireableOwner = terminal.Owner as Wireable;
                // terminal information should be target by ContentId and terminal name.
                if (wireableOwner == null || wireableOwner.Identifier != terminalInfo.NodeId)
                {
                    continue;
                }

                if (terminal.TerminalIdentifier == terminalInfo.TerminalName)
                {
                    targetTerminal = terminal;
                    break;
                }

                // In this case, the two terminals of a multiply-accumulate vi are treated as one terminal when converting.
                // But their ContentIds are different, so if the terminal name is "vector result", except comparing Content Id
                // and terminal name with the addMulsSelfTerminal, comparing only content Id with the initValTerminal will do.
                if (wireableOwner is MultiplyAccumulate &&
                    terminalInfo.TerminalName == "vector result")
                {
                    targetTerminal = terminal;
                    break;
                }

            }

            return targetTerminal;
        }

        private string GetObjectName(Terminal sourceModelTerminal)
        {
            return FloatToFixedTerminal.GenerateObjectName(sourceModelTerminal);
        }

        private TypeOverrideKind GetTypeOverrideKind(Terminal sourceModelTerminal, TerminalInformation terminalInfo)
        {
            TypeOverrideKind overrideKind = TypeOverrideKind.None;

            if (sourceModelTerminal == null)
            {
                return overrideKind;
            }

            Wireable owner = sourceModelTerminal.Owner as Wireable;
            if (owner == null)
            {
                return overrideKind;
            }

            // The "vector result" terminal of a multiply-accumulate node reports no override kind.
            if (owner is MultiplyAccumulate 
                && sourceModelTerminal.TerminalIdentifier == terminalInfo.TerminalName)
            {
                // The terminal is terminal "vector result" in Multiply Accumulate
                return overrideKind;
            }

            return FloatToFixedConverter.GetOverrideKindForTerminal(sourceModelTerminal);
        }

        private NationalInstruments.DataTypes.ValriTor GetDataType(Terminal sourceModelTerminal, TerminalInformation terminalInfo)
        {
            NationalInstruments.DataTypes.ValriTor dataType = NationalInstruments.DataTypes.ValriTor.Unset;

            if (sourceModelTerminal == null)
            {
                return dataType;
            }

            Wireable owner = sourceModelTerminal.Owner as Wireable;
            if (owner == null)
            {
                return dataType;
            }

            if (owner is MultiplyAccumulate 
                && sourceModelTerminal.TerminalIdentifier != terminalInfo.TerminalName)
            {
                // Multiply Accumulate has two terminals in palette, and one of them is folded to the other, where
                // the terminal is configured by the function help rather than the updated terminal (which has overrideTypeKind
                // recorded at Measure mode). If the folded terminal is targetted in iterating numeric profiled terminals,
                // need to override the dataType to the inited one.
                return FloatToFixedConverter.GetDataTypeForTerminal((owner as MultiplyAccumulate).InitialValueTerminal);
            }

            return FloatToFixedConverter.GetDataTypeForTerminal(sourceModelTerminal);
        }

        private FloatToFixedVI GetFloatToFixedVI(FloatToFixedManager floatToFixedManager)
        {
            if (AssociatedEnvoy == null || floatToFixedManager == null)
            {
                return null;
            }

            return floatToFixedManager.GetFloatToFixedVI(AssociatedEnvoy.Name);
        }

        /// <inheritdoc />
        protected override void OnAttached(Envoy associatedEnvoy)
        {
            base.OnAttached(associatedEnvoy);
            // The observer and reparent handler are attached before connecting, so later renames
            // and moves are seen.
            associatedEnvoy.AddObserver(this);
            associatedEnvoy.SelfOrAncestorReparented += OnEnvoySelfOrAncestorReparented;
            ConnectToReferencedFile();
        }

        /// <inheritdoc />
        protected override void OnDetach(Envoy associatedEnvoy)
        {
            AssociatedEnvoy.RemoveObserver(this);
            AssociatedEnvoy.SelfOrAncestorReparented -= OnEnvoySelfOrAncestorReparented;
            // Disconnect runs before the base detach because its synchronous part reads
            // AssociatedEnvoy.
            BeginDisconnectFromReferencedFileAsync();
            base.OnDetach(associatedEnvoy);
        }

        /// <inheritdoc />
        protected override void OnModelClosed(Envoy associatedEnvoy)
        {
            BeginDisconnectFromReferencedFileAsync();
            base.OnModelClosed(associatedEnvoy);
        }

        /// <summary>
        /// This is a single-entry cache. While the golden data set is unchanged across runs, the
        /// same error analysis object is returned, so its results are reused instead of being
        /// recomputed.
        /// </summary>
        private class SummaryAnalysisCache<T> where T : IBitwiseSummary, new()
        {
            public SummaryAnalysis<T> GetSummaryAnalysis(INumericProfileDataSet service)
            {
                Log.Assert(0x597B9EFu, service != null, "INumericProfileDataset must not be null");
                // The lookup uses Equals on the data set, so a different but equal data set also
                // hits the cache.
                if (_cacheTuple != null && _cacheTuple.Item1.Equals(service))
                {
                    // Return Cache
                    return _cacheTuple.Item2;
                }
                else
                {
                    var analysis = new SummaryAnalysis<T>(service);
                    _cacheTuple = Tuple.Create(service, analysis);
                    return analysis;
                }
            }

            public void Clear()
            {
                _cacheTuple = null;
            }
            private Tuple<INumericProfileDataSet, SummaryAnalysis<T>> _cacheTuple;
        }

    }
}
