using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.SourceModel.Envoys
{
    /// <summary>
    /// Keeps IsLocked for a source file reference and raises PropertyChanged when it flips. The
    /// state is recomputed whenever the envoy, its linked envoys, their loading state or their
    /// dependency initialization changes.
    /// </summary>
    internal class SourceFileReferenceLockDocument : ProjectService, ILockDocument, INotifyPropertyChanged, IModelObserver
    {
        private bool _isLocked;
        /// <summary>
        /// Caches one dependency-initialization task per linked envoy so repeated lock checks do
        /// not start a new wait each time. Entries are dropped in ComponentRemoved.
        /// </summary>
        private readonly Dictionary<SourceFileReference, Task> _envoyWaitForDependencyInitializationTasks = new Dictionary<SourceFileReference, Task>();

        #region Overrides
        // -----------------------------------------------------------------------------------------

        public override void Attach(Envoy associatedItem)
        {
            base.Attach(associatedItem);
            // The linked set must exist before CalculateLockedState runs, because that method
            // reads it.
            _linkedEnvoys = new HashSet<SourceFileReference>(AssociatedItem.Project.GetLinkedEnvoys(AssociatedItem).OfType<SourceFileReference>());
            // Computed before observers are hooked, so the initial value raises no handler-driven
            // recomputation.
            IsLocked = CalculateLockedState();
            AssociatedItem.AddObserver(this);
            AssociatedItem.LinkedEnvoysChangedEvent += OnLinkedEnvoysChanged;

            foreach (var linkedEnvoy in _linkedEnvoys)
            {
                RegisterEventHandlersForLinkedEnvoy(linkedEnvoy);
            }
        }

        private void RegisterEventHandlersForLinkedEnvoy(SourceFileReference envoy)
        {
            envoy.AddObserver(this);
            envoy.ReferencedFileStorageHelper.LoadingChanged += OnLoadingStateChanged;
        }

        public override void Detach()
        {
            // Cleared first so listeners see the document unlocked while the service still has its
            // associated item for dispatching the notification.
            IsLocked = false;
            AssociatedItem.RemoveObserver(this);
            AssociatedItem.LinkedEnvoysChangedEvent -= OnLinkedEnvoysChanged;

            foreach (var linkedEnvoy in _linkedEnvoys)
            {
                UnregisterEventHandlersForLinkedEnvoy(linkedEnvoy);
            }

            // Base detach runs last, since the unhooking above still needs AssociatedItem.
            base.Detach();
        }

        private void UnregisterEventHandlersForLinkedEnvoy(SourceFileReference envoy)
        {
            envoy.RemoveObserver(this);
            // ReSharper disable once DelegateSubtraction
            envoy.ReferencedFileStorageHelper.LoadingChanged -= OnLoadingStateChanged;
        }

        private SourceFileReference SourceFileReference => AssociatedItem as SourceFileReference;

        /// <summary>
        /// Returns false for anything that is not a SourceFileReference, so such envoys are never
        /// locked.
        /// </summary>
        private bool CalculateLockedState()
        {
            var envoy = SourceFileReference;
            if (envoy == null)
            {
                return false;
            }
            // The read lock keeps the rooted, loaded and closing checks consistent with each other
            // while they are evaluated.
            using (envoy.AcquireModelReadLock())
            {
                // Locking is driven from the host file. The document will not be locked if 
                //  - The host file is not rooted
                //  - The host file has not loaded it's dependencies
                //  - The project is closing
                if (!envoy.Rooted || !envoy.ReferencedFileLoaded || envoy.Project.IsClosing)
                {
                    return false;
                }

                // A by-reference context locks regardless of linked envoy state.
                if (envoy.IsAssociatedWithByReferenceRoot() || envoy.IsUnderRepositoryManagerDefinition())
                {
                    // SubVI in a by-reference context should be locked.
                    return true;
                }

                // One of the linked envoys may have pending changes that need to be applied, and therefore we do not want to specialize.
                return _linkedEnvoys.Any(ConsiderDocumentLockedForLinkedEnvoy);
            }
        }

        /// <summary>
        /// Returns <c>true</c> if the <paramref name="linkedEnvoy"/> should be locked.
        /// </summary>
        /// <param name="linkedEnvoy"></param>
        private bool ConsiderDocumentLockedForLinkedEnvoy(SourceFileReference linkedEnvoy)
        {
            // A linked copy that is still loading always locks the document; OnLoadingStateChanged
            // recomputes once loading ends.
            if (linkedEnvoy.Loading)
            {
                return true;
            }

            // when the by-value envoy is under the null falvor, the host file and LabVIEW dependencies are dirty in memory.
            // the linked by-value envoy will switch to a hiearchy that is dependent on the current target, and the host dependencies
            // need to be updated.
            if (linkedEnvoy.IsUnderNullTarget() || !linkedEnvoy.ReferencedFileLoaded)
            {
                return false;
            }

            Task task;
            // Only the first check for a linked envoy starts the wait and hooks a single
            // continuation. Later checks just read whether the cached task has completed.
            if (!_envoyWaitForDependencyInitializationTasks.TryGetValue(linkedEnvoy, out task))
            {
                task = linkedEnvoy.ReferenceDefinition.WaitForDependencyInitializationAsync(null);
                _envoyWaitForDependencyInitializationTasks[linkedEnvoy] = task;
                if (!task.IsCompleted)
                {
                    // When the wait finishes, the state is recomputed on the envoy's host, and
                    // this envoy then counts as unlocked.
                    task.NIContinueWith(linkedEnvoy.Host, continuedTask => IsLocked = CalculateLockedState());
                    return true;
                }
            }
            // A cached task that is still running keeps the document locked.
            return !task.IsCompleted;
        }

        #endregion

        /// <summary>
        /// Returns whether disc document <see cref="AssociatedItem"/> is locked.  Any attempt to edit the document will specialize it.
        /// </summary>
        public bool IsLocked 
        {
            get { return _isLocked; }
            private set
            {
                // Notifies only on an actual change, so repeated recomputation with the same
                // result is silent.
                if (_isLocked != value)
                {
                    _isLocked = value;
                    OnIsLockedChanged();
                }
            }
        }

        /// <summary>
        /// Indicates if this locked document can be deleted.
        /// </summary>
        public bool CanDeleteLockedDocument
        {
            get { return true; }
        }

        /// <summary>
        /// Indicates if this locked document can be renamed.
        /// </summary>
        public bool CanRenameLockedDocument
        {
            get { return true; }
        }

        /// <summary>
        /// Indicates if this locked document can be moved.
        /// </summary>
        public bool CanMoveLockedDocument
        {
            get { return true; }
        }

        /// <summary>
        /// Indicates that that a PropertyChanged event has occured and provides the name of the property that has changed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Indicates that that a PropertyChanged event has occured and provides the name of the property that has changed.
        /// </summary>
        protected void OnIsLockedChanged()
        {
            var propertyChanged = PropertyChanged;
            if (propertyChanged != null)
            {
                // PropertyChanged is raised only on the dispatcher thread. Other threads re-post
                // this method, and it reads the handler again when it runs.
                if (AssociatedItem.Host.Dispatcher.CheckAccess())
                {
                    propertyChanged(this, new PropertyChangedEventArgs("IsLocked"));
                }
                else
                {
                    AssociatedItem.Host.BeginInvoke(new Action(OnIsLockedChanged), "OnIsLockedChanged");
                }
            }
        }

        /// <summary>
        /// The method that is called when an observable property on the model is changed.
        /// </summary>
        public void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
        }

        /// <summary>
        /// The method that is called when a child element is added to the model.
        /// </summary>
        public void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
        }

        /// <summary>
        /// The method that is called when a child element is removed from the model.
        /// </summary>
        public void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
            // Removing a source file under a linked envoy drops its cached wait. The next lock
            // check starts a fresh wait for the reloaded content.
            if (oldComponent is NationalInstruments.SourceModel.SourceFileBase)
            {
                // The cast assumes the owner is a SourceFileReference; a recomputation happens
                // only if a cached task was really removed.
                if (_envoyWaitForDependencyInitializationTasks.Remove((SourceFileReference) owner))
                {
                    IsLocked = CalculateLockedState();
                }
            }
        }

        /// <summary>
        /// The method is called when an element of the model has been detached from the model hierarchy.
        /// </summary>
        public bool ModelDetached(Element modelElement)
        {
            return true;
        }

        #region Event Handlers

        /// <summary>
        /// Replaced wholesale in OnLinkedEnvoysChanged; it holds only SourceFileReference envoys.
        /// </summary>
        private HashSet<SourceFileReference> _linkedEnvoys; //Envoys for the same file, which are represented by different targets

        private void OnLoadingStateChanged(object sender, EventArgs args)
        {
            // Fires on any linked envoy's loading change; the whole state is recomputed rather
            // than just that envoy's part.
            IsLocked = CalculateLockedState(); // Need to check the Loading property of the linked source file in CalculateLockedState too
        }

        private void OnLinkedEnvoysChanged(object sender, LinkedEnvoysChangedEventArgs args)
        {
            var newLinkedEnvoys = args.LinkedEnvoys.OfType<SourceFileReference>().ToHashSet();
            var envoysRemoved = _linkedEnvoys.Except(newLinkedEnvoys).ToList();
            var envoysAdded = newLinkedEnvoys.Except(_linkedEnvoys).ToList();
            // An unchanged set does nothing, so handlers are neither duplicated nor recomputation
            // triggered.
            if (!envoysRemoved.Any() && !envoysAdded.Any()) return;
            foreach (var deregisteredEnvoy in envoysRemoved)
            {
                UnregisterEventHandlersForLinkedEnvoy(deregisteredEnvoy);
            }
            foreach (var linkedEnvoy in envoysAdded)
            {
                RegisterEventHandlersForLinkedEnvoy(linkedEnvoy);
            }
            // Replaced only after handlers are moved, so Detach later unhooks exactly the envoys
            // that were hooked.
            _linkedEnvoys = newLinkedEnvoys;
            IsLocked = CalculateLockedState();
        }

        #endregion
    }
}
