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
        Redone,

        /// <summary>The name the selection tools use for <see cref="Completed"/>.</summary>
        CompletedTransactionCommitted = Completed,

        /// <summary>The name 341's root diagram view model uses for <see cref="Completed"/>.</summary>
        Committed = Completed,

        /// <summary>The name the selection tools use for <see cref="Canceled"/>: the changes of a transaction were
        /// reverted.</summary>
        CompletedTransactionReverted = Canceled,

        /// <summary>The name the selection tools use for <see cref="Undone"/>.</summary>
        CommittedTransactionUndone = Undone,

        /// <summary>The name the selection tools use for <see cref="Redone"/>: the undone changes were put back, so the
        /// selection after them is shown again.</summary>
        CommittedTransactionDiscarded = Redone,

        /// <summary>The name the compiler uses for <see cref="Completed"/>: a transaction finished.</summary>
        Finish = Completed,

        /// <summary>The name the compiler uses for <see cref="Undone"/>.</summary>
        Undo = Undone,

        /// <summary>The name the compiler uses for <see cref="Redone"/>.</summary>
        Redo = Redone,

        /// <summary>No transaction changed state (the compiler ignores such a notice).</summary>
        None = -1,
        // Named by 371's lowpass filter alert service (number not in the tree): a transaction began; its end is the
        // notification every transaction gives when it completes.
        TransactionStarted = 4,
        TransactionEnded = Completed,
        // Named by 322's configurable transaction logger (numbers not in the tree).
        Created = 5,
        Deleted = 6,
        Exception = 7,
        Valid = 8,
        Failed = 9,
        Invalid = 10,
        Rollback = 11,
    }
}
