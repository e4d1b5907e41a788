namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Modes used to compare paths.
    /// </summary>
    public enum PathCompareMode
    {
        /// <summary>
        /// NotAPath has no StringCompareMode counterpart; the shared values match that enum.
        /// </summary>
        Equals = 0,
        NotEqual = 1,
        Contains = 2,
        StartsWith = 3,
        EndsWith = 4,
        MatchesPattern = 5,
        NotAPath = 6,
    }
}
