using System.Collections.Generic;
using System.ComponentModel;
using NationalInstruments.Core;
using NationalInstruments.VI.FloatToFixed;
using NationalInstruments.Shell;

namespace NationalInstruments.Restricted.LabVIEW.VI.NumericProfiling
{
    /// <summary>
    /// Service, in VI Execution Framework, used to coordinate profiling data collection.
    /// </summary>
    public interface INumericProfilingService : INotifyPropertyChanged
    {
        /// <summary>
        /// This property is System-wide setting to allow or disallow profiling.
        /// </summary>
        bool Included { get; set; }
        /// <summary>
        /// Whether profiling is enabled for the host process i.e. Desktop Execution Target or LabVIEW.exe, is set on service after construction and before first run.
        /// </summary>
        bool Enabled { get; set; }
        /// <summary>
        /// If onOrOff is true, will ask the VI execution service to turn profiling on if Enabled==true. If onOrOff is false, will ask the VI
        /// execution service to turn profiling off.
        /// Called when the debugging state of the application changes. 
        /// </summary>
        void TurnOnOrTurnoffService(bool onOrOff);

        /// <summary>
        /// True shortly after a run was completed and false at the point when data visualization is available.
        /// </summary>
        bool HasRun { get; }
        /// <summary>
        /// Gets only those terminals that are marked by traversal analysis as points of interest in profiling.
        /// </summary>
        IEnumerable<TerminalInformation> GoldenTerminals { get; }
        /// <summary>
        /// The profiling mode. Must be at service before first Run.
        /// </summary>
        NumericProfilingMode Mode { get; set; }
        /// <summary>
        /// Set to true after data set is passed to constructor of computation thread.
        /// </summary>
        bool Flushed { get; }
        /// <summary>
        /// Obtained from VI execution framework.
        /// </summary>
        INumericProfileDataSet DataSet { get; }
        /// <summary>
        /// Available after a run has completed. Off-thread processesing means this value could evaluate to null even after a run has completed.
        /// </summary>
        INumericProfileDataSet DataSetAfterRun { get; }
        /// <summary>
        /// Available after a set of directories is selected has completed. Off-thread processesing means this value could evaluate to null even after a selection has been made for delta.
        /// </summary>
        INumericProfileDataSet DataSetGolden { get; }
        /// <summary>
        /// Available after error analysis has completed.
        /// </summary>
        INumericAnalysis<BitwiseErrors> ErrorAnalysisAfterRun { get; }
        /// <summary>
        /// Available after overflow analysis has completed.
        /// </summary>
        INumericAnalysis<OverflowCounts> OverflowAnalysisAfterRun { get; }
        /// <summary>
        /// Available after dual channel analysis has completed. This is an analysis that tries to guess LSB/MSB labels for a terminal by interpreting
        /// ValueWasDuplicated events.
        /// </summary>
        INumericAnalysis<DualChannelAnalysis> DualChannelAnalysisAfterRun { get; }
        /// <summary>
        /// Profiling status - this can take a number of state values.
        /// </summary>
        NumericProfilingStatus ProfilingStatus { get; }

        /// <summary>
        /// This function is for internal infrastructure only. Loads values from file system.
        /// </summary>
        /// <param name="dataSetFileName">Data Set.</param>
        /// <param name="dataSetAfterRunFileName">Data Set After Run Execution.</param>
        /// <param name="goldenDataSetFileName">Data Set Golden Copy.</param>
        /// <param name="dataSetId">Same number as was passed to Start()</param>
        /// <param name="terminals">The terminals to load data for.</param>
        /// <param name="runCount">The number of VI executions since profiling began.</param>
        /// <param name="viInstanceIdFile">Id of VI instance the dataset came from.</param>
        /// <param name="viInstanceIdFileAfterRun">Id of VI instance the dataset afterRun came from.</param>
        /// <param name="viInstanceIdFileGolden">Id of VI instance the dataset golden came from.</param>
        void LoadDataSet(string dataSetFileName, string dataSetAfterRunFileName, string goldenDataSetFileName, int dataSetId, IEnumerable<NationalInstruments.VI.FloatToFixed.FloatToFixedTerminal> terminals, uint runCount, string viInstanceIdFile, string viInstanceIdFileAfterRun, string viInstanceIdFileGolden);

        /// <summary>
        /// This function is to kick off off-thread processing. Data from running or prior to this operation gets analyzed.
        /// </summary>
        void DoAnalysisAsync();
        /// <summary>
        /// Clears intermediate data recorded during run i.e. DataSet.
        /// </summary>
        void Flush();
        /// <summary>
        /// Called for any profiling related cleanup actions that need to happen when a referenced file is renamed.
        /// </summary>
        /// <param name="oldVIName">VI with old path.</param>
        /// <param name="newVIName">VI with new path.</param>
        void OnReferencedFileRenamed(string oldVIName, string newVIName);
        /// <summary>
        /// Only intended to be utilized by VI Compare. 
        /// </summary>
        void BuildFloatToFixedTerminals();
    }

    /// <summary>
    /// Must be in sync with 910_NumericProfile.AsyncCallBackType.
    /// </summary>
    [System.Runtime.InteropServices.UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl, BestFitMapping = false, ThrowOnUnmappableChar = true)]
    public delegate void NumericProfileCallbackReal(int numericDataSetId, int terminalId, double value, int overflow);

    /// <summary>
    /// Must be in sync with 910_NumericProfile.AsyncCallBackType.
    /// </summary>
    [System.Runtime.InteropServices.UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl, BestFitMapping = false, ThrowOnUnmappableChar = true)]
    public delegate void NumericProfileCallbackCmplx(int numericDataSetId, int terminalId, double valueReal, double valueImag, int overflowReal, int overflowImag);

    /// <summary>
    /// Provides mode in which profiling can operate. The value none means profiling is off. Thie
    /// value none is used because that is how the executive is configured via the work cell.
    /// </summary>
    public enum NumericProfilingMode
    {
        /// <summary>
        /// Specified profiling is turned off.
        /// </summary>
        None = 0,
        /// <summary>
        /// Specified to record profiling information to file during run.
        /// </summary>
        FileWrite = 3,    // callback.FileWriteDuringExecution
    }

    /// <summary>
    /// Profiling status.
    /// </summary>
    public enum NumericProfilingStatus
    {
        /// <summary>
        /// Indicates no run has been attempted.
        /// </summary>
        RunRequired = 0,

        /// <summary>
        /// Indicates a run has completed and a golden set is available.
        /// </summary>
        GoldenReady = 1,

        /// <summary>
        /// Indicates golden set is set and a run has been completed.
        /// </summary>
        DeviationReady = 2,
        /// <summary>
        /// Indicates the deviation set is valid, but golden is not because a run has completed since the date of the golden recording.
        /// </summary>
        DeviationOutOfDate = 3,
        /// <summary>
        /// Indicates data set is intialized from file.
        /// </summary>
        Loaded = 4,
    }

    /// <summary>
    /// Called when a source terminal is replaced.
    /// </summary>
    /// <param name="existingTerminal">Old terminal.</param>
    /// <param name="newTerminal">New terminal.</param>
    public delegate void OnSourceTerminalReplacedHandler(NationalInstruments.Dfir.Terminal existingTerminal, NationalInstruments.Dfir.Terminal newTerminal);

    /// <summary>
    /// Called to find out what values a constant takes.
    /// </summary>
    /// <param name="constant">Dfir constant.</param>
    /// <returns>Values of the constant.</returns>
    public delegate object ValuesForConstant(NationalInstruments.Dfir.Constant constant);

    /// <summary>
    /// Called to find out what nodes and what terminals within those nodes to whether or not profiling is to happen on them.
    /// Executes on thread that calls Run.
    /// </summary>
    /// <param name="dfirRoot">Dfir root.</param>
    /// <param name="numericProfilingOptions">options specifying what to profile.</param>
    /// <param name="cancellationToken">Used to cancel analysis.</param>
    /// <returns>Structure indicating what to profile.</returns>
    public delegate SelectionForNumericProfiling SelectForNumericProfiling(NationalInstruments.Dfir.DfirRoot dfirRoot, INumericProfilingOptions numericProfilingOptions, NationalInstruments.Compiler.CompileCancellationToken cancellationToken);
}
