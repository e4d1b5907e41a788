/*
 * Tracks whether a component is locked or reserved by watching the execution service of each
 * source file under its component definition. Locked members are kept as user-visible names and
 * reserved members as envoys. The component counts as locked when any name is recorded. It counts
 * as reserved when any member is reserved or when it is an application component being debugged.
 * Observation starts on model load, covering member services and descendant namespaces, so later
 * additions and removals arrive through the IModelObserver callbacks. It is torn down on close and
 * rebuilt when the envoy or an ancestor is reparented. IsLocked changes are raised on the UI
 * thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Text;
using NationalInstruments;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.Components.Resources;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    /// <summary>
    /// An envoy service that tracks the locked and reserved state of a component's member documents.
    /// </summary>
    internal class ReservedMemberComponentLockService : EnvoyService, IComponentLockService, IModelObserver
    {
        #region Private Members

        /// <summary>
        /// The one lock guarding all three sets; each read and write of them happens inside
        /// Acquire.
        /// </summary>
        private readonly PrivateMemberLock _lockForLockedState = new PrivateMemberLock("LockedStateLock");

        // _memberExecutionServices, _lockedEnvoyNames, and _reservedMemberEnvoys are
        // synchronized through _lockForLockedState.

        private HashSet<IExecutionService> _memberExecutionServices = new HashSet<IExecutionService>();
        /// <summary>
        /// Holds the relative dependency names of locked members. Because it is a set, a name added
        /// twice is stored once and is cleared by a single removal.
        /// </summary>
        private HashSet<string> _lockedEnvoyNames = new HashSet<string>();
        /// <summary>
        /// Reserved members are tracked by envoy; this set feeds IsComponentReserved and the
        /// CanDelete, CanRename and CanMove properties.
        /// </summary>
        private HashSet<Envoy> _reservedMemberEnvoys = new HashSet<Envoy>();

        #endregion
        #region Public Events

        /// <summary>
        /// Notifies when properties have changed
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion
        #region Internal Properties

        internal IEnumerable<string> LockedEnvoyNames => _lockedEnvoyNames;

        #endregion
        #region ILockDocument Members

        /// <summary>
        /// Gets the string describing why this document is locked.
        /// </summary>
        /// <value>
        /// A string stating the reason for this document being locked.
        /// </value>
        public string LockReason
        {
            get
            {
                using (_lockForLockedState.Acquire())
                {
                    // When any member is locked, the tooltip lists up to ten of their names;
                    // otherwise the generic locked text is used.
                    if (_lockedEnvoyNames.Any())
                    {
                        return string.Format(CultureInfo.CurrentCulture, NationalInstruments.MocCommon.Components.Resources.LocalizedStrings.Tooltip_ComponentDocumentLocked_ReservedMembers, FormatMemberNameList(_lockedEnvoyNames));
                    }
                    else
                    {
                        return NationalInstruments.MocCommon.Components.Resources.LocalizedStrings.Tooltip_ComponentDocumentLocked;
                    }
                }
            }
        }

        #endregion

        #region IComponentLockService Members

        /// <summary>
        /// Gets whether the associated component's documents are reserved.
        /// </summary>
        /// <value>
        /// Whether the associated component's documents are reserved.
        /// </value>
        public bool IsComponentReserved => IsBeingDebuggedOrReserved();

        #endregion

        /// <summary>
        /// Formats up to the first 10 members in <paramref name="memberNames"/> for use in the lock reason.
        /// </summary>
        /// <param name="memberNames">The names of the members to format.</param>
        /// <returns>The names of members separated by new lines.</returns>
        private static string FormatMemberNameList(IEnumerable<string> memberNames)
        {
            const int maximumNumberOfMembers = 10;
            StringBuilder memberList = new StringBuilder();

            // Each name is preceded by a newline, so the result begins with a line break; an empty
            // input yields an empty string.
            foreach (string memberName in memberNames.Take(maximumNumberOfMembers))
            {
                memberList.Append(Environment.NewLine);
                memberList.Append(memberName);
            }

            // An ellipsis line is added only past the limit. For example, 12 names give ten name
            // lines plus "...", while exactly 10 give no ellipsis.
            if (EnumerableHelper.HasMoreThan(memberNames, maximumNumberOfMembers))
            {
                memberList.Append(Environment.NewLine);
                memberList.Append("...");
            }

            return memberList.ToString();
        }

        /// <summary>
        /// Existing member services are observed first. The descendant namespaces are then observed
        /// so that later member additions and removals reach ComponentAdded and ComponentRemoved.
        /// Reparenting is watched last.
        /// </summary>
        protected override void OnModelLoaded(Envoy associatedEnvoy)
        {
            base.OnModelLoaded(associatedEnvoy);

            var component = associatedEnvoy.GetAssociatedComponentDefinition();

            StartObservingMemberExecutionServices(component);

            foreach (var componentNamespace in component.GetDescendantComponentNamespaces())
            {
                componentNamespace.AddObserver(this);
            }

            associatedEnvoy.SelfOrAncestorReparented += HandleAssociatedEnvoyOrAncestorReparented;
        }

        protected override void OnModelClosing(Envoy associatedEnvoy)
        {
            // Teardown runs in the reverse order of OnModelLoaded and finishes before the base
            // class closes the model.
            associatedEnvoy.SelfOrAncestorReparented -= HandleAssociatedEnvoyOrAncestorReparented;

            foreach (var componentNamespace in associatedEnvoy.GetAssociatedComponentDefinition().GetDescendantComponentNamespaces())
            {
                componentNamespace.RemoveObserver(this);
            }

            StopObservingMemberExecutionServices();

            base.OnModelClosing(associatedEnvoy);
        }

        /// <summary>
        /// A notification is sent only on the transition from unlocked to locked. The state is
        /// checked before the name is added, so the first locked member notifies and later ones do
        /// not.
        /// </summary>
        private void HandleMemberLocked(string memberName)
        {
            bool shouldNotify = false;

            using (_lockForLockedState.Acquire())
            {
                if (!this.IsLocked)
                {
                    shouldNotify = true;
                }

                _lockedEnvoyNames.Add(memberName);
            }

            // The event is raised after the lock is released.
            if (shouldNotify)
            {
                NotifyLockPropertyChanged();
            }
        }

        /// <summary>
        /// After the removal, a notification is sent whenever no names remain. This includes the
        /// case where the name was not in the set and the set was already empty.
        /// </summary>
        private void HandleMemberUnlocked(string memberName)
        {
            bool shouldNotify = false;

            using (_lockForLockedState.Acquire())
            {
                _lockedEnvoyNames.Remove(memberName);

                if (!this.IsLocked)
                {
                    shouldNotify = true;
                }
            }

            if (shouldNotify)
            {
                NotifyLockPropertyChanged();
            }
        }

        private void StartObservingExecutionService(Envoy envoy)
        {
            // Only the first execution service is used. An envoy without one is ignored entirely,
            // and nothing is tracked for it.
            var executionService = envoy.QueryService<IExecutionService>().FirstOrDefault();

            if (executionService != null)
            {
                if (executionService.IsLocked)
                {
                    // The name is built from the service's AssociatedEnvoy in the same form that
                    // the property-changed handler and StopObservingExecutionService use, so later
                    // adds and removes match this entry.
                    string envoyName = NationalInstruments.SourceModel.Envoys.EnvoyExtensions.MakeRelativeDependencyName(executionService.AssociatedEnvoy).ToUserVisibleString();

                    HandleMemberLocked(envoyName);
                }

                // The current lock and reservation state is recorded before the handlers are
                // attached. The service joins the tracked set last, under the lock.
                executionService.PropertyChanged += HandleExecutionServicePropertyChanged;

                if (executionService.IsReserved)
                {
                    HandleMemberReserved(envoy);
                }

                executionService.ReservedUnreserved += HandleExecutionServiceReservedUnreserved;

                using (_lockForLockedState.Acquire())
                {
                    _memberExecutionServices.Add(executionService);
                }
            }
        }

        private void StopObservingExecutionService(Envoy envoy)
        {
            // The name is built from the removed envoy, mirroring how it was built when the envoy
            // was recorded.
            var envoyName = NationalInstruments.SourceModel.Envoys.EnvoyExtensions.MakeRelativeDependencyName(envoy).ToUserVisibleString();
            IExecutionService executionService;
            bool shouldNotify;

            using (_lockForLockedState.Acquire())
            {
                executionService = _memberExecutionServices.FirstOrDefault(e => e.AssociatedEnvoy == envoy);

                _memberExecutionServices.Remove(executionService);
                _reservedMemberEnvoys.Remove(envoy);
                // A notification is due only if this envoy's name was present and its removal
                // leaves no locked names. For example, removing one of two locked members does not
                // notify.
                shouldNotify = _lockedEnvoyNames.Remove(envoyName) && !_lockedEnvoyNames.Any();
            }

            if (shouldNotify)
            {
                NotifyLockPropertyChanged();
            }

            // The handlers are detached outside the lock. This is skipped when no tracked service
            // matched the envoy.
            if (executionService != null)
            {
                executionService.PropertyChanged -= HandleExecutionServicePropertyChanged;
                executionService.ReservedUnreserved -= HandleExecutionServiceReservedUnreserved;
            }
        }

        private void HandleAssociatedEnvoyOrAncestorReparented(object sender, SelfOrAncestorReparentedEventArgs e)
        {
            // Reparenting can change which component the envoy belongs to, so all member
            // observation is dropped and then rebuilt from the current component. If there is no
            // component, nothing is observed.
            StopObservingMemberExecutionServices();

            var component = AssociatedEnvoy.GetAssociatedComponentDefinition();

            if (component != null)
            {
                StartObservingMemberExecutionServices(component);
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
            List<IExecutionService> memberExecutionServices;

            using (_lockForLockedState.Acquire())
            {
                // A snapshot is taken under the lock so the handlers can be detached after it is
                // released, while the sets are emptied at once.
                memberExecutionServices = new List<IExecutionService>(_memberExecutionServices);
                _memberExecutionServices.Clear();
                _lockedEnvoyNames.Clear();
                _reservedMemberEnvoys.Clear();
            }

            foreach (var memberExecutionService in memberExecutionServices)
            {
                memberExecutionService.PropertyChanged -= HandleExecutionServicePropertyChanged;
                memberExecutionService.ReservedUnreserved -= HandleExecutionServiceReservedUnreserved;
            }
        }

        private void HandleExecutionServicePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only IsLocked changes matter; other property changes are ignored. The sender is cast
            // to both EnvoyService and ILockDocument.
            if (e.PropertyName == nameof(ILockDocument.IsLocked))
            {
                var executionService = (EnvoyService)sender;

                // A detached service's change is ignored, so it cannot alter the recorded state.
                if (executionService.IsDetached)
                {
                    return;
                }

                var lockDocument = (ILockDocument)sender;
                string envoyName = NationalInstruments.SourceModel.Envoys.EnvoyExtensions.MakeRelativeDependencyName(executionService.AssociatedEnvoy).ToUserVisibleString();

                if (lockDocument.IsLocked)
                {
                    HandleMemberLocked(envoyName);
                }
                else
                {
                    HandleMemberUnlocked(envoyName);
                }
            }
        }

        private void HandleExecutionServiceReservedUnreserved(object sender, ReservedUnreservedEventArgs e)
        {
            // Reservation changes from detached services are dropped. Reservation changes raise no
            // PropertyChanged notification, unlike lock changes.
            if (((EnvoyService)sender).IsDetached)
            {
                return;
            }

            var executionService = (IExecutionService)sender;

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

        private void NotifyLockPropertyChanged()
        {
            // Only IsLocked is announced; the reservation state and the LockReason text change
            // without a notification of their own.
            this.OnPropertyChanged(nameof(IsLocked));
        }

        /// <summary>
        /// Fires the <see cref="PropertyChanged"/> event on the UI thread.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        protected void OnPropertyChanged(string propertyName)
        {
            // The null check skips scheduling when there are no subscribers. The handler is read
            // again with ?. inside the activity because subscribers can change before it runs.
            // IgnoreAwait means the caller does not wait for delivery.
            if (this.PropertyChanged != null)
            {
                Host.GetSharedExportedValue<IScheduledActivityManager>().RunUIActivityIfNecessaryAsync(
                    "Send PropertyChanged event",
                    () =>
                    {
                        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
                    }).IgnoreAwait();
            }
        }

        #region IModelObserver Members

        public void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
        }

        public void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
            Envoy envoy = newComponent as Envoy;

            if (envoy != null)
            {
                // A new source file reference is observed directly. A target-scoping envoy gets
                // this observer instead, so members added beneath it are reported here.
                if (SourceFileReferenceServiceHelpers.IsSourceFileReference(envoy))
                {
                    StartObservingExecutionService(envoy);
                }
                else if (TargetScopeServiceHelpers.IsTargetScopingEnvoy(envoy))
                {
                    envoy.AddObserver(this);
                }
            }
        }

        public void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
            Envoy envoy = oldComponent as Envoy;

            // Only removed envoys are handled; target-scoping envoys also stop being observed.
            if (envoy != null)
            {
                if (TargetScopeServiceHelpers.IsTargetScopingEnvoy(envoy))
                {
                    envoy.RemoveObserver(this);
                }

                // This is called for any removed envoy. When nothing is tracked for it, the lookup
                // and removals find nothing and no handler is detached.
                StopObservingExecutionService(envoy);
            }
        }

        public bool ModelDetached(Element modelElement)
        {
            return true;
        }

        #endregion

        #region ILockDocument Members

        public bool IsLocked
        {
            get
            {
                using (_lockForLockedState.Acquire())
                {
                    // Being locked means only that at least one member name is recorded;
                    // reservation does not affect it.
                    return _lockedEnvoyNames.Any();
                }
            }
        }

        public bool CanDeleteLockedDocument
        {
            get
            {
                // Delete, rename and move are refused while the component is debugged or any
                // member is reserved. A lock alone does not block them.
                return !this.IsBeingDebuggedOrReserved();
            }
        }

        public bool CanRenameLockedDocument
        {
            get
            {
                return !this.IsBeingDebuggedOrReserved();
            }
        }

        public bool CanMoveLockedDocument
        {
            get
            {
                return !this.IsBeingDebuggedOrReserved();
            }
        }

        #endregion

        private bool IsBeingDebuggedOrReserved()
        {
            // The debugging check runs outside the lock and applies only to application
            // components.
            if (IsApplicationEnvoyBeingDebugged(AssociatedEnvoy))
            {
                return true;
            }

            using (_lockForLockedState.Acquire())
            {
                return _reservedMemberEnvoys.Any();
            }
        }

        private static bool IsApplicationEnvoyBeingDebugged(Envoy envoy)
        {
            return IsApplicationComponentEnvoy(envoy) && EnvoyDebuggingGroup.IsEnvoyBeingDebugged(envoy);
        }

        private static bool IsApplicationComponentEnvoy(Envoy envoy)
        {
            ComponentType componentType;
            var success = envoy.TryGetComponentTypeUnsafe(out componentType);

            // If the component type cannot be determined, the envoy is not treated as an
            // application.
            return success && componentType == ComponentType.Application;
        }
    }
}
