namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Modes used to compare strings.
    /// </summary>
    public enum StringCompareMode
    {
        /// <summary>
        /// Values match PathCompareMode for shared members; keep them aligned.
        /// </summary>
        Equals = 0,
        NotEqual = 1,
        Contains = 2,
        StartsWith = 3,
        EndsWith = 4,
        MatchesPattern = 5,
    }
}
