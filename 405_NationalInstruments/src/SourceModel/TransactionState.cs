namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The state of a transaction or of a transaction item.
    /// </summary>
    public enum TransactionState
    {
        /// <summary>The transaction is open.</summary>
        Pending,

        /// <summary>The transaction was committed.</summary>
        Committed,

        /// <summary>The transaction was canceled (rolled back before it was committed).</summary>
        Canceled,

        /// <summary>The transaction was undone.</summary>
        RolledBack,

        /// <summary>The transaction was redone.</summary>
        RolledForward
    }
}
