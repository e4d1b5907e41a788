using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// A non persistent helper class that manages the lifetime of <see cref="DiagramFlag"/> elements (eg: Breakpoint, Highlight) that take connectableId as a first-class member.
    /// </summary>
    public abstract class DiagramFlagManager : UserSetting
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DiagramFlagManager"/> class.
        /// </summary>
        protected DiagramFlagManager()
        {
            Initialize();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DiagramFlagManager"/> class.
        /// </summary>
        /// <param name="project">The project.</param>
        protected DiagramFlagManager(Project project)
            : base(project)
        {
            Initialize();
            SubscribeProjectLinkedEnvoyUpdatedEvent();
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the project.
        /// </summary>
        /// <value>The project.</value>
        public Project Project => Element as Project;

        /// <summary>
        /// Gets the <see cref="Element" /> components of this one.
        /// </summary>
        public override IEnumerable<Element> Components => _components;

        #endregion Public Properties

        #region Protected Methods

        /// <summary>
        /// Helper method called on initialization
        /// </summary>
        /// <param name="info">Object that implement the IElementCreateInfo interface</param>
        protected override void Initialize(IElementCreateInfo info)
        {
            base.Initialize(info);
            if (info.ForParse)
            {
                // Parsed flags are appended in file order, so the collection is sorted once
                // parsing completes; AddDiagramFlagCore binary searches it and relies on that
                // order.
                info.FixupRegistrar.RegisterParseCompleteFixup(this, (_, _) => _components.Sort(DiagramFlagComparer.Instance));
            }
        }

        /// <inheritdoc />
        public override bool DoNotGenerateThisElement(ElementGenerationOptions options) => !ComponentsForGenerate(options).Any();

        /// <summary>
        /// Indicates whether this element allows multiple items of the same type a the same level in model. For instance, a multi-part Symbol item may have multiple items that allow multiple.
        /// </summary>
        public override bool MultipleAllowed => false;

        /// <summary>
        /// Changed callback on the container element.
        /// </summary>
        protected override void OnElementChanged() => SubscribeProjectLinkedEnvoyUpdatedEvent();

        /// <summary>
        /// Called when the <see cref="UserSettingManager{T}" /> is changed to validate current user setting.
        /// </summary>
        /// <param name="persistedSetting">The setting from persistent store.</param>
        public override void MergePersistedSettings(IUserSetting persistedSetting)
        {
            base.MergePersistedSettings(persistedSetting);
            var setting = persistedSetting as DiagramFlagManager;
            if (setting == null)
            {
                return;
            }

            var flags = setting.DiagramFlags.ToList();
            // With no flags of its own, the persisted flags are adopted as parsed components, with
            // no copying to linked envoys; otherwise each goes through AddDiagramFlag, so each is
            // also copied to its debugging group.
            if (!DiagramFlags.Any())
            {
                foreach (var flag in flags)
                {
                    AddParsedComponent(flag);
                }
            }
            else
            {
                foreach (var flag in flags)
                {
                    AddDiagramFlag(flag);
                }
            }
        }

        /// <summary>
        /// Called when a component has been added to this element.
        /// </summary>
        /// <param name="component">The added component.</param>
        protected override void OnComponentInserted(Element component)
        {
            base.OnComponentInserted(component);

            // Flags without an envoy never reach envoy-specific observers; only observers
            // registered for the flag's own envoy are told.
            if (component is DiagramFlag flag && flag.Envoy != null && _envoyObservers.TryGetValue(flag.Envoy, out var observers))
            {
                foreach (var observer in observers)
                {
                    observer.ComponentAdded(this, flag, 0, null);
                }
            }
        }

        /// <summary>
        /// Called when a component has been removed from this element.
        /// </summary>
        /// <param name="component">The removed component.</param>
        protected override void OnComponentRemoved(Element component)
        {
            // Observers are notified before the base removal runs, so the flag is still a
            // component while they handle it.
            if (component is DiagramFlag flag && flag.Envoy != null && _envoyObservers.TryGetValue(flag.Envoy, out var observers))
            {
                foreach (var observer in observers)
                {
                    observer.ComponentRemoved(this, flag, null);
                }
            }

            base.OnComponentRemoved(component);
        }

        /// <summary>
        /// Adds an observer that subscribes to events for diagram flags that are only associated with the given <see cref="Envoy"/>.
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        /// <param name="observer">The observer.</param>
        public void AddEnvoySpecificObserver(Envoy envoy, IModelObserver observer)
        {
            // The list for an envoy is created on first registration and kept when its last
            // observer is removed, so the dictionary holds every envoy ever registered.
            if (!_envoyObservers.TryGetValue(envoy, out var observers))
            {
                observers = new List<IModelObserver>();
                _envoyObservers[envoy] = observers;
            }

            observers.Add(observer);
        }

        /// <summary>
        /// Removes the envoy specific observer.
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        /// <param name="observer">The observer.</param>
        public void RemoveEnvoySpecificObserver(Envoy envoy, IModelObserver observer)
        {
            if (_envoyObservers.TryGetValue(envoy, out var observers))
            {
                observers.Remove(observer);
            }
        }

        /// <summary>
        /// Subscribes to the Project.LinkedEnvoysUpdated event. Project is the parent of DiagramFlagManager, and it dispatches events about debug group.
        /// </summary>
        private void SubscribeProjectLinkedEnvoyUpdatedEvent()
        {
            // A second subscription is reported but still carried out, so the handler stays
            // attached to the earlier project as well.
            if (_linkedEnvoyUpdatedEventSubscribed)
            {
                Log.ReportError(3507055620, "DiagramFlagManager is transitioning from one Project to another.");
            }

            Project.LinkedEnvoysUpdated += OnAnyLinkedEnvoysUpdated;
            _linkedEnvoyUpdatedEventSubscribed = true;
        }

        #endregion Protected Methods

        #region Protected Fields

        /// <summary>
        /// Observers that are only subscribed to events of diagram flags that belong to a specific envoy.
        /// </summary>
        private readonly IDictionary<Envoy, IList<IModelObserver>> _envoyObservers = new Dictionary<Envoy, IList<IModelObserver>>();

        #endregion // Private Class Methods

        #region Private Members

        private OwnerComponentCollection _components;

        private void Initialize()
        {
            _components = new OwnerComponentCollection(this);
        }

        private bool _linkedEnvoyUpdatedEventSubscribed;

        /// <summary>
        /// Returns a list of debugging linked envoys (excluding the current envoy).
        /// </summary>
        /// <param name="envoy">Envoy instance.</param>
        private IEnumerable<Envoy> GetDebuggingGroupLinkedEnvoys(Envoy envoy)
        {
            // LinkedEnvoys is filtered to members of the same debugging group; the passed envoy
            // itself is not expected in the result.
            return envoy.LinkedEnvoys.Where(linkedEnvoy => EnvoyDebuggingGroup.IsInSameDebuggingGroup(envoy, linkedEnvoy));
        }

        private void OnAnyLinkedEnvoysUpdated(object sender, LinkedEnvoysUpdatedEventArgs e)
        {
            // Only a newly added debugging editor link triggers synchronization; every other
            // reason is ignored.
            if (e.Reason != LinkedEnvoysUpdatedReason.DebuggingEditorLinkAdded)
            {
                return;
            }

            var newEnvoy = e.AssociatedEnvoy;

            // Only copy diagram flags when we're in the debugging group.
            if (IsInDebuggingGroup(newEnvoy))
            {
                SynchronizeDebuggingGroupDiagramFlags(newEnvoy);
                OnDebuggingGroupLinkedEnvoyAdded(newEnvoy);
            }
        }

        /// <summary>
        /// Callback that is invoked when <see cref="LinkedEnvoysUpdatedReason.DebuggingEditorLinkAdded"/> fires on Project.LinkedEnvoysUpdated.
        /// Virtual method exists for unit tests.
        /// </summary>
        protected virtual void OnDebuggingGroupLinkedEnvoyAdded(Envoy newEnvoy)
        {
            // Do nothing here.
        }

        /// <summary>
        /// Returns true if the envoy belongs to at least one debugging group target.
        /// </summary>
        /// <param name="envoy">Envoy instance.</param>
        protected bool IsInDebuggingGroup(Envoy envoy)
        {
            // An envoy whose debugging group has zero targets counts as outside the group, and
            // its flags are not copied.
            return EnvoyDebuggingGroup.GetDebuggingGroupTargets(envoy).Any();
        }

        /// <summary>
        /// Create new diagram flags for new debugging group Envoys based on flag on existing debugging Envoy instance.
        /// </summary>
        /// <param name="newEnvoy">New envoy added to the existing debugging group.</param>
        private void SynchronizeDebuggingGroupDiagramFlags(Envoy newEnvoy)
        {
            var debuggingGroupTargets = EnvoyDebuggingGroup.GetDebuggingGroupTargets(newEnvoy);

            var linkedEnvoys = newEnvoy.LinkedEnvoys
                .Where(l => debuggingGroupTargets.Contains(l.GetOwningTrueTargetScope()?.Envoy));

            // If there are no instances in the debugging group, there are no diagram flags that are trying to synchronize and we have nothing to do here.
            if (linkedEnvoys.IsEmpty())
            {
                return;
            }

            // Because all of the diagram flags are maintained in sync be copying by the AddDiagramFlag operation, we just need to pick a first one and 
            // copy those onto our new "instance".

            var reference = linkedEnvoys.First();

            var diagramFlagsToCopy = GetDiagramFlagsToAdd(reference, newEnvoy).ToList();

            if (diagramFlagsToCopy.Any())
            {
                using (var transaction = TransactionManager.BeginTransaction("Copy diagram flag to linked envoy", TransactionPurpose.NonUser))
                {
                    // Ordered by Index so the copies are inserted in the source's order.
                    foreach (var flag in diagramFlagsToCopy.OrderBy(flag => flag.Index))
                    {
                        CopyAndAddDiagramFlagToEnvoy(flag, newEnvoy);
                    }

                    transaction.Commit();
                }
            }

            // Delete diagram flags that are no longer in existing Envoys.
            var currentDiagramFlags = GetDiagramFlagsForEnvoy(newEnvoy);
            // Only flags sharing a connectable id with a flag on the reference envoy are kept. For
            // example, if the source has flags at ids A and B and the new envoy already has B, only
            // A is copied, and the existing B on the new envoy is kept.
            var candidatesFlagsForDeletion = GetDiagramFlagsForConnectableIdOnEnvoy(GetDiagramFlagsForEnvoy(reference).Select(b => b.ConnectableId).ToList(), newEnvoy);
            var outdatedFlags = currentDiagramFlags.Except(candidatesFlagsForDeletion).ToList();
            if (outdatedFlags.Any())
            {
                using (var transaction = TransactionManager.BeginTransaction("Delete outdated diagram flag on linked envoy", TransactionPurpose.NonUser))
                {
                    foreach (var outdatedFlag in outdatedFlags)
                    {
                        outdatedFlag.Delete();
                    }

                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Get diagram flags that need to be added to a envoy for the specified connectable ID.
        /// </summary>
        /// <param name="sourceEnvoy">Envoy used to copy diagram flag</param>
        private IEnumerable<DiagramFlag> GetDiagramFlagsToAdd(Envoy sourceEnvoy, Envoy newEnvoy)
        {
            var sourceFlags = GetDiagramFlagsForEnvoy(sourceEnvoy);
            foreach (var flag in sourceFlags)
            {
                // If no existing diagram flag on new Envoy.
                if (GetCopyOfDiagramFlagsForEnvoyAndConnectableId(newEnvoy, flag.ConnectableId).IsEmpty())
                {
                    yield return flag;
                }
            }
        }

        /// <summary>
        /// Get diagram flags for specified envoy and connectable ID.
        /// </summary>
        private IEnumerable<DiagramFlag> GetDiagramFlagsForConnectableIdOnEnvoy(IEnumerable<ContentId> connectableIds, Envoy newEnvoy)
        {
            foreach (var connectableId in connectableIds)
            {
                foreach (var diagramFlag in GetCopyOfDiagramFlagsForEnvoyAndConnectableId(newEnvoy, connectableId))
                {
                    yield return diagramFlag;
                }
            }
        }

        /// <summary>
        /// Gets the copy of diagram flags for envoy and connectable identifier.
        /// </summary>
        private IEnumerable<DiagramFlag> GetCopyOfDiagramFlagsForEnvoyAndConnectableId(Envoy envoy, ContentId connectableId)
        {
            // Materialized with ToList so callers can delete the returned flags without changing
            // the collection being enumerated.
            return GetDiagramFlagsForEnvoy(envoy).Where(b => b.ConnectableId == connectableId).ToList();
        }

        private async Task ResolveLinkedEnvoyInDebuggingGroupAsync(Envoy envoy)
        {
            // The relative name is taken from the source envoy and resolved under each target
            // scope of its debugging group, so linked instances are loaded there.
            var relativeName = envoy.MakeRelativeDependencyName();

            foreach (var targetEnvoy in EnvoyDebuggingGroup.GetDebuggingGroupTargets(envoy))
            {
                await targetEnvoy.GetTargetScopeService().TargetScope.ResolveAsync(relativeName);
            }
        }
        
        /// <summary>
        /// Called when diagram flag changed.
        /// </summary>
        /// <param name="flag">Changed flag.</param>
        protected void OnDiagramFlagChanged(DiagramFlag flag)
        {
            // Deletion and copy must be in same transaction otherwise original diagram flags may have been deleted in target envoys but new flags haven't been added yet. As a consequence
            // PropertyValueChangedEvent will be fired with no target. PropertyValueChange event won't be processed by EventHandlerChain.
            using (var transaction = TransactionManager.BeginTransaction("Replace diagram flags in linked envoys", TransactionPurpose.NonUser))
            {
                DeleteDebuggingGroupLinkedDiagramFlags(flag);
                CopyAndAddDebuggingGroupLinkedDiagramFlags(flag);
                transaction.Commit();
            }

            // Resolution is started and not awaited; the transaction above is already committed
            // when it runs.
            AsyncHelpers.IgnoreAwait(ResolveLinkedEnvoyInDebuggingGroupAsync(flag.Envoy));
        }

        /// <summary>
        /// Adds specified diagram flag to all envoys in debugging group (except the source envoy of the flag).
        /// </summary>
        /// <param name="flag">Flag needs to be added.</param>
        protected void AddDiagramFlag(DiagramFlag flag)
        {
            Verifier.VerifyArgumentIsNotNull(flag, "flag");

            // If the flag doesn't contain an envoy, it should at least contain an ID.
            if (flag.Content == null && flag.ConnectableId.IsDefault())
            {
                throw new InvalidOperationException("DiagramFlag must be attached to a valid content.");
            }

            AddDiagramFlagCore(flag);

            if (flag.Envoy != null)
            {
                CopyAndAddDebuggingGroupLinkedDiagramFlags(flag);
                // Not awaited, so AddDiagramFlag returns before linked envoys finish resolving.
                AsyncHelpers.IgnoreAwait(ResolveLinkedEnvoyInDebuggingGroupAsync(flag.Envoy));
            }
        }

        private void CopyAndAddDebuggingGroupLinkedDiagramFlags(DiagramFlag flag)
        {
            // Copy added flag to other envoys in debug group.
            var linkedEnvoys = GetDebuggingGroupLinkedEnvoys(flag.Envoy);
            foreach (var linkedEnvoy in linkedEnvoys)
            {
                CopyAndAddDiagramFlagToEnvoy(flag, linkedEnvoy);
            }
        }

        private void AddDiagramFlagCore(DiagramFlag flag)
        {
            var index = _components.BinarySearch(flag, DiagramFlagComparer.Instance);
            // A negative BinarySearch result is the complement of the insertion point; a match
            // inserts at the found index, ahead of the equal element.
            index = index < 0 ? ~index : index;
            InsertComponent(index, flag);
        }

        /// <summary>
        /// Clears the diagram flag.
        /// </summary>
        /// <param name="flag">The flag.</param>
        protected bool ClearDiagramFlag(DiagramFlag flag)
        {
            Verifier.VerifyArgumentIsNotNull(flag, "flag");
            // A flag with no envoy has no debugging group, so only the flag itself is deleted.
            if (flag.Envoy != null)
            {
                DeleteDebuggingGroupLinkedDiagramFlags(flag);
                AsyncHelpers.IgnoreAwait(ResolveLinkedEnvoyInDebuggingGroupAsync(flag.Envoy));
            }

            flag.Delete();
            return true;
        }

        private void DeleteDebuggingGroupLinkedDiagramFlags(DiagramFlag flag)
        {
            // Remove added flag to other envoys in debugging group.
            foreach (var envoy in GetDebuggingGroupLinkedEnvoys(flag.Envoy))
            {
                var diagramFlagsForEnvoy = GetCopyOfDiagramFlagsForEnvoyAndConnectableId(envoy, flag.ConnectableId);
                foreach (var diagramFlagForEnvoy in diagramFlagsForEnvoy)
                {
                    diagramFlagForEnvoy.Delete();
                }
            }
        }

        /// <summary>
        /// Copies the and add diagram flag to envoy.
        /// </summary>
        /// <param name="flag">The flag.</param>
        /// <param name="linkedEnvoy">The linked envoy.</param>
        private void CopyAndAddDiagramFlagToEnvoy(DiagramFlag flag, Envoy linkedEnvoy)
        {
            var diagramFlagCopy = flag.CopyDiagramFlagToLinkedEnvoy(linkedEnvoy);
            AddDiagramFlagCore(diagramFlagCopy);
        }

        private IEnumerable<DiagramFlag> GetDiagramFlagsForEnvoy(Envoy envoy)
        {
            return DiagramFlags.Where(flag => flag.Envoy == envoy);
        }

        private IEnumerable<DiagramFlag> DiagramFlags => _components.OfType<DiagramFlag>();

        #endregion Private Class Methods

        /// <summary>
        /// Comparer to ensure a stable persisted file order for diagram flags.
        /// </summary>
        private sealed class DiagramFlagComparer : IComparer<Element>
        {
            public static DiagramFlagComparer Instance { get; } = new DiagramFlagComparer();

            /// <inheritdoc/>
            public int Compare(Element x, Element y)
            {
                var left = x as DiagramFlag;
                var right = y as DiagramFlag;

                if (left == null && right == null)
                {
                    // Non-flag elements sort after flags. Two non-flags compare as 1 even though
                    // they are equal, so the comparer is not symmetric for them.
                    return 1;
                }
                else if (left == null)
                {
                    return 1;
                }
                else if (right == null)
                {
                    return -1;
                }

                // Flags are ordered by Location, with a trailing number compared numerically, so
                // the persisted order is stable.
                return StringEndingWithNumberComparer.Ascending.Compare(left.Location, right.Location);
            }
        }
    }
}
