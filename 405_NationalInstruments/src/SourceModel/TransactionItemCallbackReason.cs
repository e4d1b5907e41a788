namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Why a transaction item sets its value back or forth.
    /// </summary>
    public enum TransactionItemCallbackReason
    {
        /// <summary>The transaction is undone.</summary>
        Undo,

        /// <summary>The transaction is redone.</summary>
        Redo,

        /// <summary>The open transaction is canceled.</summary>
        Cancel,

        /// <summary>Not called back by a transaction (the value is set directly).</summary>
        None,

        /// <summary>The transaction is committed.</summary>
        Committed
    }
}
