namespace NationalInstruments.Restricted.Analysis.Design
{
    /// <summary>
    /// Whether durations are counted in samples or in seconds.
    /// </summary>
    internal enum DurationUnit
    {
        Samples = 0,
        Seconds = 1
    }

    internal enum ErrorCode
    {
        /// <summary>
        /// Native out-of-memory status; zero means success.
        /// </summary>
        AnalysisOutOfMemory = -20001,

        None = 0
    }
}
