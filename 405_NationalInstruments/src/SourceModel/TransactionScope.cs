namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Where a transaction whose state changed stands (see <see cref="TransactionEventArgs.Scope"/>).
    /// </summary>
    public enum TransactionScope
    {
        /// <summary>A top-level transaction.</summary>
        None,

        /// <summary>A transaction inside another.</summary>
        Nested
    }
}
