using System;
using NationalInstruments.Composition;
using System.Collections.Generic;
using NationalInstruments.SourceModel;

namespace NationalInstruments.CBSCommon.Controls
{
    /// <summary>
    /// Controls transaction behavior for a configuration dialog.  The first transacter created determines
    /// the behavior for any child transacters.
    /// </summary>
    public sealed class ConfigurationDialogTransacter : IDisposable
    {
        /// <summary>
        /// Set by DiscardAllTransactions on a delayed transacter. The discard then runs in Commit,
        /// after the batch has been applied.
        /// </summary>
        private bool _delayedDiscardTransactions;
        private readonly bool _transactImmediately;
        private readonly TransactionPurpose _purpose;
        private readonly ITransactionManager _transactionManager;
        private readonly ICompositionHost _host;
        private readonly IList<Action> _pendingActions = new List<Action>();

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="host"></param>
        /// <param name="transactImmediately">True to immediately transact changes, false to delay</param>
        /// <param name="purpose"></param>
        /// <param name="transactionManager"></param>
        public ConfigurationDialogTransacter(ICompositionHost host, bool transactImmediately, TransactionPurpose purpose,
            ITransactionManager transactionManager)
        {
            _host = host;
            _transactImmediately = transactImmediately;
            _purpose = purpose;
            _transactionManager = transactionManager;
            // Becomes the current transacter for StartDialogTransaction and DiscardAllTransactions
            // until Dispose pops the top of the stack.
            _host.ConfigurationDialogManager().BeginTopLevelDialogTransaction(this);
        }
        
        internal void Transact(string description, Action action)
        {
            // Immediate: each action runs in its own committed transaction. If the action throws,
            // the using disposes the transaction without committing it.
            if (_transactImmediately && _transactionManager == null)
            {
                action();
            }
            else if (_transactImmediately)
            {
                using (var transaction = _transactionManager.BeginTransaction(description, _purpose))
                {
                    action();
                    transaction.Commit();
                }
            }
            else
            {
                _pendingActions.Add(action);
            }
        }

        /// <summary>
        /// Discard all transactions performed on top level dialog commit
        /// </summary>
        public void DiscardAllTransactions()
        {
            if (_transactImmediately)
            {
                _transactionManager.DiscardAllTransactions();
            }
            else
            {
                _delayedDiscardTransactions = true;
            }
        }

        /// <summary>
        /// Commits pending actions within a transaction and clears the pending action list.
        /// </summary>
        public void Commit()
        {
            // In the case where we have no transaction manager, we can't wrap this with a transaction
            if (_transactionManager == null)
            {
                InvokePendingActions();
            }
            else
            {
                // All queued actions run inside one "batch commit" transaction, which is committed
                // only if none of them throws.
                using (var transaction = _transactionManager.BeginTransaction("batch commit", _purpose))
                {
                    InvokePendingActions();
                    transaction.Commit();
                }
                // A discard requested during a delayed dialog only happens here, and only when a
                // transaction manager exists.
                if (_delayedDiscardTransactions)
                {
                    _delayedDiscardTransactions = false;
                    _transactionManager.DiscardAllTransactions();
                }
            }
            
            // Clearing afterwards stops a second Commit from running the actions again. If an
            // action throws, the list is left as it was.
            _pendingActions.Clear();
        }

        private void InvokePendingActions()
        {
            foreach (var action in _pendingActions)
            {
                action();
            }
        }

        /// <summary>
        /// Clears the pending action list.
        /// </summary>
        public void Cancel()
        {
            // Only drops queued actions. In immediate mode the changes have already been committed
            // and are not touched here.
            _pendingActions.Clear();
        }

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);

            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            // Pops the top of the manager's stack, whichever transacter that is. Each extra call
            // pops one more entry.
            if (!disposing) return;
            _host.ConfigurationDialogManager().FinishTopLevelDialogTransaction();
        }
    }
}
