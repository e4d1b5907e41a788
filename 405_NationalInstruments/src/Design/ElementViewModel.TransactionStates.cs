using System.Reflection;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    // Written new: the transaction hooks of an element's view model that the view models of later parts override (341's
    // shared resource collection selects what a finished transaction created; 341's cards and 309's selector literals
    // act once the user's edit is done; grow nodes and 258's plug-in constants once the outermost transaction completed).
    public partial class ElementViewModel
    {
        private ITransactionManager _stateSource;
        private ITransactionManager _atomicActionSource;

        /// <summary>Called when a transaction of the model's transaction manager changes state (it begins, completes, is
        /// undone...); the view model listens only when its class overrides this method. Nothing by default.</summary>
        /// <param name="sender">The transaction manager.</param>
        /// <param name="e">The change.</param>
        protected virtual void HandleStateChanged(object sender, TransactionEventArgs e)
        {
        }

        /// <summary>Called when the user has finished modifying the element (a resize, a drag or an edit ends); nothing by
        /// default.</summary>
        protected virtual void UserModificationComplete()
        {
        }

        /// <summary>Called once the outermost transaction of the model completed (the react pass of its atomic action);
        /// the view model listens only when its class overrides this method (the grow nodes' glyphs, 258's plug-in
        /// constants). Nothing by default.</summary>
        protected virtual void OutermostTransactionComplete()
        {
        }

        private void ListenToTransactionStates()
        {
            var outermost = GetType().GetMethod(nameof(OutermostTransactionComplete), BindingFlags.Instance | BindingFlags.NonPublic, null, System.Type.EmptyTypes, null);
            if (outermost != null && outermost.DeclaringType != typeof(ElementViewModel) && TransactionManager != null && _atomicActionSource == null)
            {
                _atomicActionSource = TransactionManager;
                _atomicActionSource.AtomicActionComplete += OnAtomicActionComplete;
            }

            var handler = GetType().GetMethod(nameof(HandleStateChanged), BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(object), typeof(TransactionEventArgs) }, null);
            var transactionManager = TransactionManager;
            if (handler == null || handler.DeclaringType == typeof(ElementViewModel) || transactionManager == null || _stateSource != null)
            {
                return;
            }
            _stateSource = transactionManager;
            _stateSource.TransactionStateChanged += OnTransactionStateChanged;
        }

        private void StopListeningToTransactionStates()
        {
            if (_atomicActionSource != null)
            {
                _atomicActionSource.AtomicActionComplete -= OnAtomicActionComplete;
                _atomicActionSource = null;
            }
            if (_stateSource != null)
            {
                _stateSource.TransactionStateChanged -= OnTransactionStateChanged;
                _stateSource = null;
            }
        }

        private void OnAtomicActionComplete(object sender, AtomicActionCompleteEventArgs args)
        {
            if (args.Pass == AtomicActionCompleteEventArgs.StandardPassReact)
            {
                OutermostTransactionComplete();
            }
        }

        private void OnTransactionStateChanged(object sender, TransactionEventArgs e)
        {
            HandleStateChanged(sender, e);
        }
    }
}
