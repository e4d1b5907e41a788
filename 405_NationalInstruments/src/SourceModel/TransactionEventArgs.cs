using System;
using System.Collections.Generic;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The transaction whose state changed, why, and its items.
    /// </summary>
    public class TransactionEventArgs : EventArgs
    {
        /// <summary>
        /// Creates the arguments.
        /// </summary>
        /// <param name="transactionManager">The manager of the transaction.</param>
        /// <param name="transactionInfo">The transaction.</param>
        /// <param name="reason">Why it changed state.</param>
        public TransactionEventArgs(ITransactionManager transactionManager, ITransactionInfo transactionInfo, TransactionChangeReason reason)
        {
            TransactionManager = transactionManager;
            TransactionInfo = transactionInfo;
            Reason = reason;
        }

        /// <summary>Gets the manager of the transaction.</summary>
        public ITransactionManager TransactionManager { get; }

        /// <summary>Gets the transaction.</summary>
        public ITransactionInfo TransactionInfo { get; }

        /// <summary>Gets why the transaction changed state.</summary>
        public TransactionChangeReason Reason { get; }

        /// <summary>
        /// Gets the scope of the transaction that changed state: <see cref="TransactionScope.None"/> for a top-level one
        /// (the only ones whose state changes are announced), <see cref="TransactionScope.Nested"/> for one inside another.
        /// </summary>
        public TransactionScope Scope => TransactionInfo?.ParentTransaction == null ? TransactionScope.None : TransactionScope.Nested;

        /// <summary>Gets the items of the transaction.</summary>
        public IList<TransactionItem> Transactions => TransactionInfo?.Transactions;
    }
}
