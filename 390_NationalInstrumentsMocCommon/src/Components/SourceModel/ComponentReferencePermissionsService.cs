using NationalInstruments.Core;
using NationalInstruments.MocCommon.Components.Resources;
using NationalInstruments.SourceModel.Envoys;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Linq;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    /// <summary>
    /// Service for querying <see cref="EnvoyPermissions"/>
    /// </summary>
    [ExportEnvoyService(typeof(ComponentReferencePermissionsService), OverrideExisting = true)]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    internal class ComponentReferencePermissionsService : EnvoyService, IComponentPermissionsService, IEnvoyPermissions, INotifyPropertyChanged, IComponentReferenceObserver, ILockReasonProvider
    {
        /// <summary>
        /// ComponentReferencePermissionsService constructor.
        /// </summary>
        public ComponentReferencePermissionsService()
        {
        }

        #region ILockReasonProvider Members

        /// <summary>
        /// Provide the reason why an envoy is locked.
        /// </summary>
        public string LockReason
        {
            get
            {
                return LocalizedStrings.Tooltip_ComponentDocumentLocked_ComponentReferenceOpened;
            }
        }

        /// <inheritdoc />
        public bool IsComponentReserved
        {
            get
            {
                // Reserved means this component's own references are open. References opened on
                // linked components do not count here.
                using (_lockForLockedState.Acquire())
                {
                    return _openedComponentReferences.Any();
                }
            }
        }
        #endregion

        #region IComponentReferenceObserver Members

        /// <summary>
        /// Notifies the envoy when a component reference is opened.
        /// </summary>
        /// <param name="componentReference">The ID of the component reference being opened.</param>
        public void OnComponentReferenceOpened(uint componentReference)
        {
            bool permissionsChanged = false;
            using (_lockForLockedState.Acquire())
            {
                // Change permission so that linking envoy can be removed.
                if (!IsLocked)
                {
                    permissionsChanged = true;
                }

                // A HashSet ignores a second open of the same ID, so one close of that ID unlocks
                // it again no matter how often it was opened.
                _openedComponentReferences.Add(componentReference);
            }

            // Let all linked components know about component reference opening
            NotifyLinkedComponentsForComponentReferenceOpened();

            // Notify after linked components have received notification so that
            // linking components contract and thus linking info can be saved correctly.
            if (permissionsChanged)
            {
                NotifyPermissionsPropertyChanged();
            }
        }

        /// <summary>
        /// Notifies the envoy when a component reference is closed.
        /// </summary>
        /// <param name="componentReference">The ID of the component reference being closed.</param>
        public void OnComponentReferenceClosed(uint componentReference)
        {
            bool permissionsChanged = false;
            using (_lockForLockedState.Acquire())
            {
                // Removing an ID that was never opened does nothing.
                _openedComponentReferences.Remove(componentReference);

                // IsLocked is read after the ID is removed, so the event fires only when this
                // close leaves Modify granted again.
                if (!IsLocked)
                {
                    permissionsChanged = true;
                }
            }

            // Let all linked components know about component reference closing
            NotifyLinkedComponentsForComponentReferenceClosed();

            if (permissionsChanged)
            {
                NotifyPermissionsPropertyChanged();
            }
        }
        #endregion

        private IEnumerable<ComponentReferencePermissionsService> GetLinkedPermissionsServices()
        {
            // Without an associated envoy there is nothing to look up links for, so no linked
            // services are notified.
            if (AssociatedEnvoy == null)
            {
                return Enumerable.Empty<ComponentReferencePermissionsService>();
            }

            // Each linked envoy may expose several IEnvoyPermissions services, and only those of
            // this exact type take part in the reference counting.
            return Project.GetLinkedEnvoys(AssociatedEnvoy)
                .SelectMany(envoy => envoy.QueryService<IEnvoyPermissions>().OfType<ComponentReferencePermissionsService>());
        }

        private void ComponentReferenceOpenedOnLinkedComponent(Envoy linkedComponent)
        {
            bool permissionsChanged = false;

            using (_lockForLockedState.Acquire())
            {
                // Change permission so that linking envoy can be removed.
                if (!IsLocked)
                {
                    permissionsChanged = true;
                }

                // A count is kept per linked envoy, so several opens need the same number of
                // closes before Modify comes back. For example, two opens give 2, and the first
                // close leaves 1.
                if (!_linkedComponentsWhoseReferenceOpened.ContainsKey(linkedComponent))
                {
                    _linkedComponentsWhoseReferenceOpened.Add(linkedComponent, 0);
                }

                _linkedComponentsWhoseReferenceOpened[linkedComponent]++;
            }

            if (permissionsChanged)
            {
                NotifyPermissionsPropertyChanged();
            }
        }

        private void ComponentReferenceClosedOnLinkedComponent(Envoy linkedComponent)
        {
            bool permissionsChanged = false;

            using (_lockForLockedState.Acquire())
            {
                // A close with no matching entry is ignored, so the unsigned count never drops
                // below zero.
                if (_linkedComponentsWhoseReferenceOpened.ContainsKey(linkedComponent))
                {
                    _linkedComponentsWhoseReferenceOpened[linkedComponent]--;
                    // The entry is removed at zero so that Any() in Permissions again reports no
                    // linked references.
                    if (_linkedComponentsWhoseReferenceOpened[linkedComponent]  == 0)
                    {
                        _linkedComponentsWhoseReferenceOpened.Remove(linkedComponent);
                    }

                }

                // Checked after the count is updated, so the event fires only once Modify is
                // granted again.
                if (!IsLocked)
                {
                    permissionsChanged = true;
                }
            }

            if (permissionsChanged)
            {
                NotifyPermissionsPropertyChanged();
            }
        }

        private void NotifyLinkedComponentsForComponentReferenceOpened()
        {
            // The linked services are copied to a list first so the enumeration is finished before
            // any linked service changes its own state.
            foreach (var linkedPermissionsService in GetLinkedPermissionsServices().ToList())
            {
                // The key passed is the receiving service's own envoy, not this one, so each
                // linked service counts against a single entry for itself.
                linkedPermissionsService.ComponentReferenceOpenedOnLinkedComponent(linkedPermissionsService.AssociatedEnvoy);
            }
        }

        private void NotifyLinkedComponentsForComponentReferenceClosed()
        {
            foreach (var linkedPermissionsService in GetLinkedPermissionsServices().ToList())
            {
                linkedPermissionsService.ComponentReferenceClosedOnLinkedComponent(linkedPermissionsService.AssociatedEnvoy);
            }
        }

        private void NotifyPermissionsPropertyChanged()
        {
            OnPropertyChanged(nameof(Permissions));
        }

        /// <summary>
        /// Notifies when a Property of this service has changed.
        /// </summary>
        /// <param name="propertyName">Changed Property name.</param>
        protected void OnPropertyChanged(string propertyName)
        {
            // The null check skips scheduling a UI activity when nobody listens. The handler is
            // read again on the UI thread because subscribers may change before it runs.
            if (PropertyChanged != null)
            {
                // Makes sure handlers are run on UI thread
                AsyncHelpers.IgnoreAwait(Host.GetSharedExportedValue<IScheduledActivityManager>().RunUIActivityIfNecessaryAsync("Send PropertyChanged event by ComponentReferencePermissionsService", () =>
                {
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
                }));
            }
        }
        #region IPermissionSettingService Members

        private bool IsLocked
        {
            get
            {
                // This reads Permissions, which takes the same lock, so callers already holding
                // _lockForLockedState depend on that lock allowing re-entry.
                return this.LacksPermission(EnvoyPermissions.Modify);
            }
        }

        /// <summary>
        /// Gets the permissions the service can grant.
        /// </summary>
        public EnvoyPermissions SupportedPermissions
        {
            get
            {
                return EnvoyPermissions.Standard;
            }
        }

        /// <summary>
        /// Gets the current permissions for the envoy.
        /// </summary>
        public EnvoyPermissions Permissions
        {
            get
            {
                // Starts at None and only adds flags, so a component in use reports no permissions
                // beyond those added below.
                EnvoyPermissions permissions = EnvoyPermissions.None;
                using (_lockForLockedState.Acquire())
                {
                    // If any document that the component is owned by was open, all permissions will be turned off
                    if (!_openedComponentReferences.Any() && !_linkedComponentsWhoseReferenceOpened.Any())
                    {
                        permissions |= EnvoyPermissions.Modify;
                    }
                    if (!_openedComponentReferences.Any())
                    {
                        permissions |= EnvoyPermissions.Delete;
                        permissions |= EnvoyPermissions.Move;
                        permissions |= EnvoyPermissions.Rename;
                    }
                }
                return permissions;
            }
        }

        /// <inheritdoc/>
        /// <notnull/>
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        private readonly PrivateMemberLock _lockForLockedState = new PrivateMemberLock("LockedStateLock");
        HashSet<uint> _openedComponentReferences = new HashSet<uint>();
        /// <summary>
        /// Maps each linked envoy to the number of references opened through it that are not yet
        /// closed.
        /// </summary>
        Dictionary<Envoy, uint> _linkedComponentsWhoseReferenceOpened = new Dictionary<Envoy, uint>();
    }
}
