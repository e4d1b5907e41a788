using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    /// <summary>
    /// Service for the Build Specification Component that controls access for Read-only permissions for children components of this Build Specification.
    /// The Read-only permissions are controlled by the special Build Special Location maintained by each VI Host that will only allow updates to these Build Specifications in the Build Special Location.
    /// The user should be able to check out and make updates to the child components, such as source code.
    /// The idea behind this service is that it piggy-backs on the envoy-permissions service that prevents ownership changes of child envoys in a Build Specification.
    /// By observing changes to the permissions service of any child component in the Build Specification and ensuring that the service for this Build Specification envoy remains unlocked, the user can
    /// still have certain control of the child build specification components even when the special location is set to read-only.
    /// Based on Create-only design, only the build specification has the ownership of the permissions service that can be observed directly by the UI control and hence the service needs to own
    /// the changes occuring from the permissions service of the child components.
    /// </summary>
    internal class BuildSpecificationComponentPermissionsService : EnvoyService, IModelObserver, IEnvoyPermissions, INotifyPropertyChanged
    {
        /// <summary>
        /// Derived from Permissions, so it changes whenever a child's cached lock flag changes.
        /// </summary>
        public bool IsLocked => this.LacksPermission(EnvoyPermissions.Modify);

        public EnvoyPermissions SupportedPermissions => EnvoyPermissions.Standard;

        /// <summary>
        /// With no children tracked, Any is false, so the full Standard set is reported. A single
        /// child lacking Modify drops the result to None, not just to the missing permission.
        /// </summary>
        public EnvoyPermissions Permissions => _permissionsServices.Values.Any(value => value) ? EnvoyPermissions.None : SupportedPermissions;

        protected override void OnAttached(Envoy associatedEnvoy)
        {
            base.OnAttached(associatedEnvoy);
            // Registering as an observer before reading the descendants lets components added
            // later arrive through ComponentAdded.
            associatedEnvoy.AddObserver(this);
            foreach (var permissionsService in GetAllPermissionsServicesFromDescendantComponents())
            {
                // The current lock state is cached now, because later updates come only from
                // PropertyChanged events.
                _permissionsServices[permissionsService] = permissionsService.LacksPermission(EnvoyPermissions.Modify);
                permissionsService.PropertyChanged += PermissionsServicePropertyChanged;
            }
        }

        private IEnumerable<IEnvoyPermissions> GetAllPermissionsServicesFromDescendantComponents() =>
            AssociatedEnvoy.GetDescendantEnvoys()
            .Where(e => e.IsComponentDefinitionEnvoy())
            .SelectMany(componentEnvoy => componentEnvoy.QueryService<IEnvoyPermissions>());

        public void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
            var componentEnvoy = newComponent as Envoy;
            if (componentEnvoy != null)
            {
                var servicesQueryResult = componentEnvoy.QueryService<IEnvoyPermissions>();
                foreach(var permissionsService in servicesQueryResult)
                {
                    // Indexer assignment overwrites any existing entry, so re-adding a known
                    // service keeps one entry. The handler is still attached a second time,
                    // however.
                    _permissionsServices[permissionsService] = permissionsService.LacksPermission(EnvoyPermissions.Modify);
                    permissionsService.PropertyChanged += PermissionsServicePropertyChanged;
                }
                // Raised only when the new component is an Envoy. Other elements leave the state
                // unchanged.
                InvokePermissionsPropertyChanged();
            }
        }

        public void ComponentRemoved(Element owner,
            Element oldComponent,
            TransactionItem transactionItem)
        {
            var componentEnvoy = oldComponent as Envoy;
            foreach (var permissionsService in _permissionsServices.Keys)
            {
                // The cast assumes every tracked service is an EnvoyService and throws otherwise.
                // When oldComponent is not an Envoy, componentEnvoy is null, so only services with
                // no associated envoy match.
                if (((EnvoyService)permissionsService).AssociatedEnvoy == componentEnvoy)
                {
                    bool value;
                    _permissionsServices.TryRemove(permissionsService, out value);
                    permissionsService.PropertyChanged -= PermissionsServicePropertyChanged;
                }
            }
            // Raised even when nothing matched, so listeners re-read the state after every
            // removal.
            InvokePermissionsPropertyChanged();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void InvokePermissionsPropertyChanged()
        {
            // IsLocked and Permissions are raised together because both come from the same cached
            // flags.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("IsLocked"));
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Permissions"));
        }

        /// <summary>
        /// Maps each watched child permissions service to whether it lacked Modify when last read.
        /// A true value for any entry locks this build specification. The concurrent type allows
        /// removal during the key enumeration in ComponentRemoved.
        /// </summary>
        private readonly ConcurrentDictionary<IEnvoyPermissions, bool> _permissionsServices = new ConcurrentDictionary<IEnvoyPermissions, bool>();

        public bool ModelDetached(Element modelElement) => true;

        public void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem) { }

        private void PermissionsServicePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var permissionsService = sender as IEnvoyPermissions;
            HandleTargetPermissionsChanged(permissionsService);
        }

        private void HandleTargetPermissionsChanged(IEnvoyPermissions permissionsService)
        {
            if (permissionsService != null)
            {
                // Any property change on a child is treated as a possible permission change and
                // refreshes its cached flag. A sender that is not an IEnvoyPermissions still
                // triggers notification.
                _permissionsServices[permissionsService] = permissionsService.LacksPermission(EnvoyPermissions.Modify);
            }
            InvokePermissionsPropertyChanged();
        }
    }
}
