using NationalInstruments.VI.FloatToFixed;
using System.Collections.Generic;
using System.ComponentModel;

namespace NationalInstruments.Restricted.LabVIEW.VI.NumericProfiling
{
    /// <summary>
    /// Interface for the core profiling service
    /// </summary>
    public interface INumericProfilingService : INotifyPropertyChanged
    {
        /// <summary>
        /// Gets or sets a value indicating whether the service as a whole is included in the compilation
        /// A value of 'true' is like profiling is on while compiling the VI
        /// A value of 'false' is equivalent to profiling unchecked in a VI
        /// </summary>
        bool Included { get; set; }

        /// <summary>
        /// Gets or sets whether the service is enabled (usually corresponds to a non-default "Profile" button)
        /// </summary>
        bool Enabled { get; set; }

        /// <summary>
        /// Determines service's enablement state
        /// </summary>
        /// <param name="onOrOff">true if service should be enabled</param>
        void TurnOnOrTurnoffService(bool onOrOff);

        /// <summary>
        /// Indicates if the Numeric Only Profile has been run
        /// </summary>
        bool HasRun { get; }

        /// <summary>
        /// Gets terminals that have been captured as a golden, returns empty enumerable if profile operation has not be run
        /// </summary>
        IEnumerable<TerminalInformation> GoldenTerminals { get; }

        /// <summary>
        /// Gets or sets the mode of numeric profiling
        /// </summary>
        NumericProfilingMode Mode { get; set; }

        /// <summary>
        /// Represents if service is flushed (make DataCapturedAfterRun to Null) or not
        /// </summary>
        bool Flushed { get; }

        /// <summary>
        /// Data captured DURING current compilation
        /// </summary>
        INumericProfileDataSet DataSet { get; }

        /// <summary>
        /// Data captured AFTER the last complete run of the current VI
        /// </summary>
        INumericProfileDataSet DataSetAfterRun { get; }

        /// <summary>
        /// Data captured AFTER the last ACCEPTED run of the current VI
        /// </summary>
        INumericProfileDataSet DataSetGolden { get; }

        /// <summary>
        /// Provides the error analysis object
        /// </summary>
        INumericAnalysis<BitwiseErrors> ErrorAnalysisAfterRun { get; }

        /// <summary>
        /// Provides the overflow analysis object
        /// </summary>
        INumericAnalysis<OverflowCounts> OverflowAnalysisAfterRun { get; }

        /// <summary>
        /// Provides the dual channel analysis
        /// </summary>
        INumericAnalysis<DualChannelAnalysis> DualChannelAnalysisAfterRun { get; }

        /// <summary>
        /// Gets the status of numeric profile
        /// </summary>
        NumericProfilingStatus ProfilingStatus { get; }

        /// <summary>
        /// Load a data set from from file
        /// </summary>
        /// <param name="dataSetFileName">data profile report file name</param>
        /// <param name="dataSetAfterRunFileName">latest run data profile file name</param>
        /// <param name="goldenDataSetFileName">golden data profile file name</param>
        /// <param name="dataSetId">id of the data set</param>
        /// <param name="terminals">list of valid terminals</param>
        /// <param name="runCount">run count</param>
        /// <param name="viInstanceIdFile">vi instance file id</param>
        /// <param name="viInstanceIdFileAfterRun">vi instance file id</param>
        /// <param name="viInstanceIdFileGolden">vi instance file id</param>
        void LoadDataSet(
            string dataSetFileName,
            string dataSetAfterRunFileName,
            string goldenDataSetFileName,
            int dataSetId,
            IEnumerable<FloatToFixedTerminal> terminals,
            uint runCount,
            string viInstanceIdFile,
            string viInstanceIdFileAfterRun,
            string viInstanceIdFileGolden);

        /// <summary>
        /// Perform analysis of the numeric data asynchronously
        /// </summary>
        void DoAnalysisAsync();

        /// <summary>
        /// Flushes all data in memory
        /// </summary>
        void Flush();

        /// <summary>
        /// Handles the event of a referenced file rename.
        /// </summary>
        /// <param name="oldVIName">The old VI file name.</param>
        /// <param name="newVIName">The new VI file name.</param>
        void OnReferencedFileRenamed(string oldVIName, string newVIName);

        /// <summary>
        /// Builds a list of <see cref="FloatToFixedTerminal"/> to use as proposed terminals and hide terminals.
        /// </summary>
        void BuildFloatToFixedTerminals();
    }
}
