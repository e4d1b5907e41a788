using System.Reflection;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    // Written new: the transaction hooks of an element's view model that the view models of later parts override (341's
    // shared resource collection selects what a finished transaction created; 341's cards and 309's selector literals
    // act once the user's edit is done).
    public partial class ElementViewModel
    {
        private ITransactionManager _stateSource;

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

        private void ListenToTransactionStates()
        {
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
            if (_stateSource != null)
            {
                _stateSource.TransactionStateChanged -= OnTransactionStateChanged;
                _stateSource = null;
            }
        }

        private void OnTransactionStateChanged(object sender, TransactionEventArgs e)
        {
            HandleStateChanged(sender, e);
        }
    }
}
