namespace NationalInstruments.Restricted.Comparison.CompareEngine.Design.ProjectCompare
{
    /// <summary>
    /// How the project compare view orders the files of both sides.
    /// </summary>
    public enum FileSortingStyle
    {
        /// <summary>The source's files are sorted and the target's aligned with them.</summary>
        SortSourceAndAlignTarget,

        /// <summary>The target's files are sorted and the source's aligned with them.</summary>
        SortTargetAndAlignSource
    }
}
