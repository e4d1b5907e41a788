/*
 * Keeps permissions for the component document of the associated envoy, based on the member source
 * files of the component definition that owns it. It listens to each member's execution service
 * for permission changes and reserved changes. Members that lack Modify are recorded by their
 * user-visible dependency name, and while any are recorded the component loses Modify and the
 * tooltip lists them. Reserved members, or an application component being debugged, take away
 * Delete, Move and Rename. Observation starts in OnModelLoaded, is rebuilt on reparenting, follows
 * added and removed envoys through IModelObserver, and ends in OnModelClosing, with one private
 * lock guarding the three sets.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Text;
using NationalInstruments.Core;
using NationalInstruments.Compiler;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.MocCommon.Components.Resources;
using NationalInstruments.MocCommon.SourceModel;


namespace NationalInstruments.MocCommon.Components.SourceModel
{
    /// <summary>
    /// Custom implementation of <see cref="IComponentPermissionsService"/> service that provides support for locking the
    /// component document while any one of its container members are reserved.
    /// </summary>
    internal class ReservedMemberComponentPermissionsService : EnvoyService, IComponentPermissionsService, IModelObserver, ILockReasonProvider
    {
        #region Fields
        /// <summary>
        /// Guards all three sets below; property getters and event handlers acquire it, and
        /// PropertyChanged is raised only after it is released.
        /// </summary>
        private readonly PrivateMemberLock _lockForLockedState = new PrivateMemberLock("LockedStateLock");

        /// <summary>
        /// Execution services currently subscribed to, kept so their handlers can be detached
        /// later.
        /// </summary>
        private HashSet<NationalInstruments.Compiler.IExecutionService> _memberExecutionServices = new HashSet<NationalInstruments.Compiler.IExecutionService>();

        /// <summary>
        /// Relative dependency names of members lacking Modify; being a set, a name locked twice is
        /// stored once and a single unlock removes it.
        /// </summary>
        private HashSet<string> _lockedEnvoyNames = new HashSet<string>();

        /// <summary>
        /// Member envoys whose execution service reports them reserved; any entry removes Delete,
        /// Move and Rename from Permissions.
        /// </summary>
        private HashSet<Envoy> _reservedMemberEnvoys = new HashSet<Envoy>();
        #endregion

        #region IComponentPermissionsService Implementation

#pragma warning disable 0067

        /// <summary>
        /// Raised only through OnPropertyChanged, which schedules it as a UI activity.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
#pragma warning restore 0067

        /// <summary>
        /// Returns the live set itself, read without taking the lock.
        /// </summary>
        internal IEnumerable<string> LockedEnvoyNames => _lockedEnvoyNames;

        public string LockReason
        {
            get
            {
                using (_lockForLockedState.Acquire())
                {
                    // With locked names A and B, the format argument is a line break, A, a line
                    // break, B, so each name starts on its own line.
                    if (_lockedEnvoyNames.Any())
                        return string.Format(CultureInfo.CurrentCulture, LocalizedStrings.Tooltip_ComponentDocumentLocked_ReservedMembers, FormatMemberNameList(_lockedEnvoyNames));

                    return LocalizedStrings.Tooltip_ComponentDocumentLocked;
                }
            }
        }

        /// <summary>
        /// True while the application is debugged or any member envoy is in the reserved set.
        /// </summary>
        public bool IsComponentReserved => IsBeingDebuggedOrReserved();

        /// <summary>
        /// Generates a string of names delimited by line breaks (up to 10)
        /// If there are more than 10 member names, then "..." is added to the end.
        /// </summary>
        /// <param name="memberNames">Member names to list</param>
        private static string FormatMemberNameList(IEnumerable<string> memberNames)
        {
            StringBuilder result = new StringBuilder();
            // Take is lazy; the list is enumerated here and again by HasMoreThan.
            var firstN = memberNames.Take(10);
            foreach (var memberName in firstN)
            {
                // The break goes before each name, so the result starts with a line break, and an
                // empty list yields an empty string.
                result.Append(Environment.NewLine);
                result.Append(memberName);
            }

            // With 12 names, 10 lines are written and then an ellipsis line; with exactly 10, no
            // ellipsis is added.
            if (memberNames.HasMoreThan(10))
            {
                result.Append(Environment.NewLine);
                result.Append("...");
            }
            return result.ToString();
        }
        #endregion

        #region Overrides

        protected override void OnModelLoaded(Envoy associatedEnvoy)
        {
            base.OnModelLoaded(associatedEnvoy);

            var definition = associatedEnvoy.GetAssociatedComponentDefinition();
            // Subscribes to every descendant source file's execution service and seeds the locked
            // and reserved sets from their current state.
            StartObservingMemberExecutionServices(definition);

            // observe the namespaces that are in the component definition for reparenting events. We only need to observe namespaces directly within a component
            // definition because those are the only ones we are going to execute reserved unreserved logic on. Namespaces that are actually in namespaces will
            // cause logic to fire on their members when they are reparented which is already observed
            foreach (var namespaceEnvoy in definition.GetDescendantComponentNamespaces())
            {
                namespaceEnvoy.AddObserver(this);
            }
            // Moving the document to another definition must rebuild the observed members, handled
            // by HandleAssociatedEnvoyOrAncestorReparented.
            associatedEnvoy.SelfOrAncestorReparented += HandleAssociatedEnvoyOrAncestorReparented;
        }

        protected override void OnModelClosing(Envoy associatedEnvoy)
        {
            // Teardown mirrors OnModelLoaded: the reparent handler, then the namespace observers,
            // then the member services.
            associatedEnvoy.SelfOrAncestorReparented -= HandleAssociatedEnvoyOrAncestorReparented;

            var definition = associatedEnvoy.GetAssociatedComponentDefinition();
            foreach (var namespaceEnvoy in definition.GetDescendantComponentNamespaces())
            {
                namespaceEnvoy.RemoveObserver(this);
            }

            // Also clears the locked and reserved sets, without raising PropertyChanged.
            StopObservingMemberExecutionServices();

            base.OnModelClosing(associatedEnvoy);
        }
        #endregion

        #region Logic

        /// <summary>
        /// The unlocked check is made before adding, so a notification is sent only on the change
        /// from unlocked to locked; a second locked member just adds its name.
        /// </summary>
        private void HandleMemberLocked(string memberName)
        {
            bool permissionsChanged = false;
            using(_lockForLockedState.Acquire())
            {
                if (!IsLocked)
                    permissionsChanged = true;

                _lockedEnvoyNames.Add(memberName);
            }
        
            if (permissionsChanged)
                NotifyPermissionsPropertyChanged();
        }

        /// <summary>
        /// The check is made after removal, so a notification is sent whenever the component is
        /// unlocked afterwards, even if the name was not in the set.
        /// </summary>
        private void HandleMemberUnlocked(string memberName)
        {
            bool permissionsChanged = false;
            using (_lockForLockedState.Acquire())
            {
                _lockedEnvoyNames.Remove(memberName);
                if (!IsLocked)
                    permissionsChanged = true;
            }

            if (permissionsChanged)
                NotifyPermissionsPropertyChanged();
        }

        private void StartObservingExecutionService(Envoy envoy)
        {
            // Only the first execution service is used; an envoy with none is ignored and never
            // added to the observed set.
            var componentExecutionService = envoy.QueryService<NationalInstruments.Compiler.IExecutionService>().FirstOrDefault();
            if (componentExecutionService != null)
            {
                if (componentExecutionService.LacksPermission(EnvoyPermissions.Modify))
                {
                    // The name comes from the service's associated envoy, and it must match the
                    // name StopObservingExecutionService builds from the member envoy.
                    var envoyDependencyName = componentExecutionService.AssociatedEnvoy.MakeRelativeDependencyName().ToUserVisibleString();
                    HandleMemberLocked(envoyDependencyName);
                }

                // Start listening for permission changes and component reserved changes
                componentExecutionService.PropertyChanged += HandleExecutionServicePropertyChanged;
                // This check comes after subscribing to PropertyChanged and before subscribing to
                // ReservedUnreserved, so a reservation that happens in between is not recorded.
                if (componentExecutionService.IsReserved)
                    HandleMemberReserved(envoy);
                
                componentExecutionService.ReservedUnreserved += HandleExecutionServiceReservedUnreserved;

                using (_lockForLockedState.Acquire())
                {
                    // Added last, so StopObservingMemberExecutionServices can only detach services
                    // that were fully subscribed.
                    _memberExecutionServices.Add(componentExecutionService);
                }
            }
        }

        private void StopObservingExecutionService(Envoy envoy)
        {
            var envoyDependencyName = envoy.MakeRelativeDependencyName().ToUserVisibleString();

            NationalInstruments.Compiler.IExecutionService componentExecutionServiceToRemove;
            bool permissionsChanged;
            using (_lockForLockedState.Acquire())
            {
                // Null when the envoy was never observed; the removals below are then harmless and
                // the detach step is skipped.
                componentExecutionServiceToRemove = _memberExecutionServices.FirstOrDefault(e => e.AssociatedEnvoy == envoy);

                _memberExecutionServices.Remove(componentExecutionServiceToRemove);
                _reservedMemberEnvoys.Remove(envoy);
                // A notification is needed only if this member was locked and its removal left the
                // component unlocked.
                permissionsChanged = _lockedEnvoyNames.Remove(envoyDependencyName) && !IsLocked;
            }

            if (permissionsChanged)
                NotifyPermissionsPropertyChanged();

            if (componentExecutionServiceToRemove != null)
            {
                componentExecutionServiceToRemove.PropertyChanged -= HandleExecutionServicePropertyChanged;
                componentExecutionServiceToRemove.ReservedUnreserved -= HandleExecutionServiceReservedUnreserved;
            }
        }

        private void HandleAssociatedEnvoyOrAncestorReparented(object sender, SelfOrAncestorReparentedEventArgs e)
        {
            // A full rebuild: everything is cleared first, then resubscribed from the current
            // definition.
            StopObservingMemberExecutionServices();

            // Need to start observing potentially new component definition to which the component document was moved,
            // or the envoy is being removed in which case all component definition dependent data can simply be discarded.
            var componentDefinitionEnvoy = AssociatedEnvoy.GetAssociatedComponentDefinition();
            // A null definition means the envoy is being removed, so the cleared state is left
            // empty.
            if (componentDefinitionEnvoy != null)
            {
                StartObservingMemberExecutionServices(componentDefinitionEnvoy);
            }
        }

        private void StartObservingMemberExecutionServices(ComponentDefinition component)
        {
            foreach (var sourceFileEnvoy in component.GetDescendantSourceFileEnvoys())
            {
                StartObservingExecutionService(sourceFileEnvoy);
            }
        }

        private void StopObservingMemberExecutionServices()
        {
            List<NationalInstruments.Compiler.IExecutionService> observedServices;
            using (_lockForLockedState.Acquire())
            {
                // The services are copied and the sets cleared under the lock, and the handlers
                // are detached outside it.
                observedServices = new List<NationalInstruments.Compiler.IExecutionService>(_memberExecutionServices);
                _memberExecutionServices.Clear();
                _lockedEnvoyNames.Clear();
                _reservedMemberEnvoys.Clear();
            }
            foreach (var memberService in observedServices)
            {
                memberService.PropertyChanged -= HandleExecutionServicePropertyChanged;
                memberService.ReservedUnreserved -= HandleExecutionServiceReservedUnreserved;
            }
        }

        private void HandleExecutionServicePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Other property changes on member services do not affect the component's permissions.
            if (e.PropertyName == nameof(NationalInstruments.Compiler.IExecutionService.Permissions))
            {
                var envoyService = (EnvoyService)sender;
                // Events from detached services are ignored, so they cannot change the sets after
                // teardown.
                if (envoyService.IsDetached)
                    return;

                // The sender is treated both as an EnvoyService and as IEnvoyPermissions; a sender
                // that is not both throws here.
                var memberPermissionsService = (IEnvoyPermissions)sender;
                var envoyDependencyName = envoyService.AssociatedEnvoy.MakeRelativeDependencyName().ToUserVisibleString();
                if (memberPermissionsService.LacksPermission(EnvoyPermissions.Modify))
                    HandleMemberLocked(envoyDependencyName);
                else
                    HandleMemberUnlocked(envoyDependencyName);
            }
        }

        private void HandleExecutionServiceReservedUnreserved(object sender, ReservedUnreservedEventArgs e)
        {
            if (((EnvoyService)sender).IsDetached)
                return;

            var executionService = (NationalInstruments.Compiler.IExecutionService)sender;
            // Reserved changes only update the set; no PropertyChanged is raised for them.
            if (e.HasBecomeReserved)
            {
                HandleMemberReserved(executionService.AssociatedEnvoy);
            }
            else
            {
                HandleMemberUnreserved(executionService.AssociatedEnvoy);
            }
        }

        private void HandleMemberReserved(Envoy memberEnvoy)
        {
            using (_lockForLockedState.Acquire())
            {
                _reservedMemberEnvoys.Add(memberEnvoy);
            }
        }

        private void HandleMemberUnreserved(Envoy memberEnvoy)
        {
            using (_lockForLockedState.Acquire())
            {
                _reservedMemberEnvoys.Remove(memberEnvoy);
            }
        }

        private void NotifyPermissionsPropertyChanged()
        {
            // Listeners are told that Permissions changed, and they re-read Permissions and
            // LockReason.
            OnPropertyChanged(nameof(IEnvoyPermissions.Permissions));
        }

        protected void OnPropertyChanged(string propertyName)
        {
            // The outer check avoids scheduling when nobody listens; the inner null-conditional
            // covers listeners removed before the scheduled action runs.
            if (PropertyChanged != null)
            {
                // The await is ignored, so the event may reach handlers after this method returns.
                AsyncHelpers.IgnoreAwait(Host.GetSharedExportedValue<IScheduledActivityManager>().RunUIActivityIfNecessaryAsync("Send PropertyChanged event", () =>
                {
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
                }), nameof(OnPropertyChanged));
            }
        }

        #endregion

        #region IModelObserver Implementation

        public void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
        }

        /// <summary>
        /// Source file references are observed directly, while target scoping envoys get this
        /// observer so files added inside them are tracked as well.
        /// </summary>
        public void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
            if (newComponent is Envoy newComponentEnvoy)
            {
                if (newComponentEnvoy.IsSourceFileReference())
                {
                    StartObservingExecutionService(newComponentEnvoy);
                }
                else if (newComponentEnvoy.IsTargetScopingEnvoy())
                {
                    newComponentEnvoy.AddObserver(this);
                }
            }
        }

        public void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
            // StopObservingExecutionService runs for any removed envoy; for one that was never
            // observed it finds no service and changes nothing.
            var oldComponentEnvoy = oldComponent as Envoy;
            if (oldComponentEnvoy != null)
            {
                if (oldComponentEnvoy.IsTargetScopingEnvoy())
                {
                    oldComponentEnvoy.RemoveObserver(this);
                }

                StopObservingExecutionService(oldComponentEnvoy);
            }
        }

        public bool ModelDetached(Element modelElement)
        {
            // Returning true; cleanup happens in OnModelClosing.
            return true; // No need to do anything here, OnModelClosing is used instead
        }

        #endregion

        #region Calculated Properties
        /// <summary>
        /// Evaluated inside the lock by the lock handlers, and it depends on the locked-names set
        /// through this service's permissions.
        /// </summary>
        private bool IsLocked => this.LacksPermission(EnvoyPermissions.Modify);

        /// <summary>
        /// Declares the standard permission set as supported, although Permissions grants only some
        /// of it.
        /// </summary>
        public EnvoyPermissions SupportedPermissions => EnvoyPermissions.Standard;

        public EnvoyPermissions Permissions
        {
            get
            {
                // Example: one locked member and no reserved ones gives Delete, Move and Rename
                // without Modify; a reserved member alone gives Modify only.
                EnvoyPermissions permissions = EnvoyPermissions.None;
                using (_lockForLockedState.Acquire())
                {
                    if (!_lockedEnvoyNames.Any())
                        permissions |= EnvoyPermissions.Modify;
                }

                // Called outside the lock above, because IsBeingDebuggedOrReserved acquires it
                // itself.
                if (!IsBeingDebuggedOrReserved())
                    permissions |= EnvoyPermissions.Delete | EnvoyPermissions.Move | EnvoyPermissions.Rename;

                return permissions;
            }
        }

        private bool IsBeingDebuggedOrReserved()
        {
            // An application that is being debugged counts as reserved
            if (IsApplicationEnvoyBeingDebugged(AssociatedEnvoy))
                return true;

            // The debugging check runs without the lock; only the reserved set is read under it.
            using(_lockForLockedState.Acquire())
            {
                return _reservedMemberEnvoys.Any();
            }
        }

        private static bool IsApplicationEnvoyBeingDebugged(Envoy envoy)
        {
            // Only Application components count, so a debugged non-application component is
            // reserved only through its members.
            return IsApplicationComponentEnvoy(envoy) && EnvoyDebuggingGroup.IsEnvoyBeingDebugged(envoy);
        }

        private static bool IsApplicationComponentEnvoy(Envoy envoy)
        {
            // If the component type cannot be determined, the envoy is treated as not being an
            // application.
            return envoy.TryGetComponentTypeUnsafe(out var type) && type == ComponentType.Application;
        }
        #endregion
    }
}
