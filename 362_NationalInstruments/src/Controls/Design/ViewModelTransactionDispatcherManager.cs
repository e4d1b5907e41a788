using System.Collections.Generic;
using System.Linq;

using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.Controls.SourceModel;
using System.Windows.Threading;

namespace NationalInstruments.Controls.Design
{
    /// <summary>
    /// Manage multiple dispatchers that must continue to make async changes on the source model properties.
    /// Ensure the latest change is processed preventing old values from being updated.
    /// </summary>
    public class ViewModelTransactionDispatcherManager
    {
        private DispatcherOperation _transactionDispatcher;
        private readonly Dictionary <string, object> _pendingProperties = new Dictionary<string, object>();
        private readonly System.Action<string, object> _setModelPropertyAction;
        private TransactionPurpose _transactionPurpose;
        private readonly ElementViewModel _viewModel;

        /// <summary>
        /// Initializes a new instance of the <see cref="ViewModelTransactionDispatcherManager"/> class.
        /// </summary>
        /// <param name="viewModel">The element view model.</param>
        /// <param name="setModelPropertyAction">The set model property action.</param>
        public ViewModelTransactionDispatcherManager(ElementViewModel viewModel, System.Action<string, object> setModelPropertyAction)
        {
            _viewModel = viewModel;
            _setModelPropertyAction = setModelPropertyAction;
            _transactionPurpose = TransactionPurpose.Undefined;
        }

        public void DispatchSetModelProperty(string propertyName, object value, TransactionPurpose purpose)
        {
            // A pending dispatch is aborted and replaced, so many quick changes produce one model
            // update.
            if (_transactionDispatcher != null && _transactionDispatcher.Status == DispatcherOperationStatus.Pending)
            {
                _transactionDispatcher.Abort();
            }
            // Keeps the lowest purpose seen since the last flush.
            UpdateTransactionPurpose(purpose);
            // A repeated property name keeps only the newest value.
            _pendingProperties[propertyName] = value;
            // Runs on the dispatcher of the calling thread, after work already queued.
            _transactionDispatcher = Dispatcher.CurrentDispatcher.BeginInvoke(new System.Action(SetModelProperties));
        }

        private void UpdateTransactionPurpose(TransactionPurpose purpose)
        {
            _transactionPurpose = purpose < _transactionPurpose ? purpose : _transactionPurpose;
        }

        private void SetModelProperties()
        {
            // All pending properties are written in one top-level transaction, so they undo
            // together.
            _viewModel.TransactionManager.TransactTopLevel("Pending Update Model properties",
                _transactionPurpose,
                () =>
            {
                _pendingProperties.ForEach(kvp => _setModelPropertyAction(kvp.Key, kvp.Value));
            });

            // State is reset only after the transaction, so the next change starts a fresh batch.
            _pendingProperties.Clear();
            _transactionPurpose = TransactionPurpose.Undefined;
            _transactionDispatcher = null;
        }
    }
}
