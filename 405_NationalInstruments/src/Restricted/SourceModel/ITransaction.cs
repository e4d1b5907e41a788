/*
 * Declares the internal contract for a source-model transaction, joining five completed, info,
 * tag-owner, tagged-info and action interfaces and adding settable state, post-transaction side
 * effects, nesting of child transactions and items, and the ways a transaction ends. Each Commit
 * form returns an ICompletedTransaction, while Cancel returns nothing.
 */
using System.Collections.Generic;
using System.Diagnostics;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.SourceModel
{
    internal interface ITransaction : ICompletedTransaction, ITransactionInfo, ITagCollectionOwner, ITaggedTransactionInfo, ITransactionAction
    {
        bool ShouldPropagate { get; set; }
        bool IgnoreMixingItemsWithTransactions { get; set; }
        ContainedItemCategory ContainedItemCategory { get; set; }
        TransactionProcess Process { get; set; }
        ITransaction PreviousUndoTransaction { get; set; }
        bool IsSaveMarker { get; set; } // Marks when a save has been performed so we don't keep the file as dirty

        ITransactionManager TransactionManager { get; }
        IEnumerable<PostTransactionInfo> PostTransactionSideEffects { get; }
        SourceModelLockToken LockToken { get; set; }

        void AddPostTransactionInfo(PostTransactionInfo info);
        bool RemovePostTransactionInfo(PostTransactionInfo info);
        void ClearPostTransactionInfo();
        /// <summary>
        /// Receives the owning manager, a parent transaction, a description, a purpose and a target
        /// element in a single call.
        /// </summary>
        void Initialize(ITransactionManager manager, ITransaction parentTransaction, string description,
            TransactionPurpose purpose, Element targetElement);
        void SetFailureStatus(string failureInformation);
        void SetSuccessfulStatus();
        void SetState(TransactionState state);
        void SetProcess(TransactionProcess process);
        void AddTransaction(ITransaction transaction);
        void AddTransactionItem(TransactionItem transactionItem, bool flattening);

        void RemoveTransactionItem(TransactionItem transactionItem);
        void CreateTransactionTagsCollection();
        void RecommitThroughSelf();
        void RollbackThroughSelf();
        /// <summary>
        /// Appends into a list the caller supplies rather than returning a new one, so the caller
        /// owns that list and its contents.
        /// </summary>
        void GetNestedTransactionsIncludingThisOne(List<ITransaction> flattenedTransactions);
        void CloseNestedTransaction(ITransaction nestedTransaction, bool commit);
        #region Commit and Cancel Behavior
        /// <summary>
        /// The commit forms differ only in the flags they take or their names state: no
        /// notification, a rules switch, discarding, or delayed notifications.
        /// </summary>
        ICompletedTransaction CommitNoNotify();
        ICompletedTransaction Commit();
        ICompletedTransaction Commit(bool runRules);
        ICompletedTransaction CommitAndDiscardUnsafely();
        ICompletedTransaction CommitDelayed(bool delayNotifications);
        void Cancel();

        void TransactionEnding(bool committed, bool discard);
        #endregion
    }
}
