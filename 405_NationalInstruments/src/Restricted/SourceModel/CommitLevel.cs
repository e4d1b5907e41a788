namespace NationalInstruments.Restricted.SourceModel
{
    /// <summary>
    /// Whether a commit completes a transaction or an intermediate (nested) step of it.
    /// </summary>
    public enum CommitLevel
    {
        /// <summary>The commit completes the transaction.</summary>
        Complete,

        /// <summary>The commit completes a nested step; the outer transaction stays open.</summary>
        Intermediate
    }
}
