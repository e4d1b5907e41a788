namespace NationalInstruments.Restricted.LabVIEW.VI.NumericProfiling
{
    /// <summary>
    /// Enum which defines different profile modes
    /// </summary>
    public enum NumericProfilingMode
    {
        /// <summary>
        /// Not profiling
        /// </summary>
        None,
        /// <summary>
        /// File write back mode
        /// </summary>
        FileWrite = 3
    }

    /// <summary>
    /// Enum for Numeric Profile UI Status
    /// </summary>
    public enum NumericProfilingStatus
    {
        /// <summary>
        /// Default VI state
        /// </summary>
        RunRequired,

        /// <summary>
        /// GoldenNumericDataSet (I32 based) has been captured and saved apart from the old one (dataSetGolden = dataSet)
        /// </summary>
        GoldenReady,

        /// <summary>
        /// Deviation is available
        /// </summary>
        DeviationReady,

        /// <summary>
        /// Deviations shown are no longer up to date because the VI has been modified
        /// </summary>
        DeviationOutOfDate,

        /// <summary>
        /// Nominal numeric data set is loaded from file
        /// </summary>
        Loaded
    }
}
