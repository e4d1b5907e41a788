/*
 * Records one transaction's changes and carries them through its life. Initialize attaches it to
 * its manager and its parent, and items are appended while it is Pending. When a nested
 * transaction closes committed, its items, side effects, tags and propagation flag are folded into
 * its parent. Commit and Cancel hand off to the manager, and TransactionEnding sets the final
 * state on the transaction and on every item and releases the lock token. Rollback walks the items
 * backwards and Recommit walks them forwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.SourceModel
{
    /// <summary>
    /// A transaction of a <see cref="TransactionManager"/>: the items (changes) recorded while it is open, the
    /// transactions nested in it, its tags and the side effects that run once it is committed. Committing a nested
    /// transaction hands its items to its parent; the outermost one goes on the undo stack.
    /// </summary>
    internal sealed class Transaction : ITransaction
    {
        /// <summary>
        /// Kept in recording order; rollback relies on this order to undo the last change first.
        /// </summary>
        private readonly List<TransactionItem> _items = new List<TransactionItem>();
        /// <summary>
        /// Holds only the transactions still open below this one, because CloseNestedTransaction
        /// removes each one as it closes.
        /// </summary>
        private readonly List<ITransaction> _nestedTransactions = new List<ITransaction>();
        private readonly List<PostTransactionInfo> _postTransactionInfos = new List<PostTransactionInfo>();
        private TransactionManager _manager;
        private ITransaction _parent;

        public string Description { get; private set; }

        /// <summary>
        /// Exposes the live list rather than a copy, so a change made through it alters what
        /// rollback, recommit and status see.
        /// </summary>
        public IList<TransactionItem> Transactions => _items;

        public ITransactionInfo ParentTransaction => _parent;

        /// <inheritdoc />
        public bool CanRevertCommittedNestedTransaction => State == TransactionState.Committed && (_parent as Transaction)?.State == TransactionState.Pending;

        public TagCollection Tags { get; private set; } = new TagCollection();

        public TransactionPurpose Purpose { get; private set; }

        public TransactionState State { get; private set; }

        public TransactionResultStatus Status { get; private set; }

        public string FailureInformation { get; private set; }

        public Element TargetElement { get; private set; }

        public bool ShouldPropagate { get; set; }

        public bool IgnoreMixingItemsWithTransactions { get; set; }

        public ContainedItemCategory ContainedItemCategory { get; set; }

        public TransactionProcess Process { get; set; }

        public ITransaction PreviousUndoTransaction { get; set; }

        public bool IsSaveMarker { get; set; }

        public ITransactionManager TransactionManager => _manager;

        public IEnumerable<PostTransactionInfo> PostTransactionSideEffects => _postTransactionInfos;

        /// <summary>
        /// TransactionEnding disposes and clears it, so the lock is released when the transaction
        /// ends.
        /// </summary>
        public SourceModelLockToken LockToken { get; set; }

        /// <summary>Gets the transaction as text: its description, state and items, for diagnostics.</summary>
        public string AsFormattedString
        {
            get
            {
                var builder = new StringBuilder();
                // The first line reads as the description followed by purpose and state in
                // parentheses, and each item then follows on its own line, indented four spaces.
                builder.Append(Description).Append(" (").Append(Purpose).Append(", ").Append(State).AppendLine(")");
                foreach (var item in _items)
                {
                    builder.Append("    ").AppendLine(item.ToString());
                }
                return builder.ToString();
            }
        }

        public void Initialize(ITransactionManager manager, ITransaction parentTransaction, string description, TransactionPurpose purpose, Element targetElement)
        {
            // The cast throws InvalidCastException for any manager that is not a
            // TransactionManager, because the commit and cancel methods call its members directly.
            _manager = (TransactionManager)manager;
            _parent = parentTransaction;
            Description = description;
            Purpose = purpose;
            TargetElement = targetElement;
            State = TransactionState.Pending;
            // Registers with the parent so that the parent lists it among its open nested
            // transactions and can fold it in on close.
            parentTransaction?.AddTransaction(this);
        }

        public void AddTag(ITag tag) => Tags.Add(tag);

        public bool HasTag(string tagName) => Tags[tagName] != null;

        /// <summary>
        /// Matches tags whose type derives from or implements tagType, not only tags of exactly
        /// that type.
        /// </summary>
        public bool HasTag(Type tagType) => Tags.Any(tagType.IsInstanceOfType);

        public void AddPostTransactionInfo(PostTransactionInfo info) => _postTransactionInfos.Add(info);

        public bool RemovePostTransactionInfo(PostTransactionInfo info) => _postTransactionInfos.Remove(info);

        public void ClearPostTransactionInfo() => _postTransactionInfos.Clear();

        public void SetFailureStatus(string failureInformation)
        {
            Status = TransactionResultStatus.Failed;
            FailureInformation = failureInformation;
        }

        public void SetSuccessfulStatus()
        {
            // Changed when at least one item is more than a notification; a transaction whose
            // items are all notification-only, or that has no items, reports NoChange.
            Status = _items.Any(item => !item.IsNotificationOnly) ? TransactionResultStatus.Changed : TransactionResultStatus.NoChange;
        }

        public void SetState(TransactionState state)
        {
            State = state;
            // Items carry their own state, so it is kept in step with the transaction's.
            foreach (var item in _items)
            {
                item.State = state;
            }
        }

        public void SetProcess(TransactionProcess process) => Process = process;

        public void AddTransaction(ITransaction transaction) => _nestedTransactions.Add(transaction);

        public void AddTransactionItem(TransactionItem transactionItem, bool flattening)
        {
            // Flattening skips the open-state check; it is how CloseNestedTransaction moves a
            // nested transaction's already recorded items into this one.
            if (State != TransactionState.Pending && !flattening)
            {
                throw new InvalidOperationException("A change was recorded in a transaction that is no longer open: " + Description);
            }
            _items.Add(transactionItem);
        }

        public void RemoveTransactionItem(TransactionItem transactionItem) => _items.Remove(transactionItem);

        /// <summary>
        /// Replaces the collection, which drops any tags added so far.
        /// </summary>
        public void CreateTransactionTagsCollection() => Tags = new TagCollection();

        public void RecommitThroughSelf() => Recommit();

        public void RollbackThroughSelf() => Rollback(TransactionItemCallbackReason.Undo);

        public void GetNestedTransactionsIncludingThisOne(List<ITransaction> flattenedTransactions)
        {
            // Pre-order, depth first: for T holding A (which holds A1) and B, the list gains T, A,
            // A1, B.
            flattenedTransactions.Add(this);
            foreach (var nested in _nestedTransactions)
            {
                nested.GetNestedTransactionsIncludingThisOne(flattenedTransactions);
            }
        }

        public void CloseNestedTransaction(ITransaction nestedTransaction, bool commit)
        {
            // Removed whether committed or canceled; when canceled, nothing of the nested
            // transaction reaches this one.
            _nestedTransactions.Remove(nestedTransaction);
            if (commit)
            {
                foreach (var item in nestedTransaction.Transactions)
                {
                    AddTransactionItem(item, true);
                }
                foreach (var info in nestedTransaction.PostTransactionSideEffects)
                {
                    AddPostTransactionInfo(info);
                }
                foreach (var tag in nestedTransaction.Tags)
                {
                    Tags.Add(tag);
                }
                // Once any committed nested transaction asks for propagation, this one does too,
                // and a later nested false does not clear it.
                ShouldPropagate |= nestedTransaction.ShouldPropagate;
            }
        }

        public void Rollback() => Rollback(TransactionItemCallbackReason.Undo);

        public void Rollback(TransactionItemCallbackReason reason)
        {
            // Runs backwards so each change is undone only after every change recorded after it:
            // items A, B, C roll back as C, B, A.
            for (var index = _items.Count - 1; index >= 0; index--)
            {
                _items[index].Rollback(reason);
            }
        }

        public void Recommit()
        {
            // Runs forwards, replaying the items in the order they were first recorded.
            foreach (var item in _items)
            {
                item.Recommit();
            }
        }

        public ICompletedTransaction CommitNoNotify()
        {
            // Each commit form ends through the manager and returns this transaction as its
            // completed result; the forms differ only in the flags they pass.
            _manager.EndTransaction(this, true, true, true, false);
            return this;
        }

        public ICompletedTransaction Commit() => Commit(true);

        public ICompletedTransaction Commit(bool runRules)
        {
            _manager.EndTransaction(this, true, runRules, false, false);
            return this;
        }

        public ICompletedTransaction CommitAndDiscardUnsafely()
        {
            _manager.EndTransaction(this, true, true, false, true);
            return this;
        }

        public ICompletedTransaction CommitDelayed(bool delayNotifications)
        {
            _manager.EndTransactionDelayed(this, delayNotifications);
            return this;
        }

        public void Cancel()
        {
            _manager.CancelTransaction(this);
        }

        public void TransactionEnding(bool committed, bool discard)
        {
            // The state reaches every item through SetState before the status is worked out from
            // those items.
            SetState(committed ? TransactionState.Committed : TransactionState.Canceled);
            if (committed)
            {
                SetSuccessfulStatus();
            }
            // Clearing the token after Dispose means a second call to TransactionEnding finds no
            // token to release.
            LockToken?.Dispose();
            LockToken = null;
        }

        public override string ToString() => Description;
    }
}
