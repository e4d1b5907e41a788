/*
 * Chooses and supplies the document-lock service for envoys that reference secondary files, and
 * keeps each variant's locked flag in step with its source. BindToEnvoy picks one of three private
 * services: one that is permanently locked, one that mirrors the TransactionManager's Locked
 * property when the manual synchronization toggle is on, and one that derives the lock from the
 * envoy's linked envoys. That last one recomputes its state whenever a linked envoy's loading
 * changes, the linked set changes, or a tracked dependency-initialization task finishes. It raises
 * PropertyChanged for IsLocked on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.SourceModel.Envoys
{
    /// <summary>
    /// Factory to export a service that provides the Lock Document interface for secondary references.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(ILockDocument))]
    public class FileReferenceLockDocumentFactory : IEnvoyServiceFactory
    {
        /// <inheritdoc/>
        public EnvoyService BindToEnvoy(Envoy envoy)
        {
            // Envoys that do not reference a file get no service, so ILockDocument stays unbound
            // for them.
            if (!envoy.IsReferencedFileEnvoy())
                return null;

            // These checks come before the toggle, so by-reference roots and repository-manager
            // definitions stay permanently locked even when manual synchronization is enabled.
            if (envoy.IsAssociatedWithByReferenceRoot() || envoy.IsUnderRepositoryManagerDefinition())
                return new PermanentlyLockDocument();

            if (TransactionManagerToggles.EnableManualLinkedContextSynchronizationIncompleteFeature)
                return new ManualSynchronizationFileReferenceLockDocument();

            return new FileReferenceLockDocument();
        }

        /// <inheritdoc/>
        public IEnvoyServiceFactory Clone()
        {
            // The factory holds no state, so the same instance serves as its own clone.
            return this;
        }

        /// <summary>
        /// An implementation of ILockDocument for secondary referenced files when the manual linked context docuemnt synchronization
        /// feature is enabled. Instead of watching Loading for the TransactionManager, simply watch Locked.
        /// </summary>
        private class ManualSynchronizationFileReferenceLockDocument : EnvoyService, ILockDocument, INotifyPropertyChanged
        {
            /// <summary>
            /// Starts unlocked until the model loads and the transaction manager's state is copied
            /// in.
            /// </summary>
            private bool _locked = false;

            public bool IsLocked
            {
                get => _locked;
                private set
                {
                    // Only a real change raises PropertyChanged, so repeated Locked notifications
                    // with the same value stay silent.
                    if (value != _locked)
                    {
                        _locked = value;
                        OnIsLockedChanged();
                    }
                }
            }

            private void OnIsLockedChanged()
            {
                // Unlike the linked-envoy variant, this one does not marshal to the UI thread; it
                // expects its callers to be on it already.
                Log.Assert(4248637451, AssociatedEnvoy.Host.CheckAccess(), $"Locked notifications should only happen on the UI thread");

                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsLocked)));
            }

            /// <summary>
            /// Null when the reference element's transaction manager is not the concrete
            /// TransactionManager type; the load and close handlers then return early, skipping
            /// their base calls too.
            /// </summary>
            private TransactionManager TransactionManager => 
                AssociatedEnvoy.ReferenceElement.TransactionManager as TransactionManager;

            protected override void OnModelLoaded(Envoy associatedEnvoy)
            {
                if (TransactionManager == null)
                    return;
                base.OnModelLoaded(associatedEnvoy);
                // The current value is copied before subscribing, so the flag is correct even if
                // no Locked change arrives later.
                IsLocked = TransactionManager.Locked;
                TransactionManager.PropertyChanged += HandlePropertyChanged;
            }

            protected override void OnModelClosing(Envoy associatedEnvoy)
            {
                if (TransactionManager == null)
                    return;
                base.OnModelClosing(associatedEnvoy);
                // Removes the handler added in OnModelLoaded, so the transaction manager no longer
                // calls into this service after the model closes.
                TransactionManager.PropertyChanged -= HandlePropertyChanged;
            }

            private void HandlePropertyChanged(object sender, PropertyChangedEventArgs args)
            {
                // Other property changes on the transaction manager are ignored.
                if (args.PropertyName == nameof(TransactionManager.Locked))
                    IsLocked = TransactionManager.Locked;
            }

            public bool CanDeleteLockedDocument => true;

            public bool CanRenameLockedDocument => true;

            public bool CanMoveLockedDocument => true;

            public event PropertyChangedEventHandler PropertyChanged;
        }

        /// <summary>
        /// Always locked and never renamed or moved; deletion is allowed only when the envoy's
        /// model definition type is the package interface keyword.
        /// </summary>
        private class PermanentlyLockDocument : EnvoyService, ILockDocument, INotifyPropertyChanged
        {
            public bool IsLocked => true;

            public bool CanDeleteLockedDocument => AssociatedEnvoy.ModelDefinitionType == PackageInterfaceDefinition.ModelDefinitionTypeKeyword;

            public bool CanRenameLockedDocument => false;

            public bool CanMoveLockedDocument => false;

            /// <summary>
            /// IsLocked never changes, so this event is never raised.
            /// </summary>
            public event PropertyChangedEventHandler PropertyChanged;
        }

        /// <summary>
        /// Locks the document while any other linked envoy is loading, or is a loaded source file
        /// whose dependency initialization has not finished. It keeps its own map of linked envoys
        /// so it can unhook exactly the handlers it hooked, even after the envoy's linked set has
        /// changed.
        /// </summary>
        private class FileReferenceLockDocument : EnvoyService, ILockDocument, INotifyPropertyChanged, IModelObserver
        {
            private bool _isLocked;
            /// <summary>
            /// The value is null when the envoy's service is not a ReferencedFileService; such an
            /// envoy is still observed but gets no LoadingChanged handler.
            /// </summary>
            private Dictionary<Envoy, IReferencedFileStorageHelper> _linkedEnvoys = new Dictionary<Envoy, IReferencedFileStorageHelper>();
            /// <summary>
            /// Created only when the associated envoy is a SourceFileReference; holds one
            /// dependency-initialization task per linked file so repeated lock calculations reuse
            /// it.
            /// </summary>
            private Dictionary<SourceFileReference, Task> _envoyWaitForDependencyInitializationTasks;

            private void InitializeLinkedEnvoys()
            {
                foreach (Envoy linkedEnvoy in AssociatedEnvoy.LinkedEnvoys)
                {
                    IReferencedFileStorageHelper storageHelper = (linkedEnvoy.GetReferencedFileService()
                        as ReferencedFileService)?.FileStorageHelper;
                    // The indexer overwrites rather than throws, so a duplicate in LinkedEnvoys
                    // leaves a single entry.
                    _linkedEnvoys[linkedEnvoy] = storageHelper;
                }
            }

            protected override void OnAttached(Envoy associatedEnvoy)
            {
                base.OnAttached(associatedEnvoy);

                if (associatedEnvoy is SourceFileReference)
                {
                    _envoyWaitForDependencyInitializationTasks = new Dictionary<SourceFileReference, Task>();
                }

                // The map must be filled before CalculateLockedState reads it and before handlers
                // are registered from it.
                InitializeLinkedEnvoys();

                IsLocked = CalculateLockedState();
                AssociatedEnvoy.AddObserver(this);
                AssociatedEnvoy.LinkedEnvoysChangedEvent += OnLinkedEnvoysChanged;
                foreach (var linkedEnvoyKvp in _linkedEnvoys)
                {
                    RegisterEventHandlersForLinkedEnvoy(linkedEnvoyKvp);
                }
            }

            private void RegisterEventHandlersForLinkedEnvoy(KeyValuePair<Envoy, IReferencedFileStorageHelper> kvp)
            {
                var linkedEnvoy = kvp.Key;
                var fileStorageHelper = kvp.Value;
                linkedEnvoy.AddObserver(this);
                if (fileStorageHelper != null)
                {
                    fileStorageHelper.LoadingChanged += OnLoadingStateChanged;
                }
            }

            protected override void OnDetach(Envoy associatedEnvoy)
            {
                // Listeners see the document unlock before this service stops tracking its linked
                // envoys.
                IsLocked = false;
                AssociatedEnvoy.RemoveObserver(this);
                AssociatedEnvoy.LinkedEnvoysChangedEvent -= OnLinkedEnvoysChanged;
                foreach (var linkedEnvoyKvp in _linkedEnvoys)
                {
                    UnregisterEventHandlersForLinkedEnvoy(linkedEnvoyKvp);
                }
                base.OnDetach(associatedEnvoy);
            }

            private void UnregisterEventHandlersForLinkedEnvoy(KeyValuePair<Envoy, IReferencedFileStorageHelper> kvp)
            {
                var linkedEnvoy = kvp.Key;
                var fileStorageHelper = kvp.Value;
                linkedEnvoy.RemoveObserver(this);
                if (fileStorageHelper != null)
                {
                    fileStorageHelper.LoadingChanged -= OnLoadingStateChanged;
                }
            }

            /// <summary>
            /// The order of checks decides the result: no envoy, an unrooted envoy or a closing
            /// project gives unlocked; an unsupported scope gives locked; an unloaded referenced
            /// file gives unlocked; otherwise it is locked when any other linked envoy counts as
            /// locking. For example, with linked envoys {self, B} where B is loading, the result is
            /// true.
            /// </summary>
            private bool CalculateLockedState()
            {
                Envoy associatedEnvoy = AssociatedEnvoy;
                if (associatedEnvoy == null)
                    return false;

                IReferencedFileService referencedFileService = associatedEnvoy.GetReferencedFileService();
                // The checks run under the model read lock so the envoy's state cannot change
                // between them.
                using (associatedEnvoy.AcquireModelReadLock())
                {
                    if (associatedEnvoy.Rooted == false || associatedEnvoy.Project.IsClosing)
                        return false;

                    if (associatedEnvoy.IsSupportedUnderScope() == false)
                        return true;

                    if (!referencedFileService.ReferencedFileLoaded)
                        return false;

                    // The associated envoy can appear among its own linked envoys and is skipped
                    // by reference comparison; Any stops at the first locking envoy, so later
                    // envoys start no initialization tasks.
                    return _linkedEnvoys.Any(kvp => (object)kvp.Key != associatedEnvoy && ConsiderDocumentLockedForLinkedEnvoy(kvp.Key));
                }
            }

            private bool ConsiderDocumentLockedForLinkedEnvoy(Envoy linkedEnvoy)
            {
                if (linkedEnvoy.Loading)
                    return true;

                // An envoy under a null target never locks, even when its file is loaded.
                if (linkedEnvoy.IsUnderNullTarget())
                    return false;

                IReferencedFileService referencedFileService = linkedEnvoy.GetReferencedFileService();
                if (!referencedFileService.ReferencedFileLoaded)
                    return false;

                // The task is started or reused without waiting, and the document counts as locked
                // only while it is still running. For an envoy that is not a SourceFileReference
                // the async method has no await to reach and completes at once, so such an envoy
                // never locks here.
                Task initTask = UpdateLockedStateAfterDependencyInitializationAsync(linkedEnvoy);
                initTask.IgnoreAwait();
                return !initTask.IsCompleted;
            }

            private async Task UpdateLockedStateAfterDependencyInitializationAsync(Envoy linkedEnvoy)
            {
                if (linkedEnvoy is SourceFileReference envoyAsFile)
                {
                    // We may be executing on the model thread.  Ensure that we transition to the UI thread before
                    // acting on user interface(s)
                    await Host.ContinueOnUI();

                    // A failed dependency load is swallowed, which leaves the cached task in place
                    // and skips the recalculation.
                    try
                    {
                        // Only the call that creates the cache entry recalculates after the task
                        // finishes; later callers just await the same task, so one finished
                        // initialization causes one recalculation.
                        if (!_envoyWaitForDependencyInitializationTasks.TryGetValue(envoyAsFile, out var dependencyInitializationTask))
                        {
                            dependencyInitializationTask = envoyAsFile.ReferenceDefinition.WaitForDependencyInitializationAsync();
                            // Cache the ongoing task to prevent subsequent calls from creating additional such tasks (e.g. one task per file change).
                            _envoyWaitForDependencyInitializationTasks[envoyAsFile] = dependencyInitializationTask;
                            if (!dependencyInitializationTask.IsCompleted)
                            {
                                await dependencyInitializationTask;
                                IsLocked = CalculateLockedState();
                            }
                        }
                        else
                        {
                            await dependencyInitializationTask;
                        }
                    }
                    catch (EnvoyLoadException)
                    {
                        // An exception occurred retrieving the dependencies, in which case the dependencies are not available
                    }
                }
            }

            public bool IsLocked
            {
                get => _isLocked;
                private set
                {
                    // Only a real change notifies listeners.
                    if (_isLocked != value)
                    {
                        _isLocked = value;
                        OnIsLockedChanged();
                    }
                }
            }

            public bool CanDeleteLockedDocument => true;

            public bool CanRenameLockedDocument => true;

            public bool CanMoveLockedDocument => true;

            public event PropertyChangedEventHandler PropertyChanged;

            private void OnIsLockedChanged()
            {
                var handler = PropertyChanged;
                if (handler != null)
                {
                    // Off the UI thread the whole method is posted again through BeginInvoke, so
                    // the handler is read again and the event is raised on the UI thread.
                    if (AssociatedEnvoy.Host.Dispatcher.CheckAccess())
                    {
                        handler(this, new PropertyChangedEventArgs(nameof(IsLocked)));
                    }
                    else
                    {
                        AssociatedEnvoy.Host.BeginInvoke(OnIsLockedChanged);
                    }
                }
            }

            public void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
            {
            }

            public void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
            {
            }

            public void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
            {
                // Removing a source file from a SourceFileReference drops its cached task; the
                // state is recalculated only if a task was cached, and that calculation starts a
                // fresh wait.
                if (oldComponent is SourceFileBase)
                {
                    if (owner is SourceFileReference assocEnvoy && _envoyWaitForDependencyInitializationTasks.Remove(assocEnvoy))
                    {
                        IsLocked = CalculateLockedState();
                    }
                }
            }

            public bool ModelDetached(Element modelElement)
            {
                return true;
            }

            private void OnLoadingStateChanged(object sender, EventArgs args)
            {
                IsLocked = CalculateLockedState();
            }

            private void OnLinkedEnvoysChanged(object sender, LinkedEnvoysChangedEventArgs args)
            {
                // Other reasons leave the tracked set unchanged.
                if (args.Reason != LinkedEnvoysChangedReason.EnvoyAdded && args.Reason != LinkedEnvoysChangedReason.EnvoyRemoved)
                    return;

                // The event's set is compared with the tracked map. Example: tracked {A, B}, event
                // lists {B, C}: A is unhooked and removed, C is hooked and added, and B is left
                // alone.
                HashSet<Envoy> linkedEnvoys = args.LinkedEnvoys.ToHashSet();

                List<KeyValuePair<Envoy, IReferencedFileStorageHelper>> added = null;
                List<KeyValuePair<Envoy, IReferencedFileStorageHelper>> removed = null;
                foreach (var envoy in linkedEnvoys)
                {
                    if (!_linkedEnvoys.ContainsKey(envoy))
                    {
                        added ??= new List<KeyValuePair<Envoy, IReferencedFileStorageHelper>>();
                        IReferencedFileStorageHelper storageHelper = (envoy.GetReferencedFileService()
                            as ReferencedFileService)?.FileStorageHelper;
                        added.Add(new KeyValuePair<Envoy, IReferencedFileStorageHelper>(envoy, storageHelper));
                    }
                }

                foreach (var kvp in _linkedEnvoys)
                {
                    if (!linkedEnvoys.Contains(kvp.Key))
                    {
                        removed ??= new List<KeyValuePair<Envoy, IReferencedFileStorageHelper>>();
                        removed.Add(kvp);
                    }
                }

                if (removed == null && added == null)
                    return;

                // Removals run before additions, and unregistering uses the helper stored when the
                // envoy was added, so the same handler is detached.
                foreach (var removedEnvoyKvp in removed.ToSafeEnumerable())
                {
                    UnregisterEventHandlersForLinkedEnvoy(removedEnvoyKvp);
                    _linkedEnvoys.Remove(removedEnvoyKvp.Key);
                }

                foreach (var addedEnvoyKvp in added.ToSafeEnumerable())
                {
                    RegisterEventHandlersForLinkedEnvoy(addedEnvoyKvp);
                    _linkedEnvoys[addedEnvoyKvp.Key] = addedEnvoyKvp.Value;
                }

                // Recomputed once after all changes rather than once per envoy.
                IsLocked = CalculateLockedState();
            }
        }
    }
}
