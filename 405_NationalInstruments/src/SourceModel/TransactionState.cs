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
        RolledForward,
        /// <summary>An item recorded while an element is set up (its first values), before it is part of an edit.</summary>
        Initialized,
        /// <summary>An item recorded while a document loads (values read from the file).</summary>
        DocumentLoaded,
        /// <summary>The name an open transaction goes by: <see cref="Pending"/>.</summary>
        Active = Pending,
        /// <summary>The name a committed edit goes by, as the caches that take a transaction's edits read it:
        /// <see cref="Committed"/>.</summary>
        Edited = Committed,
        /// <summary>The name a committed value change goes by: <see cref="Committed"/>.</summary>
        ValueChanged = Committed,
        /// <summary>The name an undone edit goes by: <see cref="RolledBack"/>.</summary>
        Undone = RolledBack,
        /// <summary>The name a redone edit goes by: <see cref="RolledForward"/>.</summary>
        Redone = RolledForward,
        // The names 259/390 test: a closed (committed) transaction, a canceled one, one being rolled back (undone).
        Closed = Committed,
        Cancelled = Canceled,
        RollingBack = RolledBack,
        // The states 341's diagram view model tests beside RolledBack (its switch lists all three): an undo that stopped
        // part way, and one that finished with errors. This transaction manager's undo either completes or throws, so it
        // gives neither; they are states of their own.
        UndoIncomplete = DocumentLoaded + 1,
        UndoCompletedWithErrors = DocumentLoaded + 2,

        // Values 362's data grid and table editors name (plain values; nothing here gives them behaviour of their own).
        Committing = 9,
        Reconstituting = 10,

        // The names 309's type definition control view model tests: a transaction being canceled is Canceled; an
        // arriving one and a delete are plain values (nothing here gives them behaviour of their own).
        Cancelling = Canceled,
        Arriving = 11,
        Delete = 12,

        // The names 351's HTML connection tests beside Undone (plain values; nothing here gives them behaviour of their own).
        Clearing = 13,
        Executing = 14,
        Disposed = 15,
        // Named by 371's lowpass filter alert service (next free value, number not in the tree): a transaction rolled back on failure.
        Failed = 16,
    }
}
