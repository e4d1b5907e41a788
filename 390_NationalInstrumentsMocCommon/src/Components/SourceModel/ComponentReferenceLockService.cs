/*
 * Tracks the open component references of a component definition and turns them into lock state.
 * Opening or closing a reference also updates the lock services found on linked envoys, and those
 * services count opens for each envoy. The document is locked while it has any open reference of
 * its own or any nonzero linked count. Delete, rename, move and reservation depend only on its own
 * references. A private lock guards both collections. Linked services and PropertyChanged
 * subscribers are notified after that lock is released, and PropertyChanged is sent through the
 * scheduled activity manager's UI activity.
 */
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using static NationalInstruments.MocCommon.Components.Resources.LocalizedStrings;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    /// <summary>
    /// A service that keeps track of opened component references and
    /// provides lock value.
    /// </summary>
    internal class ComponentReferenceLockService : EnvoyService, IComponentLockService, ILockReasonProvider
    {
        /// <summary>
        /// Event fired when a property related to lock state is changed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Guards both collections, so their reads and updates happen only while it is held.
        /// </summary>
        private readonly PrivateMemberLock _lockForLockedState = new PrivateMemberLock("LockedStateLock");

        /// <summary>
        /// Identifiers of this definition's open references; opening the same identifier twice adds
        /// nothing.
        /// </summary>
        private HashSet<uint> _openedComponentReferences = new HashSet<uint>();

        // Dictionary keeps track of linked components whose component reference was opened. This is needed in case of relink.
        private Dictionary<Envoy, uint> _linkedComponentsWhoseReferenceOpened = new Dictionary<Envoy, uint>();
        
        /// <inheritdoc />
        public bool IsLocked
        {
            get
            {
                using (_lockForLockedState.Acquire())
                {
                    // Linked counts keep the document locked even when none of its own references
                    // is open.
                    return _openedComponentReferences.Any() || _linkedComponentsWhoseReferenceOpened.Any();
                }
            }
        }

        /// <inheritdoc />
        public string LockReason => Tooltip_ComponentDocumentLocked_ComponentReferenceOpened;

        /// <inheritdoc />
        public bool CanDeleteLockedDocument
        {
            get
            {
                using (_lockForLockedState.Acquire())
                {
                    // Only this definition's own open references block deletion, and linked opens
                    // do not.
                    return !_openedComponentReferences.Any();
                }
            }
        }

        /// <inheritdoc />
        public bool CanRenameLockedDocument
        {
            get
            {
                using (_lockForLockedState.Acquire())
                {
                    return !_openedComponentReferences.Any();
                }
            }
        }

        /// <inheritdoc />
        public bool CanMoveLockedDocument
        {
            get
            {
                using (_lockForLockedState.Acquire())
                {
                    return !_openedComponentReferences.Any();
                }
            }
        }

        /// <inheritdoc />
        public bool IsComponentReserved
        {
            get
            {
                using (_lockForLockedState.Acquire())
                {
                    return _openedComponentReferences.Any();
                }
            }
        }

        /// <inheritdoc />
        public void OnComponentReferenceOpened(uint componentReference)
        {
            bool notifyPropertyChanged = false;
            bool added;
            using (_lockForLockedState.Acquire())
            {
                // Checked before adding, so the notification fires only on the change from
                // unlocked to locked. Example: with nothing open, opening 7 notifies, and then
                // opening 8 does not.
                if (!IsLocked)
                {
                    notifyPropertyChanged = true;
                }
                // A duplicate identifier returns false, so linked services are not notified twice
                // for it.
                added = _openedComponentReferences.Add(componentReference);
            }
            // Linked services are called after the lock is released, because they take their own
            // locks.
            if (added)
            {
                NotifyLinkedComponentsForComponentReferenceOpened();
            }
            if (notifyPropertyChanged)
            {
                NotifyLockPropertyChanged();
            }
        }

        /// <inheritdoc />
        public void OnComponentReferenceClosed(uint componentReference)
        {
            bool notifyPropertyChanged = false;
            bool removed;
            using (_lockForLockedState.Acquire())
            {
                // The identifier is removed first, and the notification fires whenever the
                // document is unlocked afterwards, including when the identifier was not present.
                removed = _openedComponentReferences.Remove(componentReference);
                if (!IsLocked)
                {
                    notifyPropertyChanged = true;
                }
            }
            if (removed)
            {
                NotifyLinkedComponentsForComponentReferenceClosed();
            }
            if (notifyPropertyChanged)
            {
                NotifyLockPropertyChanged();
            }
        }

        private IEnumerable<ComponentReferenceLockService> GetLinkedLockServices()
        {
            if (AssociatedEnvoy == null)
            {
                return Enumerable.Empty<ComponentReferenceLockService>();
            }
            // Keeps only the ComponentReferenceLockService instances among each linked envoy's
            // ILockDocument services.
            return Project.GetLinkedEnvoys(AssociatedEnvoy).SelectMany(envoy => envoy.QueryService<ILockDocument>().OfType<ComponentReferenceLockService>());
        }

        private void ComponentReferenceOpenedOnLinkedComponent(Envoy linkedComponent)
        {
            bool notifyPropertyChanged = false;
            using (_lockForLockedState.Acquire())
            {
                if (!IsLocked)
                {
                    notifyPropertyChanged = true;
                }
                if (!_linkedComponentsWhoseReferenceOpened.ContainsKey(linkedComponent))
                {
                    _linkedComponentsWhoseReferenceOpened.Add(linkedComponent, 0);
                }
                // Counts opens per envoy. Two opens give 2, and two closes are then needed to
                // clear the entry.
                _linkedComponentsWhoseReferenceOpened[linkedComponent]++;
            }
            if (notifyPropertyChanged)
            {
                NotifyLockPropertyChanged();
            }
        }

        private void ComponentReferenceClosedOnLinkedComponent(Envoy linkedComponent)
        {
            bool notifyPropertyChanged = false;
            using (_lockForLockedState.Acquire())
            {
                // A close for an envoy with no count is ignored.
                if (_linkedComponentsWhoseReferenceOpened.ContainsKey(linkedComponent))
                {
                    _linkedComponentsWhoseReferenceOpened[linkedComponent]--;
                    // Removing the entry at zero lets the Any() checks in IsLocked see that no
                    // linked opens remain.
                    if (_linkedComponentsWhoseReferenceOpened[linkedComponent] == 0)
                    {
                        _linkedComponentsWhoseReferenceOpened.Remove(linkedComponent);
                    }
                }
                
                if (!IsLocked)
                {
                    notifyPropertyChanged = true;
                } 
            }
            if (notifyPropertyChanged)
            {
                NotifyLockPropertyChanged();
            }
        }

        // Here, we create a copy of linked services list. As part of subsequent calls,
        // the linked services list can be updated. To avoid any collection modified exception,
        // we should enumerate its copy.
        private void NotifyLinkedComponentsForComponentReferenceOpened()
        {
            foreach (var linkedLockServiceCopy in GetLinkedLockServices().ToList())
            {
                // The key passed is the linked service's own associated envoy.
                linkedLockServiceCopy.ComponentReferenceOpenedOnLinkedComponent(linkedLockServiceCopy.AssociatedEnvoy);
            }
        }

        private void NotifyLinkedComponentsForComponentReferenceClosed()
        {
            foreach (var linkedLockServiceCopy in GetLinkedLockServices().ToList())
            {
                linkedLockServiceCopy.ComponentReferenceClosedOnLinkedComponent(linkedLockServiceCopy.AssociatedEnvoy);
            }
        }
        
        private void NotifyLockPropertyChanged()
        {
            OnPropertyChanged(nameof(IsLocked));
        }

        /// <summary>
        /// Raises the PropertyChanged event.
        /// </summary>
        /// <param name="propertyName">The name of the property that has changed.</param>
        protected void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                // The outer check avoids scheduling work when nobody is subscribed. The inner null
                // check covers handlers removed before the scheduled activity runs, and the
                // activity is not awaited.
                Host.GetSharedExportedValue<IScheduledActivityManager>().RunUIActivityIfNecessaryAsync(
                    "Send PropertyChanged event by ComponentReferenceLockService",
                    () => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName))).IgnoreAwait();
            }
        }
    }
}
