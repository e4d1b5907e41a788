using System;
using System.Collections.Generic;
using NationalInstruments.Composition;
using NationalInstruments.SourceModel;

namespace NationalInstruments.CBSCommon.Controls
{
    /// <summary>
    /// A class for facilitating Undo/Redo on configuration dialogs. Manges Undo/Redo destination stack scope
    /// </summary>
    public sealed class ConfigurationDialogTransacter : IDisposable
    {

        private readonly bool _transactImmediately;
        private readonly TransactionPurpose _purpose;
        private readonly ITransactionManager _transactionManager;
        private readonly ICompositionHost _host;
        /// <summary>
        /// Filled only when transactImmediately is false. Commmit replays the actions in insertion
        /// order.
        /// </summary>
        private readonly IList<Action> _pendingActions = new List<Action>();

        /// <summary>
        /// A C'Tor for when you know the undo/redo scope of the configuration dialog you are dealing with. This C'Tor also specifies how Undo/Redo stacks will be handled
        /// in the configuration transaction
        /// </summary>
        /// <param name="host"> CompositionHost for the parent element </param>
        /// <param name="transactImmediately"> If transaction should begin immediately </param>
        /// <param name="purpose"> Transaction Purpose, can be normal or livedata </param>
        /// <param name="transactionManager"> Transaction Manager which specifies Undo/Redo stack</param>
        public ConfigurationDialogTransacter(ICompositionHost host,
            bool transactImmediately, TransactionPurpose purpose, ITransactionManager transactionManager)
        {
            _host = host;
            _transactImmediately = transactImmediately;
            _purpose = purpose;
            _transactionManager = transactionManager;
            // Pushing here makes this the target of StartDialogTransaction until Dispose pops it.
            _host.ConfigurationDialogManager().BeginTopLevelDialogTransaction(this);
        }

        // Okay the parent document editing site (for example) wants to make a change
        internal void Transact(string description, Action action)
        {
            // Perform a logged, undo-able transaction via the source model
            if (_transactImmediately && _transactionManager == null)
            {
                action();
            }
            else if (_transactImmediately)
            {
                // Each action becomes its own undoable transaction with the caller's description
                // and the purpose given at construction.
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

        public void Commmit()
        {
            // Check to see if the configuring model is a document. If it is, NOT transacting here is unintuitive, for example we do not
            // want to lose the save state or be unable to undo a property change because we canceled our configuration dialog.
            if (_transactionManager == null)
            {
                InvokePendingActions();
            }
            else
            {
                using (var transaction = _transactionManager.BeginTransaction("batch commit", _purpose))
                {
                    InvokePendingActions();
                    transaction.Commit();
                }
            }
            // Cleared so a second Commmit doesn't replay the same actions.
            _pendingActions.Clear();
        }

        private void InvokePendingActions()
        {

            foreach (var action in _pendingActions)
            {
                action();
            }
        }

        public void Cancel()
        {
            _pendingActions.Clear();
        }

        #region IDisposable
        /// <summary>
        /// Disposes this service and the services that provide it.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Implements the actual disposing logic.
        /// </summary>
        /// <param name="disposing"></param>
        private void Dispose(bool disposing)
        {
            // Each call pops the top of the manager's stack, so call Dispose exactly once per
            // transacter.
            if (disposing)
            {
                _host.ConfigurationDialogManager().FinishTopLevelDialogTransaction();
            }
        }
        #endregion
    }
}
