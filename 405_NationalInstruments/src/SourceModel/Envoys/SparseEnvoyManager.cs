using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.Restricted.SourceModel.Envoys;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.IO;
using System.Linq;
using System.Windows;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// Sparse definition that keeps a custom envoy manager associated with and updated in tandem with another envoy.
    /// </summary>
    public sealed class SparseEnvoyManager : Definition, IModelObserver, IWeakEventListener, IInitializeEmbeddedDefinition
    {
        /// <summary>
        /// The keyword of a SparseEnvoyManager.
        /// </summary>
        public const string SparseEnvoyManagerKeyword = "SparseEnvoyManager";

        /// <summary>
        /// Model definition type of this element.
        /// </summary>
        public const string ModelDefinitionTypeString = SparseEnvoyManagerKeyword;

        /// <summary>
        /// Also used as the local XML element name, so renaming the keyword changes the persisted
        /// format.
        /// </summary>
        private const string ElementName = SparseEnvoyManagerKeyword;
        private Envoy _associatedRootEnvoy;
        private bool _monitoringAssociatedRootEnvoy = false;

        /// <summary>
        /// The target property symbol.
        /// </summary>
        public static readonly PropertySymbol TargetPropertySymbol = ExposeStaticProperty<SparseEnvoyManager>(
            "AssociatedLastWriteTime",
            obj => obj.AssociatedEnvoyManagerLastWriteTime,
            (obj, value) => obj.AssociatedEnvoyManagerLastWriteTime = (DateTimeSignature)value,
            DateTimeSignature.DateTimeSignatureSerializer,
            DateTimeSignature.Empty);

        /// <inheritdoc/>
        public override BindingKeyword ModelDefinitionType => (BindingKeyword)SparseEnvoyManagerKeyword;

        /// <inheritdoc/>
        public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/PlatformFramework");

        /// <summary>
        /// Creates a new SparseEnvoyManager definition.
        /// </summary>
        /// <param name="elementCreateInfo">The create info.</param>
        /// <returns>The new definition.</returns>
        [ExportDefinitionFactory(SparseEnvoyManagerKeyword)]
        [StaticBindingKeywords(SparseEnvoyManagerKeyword)]
        [EnableDefinitionLinking(false)]
        [XmlParserFactoryMethod(SparseEnvoyManagerKeyword, "http://www.ni.com/PlatformFramework")]
        [Foundation.Preserve]
        public static SparseEnvoyManager CreateSparseComponentDefinition(IElementCreateInfo elementCreateInfo)
        {
            var definition = new SparseEnvoyManager();
            definition.Init(elementCreateInfo);
            return definition;
        }

        /// <summary>
        /// Gets the last known write time of the file's contents when the .ddo or .dll was in sync with the referenced file.
        /// </summary>
        public DateTimeSignature AssociatedEnvoyManagerLastWriteTime { get; private set; } = DateTimeSignature.Empty;

        private SparseEnvoyManager()
        {
        }

        /// <summary>
        /// Gets or sets the associated root envoy.
        /// </summary>
        public Envoy AssociatedRootEnvoy
        {
            get
            {
                // The resolved dependency target wins over the cached field, which is only a
                // fallback while the dependency is unresolved.
                var dependencySource = SparseEnvoyManagerDependency;
                var resolvedTarget = dependencySource?.SelectedQualifiedTarget;
                if (resolvedTarget != null)
                {
                    _associatedRootEnvoy = resolvedTarget;
                }

                return _associatedRootEnvoy;
            }

            internal set
            {
                value.VerifyArgumentIsNotNull("Cannot set AssociatedRootEnvoy to null");
                // Accepted targets are envoys that reference an envoy manager, or envoys whose
                // manager is the project itself.
                if (!value.ReferencesEnvoyManager() && !ReferenceEquals(value.EnvoyManager, value.Project))
                {
                    throw new InvalidOperationException("Must associate with an envoy that owns an EnvoyManager or an envoy owned by the Project file");
                }

                AssociateWithEnvoyManagerByName(value.MakeAbsoluteQualifiedName());
                // If the name cannot be resolved yet, the given envoy is cached so the getter
                // still returns it.
                if (AssociatedRootEnvoy == null)
                {
                    _associatedRootEnvoy = value;
                }
            }
        }

        /// <summary>
        /// Associate the SparseEnvoyManager with an EnvoyManager based on its name.
        /// </summary>
        /// <param name="absoluteTargetName">The <see cref="QualifiedName"/> of the EnvoyManager.</param>
        /// <remarks>
        /// Use DependencyNameScopingEnvoy.CreateDependencyNameScopingEnvoyForSparseEnvoyManager to
        /// ensure that the name exists in the project.
        /// </remarks>
        internal void AssociateWithEnvoyManagerByName(QualifiedName absoluteTargetName)
        {
            // Example: a relative or empty name is refused, since the dependency must resolve from
            // the project root.
            if (absoluteTargetName.IsEmpty || !absoluteTargetName.IsAbsolute)
            {
                throw new ArgumentException("absoluteTargetName needs to be absolute and non-empty.");
            }

            var existingDependencySource = SparseEnvoyManagerDependency;
            if(existingDependencySource != null)
            {
                // Same target again is a no-op, which avoids dropping and re-adding the observers.
                if(existingDependencySource.Target == absoluteTargetName)
                {
                    return;
                }

                // Observers on the old target are released before its dependency is removed, while
                // it can still be resolved.
                StopMonitoringChanges(AssociatedRootEnvoy, unresolved: false);
                RemoveComponent(existingDependencySource);
            }
            
            var dependencySource = new SparseEnvoyManagerDependencySource { Target = absoluteTargetName };
            AddComponent(dependencySource);

            var referencedEnvoy = AssociatedRootEnvoy;

            // The write time is captured before monitoring starts so later saves compare against
            // it.
            UpdateLastWriteTime(referencedEnvoy);
            StartMonitoringChanges(referencedEnvoy);
        }

        /// <summary>
        /// Event that is fired when the AssociatedRootEnvoy property has changed.
        /// </summary>
        public event EventHandler<EventArgs> AssociatedRootEnvoyChanged;

        internal SparseEnvoyManagerDependencySource SparseEnvoyManagerDependency => Components.OfType<SparseEnvoyManagerDependencySource>().FirstOrDefault();

        /// <inheritdoc/>
        public override bool CheckModel(ValidationContext context)
        {
            // Allowed only standalone or embedded through a definition reference.
            context.Assert(this.Owner == null || this.Owner is EmbeddedDefinitionReference, "SparseEnvoyManager has an invalid parent");
            return base.CheckModel(context);
        }

        /// <inheritdoc/>
        protected internal override void OnDetaching()
        {
            // Unhooks event handlers so a detached manager no longer receives transactions from
            // the source.
            StopMonitoringChanges(AssociatedRootEnvoy, unresolved: false);
            base.OnDetaching();
        }

        /// <summary> Indicates whether this element just uses the unique identifier or it uses name and other properties. </summary>
        /// <remarks> This is mostly a backwards compatability type thing where different platforms had different behavior around which is used. </remarks>
        protected internal override bool UsesUniqueIdentifier => true;

        internal void DependencyAdapted(Envoy dependencyEnvoy, ExportsChangeReason exportsChangeReason)
        {
            switch (exportsChangeReason)
            {
                case ExportsChangeReason.Resolve:
                    StartMonitoringChanges(dependencyEnvoy);
                    break;

                case ExportsChangeReason.Unresolve:
                    // The stored save time no longer matches any loaded source, so it is cleared.
                    AssociatedEnvoyManagerLastWriteTime = DateTimeSignature.Empty;
                    StopMonitoringChanges(dependencyEnvoy, unresolved: true);
                    break;
            }
        }

        private void OnAssociatedRootEnvoyChanged()
        {
            AssociatedRootEnvoyChanged?.Invoke(this, EventArgs.Empty);
        }

        private DateTimeSignature GetAssociatedFileLastWriteTime(Envoy envoy)
        {
            // Only envoy-manager sources track a save time; others report an empty signature.
            if (IgnoreLastWriteTime(envoy)) { return DateTimeSignature.Empty; }

            var storagePath = envoy.GetReferencedFileService().StoragePath;
            // An unsaved source has no storage path, so no time can be read.
            if (string.IsNullOrEmpty(storagePath)) { return DateTimeSignature.Empty; }

            return envoy.Project.StorageManager.GetLastWriteTime(storagePath);
        }

        private void UpdateLastWriteTime(Envoy envoy)
        {
            // A null or non-manager envoy leaves the existing time untouched rather than clearing
            // it.
            if (envoy == null || IgnoreLastWriteTime(envoy)) { return; }

            AssociatedEnvoyManagerLastWriteTime = GetAssociatedFileLastWriteTime(envoy);
        }

        private bool IgnoreLastWriteTime(Envoy envoy)
        {
            // for sparse manager associated with an envoy that is not an envoy manager (e.g. VI or System), we ignore the last write time
            return !envoy.ReferencesEnvoyManager();
        }

        private void StartMonitoringChanges(Envoy envoy)
        {
            if (envoy == null) { return; }

            var referenceEnvoyManager = envoy.ReferencesEnvoyManager();
            // A manager reference whose definition is not loaded has no transaction manager to
            // hook, so monitoring waits for a later resolve.
            if (referenceEnvoyManager && envoy.ReferenceDefinition == null) { return; }

            // The flag prevents subscribing twice to the same events.
            if (_monitoringAssociatedRootEnvoy) { return; }

            _monitoringAssociatedRootEnvoy = true;
            if (referenceEnvoyManager)
            {
                // Manager sources raise transactions in their own definition; other envoys raise
                // them in the project.
                envoy.ReferenceDefinition.TransactionManager.TransactionStateChanged += TransactionStateChanged;
            }
            else
            {
                envoy.Project.TransactionManager.TransactionStateChanged += TransactionStateChanged;
            }

            envoy.AddObserver(this);
            if (referenceEnvoyManager)
            {
                envoy.AddServicePropertyChangedListener<IDirtyStateNotificationService>(this);
            }

            OnAssociatedRootEnvoyChanged();

            // force a re-evaluation of unresolved dependencies in the project linker for this VI
            envoy.Project.Linker.ReevaluateUnresolvedDependencies(ReferencingEnvoy);
        }

        private void StopMonitoringChanges(Envoy envoy, bool unresolved)
        {
            // The change event fires only if monitoring was actually on, so repeated stops stay
            // silent.
            var monitoringWasEnabled = _monitoringAssociatedRootEnvoy;
            _monitoringAssociatedRootEnvoy = false;

            if (envoy == null)
            {
                if (monitoringWasEnabled)
                {
                    OnAssociatedRootEnvoyChanged();
                }
                return;
            }

            var referenceEnvoyManager = envoy.ReferencesEnvoyManager();
            // Mirrors the start condition: nothing was subscribed in this case, so only the event
            // is raised.
            if (referenceEnvoyManager && envoy.ReferenceDefinition == null)
            {
                if (monitoringWasEnabled)
                {
                    OnAssociatedRootEnvoyChanged();
                }
                return;
            }

            if (referenceEnvoyManager)
            {
                envoy.ReferenceDefinition.TransactionManager.TransactionStateChanged -= TransactionStateChanged;
            }
            else
            {
                envoy.Project.TransactionManager.TransactionStateChanged -= TransactionStateChanged;
            }

            envoy.RemoveObserver(this);

            // Only on unresolve of an envoy that is no longer attached is deletion forced here,
            // since no detach notification will arrive.
            if (unresolved && envoy.State != ElementState.Attached)
            {
                //In case when rename of EnvoyManager takes place, it is possible to get into situation where VI is loaded and
                //the object graph is created before handling all name changes, which resulted in unresolved dependency for the
                //reference and later the model is no longer observing and receiving Detached event from the object graph.
                //To handle that in more consistent fashion the model explicitly handles "unresolved" vs "detached" notification
                //by calling ModelDetached explicitly.
                ModelDetached(envoy);
            }

            if (referenceEnvoyManager)
            {
                envoy.RemoveServicePropertyChangedListener<IDirtyStateNotificationService>(this);
            }

            if (monitoringWasEnabled)
            {
                OnAssociatedRootEnvoyChanged();
            }
        }

        /// <summary>
        /// Envoy has just participated in a transaction.
        /// </summary>
        /// <param name="sender">The object that raised the event.</param>
        /// <param name="e">Information about the event.</param>
        private void TransactionStateChanged(object sender, TransactionEventArgs e)
        {
            // Unsubscribes from the sender itself, since the envoy it came from may no longer be
            // reachable.
            if (State != ElementState.Attached)
            {
                // we can get into a situation where our container (envoy) is detached due to rename in
                // parent scope before this observer list issue was resolved.
                // in such case just remove self from the transaction manager and proceed with
                // the ModelDetached notification.
                ((ITransactionManager)sender).TransactionStateChanged -= TransactionStateChanged;
                return;
            }

            // Delete is tested before move because both are owner changes; they differ only by
            // whether a new owner exists.
            foreach (var transactionItem in e.Transactions)
            {
                if (IsDeleteEnvoy(transactionItem))
                {
                    HandleDeleteEnvoy(transactionItem as OwnerComponentTransactionItem);
                }
                else if (IsMoveEnvoy(transactionItem))
                {
                    HandleMoveEnvoy(transactionItem as OwnerComponentTransactionItem);
                }
                else if (IsRenameEnvoy(transactionItem))
                {
                    HandleRenameEnvoy(transactionItem as TypedPropertyTransactionItem<QualifiedName>);
                }
                else if (IsAutoResolveUpProperty(transactionItem))
                {
                    HandleAutoResolveUpPropertyChange(transactionItem as PropertyTransactionItem);
                }
            }
        }

        private static bool IsAutoResolveUpProperty(TransactionItem transactionItem)
        {
            return transactionItem is PropertyTransactionItem propertyItem
               && propertyItem.TargetElement is IQualifiedScope
               && propertyItem.TargetElement is Envoy
               && propertyItem.PropertyName == nameof(IQualifiedScope.AutomaticallyResolveUp);
        }

        private void HandleAutoResolveUpPropertyChange(PropertyTransactionItem transactionItem)
        {
            if (ParentScope != null)
            {
                var originalScope = (IQualifiedScope)transactionItem.TargetElement;
                var relativeName = ((Envoy)originalScope).MakeRelativeDependencyName();
                // Resolution stays local and must land in this manager, so a same-named item
                // elsewhere is never changed.
                var itemToUpdate = ParentScope.Resolve(relativeName, new ResolveOptions(AutoResolveModes.None))
                    .Where(envoy => envoy.GetSparseEnvoyManager() == this)
                    .OfType<IQualifiedScope>()
                    .FirstOrDefault();

                // Writes only when the values differ, so the mirrored change does not trigger
                // further transactions.
                if (itemToUpdate != null && itemToUpdate.AutomaticallyResolveUp != originalScope.AutomaticallyResolveUp)
                {
                    TransactionManager.TransactTopLevelAndDiscardMarkingDirty("Update AutoResolveUp property on scope in SparseEnvoyManager",
                        () => itemToUpdate.AutomaticallyResolveUp = originalScope.AutomaticallyResolveUp);
                }
            }
        }

        private static bool IsMoveOrDeleteEnvoy(TransactionItem transactionItem)
        {
            // A removal from an owner that is already detached is ignored, so whole subtrees being
            // torn down are not mirrored item by item.
            return transactionItem is OwnerComponentTransactionItem ownerChangeItem
                && ownerChangeItem.OldOwner != null
                && ownerChangeItem.OldOwner.State == ElementState.Attached
                && transactionItem.TargetElement is Envoy;
        }

        private static bool IsDeleteEnvoy(TransactionItem transactionItem)
        {
            if (!IsMoveOrDeleteEnvoy(transactionItem))
            {
                return false;
            }

            return ((OwnerComponentTransactionItem)transactionItem).NewOwner == null;
        }

        private void HandleDeleteEnvoy(OwnerComponentTransactionItem transactionItem)
        {
            if (IgnoreTransactionStateChange(transactionItem.OldOwner))
            {
                return;
            }

            // On undo the item reappears through a matching move item, so nothing is deleted here.
            if (transactionItem.State == TransactionState.RolledBack)
            {
                // If we're doing an undo, there will be a new component to add back... which we'll catch later
                // when the move envoy transaction item is encountered.
                return;
            }

            var envoy = (Envoy)transactionItem.TargetElement;
            // The mirror still holds the old path, so the lookup uses the name before the move.
            var relativeName = GetRelativeNameBeforeMove(transactionItem, envoy);

            var itemToRemove = ParentScope.Resolve(relativeName, new ResolveOptions(AutoResolveModes.None))
                .FirstOrDefault(e => e.GetSparseEnvoyManager() == this);
            
            if (itemToRemove != null)
            {
                itemToRemove.TransactionManager.TransactTopLevelAndDiscardMarkingDirty("Delete Items From SparseEnvoyManager",
                    () => itemToRemove.Delete());
            }
        }

        private static bool IsMoveEnvoy(TransactionItem transactionItem)
        {
            if (!IsMoveOrDeleteEnvoy(transactionItem))
            {
                return false;
            }

            return ((OwnerComponentTransactionItem)transactionItem).NewOwner != null;
        }

        private void HandleMoveEnvoy(OwnerComponentTransactionItem transactionItem)
        {
            // Moves out of a non-envoy owner have no mirrored path and are skipped.
            if (IgnoreTransactionStateChange(transactionItem.OldOwner) || !(transactionItem.OldOwner is Envoy))
            {
                return;
            }

            var movedEnvoy = (Envoy)transactionItem.TargetElement;
            var relativeName = GetRelativeNameBeforeMove(transactionItem, movedEnvoy);

            var itemToMove = ParentScope.Resolve(relativeName, new ResolveOptions(AutoResolveModes.None))
                .FirstOrDefault(e => e.GetSparseEnvoyManager() == this);

            if (itemToMove == null)
            {
                return;
            }

            TransactionManager.TransactTopLevelAndDiscardMarkingDirty("Move SparseEnvoyManager Items",
                () =>
                {
                    // move the envoy into a new location
                    var envoyManager = movedEnvoy.GetFirstAncestorOfType<EnvoyManager>();
                    var sparseEnvoyManager = itemToMove.GetSparseEnvoyManager();
                    var scopeService = itemToMove.GetOwningTargetScope(true);
                    // Reparenting applies only when the destination is under a manager tied to
                    // this mirror's root; any other destination deletes the mirrored item.
                    var needsReparenting = envoyManager != null && sparseEnvoyManager != null;
                    if (needsReparenting)
                    {
                        // it must be owned by the root envoy or items associated with the root envoy or the root envoy itself
                        needsReparenting = ReferenceEquals(envoyManager.ReferencingEnvoy, sparseEnvoyManager.AssociatedRootEnvoy)
                            || movedEnvoy.GetSelfAndAncestors().OfType<Envoy>().Any(envoy => ReferenceEquals(envoy, sparseEnvoyManager.AssociatedRootEnvoy));
                    }

                    if (needsReparenting)
                    {
                        // if the parent is actually an envoy manager it is not really supported so in this case
                        // just delete the envoy
                        var needsDelete = movedEnvoy.Owner.IsEnvoyManager()
                            || ReferenceEquals(movedEnvoy.Owner, sparseEnvoyManager.AssociatedRootEnvoy);

                        if (!needsDelete)
                        {
                            // special case where the definition or *.dll file that is the root envoy, the
                            // moved envoy was under a file in the envoy file hierarchy that is the root envoy
                            // won't be true if the .dll is not loaded
                            var envoyManagerFile = movedEnvoy.GetEnvoyManager() as EnvoyManagerFile;
                            // Covers a root definition inside a manager file; this check fails
                            // when that file is not loaded.
                            needsDelete = envoyManagerFile != null && ReferenceEquals(movedEnvoy.Owner, envoyManagerFile.RootDefinitionEnvoy);
                        }

                        if (needsDelete)
                        {
                            itemToMove.ReparentUnder(sparseEnvoyManager.ReferencingEnvoy);
                        }
                        else
                        {
                            // the envoy can now be in three states, inside the envoy manager, at open file (as a dependency name scoping envoy),
                            // or outside this scope.  only the first two states need to be handled.
                            // Note: it could also be inside another envoy manager - not supported
                            
                            // try to repull the item up into the scope
                            var dependencyName = movedEnvoy.MakeRelativeDependencyName();
                            // Only the first path segment is pulled, giving the scoping envoy that
                            // would hold the item.
                            var dependencyNameScopingEnvoy = scopeService.PullScopingEnvoyUsingSparseEnvoyManagerUnsafe(dependencyName.BeginningSegment).FirstOrDefault();
                            if (dependencyNameScopingEnvoy != null)
                            {
                                // we were still in the local scope, so just move us back under the scoping envoy
                                itemToMove.ReparentUnder(dependencyNameScopingEnvoy);
                            }
                            else
                            {
                                // we are no longer in the local scope... delete
                                itemToMove.Delete();
                            }
                        }
                        return;
                    }

                    // Destination is outside this mirror's root, so the mirrored copy is removed.
                    itemToMove.Delete();
                });
        }

        /// <summary>
        /// Determines whether the transaction item renames an envoy.
        /// </summary>
        /// <param name="transactionItem">The transaction item.</param>
        private static bool IsRenameEnvoy(TransactionItem transactionItem)
        {
            return transactionItem.PropertyName == nameof(Envoy.Name)
                && transactionItem is TypedPropertyTransactionItem<QualifiedName>
                && transactionItem.TargetElement is Envoy;
        }

        private void HandleRenameEnvoy(TypedPropertyTransactionItem<QualifiedName> transactionItem)
        {
            var envoy = (Envoy)transactionItem.TargetElement;
            if (IgnoreTransactionStateChange(envoy))
            {
                return;
            }

            if (IgnoreRenameEnvoy(envoy))
            {
                return;
            }

            var isRollback = transactionItem.State == TransactionState.RolledBack;
            // On undo old and new are swapped, so the mirror is restored to the name it had.
            var newName = isRollback ? transactionItem.OldValueAsType : transactionItem.NewValueAsType;
            var oldName = isRollback ? transactionItem.NewValueAsType : transactionItem.OldValueAsType;

            // get the associated name of item in sparse envoy manager so we can find the
            // associated envoy and rename.
            // Note that this logic can go away if files belonging to another envoy manager
            // are loaded with a different debug symbols
            var relativeName = envoy.MakeRelativeDependencyName();
            // Example: source renamed from a to b under parent P; the mirror is searched at P/a
            // and renamed to b.
            relativeName = QualifiedName.Join(relativeName.BeginningSegment, oldName);

            // Only get envoys in local scope, not beyond (i.e. AutoResolveModes.None should be used).
            // When component is resolved like subvi in 2010 then it would use AMR and ascend the scope
            // and get an envoy belonging to parent envoy manager and rename would throw an exception.
            var envoyToRename = ParentScope.Resolve(relativeName, new ResolveOptions(AutoResolveModes.None)).FirstOrDefault();
            // Renames only items sharing this manager's transaction manager, so another file's
            // model is never edited.
            if (envoyToRename != null
                && envoyToRename.TransactionManager == TransactionManager)
            {
                envoyToRename.TransactionManager.TransactTopLevelAndDiscardMarkingDirty("Rename Item In SparseEnvoyManager",
                    () => envoyToRename.Name = newName);
            }
        }

        private bool IgnoreTransactionStateChange(Element element)
        {
            var rootEnvoy = AssociatedRootEnvoy;
            // Manager sources are watched only through their own transactions, so every change
            // counts; otherwise changes outside the root's subtree are skipped.
            if (rootEnvoy.ReferencesEnvoyManager())
            {
                return false;
            }
            else if (!element.GetSelfAndAncestors().OfType<Envoy>().Any(envoy => envoy == rootEnvoy))
            {
                // ignore state changes if the sparse ev is not attached to the root envoy
                return true;
            }

            return false;
        }

        private bool IgnoreRenameEnvoy(Envoy envoy)
        {
            var sourceEnvoy = envoy.GetFirstAncestorOfType<SourceFileReference>();
            // Skips renames inside files that are not the loaded referenced file, where names can
            // differ from the mirror.
            return sourceEnvoy != null && (!sourceEnvoy.ReferencedFileLoaded || !ReferenceEquals(sourceEnvoy.ReferencedFile, envoy.File));
        }

        private QualifiedName GetRelativeNameBeforeMove(OwnerComponentTransactionItem transactionItem, Envoy movedEnvoy)
        {
            QualifiedName relativeNameBeforeMove;
            // On undo the owners are reversed, so the item's pre-change owner is the new owner.
            var intendedOwner = (transactionItem.State == TransactionState.RolledBack ? transactionItem.NewOwner : transactionItem.OldOwner) as Envoy;
            if (intendedOwner != null)
            {
                var relativeOwnerName = intendedOwner.MakeRelativeDependencyName();
                relativeNameBeforeMove = QualifiedName.Join(relativeOwnerName, movedEnvoy.Name);
            }
            else
            {
                // With no envoy owner the moved item is assumed to be the root itself.
                relativeNameBeforeMove = AssociatedRootEnvoy.Name;
            }

            return relativeNameBeforeMove;
        }

        /// <summary>
        /// Invoked after a property of an observed element has changed.
        /// </summary>
        /// <param name="modelElement">The model element.</param>
        /// <param name="propertyName">The property name.</param>
        /// <param name="transactionItem">The transaction item.</param>
        public void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            if (propertyName != nameof(Envoy.Bindings) || !ReferenceEquals(modelElement, AssociatedRootEnvoy))
            {
                return;
            }

            var keywordChangedItem = transactionItem as TypedPropertyTransactionItem<List<BindingKeyword>>;
            if (keywordChangedItem == null)
            {
                return;
            }

            // Example: old {A,B}, new {B,C}: shared B is dropped, leaving C to add and A to
            // remove.
            var bindingsFromSparseManagerEnvoy = keywordChangedItem.NewValueAsType.ToList();
            var missingBindingsFromSparseManagerEnvoy = keywordChangedItem.OldValueAsType.ToList();

            foreach (var bindingRemoved in missingBindingsFromSparseManagerEnvoy.ToList())
            {
                if (bindingsFromSparseManagerEnvoy.Contains(bindingRemoved))
                {
                    bindingsFromSparseManagerEnvoy.Remove(bindingRemoved);
                    missingBindingsFromSparseManagerEnvoy.Remove(bindingRemoved);
                }
            }

            // Keywords the root already carries are not pushed again.
            var associatedRootEnvoyBindings = AssociatedRootEnvoy.GetEnvoyKeywords().ToList();
            foreach (var keywordAdded in associatedRootEnvoyBindings)
            {
                bindingsFromSparseManagerEnvoy.Remove(keywordAdded);
                missingBindingsFromSparseManagerEnvoy.Remove(keywordAdded);
            }

            // Skips an empty transaction when nothing remains to change.
            if (bindingsFromSparseManagerEnvoy.Any() || missingBindingsFromSparseManagerEnvoy.Any())
            {
                ReferencingEnvoy.TransactionManager.TransactTopLevelAndDiscardMarkingDirty("Update Keywords",
                    () => ReferencingEnvoy.UpdateBindingKeywords(bindingsFromSparseManagerEnvoy, missingBindingsFromSparseManagerEnvoy));
            }
        }

        /// <summary>
        /// Invoked after a composite is added to a model
        /// </summary>
        /// <param name="owner">Owning composite</param>
        /// <param name="newComponent">New component</param>
        /// <param name="insertedAtIndex">Index at which the new element is inserted</param>
        /// <param name="transactionItem">The transaction responsible for SparseManager creation</param>
        public void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
        }

        /// <summary>
        /// Invoked after a composite is removed from a model
        /// </summary>
        /// <param name="owner">The owning composite</param>
        /// <param name="oldComponent">The model composite which has been nulled</param>
        /// <param name="transactionItem">The transaction responsible for SparseManager detach</param>
        public void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
        }

        /// <summary>
        /// Invoked after a model is detached from an object graph
        /// </summary>
        /// <param name="modelElement">Model composite that has been detached</param>
        public bool ModelDetached(Element modelElement)
        {
            if (this.TransactionManager != null)
            {
                // Without a transaction manager there is nothing to delete through; true is still
                // returned.
                this.TransactionManager.TransactTopLevelAndDiscardMarkingDirty("Delete SparseEnvoyManager When EnvoyManager Deleted",
                    () => ReferencingEnvoy.Delete());
            }
            return true;
        }

        /// <summary>
        /// Receives events from the centralized event manager.
        /// </summary>
        /// <param name="managerType">The type of the <see cref="T:System.Windows.WeakEventManager"/> calling this method.</param>
        /// <param name="sender">Object that originated the event.</param>
        /// <param name="e">Event data.</param>
        /// <returns>true if the listener handled the event. It is considered an error by the <see cref="T:System.Windows.WeakEventManager"/> handling in WPF to register a listener for an event that the listener does not handle. Regardless, the method should return false if it receives an event that it does not recognize or handle.</returns>
        public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            if (managerType == typeof(PropertyChangedEventManager))
            {
                HandlePropertyChanged(sender, (PropertyChangedEventArgs)e);
            }

            // Always returns true, including for events it does not handle.
            return true;
        }

        private void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // I can't just listen to root envoy's IsDirty, because somehow the transaction manager will only set it dirty
            // until after the OnSavingCompleted call that update last write time relies on... 
            // But so, I actually only care about IDirtyState on the reference device service (on the parent envoy)
            // which isn't affected because it is marked as dirty because of a parent container
            // so just listen for IsDirty from the device service and see when it flips false - and save then.
            if (e.PropertyName != nameof(IDirtyState.IsDirty))
            {
                // if this is not the DirtyState event
                return;
            }

            var referenceDeviceService = (IDirtyStateNotificationService)sender;
            // Only the transition to not dirty, after a save, updates the write time.
            if (referenceDeviceService.IsDirty)
            {
                // of this is not the saved event
                return;
            }

            var envoy = ((EnvoyService)referenceDeviceService).AssociatedEnvoy;
            UpdateLastWriteTime(envoy);
        }

        /// <inheritdoc/>
        public void InitializeEmbeddedDefinitionFromOriginal(Envoy originalEnvoy, Envoy newEnvoy)
        {
            var originalConfiguration = (SparseEnvoyManager)originalEnvoy.ReferenceDefinition;
            var newConfiguration = (SparseEnvoyManager)newEnvoy.ReferenceDefinition;
            // The copy follows the same source as the original, using the validating setter.
            newConfiguration.AssociatedRootEnvoy = originalConfiguration.AssociatedRootEnvoy;
        }
    }
}
