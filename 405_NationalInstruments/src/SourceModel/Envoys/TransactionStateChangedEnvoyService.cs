namespace NationalInstruments.SourceModel.Envoys
{
    // Written new (341's system diagram model observer and 295's .NET interface service derive from it): an envoy
    // service told of each transaction of its envoy's model while the model is loaded.

    /// <summary>
    /// An envoy service that listens to the transactions of its envoy's model (the definition it references) from the
    /// time the model is there (attached with it, or loaded later) until the model closes or the service detaches.
    /// </summary>
    public abstract class TransactionStateChangedEnvoyService : EnvoyService
    {
        private ITransactionManager _transactionManager;

        /// <inheritdoc />
        protected override void OnAttached(Envoy associatedEnvoy)
        {
            base.OnAttached(associatedEnvoy);
            Listen(associatedEnvoy?.ReferenceDefinition?.TransactionManager);
        }

        /// <inheritdoc />
        protected override void OnModelLoaded(Envoy associatedEnvoy)
        {
            base.OnModelLoaded(associatedEnvoy);
            Listen(associatedEnvoy?.ReferenceDefinition?.TransactionManager);
        }

        /// <inheritdoc />
        protected override void OnModelClosed(Envoy associatedEnvoy)
        {
            Listen(null);
            base.OnModelClosed(associatedEnvoy);
        }

        /// <inheritdoc />
        protected override void OnDetach(Envoy associatedEnvoy)
        {
            Listen(null);
            base.OnDetach(associatedEnvoy);
        }

        /// <summary>
        /// Called when a transaction of the model changed state (committed, undone, redone).
        /// </summary>
        /// <param name="sender">The transaction manager.</param>
        /// <param name="e">The transaction.</param>
        protected abstract void HandleTransactionStateChanged(object sender, TransactionEventArgs e);

        private void Listen(ITransactionManager transactionManager)
        {
            if (ReferenceEquals(_transactionManager, transactionManager))
            {
                return;
            }
            if (_transactionManager != null)
            {
                _transactionManager.TransactionStateChanged -= OnTransactionStateChanged;
            }
            _transactionManager = transactionManager;
            if (_transactionManager != null)
            {
                _transactionManager.TransactionStateChanged += OnTransactionStateChanged;
            }
        }

        private void OnTransactionStateChanged(object sender, TransactionEventArgs e)
        {
            HandleTransactionStateChanged(sender, e);
        }
    }
}
