/*
 * Combines the lock states of all component definitions under a build specification into one
 * ILockDocument. The factory creates the aggregate service for BuildSpecification envoys. When
 * attached, the service registers as a model observer on its envoy and collects the ILockDocument
 * services of descendant component-definition envoys. It caches each service's IsLocked value and
 * subscribes to its PropertyChanged event. Later component additions and removals arrive through
 * the observer callbacks, and every child change refreshes the cache and raises PropertyChanged
 * for IsLocked. The build specification reports locked while any cached value is true, and allows
 * delete, rename and move only while none is.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    /// <summary>
    /// Factory for creating service that handles locking build specification. It aggregates all lock services from component definitions in the build.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(ILockDocument))]
    [BindsToModelDefinitionType("BuildSpecification")]
    internal class BuildSpecificationComponentLockServiceFactory : EnvoyServiceFactory
    {
        /// <inheritdoc />
        protected override EnvoyService CreateService()
        {
            return new BuildSpecificationComponentLockService();
        }
    }

    /// <summary>
    /// Aggregator of build specification lock services which aggregates all lock services from component definitions in the build.
    /// </summary>
    internal class BuildSpecificationComponentLockService : EnvoyService, IModelObserver, ILockDocument
    {
        /// <summary>
        /// Maps each child lock service to its last known IsLocked value. The value is refreshed on
        /// subscription and on each PropertyChanged from that service. An empty map makes IsLocked
        /// false.
        /// </summary>
        private readonly ConcurrentDictionary<ILockDocument, bool> _lockServices = new ConcurrentDictionary<ILockDocument, bool>();

        /// <inheritdoc />
        public bool IsLocked => _lockServices.Values.Any(value => value);

        /// <inheritdoc />
        public bool CanDeleteLockedDocument => !IsLocked;

        /// <inheritdoc />
        public bool CanRenameLockedDocument => !IsLocked;

        /// <inheritdoc />
        public bool CanMoveLockedDocument => !IsLocked;

        /// <inheritdoc />
        public event PropertyChangedEventHandler PropertyChanged;
        
        /// <inheritdoc />
        public void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
            // A component that is not an Envoy is skipped, and no IsLocked notification is raised
            // for it.
            if (newComponent is Envoy addedEnvoy)
            {
                var lockServicesFromComponentDefinition = addedEnvoy.QueryService<ILockDocument>();
                foreach (var lockService in lockServicesFromComponentDefinition)
                {
                    // The indexer adds or overwrites, so a service already present keeps a single
                    // entry with its current value.
                    _lockServices[lockService] = lockService.IsLocked;
                    lockService.PropertyChanged += LockServicePropertyChanged;
                }

                // Raised once per added envoy, even when that envoy offered no lock services.
                InvokeIsLockedPropertyChanged();
            }
        }

        /// <inheritdoc />
        public void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
            // As in ComponentAdded, only a removed Envoy carries lock services; any other
            // component is ignored.
            if (!(oldComponent is Envoy removedEnvoy))
            {
                return;
            }

            var lockServicesFromComponentDefinition = removedEnvoy.QueryService<ILockDocument>();
            foreach (var lockService in lockServicesFromComponentDefinition)
            {
                // TryRemove does nothing for a service that was never tracked.
                _lockServices.TryRemove(lockService, out _);
                // Unsubscribing stops the removed component's later lock changes from reaching
                // this aggregate.
                lockService.PropertyChanged -= LockServicePropertyChanged;
            }

            InvokeIsLockedPropertyChanged();
        }

        private void InvokeIsLockedPropertyChanged()
        {
            // Raised synchronously on the calling thread, and skipped when nobody is subscribed.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsLocked)));
        }

        /// <inheritdoc />
        public bool ModelDetached(Element modelElement)
        {
            return true;
        }

        /// <inheritdoc />
        public void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
        }

        /// <inheritdoc />
        protected override void OnAttached(Envoy associatedEnvoy)
        {
            base.OnAttached(associatedEnvoy);
            // Observing before collecting makes components added after attachment arrive through
            // ComponentAdded. Attaching itself raises no IsLocked notification.
            associatedEnvoy.AddObserver(this);
            var lockServices = GetAllLockServicesFromDescendantComponents();
            foreach (var lockService in lockServices)
            {
                _lockServices[lockService] = lockService.IsLocked;
                lockService.PropertyChanged += LockServicePropertyChanged;
            }
        }

        /// <summary>
        /// Gets all lock services from component definitions in the build by aggregating lock services from the descendant component definitions envoys.
        /// </summary>
        private IEnumerable<ILockDocument> GetAllLockServicesFromDescendantComponents()
        {
            // Only component-definition envoys among all descendants are used. One envoy can
            // supply several ILockDocument services, and each becomes its own entry.
            return AssociatedEnvoy.GetDescendantEnvoys()
                .Where(e => e.IsComponentDefinitionEnvoy())
                .SelectMany(componentEnvoy => componentEnvoy.QueryService<ILockDocument>());
        }

        private void LockServicePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A sender that is not an ILockDocument becomes null here.
            var lockService = sender as ILockDocument;
            HandleTargetLockedChanged(lockService);
        }

        private void HandleTargetLockedChanged(ILockDocument lockService)
        {
            // A null sender updates nothing, but the notification below is still raised.
            if (lockService != null)
            {
                // The current IsLocked is read instead of the event's property name, so any
                // property change from a child refreshes its cached value.
                _lockServices[lockService] = lockService.IsLocked;
            }

            InvokeIsLockedPropertyChanged();
        }
    }
}
