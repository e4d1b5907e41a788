namespace NationalInstruments.Comparison.ViewModel
{
    /// <summary>
    /// How an element differs between the two files: only in the target, only in the source, or in both with changes.
    /// </summary>
    public enum CompareResultChangeType
    {
        /// <summary>The element stands only in the target.</summary>
        Added,

        /// <summary>The element stands only in the source.</summary>
        Deleted,

        /// <summary>The element stands in both with differences.</summary>
        Modified
    }
}
