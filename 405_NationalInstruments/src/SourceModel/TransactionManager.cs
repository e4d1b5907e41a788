/*
 * Keeps a model's open nested transactions, its undo and redo lists and its dirty state. Begin
 * pushes a transaction (the outermost one also takes the write lock and the logger),
 * ManagerRecruiter enlists each change into the innermost open transaction, and EndTransaction
 * pops it. A nested transaction is closed into its parent. The outermost one first runs the batch
 * rules on commit, then is recorded for undo, runs its side effects, notifies observers and runs
 * the deferred top-level actions. Undo and Redo replay a completed transaction with IsInRollback
 * or IsInRecommit set, which blocks new transactions and recording, then notify and run the
 * actions waiting on the replay.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Text;
using NationalInstruments.Core;
using NationalInstruments.Restricted.SourceModel;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Opens and completes the transactions of a model, and holds its undo and redo stacks. Transactions nest: a
    /// transaction begun while another is open is part of it, and committing it hands its changes to the outer one.
    /// Committing the outermost transaction puts it on the undo stack (unless it is not the user's, or discarded),
    /// runs its side effects and tells the observers of the changed elements.
    /// </summary>
    public partial class TransactionManager : ITransactionManager, ITransactionReporter
    {
        /// <summary>
        /// Outermost first, innermost last: CurrentTransaction reads the last entry,
        /// ActiveCompositeTransaction the first, and EndTransaction only ever pops the last.
        /// </summary>
        private readonly List<Transaction> _openTransactions = new List<Transaction>();
        /// <summary>
        /// TransactTopLevelAndDiscard calls asked for while a transaction was open; they are
        /// copied, cleared and run at the end of each EndTransaction of an outermost transaction.
        /// </summary>
        private readonly List<Action> _deferredTopLevelActions = new List<Action>();
        /// <summary>
        /// The rule RunRules is executing, stamped as InitiatingRule on every item enlisted while
        /// it runs; null outside RunRules.
        /// </summary>
        private ModelBatchRule _runningRule;
        /// <summary>
        /// Committed user transactions, oldest first; Undo takes the last entry and Redo puts
        /// entries back on the end.
        /// </summary>
        private readonly List<ICompletedTransaction> _undoList = new List<ICompletedTransaction>();
        /// <summary>
        /// Undone transactions, most recently undone last; recording a new commit for undo clears
        /// it.
        /// </summary>
        private readonly List<ICompletedTransaction> _redoList = new List<ICompletedTransaction>();
        /// <summary>
        /// Keyed by owner and name, so attaching the same name again replaces the earlier action;
        /// cleared whenever an outermost transaction commits or is canceled.
        /// </summary>
        private readonly Dictionary<Tuple<object, string>, PostTransactionInfo> _namedSideEffects = new Dictionary<Tuple<object, string>, PostTransactionInfo>();
        /// <summary>
        /// The top of the undo list at the last MarkSaved, or null; IsDirty compares the current
        /// top against it, so undoing back to this point reads clean again.
        /// </summary>
        private ICompletedTransaction _savedTransaction;
        /// <summary>
        /// Set by TransactTopLevelAndDiscardMarkingDirty and by DiscardAllTransactions when the
        /// model was dirty; only MarkSaved clears it.
        /// </summary>
        private bool _markedDirty;
        /// <summary>
        /// Backing field of DefaultDirtyState, which keeps IsDirty true and makes
        /// ShouldBeginTransaction report the destination as dirty.
        /// </summary>
        private bool _defaultDirtyState;
        private bool _locked;

        // The host's transaction logger (its TransactionLoggerContainer's), when set and enabled, taken as the outermost
        // transaction begins, so each transaction's end reaches the logger its begin reached.
        private TransactionLogger _logger;

        /// <summary>
        /// Creates the transaction manager of a model.
        /// </summary>
        /// <param name="owner">The root element of the model, or null.</param>
        public TransactionManager(Element owner)
        {
            Owner = owner;
            // The lock is named after the owner's type, or after this class when there is no
            // owner.
            Lock = new SourceModelLock(owner?.GetType().Name ?? nameof(TransactionManager));
            TransactionRecruiter = new ManagerRecruiter(this);
            NotificationManager = new ModelNotificationManager(owner);
        }

        /// <summary>Gets the notification manager that tells the model's observers of its changes.</summary>
        internal IModelNotificationOperate NotificationManager { get; }

        /// <inheritdoc />
        IModelNotificationManager ITransactionManager.NotificationManager => NotificationManager;

        /// <inheritdoc />
        public event EventHandler<TransactionEventArgs> TransactionStateChanged;

        /// <inheritdoc />
        public event EventHandler<TransactionEventArgs> TransactionEnded;

        /// <inheritdoc />
        public event EventHandler<TransactionEventArgs> TransactionCommitted;

        /// <inheritdoc />
        public event EventHandler<AtomicActionCompleteEventArgs> AtomicActionComplete;

        /// <inheritdoc />
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>Gets the root element of the model, or null.</summary>
        public Element Owner { get; }

        /// <inheritdoc />
        public BeginTransactionState ShouldBeginTransaction()
        {
            // No transaction may begin while an undo or redo replays one.
            if (IsInRollback || IsInRecommit)
            {
                // Begin would throw here, so callers can test first.
                return BeginTransactionState.NotAllowed;
            }
            // With the default dirty state set, beginning is still allowed but reported as making
            // the destination dirty.
            return DefaultDirtyState ? BeginTransactionState.AllowedAndDestinationDirty : BeginTransactionState.Allowed;
        }

        /// <inheritdoc />
        public ITransactionRecruiter TransactionRecruiter { get; }

        /// <inheritdoc />
        public SourceModelLock Lock { get; }

        /// <inheritdoc />
        public bool Locked
        {
            get
            {
                return _locked;
            }

            set
            {
                // PropertyChanged is raised only when the value really changes.
                if (_locked != value)
                {
                    _locked = value;
                    OnPropertyChanged(nameof(Locked));
                }
            }
        }

        /// <inheritdoc />
        public IActiveTransaction ActiveCompositeTransaction => _openTransactions.Count > 0 ? new ActiveTransaction(_openTransactions[0], false) : null;

        /// <inheritdoc />
        public bool IsTransacting => _openTransactions.Count > 0;

        /// <inheritdoc />
        public bool IsInRollback { get; private set; }

        /// <summary>The changes waiting for the undo or redo being replayed to end (TransactWhenPossible).</summary>
        private readonly List<Action> _afterReplay = new List<Action>();

        /// <summary>Runs <paramref name="action"/> once the undo or redo being replayed has ended.</summary>
        internal void AfterReplay(Action action) => _afterReplay.Add(action);

        /// <summary>
        /// Runs the actions queued by AfterReplay at the end of Undo and Redo.
        /// </summary>
        private void RunAfterReplay()
        {
            // The queue is copied and cleared before running, so an action that queues another
            // leaves it for the next replay; if one action throws, the rest of the copy do not
            // run.
            var actions = _afterReplay.ToList();
            _afterReplay.Clear();
            actions.ForEach(action => action());
        }

        /// <summary>
        /// Runs an action once the transaction manager is idle (371's scale model re-raises a property change after the
        /// undo or redo that changed it): now when no transaction is open and none is being undone or redone, else once
        /// the replay or the outermost open transaction has ended.
        /// </summary>
        /// <param name="action">The action.</param>
        /// <returns>The task that completes when the action has run.</returns>
        public System.Threading.Tasks.Task ExecuteWhenIdleAsync(Action action)
        {
            // The task carries the action's result or exception, so a failure reaches whoever
            // awaits the task rather than the code that raised the event running it.
            var completion = new System.Threading.Tasks.TaskCompletionSource<bool>();
            Action run = () =>
            {
                try
                {
                    action();
                    completion.SetResult(true);
                }
                catch (Exception e)
                {
                    completion.SetException(e);
                }
            };
            // NotAllowed means an undo or redo is replaying right now, so the action waits for
            // RunAfterReplay.
            if (ShouldBeginTransaction() == BeginTransactionState.NotAllowed)
            {
                AfterReplay(run);
            }
            else if (IsTransacting)
            {
                // The handler must refer to itself to unsubscribe, so it is declared before it is
                // assigned.
                EventHandler<TransactionEventArgs> ended = null;
                ended = (sender, e) =>
                {
                    // TransactionEnded can be raised while a transaction is still open (through
                    // SendNotifications), so only the event that leaves none open runs the action.
                    if (!IsTransacting)
                    {
                        TransactionEnded -= ended;
                        run();
                    }
                };
                TransactionEnded += ended;
            }
            else
            {
                // Idle now: the action runs synchronously and the returned task is already
                // complete.
                run();
            }
            return completion.Task;
        }

        /// <inheritdoc />
        public bool IsInRecommit { get; private set; }

        /// <inheritdoc />
        public bool DefaultDirtyState
        {
            get
            {
                return _defaultDirtyState;
            }

            set
            {
                // No equality check here, so every set raises the IsDirty change.
                _defaultDirtyState = value;
                OnPropertyChanged(nameof(IsDirty));
            }
        }

        /// <inheritdoc />
        public bool BackgroundEditsAllowed { get; set; } = true;

        /// <inheritdoc />
        public bool IsDirty => _defaultDirtyState || _markedDirty || _undoList.LastOrDefault() != _savedTransaction;

        /// <inheritdoc />
        public IList<ICompletedTransaction> UndoList => _undoList.AsReadOnly();

        /// <inheritdoc />
        public IList<ICompletedTransaction> RedoList => _redoList.AsReadOnly();

        /// <summary>Gets whether there is a transaction to undo.</summary>
        public bool CanUndo => _undoList.Count > 0 && !IsTransacting;

        /// <summary>Gets whether there is a transaction to redo.</summary>
        public bool CanRedo => _redoList.Count > 0 && !IsTransacting;

        /// <inheritdoc />
        CommitLevel ITransactionReporter.CommitLevel => _openTransactions.Count > 1 ? CommitLevel.Intermediate : CommitLevel.Complete;

        /// <summary>
        /// The innermost interactive transaction; its Outer chain holds the interactive
        /// transactions nested under, restored one by one as each ends.
        /// </summary>
        private ActiveInteractiveTransaction _interactiveTransaction;
        /// <summary>
        /// Number of atomic actions begun and not yet disposed.
        /// </summary>
        private int _atomicActionDepth;
        /// <summary>
        /// Set when a notification comes inside an atomic action, so AtomicActionComplete is raised
        /// once, when the outermost atomic action ends, instead of after each transaction.
        /// </summary>
        private bool _atomicActionCompletePending;

        /// <inheritdoc />
        public IInteractiveTransactionOwner InteractiveTransactionOwner => _interactiveTransaction?.Owner;

        /// <inheritdoc />
        public IActiveTransaction BeginInteractiveTransaction(string description, IInteractiveTransactionOwner owner)
        {
            // The current interactive owner decides the fate of its transaction: Nest keeps it as
            // the outer of the new one; any other policy completes and ends it first, canceling
            // only for CancelCurrent.
            var previous = _interactiveTransaction;
            var policy = previous?.Owner.NewTransactionStarting(owner);
            if (previous != null && policy != TransactionTransferPolicy.Nest)
            {
                var cancel = policy == TransactionTransferPolicy.CancelCurrent;
                previous.Owner.CompleteTransaction(cancel);
                EndInteractiveTransaction(previous.Owner, cancel);
                previous = null;
            }
            // Begun under the innermost open transaction, so an interactive transaction may itself
            // be nested.
            var transaction = new ActiveTransaction(Begin(description, TransactionPurpose.User, CurrentTransaction), true);
            _interactiveTransaction = new ActiveInteractiveTransaction { Owner = owner, Transaction = transaction, Outer = previous };
            OnPropertyChanged(nameof(InteractiveTransactionOwner));
            return transaction;
        }

        /// <inheritdoc />
        public void EndInteractiveTransaction(IInteractiveTransactionOwner owner, bool cancel)
        {
            var interactive = _interactiveTransaction;
            // Only the innermost interactive owner can end its transaction; a call from any other
            // owner, or with none active, does nothing.
            if (interactive == null || interactive.Owner != owner)
            {
                return;
            }
            // The outer interactive transaction becomes current before the commit or cancel, so
            // handlers run by them already see it.
            _interactiveTransaction = interactive.Outer;
            if (cancel)
            {
                interactive.Transaction.Cancel();
            }
            else
            {
                interactive.Transaction.Commit();
            }
            OnPropertyChanged(nameof(InteractiveTransactionOwner));
        }

        /// <inheritdoc />
        public IDisposable BeginAtomicAction()
        {
            // Each begin must be matched by disposing the returned object, which decrements the
            // depth once.
            ++_atomicActionDepth;
            return new AtomicAction(this);
        }

        private void EndAtomicAction()
        {
            // Only the end that brings the depth to zero raises the event, and only if a
            // notification came meanwhile.
            if (--_atomicActionDepth == 0 && _atomicActionCompletePending)
            {
                _atomicActionCompletePending = false;
                RaiseAtomicActionComplete();
            }
        }

        /// <summary>Gets the innermost open transaction, or null.</summary>
        internal Transaction CurrentTransaction => _openTransactions.LastOrDefault();

        /// <inheritdoc />
        public bool IsOuterTransactionAUser => _openTransactions.FirstOrDefault()?.Purpose == TransactionPurpose.User;

        /// <inheritdoc />
        public IActiveTransaction BeginTransaction(string description)
        {
            return BeginTransaction(description, TransactionPurpose.User);
        }

        /// <inheritdoc />
        public IActiveTransaction BeginTransaction(string description, TransactionPurpose purpose)
        {
            // Nested under the current innermost transaction when one is open, else outermost.
            return new ActiveTransaction(Begin(description, purpose, CurrentTransaction), false);
        }

        /// <inheritdoc />
        public void Transact(string description, TransactionPurpose purpose, Action action)
        {
            // Commit is reached only when the action returns normally.
            using (var transaction = BeginTransaction(description, purpose))
            {
                action();
                transaction.Commit();
            }
        }

        /// <inheritdoc />
        public void TransactTopLevel(string description, TransactionPurpose purpose, Action action)
        {
            // Throws when any transaction is open, so the action's transaction is always
            // outermost.
            VerifyNoOpenTransaction(description);
            Transact(description, purpose, action);
        }

        /// <inheritdoc />
        public void TransactTopLevelAndDiscard(string description, Action action)
        {
            // Asked for inside another transaction (a service attached while an envoy binds in it), it runs later, once the
            // outermost transaction ends (its callers recheck what may have gone by then).
            if (IsTransacting)
            {
                // Runs once the outermost transaction ends; the lambda calls this method again, so
                // it checks IsTransacting anew at that time.
                _deferredTopLevelActions.Add(() => TransactTopLevelAndDiscard(description, action));
                return;
            }
            // NonUser purpose: EndTransaction never puts it on the undo stack.
            using (var transaction = BeginTransaction(description, TransactionPurpose.NonUser))
            {
                action();
                transaction.CommitAndDiscardUnsafely();
            }
        }

        /// <inheritdoc />
        public void TransactTopLevelAndDiscardMarkingDirty(string description, Action action)
        {
            // When the action was deferred, the dirty mark is set now, before its change runs.
            TransactTopLevelAndDiscard(description, action);
            _markedDirty = true;
            OnPropertyChanged(nameof(IsDirty));
        }

        /// <inheritdoc />
        public bool Undo()
        {
            // False when both lists are empty or a transaction is open.
            if (!CanUndo)
            {
                return false;
            }
            // The cast holds since only EndTransaction and Redo add to this list, both adding
            // Transaction objects.
            var transaction = (Transaction)_undoList[_undoList.Count - 1];
            // Removed before the rollback, so if the rollback throws the transaction is in neither
            // list.
            _undoList.RemoveAt(_undoList.Count - 1);
            // While set, Begin throws and the recruiter records nothing, so the items setting old
            // values back make no new items.
            IsInRollback = true;
            try
            {
                // The write lock covers only the replay; notifications go out after it is
                // released.
                using (Lock.AcquireWriteLock())
                {
                    transaction.Rollback(TransactionItemCallbackReason.Undo);
                }
            }
            finally
            {
                IsInRollback = false;
            }
            transaction.SetState(TransactionState.RolledBack);
            _redoList.Add(transaction);
            // Items are told in reverse, the order the rollback undid them.
            Notify(transaction, NotificationOrder.Reverse, TransactionChangeReason.Undone);
            // Runs after the notifications, so waiting actions see the observers already updated.
            RunAfterReplay();
            return true;
        }

        /// <inheritdoc />
        public bool Redo()
        {
            if (!CanRedo)
            {
                return false;
            }
            var transaction = (Transaction)_redoList[_redoList.Count - 1];
            _redoList.RemoveAt(_redoList.Count - 1);
            // Mirrors Undo: recording and new transactions are blocked while items set the new
            // values again.
            IsInRecommit = true;
            try
            {
                using (Lock.AcquireWriteLock())
                {
                    transaction.Recommit();
                }
            }
            finally
            {
                IsInRecommit = false;
            }
            transaction.SetState(TransactionState.RolledForward);
            _undoList.Add(transaction);
            // Forward order, as in the original commit.
            Notify(transaction, NotificationOrder.Forward, TransactionChangeReason.Redone);
            RunAfterReplay();
            return true;
        }

        /// <inheritdoc />
        public void MarkSaved()
        {
            // Example: undo list [A, B], save sets the point at B; an undo leaves A on top, so
            // IsDirty is true; a redo puts B back and it reads clean.
            _savedTransaction = _undoList.LastOrDefault();
            _markedDirty = false;
            _defaultDirtyState = false;
            OnPropertyChanged(nameof(IsDirty));
        }

        /// <inheritdoc />
        public bool DiscardTransactionsOnCommit { get; set; }

        /// <inheritdoc />
        public void DiscardAllTransactions()
        {
            // Taken before clearing, since an empty list and a null saved point would otherwise
            // read clean.
            var wasDirty = IsDirty;
            _undoList.Clear();
            _redoList.Clear();
            _savedTransaction = null;
            // Keeps a dirty model dirty after its history is dropped, and a clean one clean.
            _markedDirty = wasDirty;
            OnPropertyChanged(nameof(IsDirty));
        }

        /// <inheritdoc />
        public void AttachNamedPostTransactionSideEffect(object owner, string name, Action action)
        {
            // With no transaction open the action runs at once.
            var transaction = CurrentTransaction;
            if (transaction == null)
            {
                action();
                return;
            }
            var key = Tuple.Create(owner, name);
            PostTransactionInfo existing;
            if (_namedSideEffects.TryGetValue(key, out existing))
            {
                // The earlier action of this name is removed from whichever open transaction holds
                // it.
                foreach (var open in _openTransactions)
                {
                    open.RemovePostTransactionInfo(existing);
                }
            }
            var info = new PostTransactionInfo(action);
            _namedSideEffects[key] = info;
            // Attached to the innermost open transaction; EndTransaction runs the side effects of
            // an outermost transaction it commits.
            transaction.AddPostTransactionInfo(info);
        }

        /// <inheritdoc />
        public IEnumerable<TransactionItem> GetFlattenedListOfTransactionItems(ITransactionInfo transaction)
        {
            // Info that is not an ITransaction gives just its own items; null gives none.
            var concrete = transaction as ITransaction;
            if (concrete == null)
            {
                return transaction?.Transactions ?? Enumerable.Empty<TransactionItem>();
            }
            var all = new List<ITransaction>();
            // Collects the nested transactions and this one, then concatenates their items in the
            // collection's order.
            concrete.GetNestedTransactionsIncludingThisOne(all);
            return all.SelectMany(t => t.Transactions).ToList();
        }

        /// <inheritdoc />
        public void PrintUndoStack(StringBuilder builder, int startIndex, int count)
        {
            // The range is clamped to the list: with 5 entries, start 3 and count 10 print indexes
            // 3 and 4; start -2 and count 3 print only index 0, since the end is start plus count.
            for (var index = Math.Max(0, startIndex); index < Math.Min(_undoList.Count, startIndex + count); index++)
            {
                // Entries that are not Transaction print only their description.
                var transaction = _undoList[index] as Transaction;
                builder.Append(index.ToString(CultureInfo.InvariantCulture)).Append(": ")
                    .Append(transaction != null ? transaction.AsFormattedString : _undoList[index].Description + Environment.NewLine);
            }
        }

        /// <inheritdoc />
        public void PrintUndoStack(StringBuilder builder)
        {
            PrintUndoStack(builder, 0, _undoList.Count);
        }

        /// <inheritdoc />
        public override string ToString()
        {
            return FormattableString.Invariant($"TransactionManager: {_openTransactions.Count} open, {_undoList.Count} to undo, {_redoList.Count} to redo");
        }

        /// <summary>
        /// Ends a transaction: commits it (into its parent, or onto the undo stack) or rolls it back.
        /// </summary>
        internal void EndTransaction(ITransaction activeTransaction, bool commit, bool runRules, bool suppressNotifications, bool discard)
        {
            var transaction = (Transaction)activeTransaction;
            // Ending a transaction that is no longer pending does nothing, so a second commit or
            // cancel is harmless.
            if (transaction.State != TransactionState.Pending)
            {
                return;
            }
            // Nesting must unwind in order: an outer transaction cannot end while an inner one is
            // open.
            if (CurrentTransaction != transaction)
            {
                throw new InvalidOperationException("Only the innermost open transaction can be ended: " + transaction.Description);
            }
            // Rules run only for an outermost commit, while it is still open and current, so the
            // changes they make enlist into it; an exception from a rule leaves the transaction
            // open and pending.
            if (commit && (runRules || FinalRuleExecuteTag.GetShouldAlwaysExecute(transaction)) && transaction.ParentTransaction == null)
            {
                _logger?.LogBeginRules(Owner);
                try
                {
                    RunBatchRules(transaction);
                }
                finally
                {
                    _logger?.LogEndRules(Owner);
                }
            }
            // Marks whether the transaction is committing or rolling back for the work done until
            // Process is reset below.
            transaction.Process = commit ? TransactionProcess.Committing : TransactionProcess.RollingBack;
            // Popped before the rollback, so CurrentTransaction is already the parent.
            _openTransactions.RemoveAt(_openTransactions.Count - 1);
            if (!commit)
            {
                // As an undo's: the rollback replays what was recorded, and records nothing.
                var inRollback = IsInRollback;
                IsInRollback = true;
                try
                {
                    using (Lock.AcquireWriteLock())
                    {
                        transaction.Rollback(TransactionItemCallbackReason.Cancel);
                    }
                }
                finally
                {
                    IsInRollback = inRollback;
                }
            }
            transaction.TransactionEnding(commit, discard);
            transaction.Process = TransactionProcess.None;
            _logger?.LogEndTransaction(Owner, transaction, commit ? TransactionChangeReason.Completed : TransactionChangeReason.Canceled);
            // A nested transaction is handed to its parent, which takes or drops its changes; undo
            // recording, side effects, notifications and deferred actions are left to the
            // outermost end.
            var parent = (ITransaction)transaction.ParentTransaction;
            if (parent != null)
            {
                parent.CloseNestedTransaction(transaction, commit);
                return;
            }
            if (commit)
            {
                // Recorded for undo only when not discarded, its purpose is not one of the
                // excluded purposes, and it changed something; a recorded commit makes the redo
                // list stale, so it is cleared.
                if (!discard && transaction.Purpose != TransactionPurpose.NonUser && transaction.Purpose != TransactionPurpose.DestructiveChange && transaction.Purpose != TransactionPurpose.BindingToFile && transaction.Purpose != TransactionPurpose.Persistent && transaction.Purpose != TransactionPurpose.Ephemeral && transaction.Purpose != TransactionPurpose.Recursive && transaction.Status == TransactionResultStatus.Changed)
                {
                    _undoList.Add(transaction);
                    _redoList.Clear();
                }
                // No transaction is open by now, so a side effect that attaches another named side
                // effect runs it at once.
                foreach (var info in transaction.PostTransactionSideEffects.ToList())
                {
                    info.Action();
                }
                _namedSideEffects.Clear();
                // One-shot: the flag is reset, then the whole history is dropped once this commit
                // is done.
                if (DiscardTransactionsOnCommit)
                {
                    DiscardTransactionsOnCommit = false;
                    DiscardAllTransactions();
                }
            }
            else
            {
                _namedSideEffects.Clear();
            }
            // With notifications suppressed, no events are raised either, including
            // TransactionEnded, TransactionCommitted and AtomicActionComplete.
            if (!suppressNotifications)
            {
                Notify(transaction, commit ? NotificationOrder.Forward : NotificationOrder.Reverse, commit ? TransactionChangeReason.Completed : TransactionChangeReason.Canceled);
            }
            // Copied and cleared first; each action runs its own outermost transaction, whose end
            // runs anything deferred inside it.
            var deferred = _deferredTopLevelActions.ToList();
            _deferredTopLevelActions.Clear();
            deferred.ForEach(action => action());
        }

        /// <summary>
        /// Commits a transaction; its notifications go out now either way (they are not queued).
        /// </summary>
        internal void EndTransactionDelayed(ITransaction activeTransaction, bool delayNotifications)
        {
            // Commits with rules run, notifications sent and nothing discarded.
            EndTransaction(activeTransaction, true, true, false, false);
        }

        /// <summary>
        /// Cancels a transaction: its changes are rolled back.
        /// </summary>
        internal void CancelTransaction(ITransaction transaction)
        {
            // A cancel runs no rules and its changes are rolled back in EndTransaction.
            EndTransaction(transaction, false, false, false, false);
        }

        /// <inheritdoc />
        void ITransactionReporter.SendNotifications(ITransaction transaction, NotificationOrder order)
        {
            Notify((Transaction)transaction, order, TransactionChangeReason.Completed);
        }

        /// <inheritdoc />
        void ITransactionReporter.RollbackCommittedNestedTransaction(ITransaction nestedTransaction)
        {
            // After the nested transaction's changes are rolled back, its items are removed from
            // the parent so they no longer stay among the parent's items.
            nestedTransaction.RollbackThroughSelf();
            var parent = (ITransaction)nestedTransaction.ParentTransaction;
            if (parent != null)
            {
                foreach (var item in nestedTransaction.Transactions)
                {
                    parent.RemoveTransactionItem(item);
                }
            }
        }

        /// <inheritdoc />
        void ITransactionReporter.EndTransaction(ITransaction activeTransaction, bool commit, bool runRules, bool suppressNotifications, bool discard)
        {
            EndTransaction(activeTransaction, commit, runRules, suppressNotifications, discard);
        }

        /// <inheritdoc />
        void ITransactionReporter.EndTransactionDelayed(ITransaction activeTransaction, bool delayNotifications)
        {
            EndTransactionDelayed(activeTransaction, delayNotifications);
        }

        /// <inheritdoc />
        bool ITransactionReporter.IsTransactionAtTopOfCommittedOrRolledbackStack(ITransaction transaction)
        {
            // True when the transaction is the last committed one or the last undone one.
            return _undoList.LastOrDefault() == transaction || _redoList.LastOrDefault() == transaction;
        }

        /// <inheritdoc />
        void ITransactionReporter.CancelTransaction(ITransaction transaction)
        {
            CancelTransaction(transaction);
        }

        /// <summary>
        /// Raises <see cref="PropertyChanged"/>.
        /// </summary>
        /// <param name="propertyName">The property.</param>
        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private Transaction Begin(string description, TransactionPurpose purpose, Transaction parent)
        {
            // Guards every path that begins a transaction, including interactive ones.
            if (IsInRollback || IsInRecommit)
            {
                throw new InvalidOperationException("No transaction can be begun while a transaction is undone or redone: " + description);
            }
            var transaction = new Transaction();
            transaction.Initialize(this, parent, description, purpose, Owner);
            if (parent == null)
            {
                // The outermost transaction takes the write lock, released when its LockToken runs
                // the lock's Dispose.
                transaction.LockToken = new SourceModelLockToken(Lock.AcquireWriteLock().Dispose);
                // Taken once per outermost transaction and kept through its nested ones; a
                // disabled logger becomes null so every later log call is skipped.
                _logger = Owner?.Host?.GetSharedExportedValueOrDefault<TransactionLoggerContainer>()?.Logger;
                _logger = _logger?.IsEnabled == true ? _logger : null;
            }
            _openTransactions.Add(transaction);
            _logger?.LogBeginTransaction(Owner, transaction, HierarchyLockingStrategy.LockHierarchy);
            if (parent == null)
            {
                // TransactionStarted is raised only for an outermost transaction.
                TransactionStateChanged?.Invoke(this, new TransactionEventArgs(this, transaction, TransactionChangeReason.TransactionStarted));
            }
            return transaction;
        }

        /// <summary>
        /// Runs the rules of the elements a top-level transaction changed (the elements its items target, the old and
        /// new owners of moved components, and their ancestors) over its items, before it commits; the changes the
        /// rules make join the transaction.
        /// </summary>
        private void RunBatchRules(Transaction transaction)
        {
            var items = GetFlattenedListOfTransactionItems(transaction).ToList();
            var ruleOwners = new List<Element>();
            // Rule owners: each target element, the old and new owners of moved components, and
            // all their ancestors that have rules, each once, in first-seen order.
            foreach (var item in items)
            {
                AddRuleOwners(ruleOwners, item.TargetElement);
                var ownerItem = item as OwnerComponentTransactionItem;
                if (ownerItem != null)
                {
                    AddRuleOwners(ruleOwners, ownerItem.OldOwner);
                    AddRuleOwners(ruleOwners, ownerItem.NewOwner);
                }
            }
            var initializeContext = new RuleInitializeContext(this, transaction);
            // Each rule is initialized once and tells which passes, intermediate or final, it
            // wants.
            var rules = ruleOwners.SelectMany(owner => owner.BatchRules)
                .Select(rule => new { Rule = rule, Levels = rule.InitializeForTransaction(initializeContext) })
                .ToList();
            // The rules' parent transaction is this transaction, so their changes join it.
            var parent = new ActiveTransaction(transaction, false);

            // The intermediate pass runs over the transaction's items; the final pass over them and the intermediate
            // pass's changes.
            var intermediateRules = rules.Where(r => (r.Levels & ModelBatchRuleExecuteLevels.Intermediate) != 0).Select(r => r.Rule).ToList();
            if (intermediateRules.Count > 0)
            {
                RunRules(intermediateRules, new TransactionItemCollection(items), new RuleExecuteContext(this, parent, true, false));
                // Re-read so the final pass also sees what the intermediate rules changed.
                items = GetFlattenedListOfTransactionItems(transaction).ToList();
            }
            var finalRules = rules.Where(r => (r.Levels & ModelBatchRuleExecuteLevels.Final) != 0).Select(r => r.Rule).ToList();
            RunRules(finalRules, new TransactionItemCollection(items), new RuleExecuteContext(this, parent, false, true));
            // Every initialized rule is finalized, including those that asked for no pass, but
            // only when no rule threw.
            rules.ForEach(r => r.Rule.FinalizeForTransaction(CommitLevel.Complete));
        }

        private void RunRules(IEnumerable<ModelBatchRule> rules, TransactionItemCollection items, RuleExecuteContext context)
        {
            foreach (var rule in rules)
            {
                // Items enlisted while this rule runs are stamped with it.
                _runningRule = rule;
                // Stays Failure if the rule throws; the finally still clears the running rule and
                // logs the elapsed milliseconds before the exception propagates.
                var result = TransactionResultStatus.Failure;
                var watch = System.Diagnostics.Stopwatch.StartNew();
                try
                {
                    rule.ExecuteRule(items, context);
                    result = TransactionResultStatus.Success;
                }
                finally
                {
                    _runningRule = null;
                    _logger?.LogRanRule(Owner, rule.GetType(), result, watch.Elapsed.TotalMilliseconds);
                }
            }
        }

        private static void AddRuleOwners(List<Element> ruleOwners, Element element)
        {
            // A null element adds nothing.
            foreach (var owner in element?.GetSelfAndAncestors() ?? Enumerable.Empty<Element>())
            {
                // Only elements with batch rules are kept.
                if (owner.BatchRules.Count > 0 && !ruleOwners.Contains(owner))
                {
                    ruleOwners.Add(owner);
                }
            }
        }

        private void VerifyNoOpenTransaction(string description)
        {
            if (IsTransacting)
            {
                throw new InvalidOperationException("A top-level transaction cannot be begun inside another transaction: " + description);
            }
        }

        private void Notify(Transaction transaction, NotificationOrder order, TransactionChangeReason reason)
        {
            // The depth makes InAtomicActionOrNotification true while observers run, also for a
            // notification that starts another.
            _notificationDepth++;
            try
            {
                NotifyCore(transaction, order, reason);
            }
            finally
            {
                _notificationDepth--;
            }
        }

        private void NotifyCore(Transaction transaction, NotificationOrder order, TransactionChangeReason reason)
        {
            // Forward for commits and redos, reverse for cancels and undos.
            var items = order == NotificationOrder.Forward ? transaction.Transactions.ToList() : transaction.Transactions.Reverse().ToList();
            foreach (var item in items)
            {
                // Each item notifies itself and the envoys' model observers, then the notification
                // manager fires for the whole batch.
                item.Notify();
                Envoys.Envoy.NotifyModelObservers(item);
            }
            if (NotificationManager is ModelNotificationManager modelNotificationManager)
            {
                // A component moved more than once in the transaction is told of each move in turn.
                modelNotificationManager.FireEvents(items, order == NotificationOrder.Forward);
            }
            else
            {
                NotificationManager.FireEvents(items);
            }
            OnPropertyChanged(nameof(IsDirty));
            var endedArgs = new TransactionEventArgs(this, transaction, reason);
            // TransactionStateChanged and TransactionEnded are raised for every reason;
            // TransactionCommitted only for Completed, which includes SendNotifications.
            TransactionStateChanged?.Invoke(this, endedArgs);
            TransactionEnded?.Invoke(this, endedArgs);
            if (reason == TransactionChangeReason.Completed)
            {
                TransactionCommitted?.Invoke(this, endedArgs);
            }
            // Inside an atomic action the completion passes wait for its end.
            if (_atomicActionDepth > 0)
            {
                _atomicActionCompletePending = true;
                return;
            }
            RaiseAtomicActionComplete();
        }

        private void RaiseAtomicActionComplete()
        {
            // Passes run from the standard react pass through the standard finalize pass, then on
            // only while a handler's args ask for another pass.
            var pass = AtomicActionCompleteEventArgs.StandardPassReact;
            bool needsAnotherPass;
            do
            {
                var args = new AtomicActionCompleteEventArgs(pass);
                AtomicActionComplete?.Invoke(this, args);
                needsAnotherPass = args.NeedsAnotherPass || pass < AtomicActionCompleteEventArgs.StandardPassFinalize;
                ++pass;
            }
            while (needsAnotherPass);
        }

        /// <summary>
        /// Records changes in the innermost open transaction of its manager. A change made with no transaction open is
        /// refused, except while a transaction is undone or redone (its items set the values back and forth).
        /// </summary>
        /// <summary>An atomic action begun (<see cref="BeginAtomicAction"/>): disposing it ends it, once.</summary>
        private sealed class AtomicAction : IDisposable
        {
            /// <summary>
            /// Cleared on the first Dispose, so disposing again does not end a second atomic
            /// action.
            /// </summary>
            private TransactionManager _manager;

            public AtomicAction(TransactionManager manager)
            {
                _manager = manager;
            }

            public void Dispose()
            {
                var manager = _manager;
                _manager = null;
                manager?.EndAtomicAction();
            }
        }

        /// <summary>
        /// Tells a rule which pass it runs in; the Tags are those of the transaction the rules run
        /// for.
        /// </summary>
        private sealed class RuleExecuteContext : IRuleExecuteContext
        {
            public RuleExecuteContext(ITransactionManager transactionManager, IActiveTransaction parentTransaction, bool intermediate, bool final)
            {
                TransactionManager = transactionManager;
                ParentTransaction = parentTransaction;
                ShouldRunIntermediateRules = intermediate;
                ShouldRunFinalRules = final;
            }

            public ITransactionManager TransactionManager { get; }

            public IActiveTransaction ParentTransaction { get; }

            public bool ShouldRunIntermediateRules { get; }

            public bool ShouldRunFinalRules { get; }

            public Element RootEditElement => null;

            public TagCollection Tags => ParentTransaction?.Tags;
        }

        /// <summary>
        /// Given to each rule when it is initialized, naming the transaction it is about to handle.
        /// </summary>
        private sealed class RuleInitializeContext : IRuleInitializeContext
        {
            public RuleInitializeContext(ITransactionManager transactionManager, ITransactionInfo transaction)
            {
                TransactionManager = transactionManager;
                Transaction = transaction;
            }

            public ITransactionManager TransactionManager { get; }

            public ITransactionInfo Transaction { get; }

            public Element RootEditElement => null;
        }

        private sealed class ManagerRecruiter : ITransactionRecruiter
        {
            private readonly TransactionManager _manager;
            /// <summary>
            /// Counts nested DisableTransactionRecording handles; recording resumes only when all
            /// are disposed.
            /// </summary>
            private int _disableCount;

            public ManagerRecruiter(TransactionManager manager)
            {
                _manager = manager;
            }

            public IdentifierDictionary IdentifierDictionary { get; } = new IdentifierDictionary();

            /// <summary>
            /// Recording needs no disabling handle and no undo or redo replaying.
            /// </summary>
            public bool IsRecording => _disableCount == 0 && !_manager.IsInRollback && !_manager.IsInRecommit;

            public void EnlistPropertyItem<T>(Element element, string propertyName, T oldValue, T newValue, PropertySetter<T> setter, TransactionHints hints = TransactionHints.Semantic)
            {
                EnlistTransactionItem(new TypedPropertyTransactionItem<T>(element, propertyName, oldValue, newValue, setter, hints));
            }

            public void EnlistPropertyChanged(Element element, string propertyName)
            {
                EnlistTransactionItem(new PropertyChangedTransactionItem(element, propertyName));
            }

            public void EnlistTransactionItem(TransactionItem item)
            {
                // Items setting values back and forth during a replay make no new items.
                if (_manager.IsInRollback || _manager.IsInRecommit)
                {
                    return;
                }
                // With recording disabled the item still tells its observers but is not kept, so
                // the change cannot be undone.
                if (_disableCount > 0)
                {
                    item.Notify();
                    return;
                }
                var transaction = _manager.CurrentTransaction;
                if (transaction == null)
                {
                    // Outside a replay and with recording on, every change needs an open
                    // transaction.
                    throw new InvalidOperationException("A change of the model must be made inside a transaction: " + item);
                }
                // The item records the rule that caused it and the transaction it belongs to.
                item.InitiatingRule = _manager._runningRule;
                item.ParentTransaction = transaction;
                transaction.AddTransactionItem(item, false);
                _manager._logger?.LogTransactionItem(_manager.Owner, item);
            }

            public IDisposable DisableTransactionRecording()
            {
                _disableCount++;
                // Disposing the returned handle decrements the count.
                return new DisposeAction(() => _disableCount--);
            }

            public bool CheckReadAccess()
            {
                // Read access is reported as whether the lock is held at all.
                return _manager.Lock.IsLocked;
            }
        }
    }
}
