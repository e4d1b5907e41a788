namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Where a class is located.
    /// </summary>
    internal enum ClassSite
    {
        /// <summary>
        /// Explicit values; keep them stable when adding sites.
        /// </summary>
        Project = 0,
        Addon = 1,
    }
}
