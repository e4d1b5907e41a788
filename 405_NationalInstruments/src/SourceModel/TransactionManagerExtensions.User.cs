using System;
using System.Linq;

namespace NationalInstruments.SourceModel
{
    // Written new: the user transactions the menu editor of part 318 makes, reads back and rolls back.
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

        extension(ITransactionManager transactionManager)
        {
            /// <summary>Gets the last user transaction on the undo list, or null.</summary>
            public ICompletedTransaction UndoStackLastUserTransaction =>
                transactionManager.UndoList.LastOrDefault() is ICompletedTransaction last && last.Purpose == TransactionPurpose.User ? last : null;
        }
    }
}
