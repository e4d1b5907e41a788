using System;
using System.Collections.Generic;
using System.ComponentModel;
using NationalInstruments.Restricted.SourceModel;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Opens and completes the transactions of a model, and holds its undo and redo stacks.
    /// </summary>
    public interface ITransactionManager : INotifyPropertyChanged
    {
        /// <summary>Raised when an outermost transaction begins (once it is open), and when a transaction is committed,
        /// canceled, undone or redone.</summary>
        event EventHandler<TransactionEventArgs> TransactionStateChanged;

        /// <summary>Raised when an outermost transaction has ended (committed, canceled, undone or redone), after
        /// <see cref="TransactionStateChanged"/>: 351's stacked structure ends its label edit then.</summary>
        event EventHandler<TransactionEventArgs> TransactionEnded;

        /// <summary>Raised when an outermost transaction is committed, after <see cref="TransactionStateChanged"/>.</summary>
        event EventHandler<TransactionEventArgs> TransactionCommitted;

        /// <summary>Raised in passes after an outermost transaction is committed, undone or redone (see
        /// <see cref="AtomicActionCompleteEventArgs"/>).</summary>
        event EventHandler<AtomicActionCompleteEventArgs> AtomicActionComplete;

        /// <summary>Gets the recruiter that records the changes in the open transaction.</summary>
        ITransactionRecruiter TransactionRecruiter { get; }

        /// <summary>Gets or sets whether the model may still be edited in the background (edits of the
        /// <see cref="TransactionPurpose.Background"/> kind that no user made, such as a load's follow-up work); a model
        /// that is only shown once loaded (a comparison's, a live system's) turns it off. Nothing in this generation
        /// edits in the background yet, so nothing reads it.</summary>
        bool BackgroundEditsAllowed { get; set; }

        /// <summary>Gets the element whose model the manager transacts (a source file or a project).</summary>
        Element Owner { get; }

        /// <summary>
        /// Gets whether a transaction may begin now, and whether it would dirty the model it changes.
        /// </summary>
        /// <returns>The state.</returns>
        BeginTransactionState ShouldBeginTransaction();

        /// <summary>Gets the notification manager that tells the model's observers of the changes the transactions
        /// apply.</summary>
        IModelNotificationManager NotificationManager { get; }

        /// <summary>Gets the lock of the model.</summary>
        SourceModelLock Lock { get; }

        /// <summary>Gets whether the model is locked against edits.</summary>
        bool Locked { get; }

        /// <summary>Gets the outermost open transaction, or null.</summary>
        IActiveTransaction ActiveCompositeTransaction { get; }

        /// <summary>Gets whether a transaction is open.</summary>
        bool IsTransacting { get; }

        /// <summary>Gets whether a transaction of the manager has begun and not yet ended.</summary>
        bool IsTransactionStarted { get; }

        /// <summary>Gets whether the outermost open transaction is a user's (the multirate diagram's IP nodes apply a
        /// configuration dialog's changes only within one).</summary>
        bool IsOuterTransactionAUser { get; }

        /// <summary>Gets whether an atomic action (<see cref="BeginAtomicAction"/>) is open.</summary>
        bool InAtomicAction { get; }

        /// <summary>Gets whether an atomic action is open or the manager is telling of a transaction's changes (362's data
        /// grids start no interactive transaction then).</summary>
        bool InAtomicActionOrNotification { get; }

        /// <summary>Gets whether the model needs changes of the managers of linked editing contexts that are not applied to it yet.</summary>
        bool RequiresUnappliedChangesFromLinkedManagers { get; }

        /// <summary>Gets whether the model holds changes not yet applied to the managers of linked editing contexts.</summary>
        bool HasUnappliedChangesForLinkedManagers { get; }

        /// <summary>Gets whether a transaction is being undone.</summary>
        bool IsInRollback { get; }

        /// <summary>Gets whether a transaction is being redone.</summary>
        bool IsInRecommit { get; }

        /// <summary>Gets or sets whether the model counts as changed when its undo stack is at the last save.</summary>
        bool DefaultDirtyState { get; set; }

        /// <summary>Gets whether the model changed since it was last saved.</summary>
        bool IsDirty { get; }

        /// <summary>Gets the committed transactions that can be undone, oldest first.</summary>
        IList<ICompletedTransaction> UndoList { get; }

        /// <summary>Gets the undone transactions that can be redone, the next to redo last.</summary>
        IList<ICompletedTransaction> RedoList { get; }

        /// <summary>Opens a user transaction (nested in the open one, if any).</summary>
        IActiveTransaction BeginTransaction(string description);

        /// <summary>Opens a transaction (nested in the open one, if any).</summary>
        IActiveTransaction BeginTransaction(string description, TransactionPurpose purpose);

        /// <summary>Gets the owner of the open interactive transaction (a drag, a resize), or null.</summary>
        IInteractiveTransactionOwner InteractiveTransactionOwner { get; }

        /// <summary>Opens an interactive transaction for an owner: the user transactions begun until the owner ends it
        /// (<see cref="EndInteractiveTransaction"/>) are collated into it, so that it is undone as one. An interactive
        /// transaction of another owner still open is completed first.</summary>
        IActiveTransaction BeginInteractiveTransaction(string description, IInteractiveTransactionOwner owner);

        /// <summary>Commits, or cancels, the interactive transaction of an owner; nothing when the owner has none open.</summary>
        void EndInteractiveTransaction(IInteractiveTransactionOwner owner, bool cancel);

        /// <summary>Begins an atomic action: the transactions committed until it is disposed raise
        /// <see cref="AtomicActionComplete"/> once, when the outermost atomic action ends.</summary>
        IDisposable BeginAtomicAction();

        /// <summary>Runs an action in a transaction and commits it.</summary>
        void Transact(string description, TransactionPurpose purpose, Action action);

        /// <summary>Runs an action in a transaction of its own (not nested) and commits it.</summary>
        void TransactTopLevel(string description, TransactionPurpose purpose, Action action);

        /// <summary>Runs an action in a transaction of its own, commits it and keeps it off the undo stack.</summary>
        void TransactTopLevelAndDiscard(string description, Action action);

        /// <summary>As <see cref="TransactTopLevelAndDiscard"/>, and the model counts as changed afterwards.</summary>
        void TransactTopLevelAndDiscardMarkingDirty(string description, Action action);

        /// <summary>Undoes the last committed transaction; false when there is none.</summary>
        bool Undo();

        /// <summary>Redoes the last undone transaction; false when there is none.</summary>
        bool Redo();

        /// <summary>Marks the current state as saved: the model is not dirty until it changes again.</summary>
        void MarkSaved();

        /// <summary>Clears the undo and redo stacks.</summary>
        void DiscardAllTransactions();

        /// <summary>Gets or sets whether the next outermost transaction committed clears the undo and redo stacks (as
        /// <see cref="DiscardAllTransactions"/>, the model keeping its dirty state); the switch turns itself off then (the
        /// older generation's manager had it; 341's deployment and 133's migration make changes that aren't to be undone).</summary>
        bool DiscardTransactionsOnCommit { get; set; }

        /// <summary>Runs an action once when the open transaction is committed (at once if none is open); a later action of the same owner and name replaces it.</summary>
        void AttachNamedPostTransactionSideEffect(object owner, string name, Action action);

        /// <summary>Gets the items of a transaction and of the transactions nested in it, in order.</summary>
        IEnumerable<TransactionItem> GetFlattenedListOfTransactionItems(ITransactionInfo transaction);

        /// <summary>Writes the undo stack, from one index for a count of transactions, for diagnostics.</summary>
        void PrintUndoStack(System.Text.StringBuilder builder, int startIndex, int count);

        /// <summary>Writes the whole undo stack, for diagnostics.</summary>
        void PrintUndoStack(System.Text.StringBuilder builder);
    }
}
