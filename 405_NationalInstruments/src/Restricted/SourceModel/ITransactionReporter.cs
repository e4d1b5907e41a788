/*
 * Declares the internal contract through which transactions are ended, cancelled, rolled back when
 * nested and already committed, and have their notifications sent in a given order.
 */
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.SourceModel
{
    internal interface ITransactionReporter
    {
        CommitLevel CommitLevel { get; }
        void SendNotifications(ITransaction transaction, NotificationOrder order);
        void RollbackCommittedNestedTransaction(ITransaction nestedTransaction);
        /// <summary>
        /// Takes each ending choice as its own separate flag.
        /// </summary>
        void EndTransaction(ITransaction activeTransaction, bool commit, bool runRules, bool suppressNotifications, bool discard);
        void EndTransactionDelayed(ITransaction activeTransaction, bool delayNotifications);
        bool IsTransactionAtTopOfCommittedOrRolledbackStack(ITransaction transaction);
        void CancelTransaction(ITransaction transaction);
    }
}
