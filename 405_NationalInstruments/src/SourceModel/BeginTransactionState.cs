namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Whether a transaction may begin now, and whether it would dirty what it changes (written new: the transaction
    /// manager's <see cref="ITransactionManager.ShouldBeginTransaction"/> answers it).
    /// </summary>
    public enum BeginTransactionState
    {
        /// <summary>No transaction may begin (an undo or redo is replaying one).</summary>
        NotAllowed,

        /// <summary>A transaction may begin; it leaves its model clean.</summary>
        Allowed,

        /// <summary>A transaction may begin, and it dirties its model.</summary>
        AllowedAndDestinationDirty,

        // The names 362's plot and graph models test for "begin no transaction": the same as NotAllowed.
        NoTransaction = NotAllowed,
        DiscardTransaction = NotAllowed,
        Disallow = NotAllowed,
        AllowOnlyMuteEvent = NotAllowed,
        Ignore = NotAllowed,
        Disallowed = NotAllowed,
        // The names 362's list box and cursor view models switch on: a transaction may begin.
        NormalTransaction = Allowed,
        MenuInitiator = Allowed,
        TransactionInitiator = AllowedAndDestinationDirty,
        /// <summary>A transaction is already open: the change is made within it.</summary>
        PerformInTransactionContext,
        /// <summary>The name 309's constants use for <see cref="PerformInTransactionContext"/>.</summary>
        ActiveTransactionFound = PerformInTransactionContext,
        /// <summary>The name 309's literals use for <see cref="Allowed"/>: the work begins a transaction of its own.</summary>
        TransactionRequired = Allowed,
        /// <summary>The names 341's system model uses for <see cref="Allowed"/>: a transaction of its own is begun.</summary>
        WillForceBeginTransaction = Allowed,
        CreateNew = Allowed,

        // Values 362's data grid and table editors name (plain values; nothing here gives them behaviour of their own).
        BeginTopLevel = 4,
        RelyOnCaller = 5,
        BeginNested = 6,
        NonTransacting = 7,
        Transacting = 8,
    }
}
