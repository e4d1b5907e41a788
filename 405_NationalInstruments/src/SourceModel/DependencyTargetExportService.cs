using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace NationalInstruments.SourceModel
{
    //Since this envoy link may be resolved before any SM subsystems are initialized (including SM subsystems
    //initialized in their own export and import services) it is important to ensure that the consumer of this
    //export target service can check to ensure that the service has been initialized. However, since the DT
    //framework would still rather use this envoy link, this consumer is expected to register a registration
    //point for itself that will revisit the envoy link to use this service to do its initialization.
    //This "asynchronous but reliable self resolution" is an important concept to understand before planning
    //to use this independently of the dependency framework.

    /// <summary>
    ///  To use this, add the Export as a Dependency in your service factory.
    /// </summary>
    public abstract class DependencyTargetExportService : EnvoyService, IDependencyTargetExport
    {
        /// <summary>
        /// Property name for Export Observer
        /// </summary>
        public static readonly string ExportsPropertyName = LocalizationHelpers.NotLocalized("Exports");
        /// <summary>
        /// Observers in this set are told about every export change; observers listed by property
        /// name are only told about matching names. Both collections are guarded by locking this
        /// set.
        /// </summary>
        private readonly HashSet<IDependencyTargetExportChanged> _observers = new HashSet<IDependencyTargetExportChanged>();
        private readonly Dictionary<string, HashSet<IDependencyTargetExportChanged>> _propertyNameSubscribers =
            new Dictionary<string, HashSet<IDependencyTargetExportChanged>>();

        //Since this envoy link may be resolved before any SM subsystems are initialized (including SM subsystems
        //initialized in their own export and import services) it is important to ensure that the consumer of this
        //export target service can check to ensure that the service has been initialized. However, since the DT
        //framework would still rather use this envoy link, this consumer is expected to register a registration
        //point for itself that will revisit the envoy link to use this service to do its initialization.
        //This "asynchronous but reliable self resolution" is an important concept to understand before planning
        //to use this independently of the dependency framework.

        /// <summary>
        /// A boolean indicating whether or not the service provided by this envoy has yet been initialized.
        /// </summary>
        public abstract bool Initialized { get; }

        /// <summary>
        /// Initializes this export target service instance. If successful the <see cref="IDependencyTargetExport.Initialized"/>
        /// property will return true. If unsuccessful it may and will retry initialization.
        /// </summary>
        /// <param name="progressToken"></param>
        /// <returns></returns>
        public abstract Task InitializeAsync(InitializationToken progressToken);

        /// <summary>
        /// Registers a callback with this service instance. If this service fails to <see cref="InitializeAsync"/>,
        /// this callback is expected to check whether or not the <see cref="Initialized"/> property should return
        /// true, and then to use the callback to resolve this envoy link (EnvoyExtensions.Resolve) and attempt
        /// initialization again.
        /// </summary>
        /// <param name="fixupRegistrant">An object that may be used as the argument (or key) to UnregisterFixupForFailedInitialization
        /// (when the target service instance is no longer needed)</param>
        /// <param name="canExecuteFixup"></param>
        /// <param name="executeFixup"></param>
        public abstract void RegisterFixupForFailedInitialization(object fixupRegistrant, 
            Predicate<IDependencyTargetExport> canExecuteFixup, Action<IDependencyTargetExport> executeFixup);
        /// <summary>
        /// Clean-up of the contents added for a fixup registrant via RegisterFixupForFailedInitialization.
        /// </summary>
        /// <param name="fixupRegistrant">The fixupRegistrant object to remove contents for.</param>
        public abstract void UnregisterFixupForFailedInitialization(object fixupRegistrant);

        #region IDependencyTargetExport Members
        /// <summary>
        /// A reference to the actual <see cref="Element"/> being referenced as a dependency target.
        /// </summary>
        public abstract Element TargetElement { get; }

        /// <summary>
        /// When transaction state changes, either return the exportSegments registered or do nothing
        /// </summary>
        /// <param name="e">Event args for TransactionStateChanged event</param>
        /// <returns>Collection of ExportSegments that have had their exports changed</returns>
        protected virtual IEnumerable<string> GetExportChangesFromTransaction(TransactionEventArgs e)
        {
            // The default reports one "Exports" change for every transaction that is not
            // cancelled; derived classes can narrow this.
            return ExportsPropertyName.ToEnumerable();
        }

        /// <summary>
        /// The Envoy that owns this DT feature.
        /// </summary>
        protected Envoy Target
        {
            get { return AssociatedEnvoy; }
        }

        #endregion

        /// <summary>
        /// When this envoy service is attached, this envoy service will initialize.
        /// </summary>
        /// <param name="associatedEnvoy"></param>
        protected override void OnAttached(Envoy associatedEnvoy)
        {
            base.OnAttached(associatedEnvoy);
            ConnectToModel();
        }
        /// <summary>
        /// When this envoy service is detached, this service will deinitialize.
        /// </summary>
        /// <param name="associatedEnvoy"></param>
        protected override void OnDetach(Envoy associatedEnvoy)
        {
            // The service unhooks from the model's transaction events before the base detach runs,
            // so no handler fires on a detached service.
            DisconnectFromModel();
            base.OnDetach(associatedEnvoy);
        }
        /// <inheritdoc />
        protected override void OnModelLoaded(Envoy associatedEnvoy)
        {
            ConnectToModel();
        }
        /// <inheritdoc />
        protected override void OnModelClosing(Envoy associatedEnvoy)
        {
            DisconnectFromModel();
        }

        private Element _model;
        private void TransactionStateChanged(object sender, TransactionEventArgs e)
        {
            // The handler runs fire-and-forget, so exceptions from the async work are not surfaced
            // to the transaction manager.
            AsyncHelpers.IgnoreAwait(HandleTransactionStateChangedAsync(sender,e));
        }

        private async Task HandleTransactionStateChangedAsync(object sender, TransactionEventArgs e)
        {
            // Cancelled transactions changed nothing, so observers are not notified.
            if (e.Reason == TransactionChangeReason.Canceled)

            {
                return;
            }

            var exportChanges = GetExportChangesFromTransaction(e);
            if (exportChanges.Any())
            {
                var linker = AssociatedEnvoy.Project.Linker;
                // Non-user transactions are signalled without batching; user transactions defer
                // linker export changes until the batch ends.
                var useBatch = e.TransactionInfo.Purpose != TransactionPurpose.NonUser;

                // Signalling waits until the transaction lock is released so observers can read
                // the model.
                await e.TransactionManager.Lock.Unlocked;

                try
                {
                    if (useBatch)
                    {
                        linker.BeginBatchDeferExportsChanged();
                    }
                    SignalStateChanged(exportChanges);
                }
                finally
                {
                    // The batch is ended in finally so a throwing signal does not leave the linker
                    // deferring indefinitely.
                    if (useBatch)
                    {
                        await linker.EndBatchDeferExportsChangedAsync();
                    }
                }
                    
            }
        }

        /// <summary>
        /// 	Signals all the observers that are observing on the given property name for state change.
        /// </summary>
        protected virtual void SignalStateChanged(IEnumerable<string> propertyNames)
        {
            // In order to avoid creating an endless loop between client and server,
            // We can't use any of the "synchronous" notification functions we have.
            foreach (
                var observer in
                    GetObserversToNotifyOnStateChange(propertyNames))
            {
                AsyncHelpers.IgnoreAwait(observer.
                    OnExportsChangedAsync(AssociatedEnvoy, ExportsChangedData.CreateForPropertyChange(propertyNames)));
            }
        }
        /// <summary>
        /// 	Returns observers according to their registered property name, defaults all other acceptable observers should be called.
        ///     Helper method for SignalStateChanged
        /// </summary>
        /// <returns></returns>
        protected IEnumerable<IDependencyTargetExportChanged> GetObserversToNotifyOnStateChange(IEnumerable<string> propertyNames)
        {
            // The set removes duplicates, so an observer registered both generally and by name is
            // notified once per change.
            var observers = new HashSet<IDependencyTargetExportChanged>();
            lock (_observers)
            {
                // The acceptable observers to call are the observers who registered by instrinsic registration
                // and all the matched observers to this particular property name.
                observers.AddRange(_observers);
                foreach (var propertyName in propertyNames)
                {
                    // Subscriptions are matched by exact, case-sensitive key equality.
                    foreach (var propertyNameSubscriber in _propertyNameSubscribers.Where(propertyNameSubscriber => propertyNameSubscriber.Key == propertyName))
                    {
                        observers.AddRange(propertyNameSubscriber.Value);
                    }
                }
            }
            // A copy is returned so observers can be added or removed during notification without
            // changing the collection being enumerated.
            return observers;
        }

        /// <summary>
        /// registers observers during the link registration phase. At this point this service knows there are dependencies that are registered, and when the
        /// transition has completed we can check the transaction for those changes.
        /// </summary>
        public virtual void AddObserver(IDependencyTargetExportChanged observer, IEnumerable<string> propertyNames)
        {
            lock (_observers)
            {
                // A null or empty property list registers the observer for all changes.
                if (propertyNames == null || !propertyNames.Any())
                {
                    _observers.Add(observer);
                }
                else
                {
                    foreach (var propertyName in propertyNames)
                    {
                        HashSet<IDependencyTargetExportChanged> observers;
                        if (!_propertyNameSubscribers.TryGetValue(propertyName, out observers))
                        {
                            observers = new HashSet<IDependencyTargetExportChanged>();
                            _propertyNameSubscribers[propertyName] = observers;
                        }

                        observers.Add(observer);
                    }
                }
            }
        }

        /// <summary>
        /// If the observer exists, remove it.
        /// </summary>
        public virtual void RemoveObserver(IDependencyTargetExportChanged observer)
        {
            // The observer is removed from the general set and from every property-name set.
            lock (_observers)
            {
                // Remove all the observers that are not registered in the specific property name dictionary and all instrinsic observers.
                _observers.Remove(observer);
                // Remove the observer from the specific observers to avoid any signaling.
                foreach (var observers in _propertyNameSubscribers.Values)
                {
                    observers.Remove(observer);
                }
            }

            // If the associated envoy is not null, remove the observers in the observersInfo to avoid any async signaling.
            var envoy = AssociatedEnvoy;
            if (envoy != null)
            {
                // Deferred notifications already queued for this envoy are dropped only while it
                // is rooted, under the model read lock.
                using (envoy.AcquireModelReadLock())
                {
                    if (envoy.Rooted)
                    {
                        DeferredExportsChangedHandler.RemoveObserver(observer, envoy);
                    }
                }
            }
        }

        /// <summary>
        /// Connects to the model
        /// </summary>
        private void ConnectToModel()
        {
            // Reconnecting to the same element is skipped, so repeated attach and load calls do
            // not subscribe twice.
            if (ReferenceEquals(_model, AssociatedEnvoy.ReferenceElement))
            {
                return;
            }

            // The old model is unhooked first so a replaced reference element stops sending
            // transaction events.
            DisconnectFromModel();

            _model = AssociatedEnvoy.ReferenceElement;
            // A model without a transaction manager is stored but not subscribed to, and so
            // produces no export notices.
            if (_model != null && _model.TransactionManager != null)
            {
                _model.TransactionManager.TransactionStateChanged += TransactionStateChanged;
            }
        }
        /// <summary>
        /// Disconnects from the model
        /// </summary>
        private void DisconnectFromModel()
        {
            if (_model != null && _model.TransactionManager != null)
            {
                _model.TransactionManager.TransactionStateChanged -= TransactionStateChanged;
            }
            _model = null;
        }
    }
}
