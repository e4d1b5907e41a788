using System;
using System.Linq;

namespace NationalInstruments.SourceModel
{
    // Written new: the user transactions the menu editor of part 318 makes, reads back and rolls back; the distribution
    // editor's (390) undo and redo of a project transaction through its host.
    public static partial class TransactionManagerExtensions
    {
        /// <summary>Runs an action in one undoable user transaction.</summary>
        /// <param name="transactionManager">The transaction manager.</param>
        /// <param name="description">The description of the transaction.</param>
        /// <param name="action">The changes.</param>
        public static void TransactUser(this ITransactionManager transactionManager, string description, Action action)
        {
            transactionManager.Transact(description, TransactionPurpose.User, action);
        }

        /// <summary>Rolls back the last committed user transaction: its changes are reverted and it can't be redone.
        /// Nothing when the last transaction on the undo list is not a user transaction.</summary>
        /// <param name="transactionManager">The transaction manager.</param>
        public static void RollbackLastCommittedUserTransaction(this ITransactionManager transactionManager)
        {
            if (transactionManager.UndoStackLastUserTransaction != null && transactionManager.Undo())
            {
                (transactionManager as TransactionManager)?.DiscardLastRedo();
            }
        }

        /// <summary>Undoes the transactions of the undo list from the last one back to <paramref name="transaction"/>, that
        /// one included; nothing when the transaction is not on the undo list.</summary>
        /// <param name="transactionManager">The transaction manager.</param>
        /// <param name="transaction">The oldest transaction to undo.</param>
        public static void RollbackThroughTransaction(this ITransactionManager transactionManager, ICompletedTransaction transaction)
        {
            if (transaction == null || !transactionManager.UndoList.Contains(transaction))
            {
                return;
            }
            while (transactionManager.UndoList.Count > 0)
            {
                var last = transactionManager.UndoList[transactionManager.UndoList.Count - 1];
                if (!transactionManager.Undo() || ReferenceEquals(last, transaction))
                {
                    return;
                }
            }
        }

        /// <summary>Redoes the transactions of the redo list from the next one to redo on to <paramref name="transaction"/>,
        /// that one included; nothing when the transaction is not on the redo list.</summary>
        /// <param name="transactionManager">The transaction manager.</param>
        /// <param name="transaction">The last transaction to redo.</param>
        public static void RecommitThroughTransaction(this ITransactionManager transactionManager, ICompletedTransaction transaction)
        {
            if (transaction == null || !transactionManager.RedoList.Contains(transaction))
            {
                return;
            }
            while (transactionManager.RedoList.Count > 0)
            {
                var next = transactionManager.RedoList[transactionManager.RedoList.Count - 1];
                if (!transactionManager.Redo() || ReferenceEquals(next, transaction))
                {
                    return;
                }
            }
        }

        /// <summary>Drops the transactions undone, so none of them can be redone.</summary>
        /// <param name="transactionManager">The transaction manager.</param>
        public static void ClearRedoStack(this ITransactionManager transactionManager)
        {
            (transactionManager as TransactionManager)?.DiscardRedoList();
        }

        extension(ITransactionManager transactionManager)
        {
            /// <summary>Gets the last user transaction on the undo list, or null.</summary>
            public ICompletedTransaction UndoStackLastUserTransaction =>
                transactionManager.UndoList.LastOrDefault() is ICompletedTransaction last && last.Purpose == TransactionPurpose.User ? last : null;

            /// <summary>Gets the next user transaction to redo (the last on the redo list), or null.</summary>
            public ICompletedTransaction RedoStackLastUserTransaction =>
                transactionManager.RedoList.LastOrDefault() is ICompletedTransaction next && next.Purpose == TransactionPurpose.User ? next : null;

            /// <summary>Gets the composition host of the model the manager transacts (its owner's), or null.</summary>
            public NationalInstruments.Composition.ICompositionHost Host => transactionManager.Owner?.Host;
        }
    }
}
