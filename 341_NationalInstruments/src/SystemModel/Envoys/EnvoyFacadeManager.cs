using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.ProjectExplorer;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.Restricted.SystemModel.Envoys;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.SystemModel.Envoys
{
    /// <summary>Implement <see cref="IEnvoyFacade"/> where the content-envoy relationship is managed by an <see cref="IEnvoyCoordinator"/>.</summary>
    internal sealed class EnvoyFacadeManager : Facade, IEnvoyFacade, IEnvoyFacadeHelper, IPropertyValueSetter, ICatalogItemInstantiator, IAddStuffToMergeScripts
    {
        /// <summary>
        /// Maps each envoy to the one content it backs. It is the container's own dictionary, so a
        /// swapped facade sees the same mappings. An envoy never maps to two contents:
        /// AddEnvoyProcessMapping and MapContentToEnvoy throw when that would happen.
        /// </summary>
        private readonly ContentDictionary<Content, Content> _envoyContentMapping;
        private IEnvoyCoordinator _envoyCoordinator;
        private Envoy _rootEnvoy;

        /// <summary>Facade creator function.</summary>
        /// <param name="container">The super-imposition container.</param>
        /// <param name="host">The composition host.</param>
        /// <returns>A facade for super-imposed code.</returns>
        public static IEnvoyFacade Create(IEnvoySuperimpositionContainer container, ICompositionHost host)
        {
            var curator = host.GetSharedExportedValue<ICurator>();
            return new EnvoyFacadeManager(container, curator);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EnvoyFacadeManager"/> class.
        /// </summary>
        /// <param name="container">The super-impositions container.</param>
        /// <param name="curator">The curator.</param>
        public EnvoyFacadeManager(IEnvoySuperimpositionContainer container, ICurator curator) : base(container, curator)
        {
            _envoyContentMapping = container.ContentMappings;
        }

        /// <summary>
        /// Walks from the definition up through its ancestors and takes the first root envoy
        /// provider. Null when none of them provides one.
        /// </summary>
        private IRootEnvoyProvider RootEnvoyProvider => SuperimpositionContainer.Definition.GetSelfAndAncestors().OfType<IRootEnvoyProvider>().FirstOrDefault();

        /// <summary>Lazily accessed property gets an <see cref="IEnvoyCoordinator"/>.</summary>
        /// <value>An <see cref="IEnvoyCoordinator"/>.</value>
        private IEnvoyCoordinator EnvoyCoordinator => _envoyCoordinator ?? (_envoyCoordinator = (RootEnvoy != null) ? new EnvoyCoordinator(RootEnvoy, this) as IEnvoyCoordinator : NullEnvoyCoordinator.Instance);

        /// <summary>
        /// Get the root envoy. Logically, the root envoy for a given super-imposition would be the envoy associated with the root of the
        /// content tree.  In practice, the envoy associated with the root would likely be stored as a property of the root content.
        /// The '.content' file format does not presently support this, and in any event these lazily created envoys currently don't have a
        /// stable {filename, kind} identifier and so couldn't be created on demand without assigning them a unique id anyway.  In order for
        /// envoy facades to be swappable the root content must have the right envoy so we involve another class in the envoy hierarchy and get its
        /// corresponding envoy.  In particular, this would be the targets for code and lvclass super-impositions and the (enterprise) file envoy for
        /// project super-impositions.
        /// </summary>
        public Envoy RootEnvoy
        {
            get
            {
                // Only a null result is retried. Once a root envoy is found it is cached for the
                // life of this facade.
                if (_rootEnvoy is null)
                {
                    // The provider's root envoy is read from the model, so it is read under the
                    // definition's read lock.
                    using (SuperimpositionContainer.Definition.AcquireModelReadLock())
                    {
                        _rootEnvoy = RootEnvoyProvider?.RootEnvoy;
                    }
                }
                return _rootEnvoy;
            }
        }

        public ContentId RootSuperimpositionIdentifier => RootSuperimposition.Identifier;

        Definition IEnvoyFacade.Definition => SuperimpositionContainer.Definition;

        /// <summary>
        /// Runs in three passes, and the order matters. First, mappings are restored from stored
        /// envoy identifiers. Then envoys are created for content that still has none. Last,
        /// content is created for envoys that still have none. Running the last pass earlier would
        /// duplicate content for envoys whose content simply had not been mapped yet.
        /// </summary>
        public void SynchronizeContentAndEnvoysOnLoad()
        {
            foreach (var root in RootTree.Roots)
            {
                foreach (var content in root.SelfAndDescendantContent)
                {
                    ContentId envoyIdentifier;
                    // Content with no stored identifier is skipped here and gets a new envoy in
                    // the second pass.
                    if (content.TryGetValue(Symbols.EnvoyIdentifier, out envoyIdentifier))
                    {
                        Content envoy;
                        // An identifier that names a detached envoy is treated like a missing one.
                        // That content is then handled by the second pass.
                        if (content.TransactionRecruiter.IdentifierDictionary.TryGetValue(envoyIdentifier, out envoy)
                            && !envoy.IsDetachedOrDetaching())
                        {
                            // The identifier resolved to a live element that is not an envoy. The
                            // file is inconsistent, so loading fails.
                            var prog = envoy as Envoy;
                            if (prog == null)
                            {
                                throw new ModelParserException(
                                    "Specified associated envoy is not found");
                            }
                            var name = prog.MakeAbsoluteQualifiedName();
                            // The qualified name is refreshed from the envoy on load, because the
                            // stored value may be out of date.
                            SetValue(content, Symbols.QualifiedName, name);

                            var associatedContent = GetAssociatedContent(prog);

                            // Each envoy may back only one content. A second content that points
                            // at an already mapped envoy is a parse error.
                            if (associatedContent == null)
                            {
                                AddEnvoyProcessMapping(prog, content);
                            }
                            else if (associatedContent != content)
                            {
                                throw new ModelParserException("more than one contents envoyIdentifier are set to same envoy");
                            }
                        }
                    }
                }
            }
            foreach (var root in RootTree.Roots)
            {
                SyncEnvoysWithContentTree(root, null);
                DynamicPropertySymbolObserverUtilities.OnLoadOrMerge(root);
            }

            // Dereferences RootEnvoy with no null check, so loading needs a root envoy provider in
            // the ancestor chain.
            var kindRegistry = (RootEnvoy.Host.GetSharedExportedValue<IKindRegistry>());

            VisitEnvoysAndCreateProcesses(RootEnvoy, kindRegistry);
        }

        /// <inheritdoc />
        protected override void SetValueUnsafeCore(ISystemModelContent content, DynamicPropertySymbol symbol, object value)
        {
            // Alias name is a special case. On envoy-backed content it may only be set to the
            // envoy's current name, compared ordinally. A real rename has to go through the
            // refactor setter.
            if (symbol == Symbols.AliasName)
            {
                var name = (string)value;
                var refactorTarget = content.GetInternalsIfDefinedOrDesktopHost();
                var envoy = refactorTarget.GetAssociatedEnvoy();
                // With a null envoy, EnvoyNameIsNotEqual returns false, so content that has no
                // envoy may always be renamed here.
                if (envoy != null && EnvoyNameIsNotEqual(envoy, name, StringComparison.Ordinal))
                {
                    throw new InvalidOperationException("Do not set the alias name directly on envoy-backed content. Use AliasNameRefactorSetter instead.");
                }

                // SetAliasNameUnsafe writes the trimmed and possibly uniquified name itself, so the
                // base call below is not made for the alias name.
                SetAliasNameUnsafe(content, name);
                return;
            }
            base.SetValueUnsafeCore(content, symbol, value);
        }

        /// <inheritdoc />
        public override void SetAliasNameUnsafe(ISystemModelContent content, string newName)
        {
            // The name is trimmed before validation. An empty or invalid result is dropped
            // silently, and the invalid case shows a warning dialog.
            newName = newName.Trim();
            if (string.IsNullOrEmpty(newName) || !IsRenameValid(newName, content))
            {
                return;
            }

            // Content and its internals are normalised so the envoy lookup always uses the
            // internals, while alias names are written on both the outer content and the
            // internals.
            var internals = (content.IsInternalsOrDesktopHost()) ? content : content.GetInternalsIfDefinedOrDesktopHost();
            content = (content.IsInternalsOrDesktopHost()) ? content.Parent : content;

            var envoy = GetAssociatedEnvoy(internals);
            if (EnvoyNameIsNotEqual(envoy, newName, StringComparison.Ordinal))
            {
                // Without permission to modify the envoy, the rename is ignored and nothing is
                // changed.
                if (!EnvoyUtilities.CanModifyEnvoy(envoy))
                {
                    return;
                }
                var envoyNameUniquenessService = internals.QueryService<IEnvoyManagementService>().FirstOrDefault();
                if (envoyNameUniquenessService == null)
                {
                    throw new InvalidStateException("SystemModelContent with a corresponding Envoy should have an IEnvoyManagementService");
                }

                // The requested name may come back altered so it stays unique within the envoy's
                // scope. The altered name is the one written to the content below.
                newName = envoy.GetUniqueNameForRename(newName, envoyNameUniquenessService.NameUniqueness); 
                if (envoy.IsEnvoyVisibleInProject())
                {
                    // The AliasName must change immediately to keep the FPTerminal and diagram arrow in sync
                    // Running BeginRenameEnvoyInProjectAsync asynchronously means it returns before the envoy has renamed,
                    // and sets the FPTerminal name to the file name, which isn't updated until after the rename
                    BeginRenameEnvoyInProjectAsync(content, envoy, newName).IgnoreAwait();
                    // A project-visible rename returns early. The symbols are written later, when
                    // the project rename completes and its callback resyncs the envoys.
                    return;
                }
                
                envoy.Name = new QualifiedName(newName);
            }
            // The qualified name is refreshed even when the envoy name did not change, since the
            // envoy may have moved.
            SetQualifiedNameSymbol(internals, envoy);
            // Renaming a scoping envoy changes the qualified names of everything beneath it.
            // Skip(1) leaves out the internals, which were already updated above.
            if (envoy.IsScopingEnvoy())
            {
                foreach (var descendant in internals.SelfAndDescendantContent.Skip(1))
                {
                    SetQualifiedNameSymbol(descendant, GetAssociatedEnvoy(descendant));
                }
            }

            // This calls the base setter directly. Going through SetValueUnsafeCore would reenter
            // this alias-name branch.
            base.SetValueUnsafeCore(content, Symbols.AliasName, newName);
            if (content != internals)
            {
                base.SetValueUnsafeCore(internals, Symbols.AliasName, newName);
            }
            SynchronizeAliasNameSymbol(content, internals, newName);
        }

        private void SynchronizeAliasNameSymbol(ISystemModelContent content, ISystemModelContent internals, string newName)
        {
            // Only content whose envoy management service names a synchronization symbol mirrors
            // the alias name into that symbol.
            if (TryGetAliasNameSynchronizationSymbol(content, out var aliasNameSynchronizationSymbol))
            {
                // Only set the symbol if it is supposed to be synchronized.
                Log.Assert(3696078488, aliasNameSynchronizationSymbol.SupportsAliasNameSynchronization(), "The symbol that is synchronized to alias name must be marked as supporting alias name synchronization.");
                base.SetValueUnsafeCore(content, aliasNameSynchronizationSymbol, newName);
                if (content != internals)
                {
                    base.SetValueUnsafeCore(internals, aliasNameSynchronizationSymbol, newName);
                }
            }
        }

        protected override void ResetToCatalogValueCore(ISystemModelContent content, DynamicPropertySymbol symbol)
        {
            // Resetting the alias name, or the symbol mirrored from it, would break the tie to the
            // envoy's name. It is refused while an envoy is attached.
            if (symbol == Symbols.AliasName
                || (TryGetAliasNameSynchronizationSymbol(content, out var aliasNameSynchronizationSymbol))
                && symbol == aliasNameSynchronizationSymbol)
            {
                var envoy = GetAssociatedEnvoy(content);
                if (envoy != null)
                {
                    throw new InvalidOperationException("Cannot clear symbol bound to name of associated envoy.");
                }
            }
            base.ResetToCatalogValueCore(content, symbol);
        }

        private bool IsRenameValid(string name, ISystemModelContent content)
        {
            // Validation fails by showing a dialog, so calling this needs a UI host.
            var nameValidator = new NameValidator();
            bool isNameValid = nameValidator.IsRenameValid(name, content, out string invalidNameMessage);
            if (!isNameValid)
            {
                nameValidator.ShowInvalidNameWarningDialog(Host, invalidNameMessage);
            }
            return isNameValid;
        }
        internal bool EnvoyNameIsNotEqual(Envoy envoy, string value, StringComparison comparison)
        {
            return EnvoyNameIsNotEqualCore(envoy, value, comparison);
        }

        /// <summary>
        /// Determines whether the name of <paramref name="envoy"/> differs from <paramref name="value"></paramref>.
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        /// <param name="value">The value to be set on the envoy's AliasName symbol.</param>
        /// <param name="comparison">the string compare type</param>
        /// <returns>True if the envoy is not null and its name differs from the specified string; otherwise false.</returns>
        private static bool EnvoyNameIsNotEqualCore(Envoy envoy, string value, StringComparison comparison)
        {
            if (envoy != null)
            {
                // Only the last segment of the qualified name is compared. For example, a name
                // A.B.Motor matches "Motor".
                return !envoy.Name.Last.Equals(value, comparison);
            }
            return false;
        }

        private void SetQualifiedNameSymbol(ISystemModelContent content, Envoy envoy)
        {
            if (envoy != null)
            {
                var name = envoy.MakeAbsoluteQualifiedName();
                SetValue(content, Symbols.QualifiedName, name);
            }
        }

        private Task BeginRenameEnvoyInProjectAsync(ISystemModelContent content, Envoy envoyToRename, string newName)
        {
            // The callback runs after the project rename finishes. At that point a file envoy may
            // have been replaced by a new instance, so the content's envoys are synced again.
            return EnvoyUtilities.BeginRenameEnvoyInProjectAsync(envoyToRename, newName, () =>
            {
                // The transaction is opened only when none is active, so tx may be null. That is
                // why Commit is called through ?.
                using (var tx = TransactionManager.BeginTransactionIfNecessary("Sync envoys with content", TransactionPurpose.User))
                {
                    // If the envoy was a file envoy, we must also recreate the envoys in content.
                    SyncEnvoysWithContentTree(content, null);
                    tx?.Commit();
                }
            });
        }

        /// <summary>
        /// For every node in the subtree, the node is mapped to its existing envoy, or an envoy is
        /// created for it. Each node is handled on its own, so descendants of a node that already
        /// has an envoy are still visited.
        /// </summary>
        private void SyncEnvoysWithContentTree(ISystemModelContent root, FileStreamInfo info)
        {
            var facade = root.FindSystemModelFacade();
            foreach (var content in root.SelfAndDescendantContent)
            {
                var envoy = EnvoyManagementUtilities.GetAssociatedEnvoy(facade, content);

                if (envoy != null)
                {
                    MapContentToEnvoy(facade, content, envoy);
                }
                else
                {
                    envoy = EnvoyCoordinator.CreateEnvoyForContent(content, info);
                    if (envoy != null)
                    {
                        // A newly created envoy must already be mapped back to this content with
                        // matching name and identifier. Otherwise an exception is thrown.
                        ValidateCreatedEnvoy(facade, content, envoy);
                    }
                }
            }
        }

        private void VisitEnvoysAndCreateProcesses(Envoy envoy, IKindRegistry kindRegistry)
        {
            var targetScopeService = envoy.GetTargetScopeService();
            // A mirrored target's envoys belong to the target it mirrors. Recreating content for
            // them would duplicate that target's content, so the whole subtree is skipped.
            if (targetScopeService?.MirroredScope != null)
            {
                return;
            }

            // Content is recreated only for envoys that are not mapped yet and whose kind
            // resolves. Kinds with no serialization strategy are left without content.
            if (GetAssociatedContent(envoy) == null && envoy.TryExtractKind(kindRegistry, out var kind))
            {
                var serializerService = kind.QueryService<ISystemModelContentSerializationStrategy>().FirstOrDefault();
                serializerService?.RecreateContent(this, envoy, kind);
            }

            foreach (var childEnvoy in envoy.Envoys)
            {
                VisitEnvoysAndCreateProcesses(childEnvoy, kindRegistry);
            }
        }

        private static void MapContentToEnvoy(IFacade facade, ISystemModelContent content, Envoy envoy)
        {
            Verifier.VerifyArgumentIsNotNull(envoy, nameof(envoy));
            Verifier.VerifyArgumentIsNotNull(content, nameof(content));

            // Mapping the same pair a second time does nothing. Mapping an envoy that already has
            // another content throws.
            var associatedContent = facade.GetAssociatedContent(envoy);

            if (associatedContent == null)
            {
                ((IEnvoyFacade)facade).AddEnvoyProcessMapping(envoy, content);
            }
            else if (associatedContent != content)
            {
                throw new InvalidParseException("Envoy is already added to dictionary for different content");
            }
        }

        /// <summary>
        /// Order matters. The envoy's name is set first so the alias name can copy it. The
        /// identifier and qualified name are written next, and the binding keywords are updated
        /// last using the final names.
        /// </summary>
        internal void UpdateEnvoySymbolsAndName(ISystemModelContent content, Envoy envoy)
        {
            var facade = content.FindSystemModelFacade();

            InitializeEnvoyName(content, envoy);
            UpdateAliasNameWithEnvoyName(facade, content, envoy);
            SynchronizeAliasNameSymbol(content, content.GetInternalsIfDefinedOrDesktopHost(), content.AliasName);
            UpdateEnvoyIdentifier(facade, content, envoy);
            UpdateEnvoyQualifiedName(facade, content, envoy);
            var targetProcess = content.FindOwningTargetProcess();
            // if content is newly added to target, or the envoy is new, we need to check for keywords.
            EnvoyCoordinator.UpdateEnvoyBindingKeywords(content, targetProcess, targetProcess, true);
        }

        private static void InitializeEnvoyName(ISystemModelContent content, Envoy envoy)
        {
            // Only unnamed envoys take a name from the content. It is made unique in the parent
            // scope, so a content named "Motor" could give an envoy named "Motor 2".
            if (envoy.Name.IsEmpty)
            {
                Log.Assert(3503203985, !string.IsNullOrEmpty(content.AliasName), "AliasName must not have empty value.");
                Log.Assert(2134381930, !envoy.IsSourceFileReference(), "SourceFileReference must not have empty name.");
                envoy.Name = new QualifiedName(envoy.ParentScope.GetUniqueName(content.AliasName));
            }
        }

        private static void UpdateEnvoyQualifiedName(IFacade facade, ISystemModelContent content, Envoy envoy)
        {
            var envoyName = envoy.MakeAbsoluteQualifiedName();
            // Write only on change to avoid recording an edit that does nothing.
            if (!content.CheckValue(Symbols.QualifiedName, name => name == envoyName))
            {
                ((IPropertyValueSetter)facade).SetValue(content, Symbols.QualifiedName, envoyName);
            }
        }

        private static void UpdateEnvoyIdentifier(IFacade facade, ISystemModelContent content, Envoy envoy)
        {
            if (!content.CheckValue(Symbols.EnvoyIdentifier, id => id == envoy.Identifier))
            {
                ((IPropertyValueSetter)facade).SetValue(content, Symbols.EnvoyIdentifier, envoy.Identifier);
            }
        }

        private void UpdateAliasNameWithEnvoyName(IFacade facade, ISystemModelContent content, Envoy envoy)
        {
            // This goes through SetAliasNameUnsafe, so it is subject to the same validation,
            // trimming and uniqueness rules as a user rename.
            if (envoy.Name.Last != content.AliasName)
            {
                SetAliasNameUnsafe(content, envoy.Name.Last);
            }
        }

        private static void ValidateCreatedEnvoy(IFacade facade, ISystemModelContent content, Envoy envoy)
        {
            // These checks run in order: mapping present, mapping to this content, matching name,
            // matching identifier. The first one that fails throws.
            var associatedContent = facade.GetAssociatedContent(envoy);
            if (associatedContent == null)
            {
                throw new InvalidParseException("EnvoyContentMappings is not updated");
            }
            if (associatedContent != content)
            {
                throw new InvalidParseException("Envoy is already added to dictionary for different content");
            }
            if (EnvoyNameIsNotEqualCore(envoy, content.AliasName, StringComparison.Ordinal))
            {
                throw new InvalidParseException("envoy.Name.Last != content.AliasName");
            }
            if (!content.TryGetValue(Symbols.EnvoyIdentifier, out ContentId contentEnvoyIdentifier) || contentEnvoyIdentifier != envoy.Identifier)
            {
                throw new InvalidParseException("Invalid content.EnvoyIdentifier");
            }
        }

        #region Overrides

        /// <inheritdoc />
        protected override void PostInstantiate(ISystemModelContent newContent, FileStreamInfo info)
        {
            if (newContent != null)
            {
                SyncEnvoysWithContentTree(newContent, info);
            }
            base.PostInstantiate(newContent, info);
        }

        /// <inheritdoc />
        public override IEnumerable<ISystemModelContent> CopyContents(IEnumerable<ISystemModelContent> contents, Func<ISystemModelContent, ISet<DynamicPropertySymbol>> symbolCopySelector)
        {
            // The result is materialized so that syncing and reparenting work on a fixed list and
            // return the same instances.
            var copiedContents = base.CopyContents(contents, symbolCopySelector).ToList();

            foreach (var copiedContent in copiedContents)
            {
                SyncEnvoysWithContentTree(copiedContent, null);
            }

            // Reparenting with null old parent and target lets copied processes attach their
            // envoys under their new parent.
            foreach (var copiedContent in copiedContents.OfType<IProcess>())
            {
                OnReparent(copiedContent, null, null);
            }

            return copiedContents;
        }

        private void NotifyOnRemove(ISystemModelContent content, IProcess oldOwner, Envoy envoyToBeDeleted)
        {
            // The management service is expected to delete the envoy and clear the mapping. The
            // checks after the call throw if it did not.
            var envoyManagementService = content.QueryService<IEnvoyManagementService>().FirstOrDefault();
            envoyManagementService?.OnDeleted(content, envoyToBeDeleted, oldOwner, this);

            // The identifier is only checked on content that is still rooted. Content that has
            // been detached may keep its stale value.
            if (content.IsRooted() && content.IsValueSet(Symbols.EnvoyIdentifier))
            {
                throw new InvalidOperationException("Failed to remove associated envoy");
            }
            if (_envoyContentMapping.Values.Contains((Content)content))
            {
                throw new InvalidOperationException("Failed to clean up mapping");
            }
            if (_envoyContentMapping.ContainsKey(envoyToBeDeleted))
            {
                throw new InvalidOperationException("Failed to clean up mapping");
            }
        }

        /// <inheritdoc />
        public override bool RemoveContent(ISystemModelContent content)
        {
            bool result = true;
            IProcess oldParent = content.Parent;
            // For content that is not a process, the content is removed first and the management
            // service is then notified, but only if an envoy was attached.
            if (!(content is IProcess))
            {
                var associatedEnvoy = GetAssociatedEnvoy(content);
                base.RemoveContent(content);
                if (associatedEnvoy != null)
                {
                    NotifyOnRemove(content, oldParent, associatedEnvoy);
                }
            }
            else
            {
                // removing a process, kind and arguments
                // 1. get envoy that is associated with content
                // 2. if the envoy is referenced, we don't want them to be deleted, only the envoy
                // 3. if the envoy cannot be removed, we don't allow to delete
                // 4. if the associated envoy is of type 'embedded def ref' (i.e. embedded project) and it doesn't have a limited scope i.e. is in the same scope a scoping service (i.e we don't know what its project actually is)
                //    delete the content and the envoy, and remove the embed from the project UNLESS there are source files within the embedded project that are depended upon by other envoys in the project
                // 5. else delete associated content and envoy
                IProcess process = content as IProcess;
                var associatedEnvoy = GetAssociatedEnvoy(process);
                if (associatedEnvoy != null)
                {
                    // Without delete permission nothing is removed, and false tells the caller the
                    // content stays on the diagram.
                    if (associatedEnvoy.LacksPermission(EnvoyPermissions.Delete))
                    {
                        //Since Top level definition ref is not allowed to delete, directly return false
                        //Content wont be removed from the diagram and shows a message box stating its not allowed to delete
                        result = false;
                        NIMessageBox.Show(string.Format(CultureInfo.CurrentCulture, LocalizedStrings.EnvoyRemove_MessageUnableToDelete, content.AliasName));
                    }
                    else if (associatedEnvoy.IsReferencedFileEnvoy())
                    {
                        // A referenced file envoy keeps the file. Only the content is removed, and
                        // the envoy is passed to the service for cleanup.
                        base.RemoveContent(content);
                        NotifyOnRemove(content, oldParent, associatedEnvoy);
                    }
                    else if (associatedEnvoy.IsEmbeddedDefinitionReferenceEnvoy() && !associatedEnvoy.IsScopingEnvoy())
                    {
                        // Both removals share one transaction, so undo brings back the process and
                        // the embed together.
                        using (var tx = TransactionManager.BeginTransactionIfNecessary("Delete embedded project reference", TransactionPurpose.User))
                        {
                            // Deleting process and Envoy under same transaction.
                            base.RemoveContent(content);
                            NotifyOnRemove(content, oldParent, associatedEnvoy);
                            tx?.Commit();
                        }
                    }
                    else
                    {
                        result = RemoveContentCore(content);
                    }
                }
                else
                {
                    result = RemoveContentCore(content);
                }
            }

            return result;
        }

        private bool RemoveContentCore(ISystemModelContent content)
        {
            var documentManager = Host.GetSharedExportedValue<IDocumentManager>();
            // Get the envoys before removing the content from the tree. Remove is recursive and calls NotifyOnRemove on children before their parents.
            var affectedContent = content.SelfAndDescendantContent.Reverse().ToArray();
            var oldParents = affectedContent.Select(x => x.Parent).ToArray();
            for (var i = 0; i < affectedContent.Length; i++)
            {
                var contentBeingDeleted = affectedContent[i];
                var parent = oldParents[i];
                var envoyToDelete = GetAssociatedEnvoy(contentBeingDeleted);
                if (envoyToDelete != null)
                {
                    DeleteEnvoy(envoyToDelete, contentBeingDeleted, documentManager, parent);
                }
            }
            // Runs after each envoy has been handled. Subtrees that were already removed through
            // the close-document path are taken care of in that path.
            base.RemoveContent(content);
            return true;
        }

        private void DeleteEnvoy(Envoy envoyToDelete, ISystemModelContent deletedContent, IDocumentManager documentManager, IProcess deletedContentParent)
        {
            // Editing a file envoy/content causes a new instance to be created.
            // Any other documents/content bound to the old envoy instance must be closed before deleting
            if (envoyToDelete.QueryService<IReferencedFileService>().FirstOrDefault() != null && !EnvoyManagementUtilities.IsEnvoyLinked(envoyToDelete, true))
            {
                CloseDocumentAndRemoveContent(deletedContent, documentManager, envoyToDelete, deletedContentParent);
                return;
            }

            if (deletedContent != null)
            {
                NotifyOnRemove(deletedContent, deletedContentParent, envoyToDelete);
            }
        }

        private void CloseDocumentAndRemoveContent(ISystemModelContent content, IDocumentManager documentManager, Envoy associatedEnvoy, IProcess oldParent)
        {
            // While the project is closing, it tears down all envoys itself, so this step is
            // skipped.
            if (((EnvoyManager)associatedEnvoy.Project).IsClosing)
            {
                return;
            }

            //get the current mirrored or otherwise target to ensure we are getting a unique list of linked envoys 
            var currentNonMirrorTarget = associatedEnvoy.Target.MirroredScope ?? associatedEnvoy.Target;           
            
            //get the list of linked envoys only for this target 
            var targetEnvoys = associatedEnvoy.Project.GetLinkedEnvoys(associatedEnvoy).Where(x => x.Target.MirroredScope != null ? x.Target.MirroredScope == currentNonMirrorTarget : x.Target == currentNonMirrorTarget).ToList();

            Document document = documentManager.GetAlreadyBoundDocument(associatedEnvoy);
            if (document != null)
            {
                // The close may finish asynchronously, and removal happens only when it succeeds.
                // A refused close leaves both the content and the envoy in place.
                documentManager.CloseDocument(document, false, success =>
                {
                    // Close can fail if there are unsaved changes (user says no),
                    // or if Execution Mode blocks closing a document. In the latter case, removing
                    // the project means the whole project destroyed at once after asyncContext complete. 
                    // This causes faulty removal of envoys from a project in execution mode.
                    if (success)
                    {
                        RemoveContentOrReparentEnvoy(content, associatedEnvoy, oldParent);
                    }
                });
            }
            else
            {
                RemoveContentOrReparentEnvoy(content, associatedEnvoy, oldParent);
            }

            //close the linked instances as well
            foreach(var targetEnvoy in targetEnvoys)
            {
                document = documentManager.GetAlreadyBoundDocument(targetEnvoy);
                if (document != null)
                {
                    // The loop variable is copied so that each callback holds its own envoy.
                    var envoyCopy = targetEnvoy;
                    documentManager.CloseDocument(document, false, success =>
                    {
                        //check to see if the close is successful, not closing these can mean that the parent has already been deleted and casues an exception in the document services
                        if (success)
                        {
                            envoyCopy.RemoveFromProject();
                        }
                    });     
                }
                else
                {
                    targetEnvoy.RemoveFromProject();
                }
            }
        }

        /// <summary>
        /// Iterates through a given content tree and returns the associated envoy for the root of each subtree
        /// without an other associated envoy somewhere in the subtree.
        /// <param name="root">The root content of a content tree</param>
        /// </summary>
        private static IEnumerable<Envoy> AssociatedRootEnvoys(ISystemModelContent root)
        {
            // The queue gives breadth-first order. The walk stops descending at the first content
            // with an envoy, so nested envoys are not returned. A tree with no facade returns
            // nothing.
            var facade = root.FindSystemModelFacade();
            if (facade != null)
            {
                var queue = new Queue<ISystemModelContent>();
                queue.Enqueue(root);
                while (queue.Count > 0)
                {
                    var currentContent = queue.Dequeue();
                    var envoy = facade.GetAssociatedEnvoy(currentContent);
                    if (envoy == null)
                    {
                        foreach (var child in ((Content)currentContent).Components.OfType<ISystemModelContent>())
                        {
                            queue.Enqueue(child);
                        }
                    }
                    else
                    {
                        yield return envoy;
                    }
                }
            }
        }

        private void RemoveContentOrReparentEnvoy(ISystemModelContent content, Envoy associatedEnvoy, IProcess oldParent)
        {
            using (var tx = TransactionManager.BeginTransactionIfNecessary("Delete embedded definition reference", TransactionPurpose.User))
            {
                if (content != null)
                {
                    // The content may already be detached when a delayed close callback runs. In
                    // that case only the notification is sent.
                    if (content.IsRooted())
                    {
                        base.RemoveContent(content);
                    }
                    NotifyOnRemove(content, oldParent, associatedEnvoy);
                }
                tx?.Commit();
            }
        }

        /// <summary>
        /// Notify the facade that it should treat <paramref name="associatedEnvoy"/> as an envoy that is associated with
        /// <paramref name="content"/>.  In particular, notify that no further requests to create an envoy are necessary for
        /// <paramref name="content"/>.  One exception:
        ///     processes that have been removed from the tree: if they are re-inserted, they will be reassociated with their
        ///     envoy.
        /// </summary>
        public void AddEnvoyProcessMapping(Envoy associatedEnvoy, ISystemModelContent content)
        {
            // Re-adding the same pair is allowed. An envoy may not be given a second content, and
            // content may not take an envoy other than the one its stored identifier names.
            if (_envoyContentMapping.TryGetValue(associatedEnvoy, out var associatedContent) && content != associatedContent)
            {
                throw new InvalidOperationException("This envoy is already associated with another content");
            }
            if (content.TryGetValue(Symbols.EnvoyIdentifier, out ContentId identifier) && identifier != associatedEnvoy.Identifier)
            {
                throw new InvalidOperationException("Content is associated with different envoy");
            }
            _envoyContentMapping[associatedEnvoy] = (Content)content;
            UpdateEnvoySymbolsAndName(content, associatedEnvoy);
        }

        /// <summary>
        /// Removes the envoy mapping from the super-imposed container
        /// </summary>
        /// <param name="associatedEnvoy">The associated envoy</param>
        public void RemoveEnvoyProcessMapping(Envoy associatedEnvoy)
        {
            // Removing an envoy that is not mapped does nothing. Detached content keeps its
            // identifier, so it can be reassociated if reinserted.
            if (_envoyContentMapping.TryGetValue(associatedEnvoy, out var associatedContent))
            {
                _envoyContentMapping.Remove(associatedEnvoy);
                if (!associatedContent.IsDetachedOrDetaching())
                {
                    var content = associatedContent as ISystemModelContent;
                    if (content.TryGetValue(Symbols.EnvoyIdentifier, out ContentId identifier))
                    {
                        if (identifier != associatedEnvoy.Identifier)
                        {
                            throw new InvalidOperationException("Content is associated with different envoy");
                        }
                        ResetToCatalogValue(content, Symbols.EnvoyIdentifier);
                    }
                }
            }
        }

        /// <summary>
        /// Moves the <paramref name="child"/> to <paramref name="newParent"/>.
        /// </summary>
        public override void Reparent(ISystemModelContent child, IProcess newParent)
        {
            var initialTarget = child.FindOwningTargetProcess();
            var oldParent = child.Parent;
            if (KindUtilities.IsKind<SoftwareKind>(child))
            {
                // Paste operations are left out. Other moves of envoy-backed software into or out
                // of having a parent are tagged on the transaction for later handling.
                if (GetAssociatedEnvoy(child) != null && !TransactionManager.ActiveCompositeTransaction.IsInteractiveOperation(InteractiveOperationKind.Paste))
                {
                    if (child.Parent == null && newParent != null)
                    {
                        TransactionManager.ActiveCompositeTransaction.AddTag(
                                        new EnvoyReparentedToOrFromNullTargetTag(GetAssociatedEnvoy(child))
                                    );
                    }
                    else if (child.Parent != null && newParent == null)
                    {
                        TransactionManager.ActiveCompositeTransaction.AddTag(
                                        new EnvoyReparentedToOrFromNullTargetTag(GetAssociatedEnvoy(child), wasReparentedFromTarget: true)
                                    );
                    }
                }
                // This runs before the move, so an equivalent software process already under the
                // new parent is removed first.
                EnvoyManagementUtilities.TryRemoveEquivalentSoftwareProcess(this, child.AliasName, newParent);

            }

            base.Reparent(child, newParent);
            if (child is IProcess)
            {
                // When reparenting replaced the envoy, the subtree is synced again to remap the
                // new envoys.
                var oldParentReplacedEnvoy = EnvoyCoordinator.ReparentAssociatedEnvoyIfNecessary((IProcess)child, oldParent);
                var newTarget = child.FindOwningTargetProcess();
                EnvoyCoordinator.UpdateEnvoyBindingKeywords(child, initialTarget, newTarget, false);
                if (oldParentReplacedEnvoy)
                {
                    SyncEnvoysWithContentTree(child, null);
                }
            }
        }

        /// <inheritdoc />
        public Envoy GetAssociatedEnvoy(ISystemModelContent content)
        {
            if (content == null)
            {
                return null;
            }

            if (!content.TryGetValue(Symbols.EnvoyIdentifier, out ContentId identifier))
            {
                return null;
            }

            // Only an envoy currently inserted in the model counts. A deleted or detached envoy
            // gives null.
            if (TransactionRecruiter.IdentifierDictionary.TryGetValue(identifier, out Content associatedEnvoy)
                && associatedEnvoy.State == ElementState.Inserted && associatedEnvoy is Envoy)
            {
                return (Envoy)associatedEnvoy;
            }
            // A project envoy (such as a target made in the project) is not in this file's dictionary, whose ids are counted
            // apart from the project's: the facade's own map holds it, or, before it is mapped (a software process made for
            // an envoy of the project, CreateSoftwareProcess), the project's dictionary.
            return _envoyContentMapping.FirstOrDefault(pair => ReferenceEquals(pair.Value, content) && pair.Key.State == ElementState.Inserted).Key as Envoy
                ?? (RootEnvoy?.Project?.TransactionRecruiter.IdentifierDictionary.TryGetValue(identifier, out Content projectEnvoy) == true
                    && projectEnvoy.State == ElementState.Inserted ? projectEnvoy as Envoy : null);
        }

        /// <inheritdoc />
        public ISystemModelContent GetAssociatedContent(Envoy envoy)
        {
            if (envoy == null)
            {
                return null;
            }

            _envoyContentMapping.TryGetValue(envoy, out var content);
            return content as ISystemModelContent;
        }

        public IProcess CreateExistingSoftwareProcess(FileStreamInfo info, Exception errorInfo, XName catalogItemName, IProcess owningProcess)
        {
            // GetAssociatedEnvoy can return null here, so the owning process is assumed to have an
            // envoy.
            var targetScopeService = GetAssociatedEnvoy(owningProcess).GetTargetScopeService();
            if (targetScopeService == null)
            {
                //we are not associated with a target, the operation to reload a process from the tool box should not be permissible.
                return null;
            }

            IProcess newContent;
            // The transaction comes from the root envoy's model, so this needs RootEnvoy to be
            // non-null.
            using (var tx = ((Element)RootEnvoy).TransactionManager.BeginTransactionIfNecessary("Add existing software", TransactionPurpose.User))
            {
                var softwareMetadata = SoftwareMetadata.GetFrom(Catalog.GetMetadata(catalogItemName));
                Log.AssertIsNotNull(844060060, softwareMetadata, "Creating existing software process called with catalog item that isn't software");
                newContent = Instantiate(Catalog.GetItem(catalogItemName), owningProcess, info);
                tx?.Commit();
            }
            return newContent;
        }

        public override CompositeAction<IProcess> CreateCompositeActionToReplaceProcessWithCatalogItem(IProcess originalProcess,
            XName catalogItem)
        {
            var originalAction = base.CreateCompositeActionToReplaceProcessWithCatalogItem(originalProcess, catalogItem);
            if (originalAction == null)
            {
                return null;
            }

            return new ProcessSelectionTagCompositeActionWrapper(this, originalAction, originalProcess);
        }
        /// <summary>
        /// Wraps a replace action between two steps. The first records which process was removed.
        /// The last tells the tag to select the new process once it exists.
        /// </summary>
        private sealed class ProcessSelectionTagCompositeActionWrapper : CompositeAction<IProcess>
        {
            private readonly EnvoyFacadeManager _facade;
            private readonly CompositeAction<IProcess> _innerCompositeAction;
            private readonly IProcess _originalProcess;

            private ProcessSelectAfterCreationTag _tag;

            public ProcessSelectionTagCompositeActionWrapper(EnvoyFacadeManager facade, CompositeAction<IProcess> innerAction, IProcess originalProcess)
            {
                _facade = facade;
                _innerCompositeAction = innerAction;
                _originalProcess = originalProcess;
            }

            protected override IEnumerable<CompositeActionStep> RawActions
            {
                get
                {
                    yield return new CompositeActionStep("Create selection tag..", CreateProcessSelectAfterCreationTag);

                    foreach (var innerStep in _innerCompositeAction.Actions)
                    {
                        yield return innerStep;
                    }

                    yield return new CompositeActionStep("Complete selection tag.", SetProcessToSelect);
                }
            }

            protected override IProcess RawResult => _innerCompositeAction.Result;

            private void CreateProcessSelectAfterCreationTag()
            {
                // An existing tag in the transaction is reused, so nested replacements share one
                // tag. Only the wrapper that created the tag, or one replacing the same process,
                // sets what gets selected.
                _tag = TagCollectionHelpers.GetFirstTag<ProcessSelectAfterCreationTag>(_facade.TransactionManager.ActiveCompositeTransaction);
                if (_tag == null)
                {
                    _tag = new ProcessSelectAfterCreationTag(true);
                    _tag.RemovedProcess = _originalProcess;
                    _facade.TransactionManager.ActiveCompositeTransaction.AddTag(_tag);
                }

            }
            private void SetProcessToSelect()
            {
                if (_tag.RemovedProcess == _originalProcess)
                {
                    _tag.ProcessToSelect = _innerCompositeAction.Result;
                }
            }
        }

        public void CreateEnvoys(NationalInstruments.SourceModel.Element element, IElementServices elementServices)
        {
            SyncEnvoysWithContentTree(element as ISystemModelContent, null);
        }

        #endregion

        private IProcess Instantiate(ITree catalogItem, IProcess parent, Action<IProcess> prepareProcess)
        {
            IProcess content = (IProcess)InstantiateItem(catalogItem, parent);
            // The prepare step runs before PostInstantiate. CreateSoftwareProcess relies on this
            // to set the envoy identifier before syncing, so an existing envoy is mapped instead
            // of a new one being created. It runs only when instantiation returned a process.
            if (content != null)
            {
                prepareProcess?.Invoke(content);
                PostInstantiate(content, null);
            }
            return content;
        }

        private IProcess Instantiate(ITree catalogItem, IProcess parent, FileStreamInfo info)
        {
            IProcess content = (IProcess)InstantiateItem(catalogItem, parent);
            if (content != null)
            {
                PostInstantiate(content, info);
            }

            return content;
        }

        internal IProcess CreateSoftwareProcess(
            Envoy envoy,
            IProcess parent,
            KindInfo kind,
            XName catalogName
        )
        {
            Log.Assert(254757194, kind.IsKind<SoftwareKind>(), "Invalid file backed process kind.");
            Log.Assert(2674940204, envoy.IsDefinitionReferenceEnvoy(), "Invalid envoy type passed into CreateSoftwareProcess");
            // Instantiate throws InvalidCastException when the catalog item does not produce an
            // IProcess. It passes null to the prepare step when InstantiateItem returns null.
            return Instantiate(Catalog.GetItem(catalogName), parent, newProcess => SetValue(newProcess, Symbols.EnvoyIdentifier, envoy.Identifier));
        }

        protected override bool TryGetAliasNameSynchronizationSymbol(ISystemModelContent content, out DynamicPropertySymbol<string> symbol)
        {
            var envoyManagementService = content.GetInternalsIfDefinedOrDesktopHost().QueryService<IEnvoyManagementService>().FirstOrDefault();
            symbol = envoyManagementService?.AliasNameSynchronizationSymbol;
            return symbol != null;
        }
    }
}
