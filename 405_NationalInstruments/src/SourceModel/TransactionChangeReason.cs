namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Why the transactions of a manager changed state.
    /// </summary>
    public enum TransactionChangeReason
    {
        /// <summary>A transaction was committed.</summary>
        Completed,

        /// <summary>A transaction was canceled.</summary>
        Canceled,

        /// <summary>A transaction was undone.</summary>
        Undone,

        /// <summary>A transaction was redone.</summary>
        Redone
    }
}
