namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// What to return for column headers.
    /// </summary>
    public enum ColumnHeadingsSelectionMode
    {
        /// <summary>
        /// No column labels.
        /// </summary>
        None,
        /// <summary>
        /// One across all the columns in a numeric table.
        /// </summary>
        Once,
        /// <summary>
        /// One for every contiguous segment in a numeric table.
        /// </summary>
        OnePerSegment
    }
}
