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

    /// <summary>
    /// How the multiple tone measurements order the tones they find: the values the test panel's column headers write
    /// into the node's "sorting" terminal (an Int32 typedef, so they are Int32 constants). Numbers not in the tree:
    /// the first free values of this table, the two the panel's range check accepts.
    /// </summary>
    internal static class SortType
    {
        /// <summary>By location in the spectrum (the frequency column).</summary>
        public const int Frequency = 0;

        /// <summary>From the highest amplitude down (the amplitude column).</summary>
        public const int Amplitude = 1;
    }
}
