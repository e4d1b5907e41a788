using System.ComponentModel;

namespace NationalInstruments.SourceModel.Envoys
{
    // Written new (341's system diagram binds a service derived from it to its definitions; 212's project compare
    // recognizes its notifications): the dirty state of an envoy's model as its transaction manager keeps it.

    /// <summary>
    /// The dirty state of an envoy's model (the definition it references): dirty while its transaction manager has
    /// changes not saved; tells when that changes, from the time the model is there until it closes or the service
    /// detaches.
    /// </summary>
    public class DefaultDirtyStateNotificationService : EnvoyService, IDirtyStateNotificationService
    {
        private ITransactionManager _transactionManager;

        /// <inheritdoc />
        public event PropertyChangedEventHandler PropertyChanged;

        /// <inheritdoc />
        public virtual bool IsDirty => _transactionManager?.IsDirty ?? false;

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

        /// <summary>Raises <see cref="PropertyChanged"/>.</summary>
        /// <param name="propertyName">The property.</param>
        protected void NotifyPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private void Listen(ITransactionManager transactionManager)
        {
            if (ReferenceEquals(_transactionManager, transactionManager))
            {
                return;
            }
            var wasDirty = IsDirty;
            if (_transactionManager != null)
            {
                _transactionManager.PropertyChanged -= OnTransactionManagerPropertyChanged;
            }
            _transactionManager = transactionManager;
            if (_transactionManager != null)
            {
                _transactionManager.PropertyChanged += OnTransactionManagerPropertyChanged;
            }
            if (wasDirty != IsDirty)
            {
                NotifyPropertyChanged(nameof(IsDirty));
            }
        }

        private void OnTransactionManagerPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(ITransactionManager.IsDirty))
            {
                NotifyPropertyChanged(nameof(IsDirty));
            }
        }
    }
}
