namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// What the owner of an open interactive or asynchronous transaction lets happen to it when a new one starts
    /// (its owner's NewTransactionStarting answer).
    /// </summary>
    public enum TransactionTransferPolicy
    {
        /// <summary>The open transaction is completed at once and the new one begins.</summary>
        ImmediatelyTransfer,

        /// <summary>The open transaction is canceled and the new one begins.</summary>
        CancelCurrent,

        /// <summary>The new transaction begins inside the open one, which stays open.</summary>
        Nest,

        /// <summary>The open transaction is handed to the new owner.</summary>
        PassOwnership,

        /// <summary>The open transaction is transferred only while it has left the undo and redo lists untouched.</summary>
        IfNoRedoUndoEntries,

        /// <summary>The open transaction is never transferred: it is completed before the new one begins.</summary>
        Never,

        // The names 362's list box adorner answers with: the text tool's transaction takes over once the open one is
        // completed; any other owner's is not transferred.
        CompleteExisting = ImmediatelyTransfer,
        NotSupported = Never,
        // The name 390 uses for CancelCurrent.
        Cancel = CancelCurrent,

        // Values 362's data grid and table editors name (plain values; nothing here gives them behaviour of their own).
        None = 6,

        // Names 381's dataflow diagram control answers with: its open transaction is committed outside the new one,
        // which is what ImmediatelyTransfer does; the repeating form, which it answers to a placement tool, is a plain value
        // that the transaction manager completes the same way.
        CommitOutside = ImmediatelyTransfer,
        CommitOutsideRepeatTransfer = 7,
        // 235's container resize thumb: another interactive operation may take over its open transaction.
        AcceptTransfer = PassOwnership,
        // 263's linear-algebra view models: their open transaction is completed before a new one (Exclusive), or the new one
        // begins inside it, which goes on (Ignore).
        Exclusive = ImmediatelyTransfer,
        Ignore = Nest,
    }
}
