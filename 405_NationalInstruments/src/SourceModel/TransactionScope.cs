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
        Nested,

        /// <summary>A whole (top-level) transaction: 259/390's names for <see cref="None"/>.</summary>
        Transaction = None,

        /// <summary>A top-level transaction (<see cref="None"/>).</summary>
        TopLevel = None
    }
}
