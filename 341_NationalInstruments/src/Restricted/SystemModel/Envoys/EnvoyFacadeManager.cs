/*
 * Keeps system-model content and project envoys in step, so that each content whose envoy
 * identifier symbol resolves to an envoy is mapped to exactly one envoy, and alias names,
 * qualified names and identifiers agree on both sides. The facade overrides the base operations
 * for instantiating, copying, reparenting, removing, setting values and resetting values, and
 * hooks a sync pass into them. That pass either maps each content to its existing envoy or asks a
 * lazily chosen coordinator to create one. Removal branches on the kind of envoy: locked envoys
 * block deletion, referenced-file and non-scoping embedded envoys are removed directly, and all
 * others have their envoys deleted back to front, closing bound documents first. The
 * envoy-to-content dictionary is the container's own instance, and every path that writes to it
 * refuses a second content for the same envoy.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.ProjectExplorer;
using NationalInstruments.Restricted.SourceModel;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.Restricted.SystemModel.Envoys;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemModel.Envoys;
using Envoy = NationalInstruments.SourceModel.Envoys.Envoy;
namespace NationalInstruments.Restricted.SystemModel.Envoys
{
    /// <summary>
    /// Envoy facade.
    /// </summary>
    internal class EnvoyFacadeManager : Restricted.SourceModel.Facade, IEnvoyFacade, IEnvoyFacadeHelper
    {
        /// <summary>
        /// Dictionary that keeps track of which content is associated to which envoy
        /// </summary>
        private ContentDictionary<Content, Content> _envoyContentMapping;
        
        /// <summary>
        /// Cached on first read of EnvoyCoordinator and never cleared, so whether the real or the
        /// null coordinator is used is decided once.
        /// </summary>
        private IEnvoyCoordinator _envoyCoordinator;
        /// <summary>
        /// Filled lazily by RootEnvoy; while the provider yields null it stays null and the lookup
        /// is repeated on every access.
        /// </summary>
        private Envoy _rootEnvoy;

        /// <summary>
        /// Initializes a new instance of the <see cref="EnvoyFacadeManager"/> class.
        /// </summary>
        /// <param name="container">The envoy superimposition container.</param>
        /// <param name="curator">The curator to use.</param>
        public EnvoyFacadeManager(IEnvoySuperimpositionContainer container, NationalInstruments.SourceModel.ICurator curator)
            : base(container, curator)
        {
            // The facade shares the container's mapping instance rather than building its own, so
            // entries added or removed here are seen through the container as well.
            _envoyContentMapping = container.ContentMappings;
        }

        /// <summary>
        /// Creates a new envoy facade for the given container.
        /// </summary>
        /// <param name="container">The envoy superimposition container.</param>
        /// <param name="host">The composition host providing the curator.</param>
        /// <returns>The new envoy facade.</returns>
        public static IEnvoyFacade Create(IEnvoySuperimpositionContainer container, ICompositionHost host)
        {
            // The curator comes from the host's shared export, so every facade created through
            // this method uses that same exported curator.
            var curator = host.GetSharedExportedValue<NationalInstruments.SourceModel.ICurator>();
            return new EnvoyFacadeManager(container, curator);
        }

        /// <summary>
        /// If RootEnvoy is null at the first read, the null coordinator is cached and kept even if
        /// a root envoy becomes available later.
        /// </summary>
        private IEnvoyCoordinator EnvoyCoordinator
        {
            get
            {
                if (_envoyCoordinator == null)
                {
                    // The cast to the interface lets the conditional operator unify the two branch
                    // types.
                    _envoyCoordinator = RootEnvoy != null ? 
                        (IEnvoyCoordinator)new EnvoyCoordinator(RootEnvoy, this) : NullEnvoyCoordinator.Instance;
                }
                return _envoyCoordinator;
            }
        }

        private IRootEnvoyProvider RootEnvoyProvider
        {
            get
            {
                // Walks from the definition outward through its ancestors and takes the nearest
                // one that implements the provider interface; null when none does.
                return SuperimpositionContainer.Definition.GetSelfAndAncestors().OfType<IRootEnvoyProvider>().FirstOrDefault();
            }
        }

        /// <summary>
        /// Gets the root envoy.
        /// </summary>
        public Envoy RootEnvoy
        {
            get
            {
                if (_rootEnvoy == null)
                {
                    // The model read lock is held only while the provider is located and queried,
                    // not while the cached value is returned.
                    using (SuperimpositionContainer.Definition.AcquireModelReadLock())
                    {
                        // The null-conditional access turns an absent provider into a null root
                        // envoy instead of an exception.
                        _rootEnvoy = RootEnvoyProvider?.RootEnvoy;
                    }
                }
                return _rootEnvoy;
            }
        }

        /// <summary>
        /// Gets the <see cref="NationalInstruments.SourceModel.Definition"/>.
        /// </summary>
        /// <value>The definition.</value>
        Definition IEnvoyFacade.Definition
        {
            get
            {
                return SuperimpositionContainer.Definition;
            }
        }

        /// <summary>
        /// Gets the root content identifier.
        /// </summary>
        public ContentId RootSuperimpositionIdentifier
        {
            get
            {
                // Reads the identifier of the root superimposition directly, with no caching.
                return RootSuperimposition.Identifier;
            }
        }

        /// <summary>
        /// Iterate over all content to compare with envoys to make syncing data when the Egptx file is loaded
        /// </summary>
        public void CreateContentReferencesAndDependenciesOnLoad()
        {
            // First pass: for every content whose envoy identifier resolves to a live element,
            // copy that envoy's absolute qualified name onto the content and register the
            // envoy-to-content mapping.
            foreach (ISystemModelContent root in RootTree.Roots)
            {
                foreach (SystemModelContent childContent in root.SelfAndDescendantContent)
                {
                    ContentId id;
                    Content associatedEnvoyContent;
                    // Content is skipped silently when the symbol is unset, the identifier is not
                    // in the recruiter's dictionary, or the resolved element is detached or
                    // detaching.
                    if (childContent.TryGetValue(Symbols.EnvoyIdentifier, out id)
                        && childContent.TransactionRecruiter.IdentifierDictionary.TryGetValue(id,
                            out associatedEnvoyContent)
                        && !associatedEnvoyContent.IsDetachedOrDetaching())
                    {
                        var associatedEnvoy = associatedEnvoyContent as Envoy;

                        // The identifier resolved to an element that is not an envoy, which is
                        // treated as a corrupt file and aborts the load.
                        if (associatedEnvoy == null)
                        {
                            throw new ModelParserException("Specified associated envoy is not found");
                        }

                        var associatedEnvoyQualifiedName = associatedEnvoy.MakeAbsoluteQualifiedName();

                        SetValue(childContent, Symbols.QualifiedName, associatedEnvoyQualifiedName);

                        var envoyAssociatedContent = GetAssociatedContent(associatedEnvoy);
                        // No content mapped yet registers this one; the same content already
                        // mapped is a no-op; a different content means two contents share one
                        // envoy identifier, which throws.
                        if (envoyAssociatedContent == null)
                        {
                            AddEnvoyProcessMapping(associatedEnvoy, childContent);
                        }
                        else if (envoyAssociatedContent != childContent)
                        {
                            throw new ModelParserException("more than one contents envoyIdentifier are set to same envoy");
                        }
                    }
                }
            }

            // This pass starts only after every root has gone through the first pass, so the
            // mappings registered above are in place before the sync pass and the property
            // observers run.
            foreach (var root in RootTree.Roots)
            {
                SyncEnvoysWithContentTree(root, null);
                DynamicPropertySymbolObserverUtilities.OnLoadOrMerge(this, root);
            }
        }

        ///<inheritdoc/>
        protected override void SetValueUnsafeCore(ISystemModelContent content, DynamicPropertySymbol symbol, object value)
        {
            // Alias name writes are intercepted here; every other symbol falls through to the base
            // implementation.
            if (symbol == Symbols.AliasName)
            {
                var newAliasName = (string)value;

                // An override of AliasName may be present.
                var aliasNameContent = InternalsHelper.GetInternalsIfDefinedOrDesktopHost(content);

                // The envoy is looked up on the internals or desktop host content, because that is
                // the content that carries the envoy identifier.
                var envoy = EnvoyManagementUtilities.GetAssociatedEnvoy(aliasNameContent);
                // Envoy-backed content may only be given its envoy's current name: with an envoy
                // named "Pump", the value "Pump" passes and "Valve" throws. The comparison uses
                // the value before trimming, so " Pump " also throws.
                if (envoy != null && EnvoyNameDiffersFromAliasName(envoy, newAliasName))
                {
                    throw new System.InvalidOperationException("Do not set the alias name directly on envoy-backed content. Use AliasNameRefactorSetter instead.");
                }
                // SetAliasNameUnsafe writes the trimmed and possibly uniquified name itself, so the
                // base call below is not made for the alias name.
                SetAliasNameUnsafe(content, newAliasName);
                return;
            }

            // Non-alias symbols are stored without any envoy handling.
            base.SetValueUnsafeCore(content, symbol, value);
        }

        /// <summary>
        /// Set the alias name of the provided content.
        /// <see cref="Facade.SetAliasNameUnsafe"/>
        /// </summary>
        /// <param name="content">The content get the <paramref name="aliasName"/></param>
        /// <param name="aliasName">The alias name to use</param>
        public override void SetAliasNameUnsafe(ISystemModelContent content, string aliasName)
        {
            // aliasName must not be null, because it is trimmed before any check; from here on
            // only the trimmed value is used.
            aliasName = aliasName.Trim();
            // A name that is empty after trimming, or that validation rejects, ends the call
            // silently and nothing is written.
            if (string.IsNullOrEmpty(aliasName) || !IsAliasNameValid(content, aliasName))
            {
                return;
            }

            // Get internals content if the passed content is desktop host
            ISystemModelContent aliasNameContent;
            // When the internals or desktop host itself is passed, the alias is written to it and
            // to its parent; otherwise the passed content is the parent and its internals are
            // looked up.
            if (content.IsInternalsOrDesktopHost())
            {
                aliasNameContent = content;
                content = aliasNameContent.Parent;
            }
            else
            {
                aliasNameContent = InternalsHelper.GetInternalsIfDefinedOrDesktopHost(content);
            }

            // The envoy may be null; EnvoyNameDiffersFromAliasName then returns false and
            // SetQualifiedNameSymbol does nothing, so only the alias name is written.
            var envoy = GetAssociatedEnvoy(aliasNameContent);
            if (EnvoyNameDiffersFromAliasName(envoy, aliasName))
            {
                // If the envoy cannot be modified, the whole call is abandoned and the alias name
                // on the content stays as it was.
                if (!EnvoyUtilities.CanModifyEnvoy(envoy))
                {
                    return;
                }

                // From here on the value returned by GetUniqueNameForRename replaces the requested
                // name and is the one written to the envoy and the content.
                aliasName = EnvoyUtilities.GetUniqueNameForRename(envoy, aliasName);

                // For envoys visible in the project the rename goes through the project and this
                // method returns without writing the alias name; the completion callback in
                // BeginRenameEnvoyInProject resyncs the content tree afterwards.
                if (EnvoyUtilities.IsEnvoyVisibleInProject(envoy))
                {
                    BeginRenameEnvoyInProject(content, envoy, aliasName);
                    return;
                }

                // An envoy not visible in the project is renamed in place, and its name becomes a
                // single-segment qualified name.
                envoy.Name = new QualifiedName(aliasName);
            }
            // Set QualifiedName on the internals content - this is the only content that has an associated Envoy
            SetQualifiedNameSymbol(aliasNameContent, envoy);
            // The absolute qualified names of descendants are built from this scoping envoy's
            // name, so they are recomputed; Skip(1) leaves out the internals content, which was
            // updated just above.
            if (EnvoyUtilities.IsScopingEnvoy(envoy))
            {
                // Child contents of a scoping owner may also need to get updated.
                foreach (var childContent in aliasNameContent.SelfAndDescendantContent.Skip(1))
                {
                    SetQualifiedNameSymbol(childContent, GetAssociatedEnvoy(childContent));
                }
            }

            // Calling the base implementation bypasses this class's alias-name interception, which
            // would otherwise run the envoy name check and re-enter this method.
            base.SetValueUnsafeCore(content, Symbols.AliasName, aliasName);

            // If AliasName is set on desktop host also set the AliasName on internals
            if (content != aliasNameContent)
            {
                // This writes the same trimmed, possibly uniquified name on the internals content,
                // so the host and its internals do not drift apart.
                base.SetValueUnsafeCore(aliasNameContent, Symbols.AliasName, aliasName);
            }
        }

        /// <inheritdoc/>
        protected override void ResetToCatalogValueCore(ISystemModelContent content, DynamicPropertySymbol symbol)
        {
            // The alias name of envoy-backed content cannot be reset to the catalog value, because
            // the envoy name would no longer match; other symbols and envoy-less content reset
            // normally.
            if (symbol == Symbols.AliasName && (GetAssociatedEnvoy(content) != null))
            {
                throw new InvalidOperationException("Can not clear AliasName of content with envoy");
            }

            base.ResetToCatalogValueCore(content, symbol);
        }

        private bool IsAliasNameValid(ISystemModelContent content, string aliasName)
        {
            // Without a validation service every name is accepted.
            var validateNameService = content.QueryService<IValidateNameService>().FirstOrDefault();
            string newName;
            if (validateNameService != null && !validateNameService.ValidateName(aliasName, content as IProcess, out newName))
            {
                // Only display an error dialog when the existing alias name is valid AND the new name is not valid,
                // to reduce cases where the dialog is displayed when loading older projects with bad names.
                if (!validateNameService.ValidateName(content.AliasName, content as IProcess, out string existingName))
                    return true;
                // The dialog is posted through BeginInvoke, so it appears later on the host's
                // dispatcher while this method returns false at once and the name is rejected.
                ShowInvalidNameWarningDialog(Curator.Host, newName);
                return false;
            }
            return true;
        }

        private void ShowInvalidNameWarningDialog(ICompositionHost host, string errorString)
        {
            // The string passed as the second argument names the queued operation for the host.
            host.BeginInvoke(
                    () => { NIMessageBox.Show(errorString, LocalizedStrings.EnvoyFacadeManager_InvalidName); },
                    "ShowInvalidNameWarningDialog");
        }
        
        /// <summary>
        /// Only the last segment of the envoy's qualified name is compared. A null envoy counts as
        /// "no difference", which callers read as "no rename needed".
        /// </summary>
        internal bool EnvoyNameDiffersFromAliasName(Envoy envoy, string aliasName)
        {
            return envoy != null && !envoy.Name.Last.Equals(aliasName);
        }
                
        /// <summary>
        /// Does nothing for a null envoy, so callers can pass the result of GetAssociatedEnvoy
        /// without checking it.
        /// </summary>
        private void SetQualifiedNameSymbol(ISystemModelContent content, Envoy envoy)
        {
            if (envoy != null)
            {
                var newQualifiedName = envoy.MakeAbsoluteQualifiedName();
                SetValue(content, Symbols.QualifiedName, newQualifiedName);
            }
        }

        private void BeginRenameEnvoyInProject(ISystemModelContent content, Envoy envoyToRename, string newName)
        {
            // The callback runs when the project rename completes and resyncs the content tree, so
            // the content picks up the envoy's new name.
            EnvoyUtilities.BeginRenameEnvoyInProject(envoyToRename, newName, () => {
                // A transaction is opened only if one is needed; when none is opened, the variable
                // is null and the conditional commit below is skipped.
                using (var transaction = TransactionManager.BeginTransactionIfNecessary("Sync envoys with content"))
                {
                    SyncEnvoysWithContentTree(content, null);
                    transaction?.Commit();
                }
            });
        }
        
        /// <summary>
        /// Updates all the missing envoy data when content is loaded from disk or pasted to another content.
        /// </summary>
        /// <param name="root">root content is loading from disk</param>
        /// <param name="info">file stream info whether file is loading from disk or not</param>
        private void SyncEnvoysWithContentTree(ISystemModelContent root, FileStreamInfo info)
        {
            // The facade is found from the root content instead of using this, so the mapping
            // checks use whichever system-model facade owns the tree.
            var facade = root.FindSystemModelFacade();
            foreach (var child in root.SelfAndDescendantContent)
            {
                // Content that already has an envoy is only mapped, and continue keeps the
                // coordinator from creating a second envoy for it.
                var envoy = EnvoyManagementUtilities.GetAssociatedEnvoy(facade, child);
                if (envoy != null)
                {
                    MapContentToEnvoy(facade, child, envoy);
                    continue;
                }
                // The coordinator decides whether this content needs an envoy; a null result
                // leaves the content without one.
                envoy = EnvoyCoordinator.CreateEnvoyForContent(child, info);
                if (envoy != null)
                {
                    // After creation the coordinator's result is checked against the mapping and
                    // symbol invariants, and any mismatch aborts the operation.
                    ValidateCreatedEnvoy(facade, child, envoy);
                }
            }
        }

        /// <summary>
        /// Adds the mapping when the envoy has none, does nothing when it is already mapped to this
        /// content, and throws when it is mapped to another content.
        /// </summary>
        private static void MapContentToEnvoy(IFacade facade, ISystemModelContent content, Envoy envoy)
        {
            Verifier.VerifyArgumentIsNotNull(envoy, "envoy");
            Verifier.VerifyArgumentIsNotNull(content, "content");

            var envoyAssociatedContent = EnvoyManagementUtilities.GetAssociatedContent(facade, envoy);
            if (envoyAssociatedContent == null)
            {
                ((IEnvoyFacade)facade).AddEnvoyProcessMapping(envoy, content);
                return;
            }

            if (envoyAssociatedContent != content)
            {
                throw new InvalidParseException("Envoy is already added to dictionary for different content");
            }
        }

        /// <summary>
        /// When the content and corresponding envoy is loaded update the following:
        /// * Content's name from the Envoy
        /// * Envoy's identifier from the content
        /// * Content.QualifiedName from envoy
        /// </summary>
        internal void UpdateEnvoySymbolsAndName(ISystemModelContent content, Envoy envoy)
        {
            // All facadeS in system model are envoy facades
            var facade = content.FindSystemModelFacade();
            // An envoy with an empty name takes the content's alias name, made unique within the
            // envoy's parent scope. This path is asserted never to be hit for source file
            // references.
            if (envoy.Name.IsEmpty)
            {
                Log.Assert(3503203985, !string.IsNullOrEmpty(content.AliasName), "content's must not have empty name.");
                Log.Assert(2134381930, !envoy.IsSourceFileReference(), "SourceFileReference must not have empty name.");
                envoy.Name = new QualifiedName(envoy.ParentScope.GetUniqueName(content.AliasName));
            }

            // The alias name is pulled from the envoy first, then the identifier and the absolute
            // qualified name are written from the envoy.
            UpdateAliasNameWithEnvoyName(facade, content, envoy);
            UpdateEnvoyIdentifier(facade, content, envoy);
            UpdateEnvoyQualifiedName(facade, content, envoy);

            // The same owning target process is passed as both old and new target, together with
            // the flag true; Reparent passes two different targets and false.
            var owningTargetProcess = content.FindOwningTargetProcess();
            EnvoyCoordinator.UpdateEnvoyBindingKeywords(content, owningTargetProcess, owningTargetProcess, true);
        }

        /// <summary>
        /// Set the <see cref="Symbols.QualifiedName"/> symbol from <paramref name="envoy"/> if it hasn't already been set.
        /// </summary>
        private static void UpdateEnvoyQualifiedName(IFacade facade, ISystemModelContent content, Envoy envoy)
        {
            // Synchronize the QualifiedName symbol from the envoy.
            var envoyName = envoy.MakeAbsoluteQualifiedName();
            // The symbol is written only when it is unset or holds a different name, so an equal
            // value causes no write.
            if (!content.CheckValue(Symbols.QualifiedName, name => name == envoyName))
            {
                facade.SetValue(content, Symbols.QualifiedName, envoyName);
            }
        }

        /// <summary>
        /// Set the <see cref="Symbols.EnvoyIdentifier"/> symbol from <paramref name="envoy"/> if it hasn't already been set.
        /// </summary>
        private static void UpdateEnvoyIdentifier(IFacade facade, ISystemModelContent content, Envoy envoy)
        {
            // envoys can already have identifiers, we need to keep them in sync though.
            if (!content.CheckValue(Symbols.EnvoyIdentifier, id => id == envoy.Identifier))
            {
                // The same write-only-if-different rule applies to the identifier.
                facade.SetValue(content, Symbols.EnvoyIdentifier, envoy.Identifier);
            }
        }

        /// <summary>
        /// When the content and corresponding envoy is loaded set the content alias name from the Envoy name symbol.
        /// </summary>
        private void UpdateAliasNameWithEnvoyName(IFacade facade, ISystemModelContent content, Envoy envoy)
        {
            // Although the alias name of the content and the facade envoy can not differ
            // we have to be careful that the alias name is no longer changed due to an envoy rename in FixNames Command.
            if (envoy.Name.Last != content.AliasName)
            {
                // The name goes through SetAliasNameUnsafe, so it is trimmed and validated there.
                // A name the validation service rejects leaves the alias unchanged, and no error
                // is raised here.
                SetAliasNameUnsafe(content, envoy.Name.Last);
            }
        }

        /// <summary>
        /// Checks four conditions the coordinator must have set up: the envoy is mapped, the
        /// mapping points to this content, the names match, and the content's identifier equals the
        /// envoy's identifier. Each failure throws a parse exception.
        /// </summary>
        private static void ValidateCreatedEnvoy(IFacade facade, ISystemModelContent content, Envoy envoy)
        {
            var envoyContent = EnvoyManagementUtilities.GetAssociatedContent(facade, envoy);
            if (envoyContent == null)
            {
                throw new InvalidParseException("EnvoyContentMappings is not updated");
            }
            if (envoyContent != content)
            {
                throw new InvalidParseException("Envoy is already added to dictionary for different content");
            }
            if (envoy.Name.Last != content.AliasName)
            {
                throw new InvalidParseException("envoy.Name.Last != content.AliasName");
            }
            ContentId id;
            // An unset identifier fails the same way as a mismatched one.
            if (!content.TryGetValue(Symbols.EnvoyIdentifier, out id) || id != envoy.Identifier)
            {
                throw new InvalidParseException("Invalid content.EnvoyIdentifier");
            }
        }

        /// <inheritdoc/>
        protected override void PostInstantiate(ISystemModelContent newContent, FileStreamInfo info)
        {
            // New content is synced before the base post-instantiation runs; a null result skips
            // the sync, but the base is still called.
            if (newContent != null)
            {
                SyncEnvoysWithContentTree(newContent, info);
            }
            base.PostInstantiate(newContent, info);
        }

        /// <inheritdoc/>
        public override IEnumerable<ISystemModelContent> CopyContents(IEnumerable<ISystemModelContent> contents, Func<ISystemModelContent, ISet<DynamicPropertySymbol>> symbolCopySelector)
        {
            // The result is materialized into a list so the two loops below and the caller all
            // work on the same copies instead of enumerating the base result again.
            var result = base.CopyContents(contents, symbolCopySelector).ToList();
            foreach (var content in result)
            {
                SyncEnvoysWithContentTree(content, null);
            }

            // Only copied processes get the reparent notification; null is passed for both old
            // values because the copies have no previous owner.
            foreach (var process in result.OfType<IProcess>())
            {
                OnReparent(process, null, null);
            }

            return result;
        }

        /// <summary>
        /// To notify envoy listeners of Removed event
        /// </summary>
        private void NotifyOnRemove(ISystemModelContent content, IProcess oldOwner, Envoy envoyTobeDeleted)
        {
            // The envoy management service is expected to clear the identifier symbol and both
            // sides of the mapping; the checks below throw if anything is left over.
            var envoyManagementService = content.QueryService<IEnvoyManagementService>().FirstOrDefault();
            envoyManagementService?.OnDeleted(content, envoyTobeDeleted, oldOwner, this);

            // Only content that is still rooted must have lost its envoy identifier; detached
            // content may keep the symbol.
            if (content.IsRooted() && content.IsValueSet(Symbols.EnvoyIdentifier))
            {
                throw new InvalidOperationException("Failed to remove associated envoy");
            }

            // This scans every mapped content, so its cost grows with the size of the mapping.
            if (_envoyContentMapping.Values.Contains((Content)content))
            {
                throw new InvalidOperationException("Failed to clean up mapping");
            }

            if (_envoyContentMapping.ContainsKey(envoyTobeDeleted))
            {
                throw new InvalidOperationException("Failed to clean up mapping");
            }
        }

        /// <inheritdoc/>
        /// <summary>
        /// When a content is delete with envoy registered do following all defined in RemoveContent():
        /// 1) Hook to proper envoy autodelete service (registered in veDocumentType) and call remove()
        /// 2) remove  eptx
        /// - If envoy is locked prevent removing
        /// - If temporary successfully remove eptx
        /// - If embedded reference, saved to eptx file then removed
        /// </summary>
        public override bool RemoveContent(ISystemModelContent content)
        {
            // Stays true except when a locked envoy blocks the deletion or the core path reports
            // failure.
            bool result = true;

            // The parent is captured before any removal, because removal detaches the content and
            // the listeners need the former owner.
            IProcess oldOwner = content.Parent;
            if (!(content is IProcess))
            {
                // The envoy is looked up before the base removal so it can still be passed to the
                // removal listeners afterwards.
                var envoy = GetAssociatedEnvoy(content);

                base.RemoveContent(content);
                if (envoy != null)
                {
                    NotifyOnRemove(content, oldOwner, envoy);
                }
                return result;
            }

            IProcess isProcess = content as IProcess;
            var envoyProcess = GetAssociatedEnvoy(isProcess);
            // A process without its own envoy still goes through the core path, which deletes the
            // envoys of its descendants.
            if (envoyProcess == null)
            {
                return RemoveContentCore(content);
            }

            // The envoy counts as locked if any lock service forbids deleting it; the user is then
            // told, nothing is removed, and false is returned.
            bool envoyLocked = envoyProcess.QueryService<ILockDocument>().Any(s => !s.CanDeleteLockedDocument);
            if (envoyLocked)
            {
                result = false;
                NIMessageBox.Show(string.Format(CultureInfo.CurrentCulture, LocalizedStrings.EnvoyRemove_MessageUnableToDelete, content.AliasName));
            }
            else if (envoyProcess.IsReferencedFileEnvoy())
            {
                // Referenced-file envoys are removed and their listeners notified, without closing
                // any document.
                base.RemoveContent(content);
                NotifyOnRemove(content, oldOwner, envoyProcess);
            }
            else if (envoyProcess.IsEmbeddedDefinitionReferenceEnvoy() && !QualifiedScopeServiceHelpers.IsScopingEnvoy(envoyProcess))
            {
                // Non-scoping embedded definition references get their own transaction, but only
                // when the manager reports that one should start.
                IActiveTransaction innerTransaction = null;
                if (TransactionManager.ShouldBeginTransaction() == BeginTransactionState.Start)
                {
                    innerTransaction = TransactionManager.BeginTransaction("Delete embedded project reference");
                }

                // A using statement accepts a null resource, so when no transaction was started
                // here the work joins the surrounding one and nothing is committed locally.
                using (innerTransaction)
                {
                    base.RemoveContent(content);
                    NotifyOnRemove(content, oldOwner, envoyProcess);

                    innerTransaction?.Commit();
                }
            }
            else
            {
                // All other envoy kinds, including scoping embedded references, go through the
                // core deletion path.
                result = RemoveContentCore(content);
            }

            return result;
        }

        /// <summary>
        /// Core logic for removing content that contains envoy objects.
        /// </summary>
        private bool RemoveContentCore(ISystemModelContent content)
        {
            IDocumentManager documentManager = Host.GetSharedExportedValue<IDocumentManager>();

            // The descendant list is reversed, so descendants are handled before the content
            // itself, which comes last.
            ISystemModelContent[] contents = content.SelfAndDescendantContent.Reverse().ToArray();
            // Parents are captured up front because deleting envoys can detach content and change
            // what Parent returns.
            IProcess[] parents = contents.Select(x => x.Parent).ToArray();
            
            for(int i = 0; i < contents.Length; i++)
            {
                var child = contents[i];
                var parent = parents[i];
                var envoy = GetAssociatedEnvoy(child);
                if(envoy != null)
                {
                    DeleteEnvoy(envoy, child, documentManager, parent);
                }
            }

            // The tree is removed only after each envoy has been handled, and true is returned
            // whatever happened to individual envoys.
            base.RemoveContent(content);
            return true;
        }

        private void DeleteEnvoy(Envoy envoyToDelete, ISystemModelContent deletedContent, IDocumentManager documentManager, IProcess deletedContentParent)
        {
            // Unlinked envoys with a referenced file service have their documents closed before
            // removal; all others only notify their listeners.
            if (envoyToDelete.QueryService<IReferencedFileService>().FirstOrDefault() != null
                && !EnvoyManagementUtilities.IsEnvoyLinked(envoyToDelete))
            {
                CloseDocumentAndRemoveContent(deletedContent, documentManager, envoyToDelete, deletedContentParent);
            }
            else
            {
                if (deletedContent != null)
                {
                    NotifyOnRemove(deletedContent, deletedContentParent, envoyToDelete);
                }
            }
        }

        /// <summary>
        /// Closes the document and removes the content if the close was successful.
        /// </summary>
        private void CloseDocumentAndRemoveContent(
            ISystemModelContent content,
            IDocumentManager documentManager,
            Envoy associatedEnvoy,
            IProcess oldParent)
        {
            // While the envoy's project is closing, nothing is removed and no one is notified.
            if (((EnvoyManager)associatedEnvoy.Project).IsClosing)
            {
                return;
            }

            // Targets are compared on their non-mirrored form. If an envoy sits on mirror M of
            // target T, the value used is T, and linked envoys on T or on any mirror of T are
            // kept.
            var currentNonMirrorTarget = associatedEnvoy.Target.MirroredScope ?? associatedEnvoy.Target;
            // The linked envoys are collected before anything is closed or removed, so later
            // removals do not change the list.
            var linkedEnvoys = associatedEnvoy.Project.GetLinkedEnvoys(associatedEnvoy).Where(
                x =>
                    (x.Target.MirroredScope != null
                        ? x.Target.MirroredScope == currentNonMirrorTarget
                        : x.Target == currentNonMirrorTarget)).ToList();
            
            var document = documentManager.GetAlreadyBoundDocument(associatedEnvoy);
            if (document != null)
            {
                // The document closes asynchronously. The content is removed only when the close
                // succeeds; if it does not, the content and its envoy stay.
                documentManager.CloseDocument(
                    document,
                    false,
                    success =>
                    {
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
            
            // Linked envoys are handled right away in this loop, so this can run before the close
            // callback above has removed the content.
            foreach (var baseEnvoy in linkedEnvoys)
            {
                document = documentManager.GetAlreadyBoundDocument(baseEnvoy);
                if (document != null)
                {
                    // Each callback gets its own local copy of the loop envoy to remove from the
                    // project.
                    var envoyCopy = baseEnvoy;
                    documentManager.CloseDocument(
                        document,
                        false,
                        success =>
                        {
                            if (success)
                            {
                                envoyCopy.RemoveFromProject();
                            }
                        });
                }
                else
                {
                    baseEnvoy.RemoveFromProject();
                }
            }
        }

        /// <summary>
        /// Gets all associated root envoys for a given root content
        /// </summary>
        private static IEnumerable<Envoy> AssociatedRootEnvoys(ISystemModelContent root)
        {
            // Walks the tree breadth first, yields the first envoy found on each branch and does
            // not descend below it. Nothing is yielded when the root has no system-model facade,
            // and the walk is lazy, running only as the caller enumerates.
            var facade = root.FindSystemModelFacade();
            if (facade != null)
            {
                var queue = new Queue<ISystemModelContent>();
                queue.Enqueue(root);
                while (queue.Count > 0)
                {
                    var content = queue.Dequeue();
                    var envoy = EnvoyManagementUtilities.GetAssociatedEnvoy(facade, content);
                    if (envoy != null)
                    {
                        yield return envoy;
                    }
                    else
                    {
                        foreach(var child in ((Content)content).Components.OfType<ISystemModelContent>())
                        { 
                            queue.Enqueue(child);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Removes the content if it is still rooted and notifies the envoy listeners of the removal.
        /// </summary>
        private void RemoveContentOrReparentEnvoy(
            ISystemModelContent content, 
            Envoy associatedEnvoy, 
            IProcess oldParent)
        {
            IActiveTransaction innerTransaction = null;
            // A transaction is started only when the manager reports Start; otherwise the work
            // joins the surrounding transaction.
            if (TransactionManager.ShouldBeginTransaction() == BeginTransactionState.Start)
            {
                innerTransaction = TransactionManager.BeginTransaction("Delete embedded definition reference");
            }

            using (innerTransaction)
            {
                if (content != null)
                {
                    // Content that is no longer rooted is not removed again, but its listeners are
                    // still notified.
                    if (content.IsRooted())
                    {
                        base.RemoveContent(content);
                    }
                    NotifyOnRemove(content, oldParent, associatedEnvoy);
                }

                innerTransaction?.Commit();
            }
        }

        /// <summary>
        /// Adds the envoy process mapping.
        /// </summary>
        /// <param name="associatedEnvoy">The envoy.</param>
        /// <param name="content">The process.</param>
        public void AddEnvoyProcessMapping(Envoy associatedEnvoy, ISystemModelContent content)
        {
            {
                // The inner blocks only limit the scope of each out variable.
                Content outContent;
                // Registering the same pair again is allowed; an envoy already mapped to another
                // content throws.
                if (_envoyContentMapping.TryGetValue(associatedEnvoy, out outContent))
                {
                    if (content != outContent)
                    {
                        throw new InvalidOperationException("This envoy is already associated with another content");
                    }
                }
            }

            {
                ContentId envoyid;
                // An unset identifier is allowed, because UpdateEnvoySymbolsAndName writes it
                // below; a different identifier throws.
                if (content.TryGetValue(Symbols.EnvoyIdentifier, out envoyid))
                {
                    if (envoyid != associatedEnvoy.Identifier)
                    {
                        throw new InvalidOperationException("Content is associated with different envoy");
                    }
                }
            }

            // The mapping is stored before the symbols are updated, so lookups made while the
            // name, identifier and qualified name are synchronized already find this content.
            _envoyContentMapping[associatedEnvoy] = (Content)content;
            UpdateEnvoySymbolsAndName(content, associatedEnvoy);
        }

        /// <summary>
        /// Removes the envoy and process mapping.
        /// </summary>
        public void RemoveEnvoyProcessMapping(Envoy associatedEnvoy)
        {
            Content associatedContent;
            // An envoy that is not mapped makes this call a no-op.
            if (_envoyContentMapping.TryGetValue(associatedEnvoy, out associatedContent))
            {
                _envoyContentMapping.Remove(associatedEnvoy);
                // Detached content keeps its symbol; only live content has its envoy identifier
                // reset to the catalog value.
                if (!associatedContent.IsDetachedOrDetaching())
                {
                    var content = (ISystemModelContent)associatedContent;
                    ContentId envoyid;
                    if (content.TryGetValue(Symbols.EnvoyIdentifier, out envoyid))
                    {
                        if (envoyid != associatedEnvoy.Identifier)
                        {
                            throw new InvalidOperationException("Content is associated with different envoy");
                        }
                        // This reset goes through ResetToCatalogValueCore, which blocks only the
                        // alias name, so the identifier is cleared.
                        ResetToCatalogValue(content, Symbols.EnvoyIdentifier);
                    }
                }
            }
        }

        /// <inheritdoc/>
        public override void Reparent(ISystemModelContent child, IProcess newParent)
        {
            // The old owning target and the old parent are read before the base reparent changes
            // them.
            var oldTargetProcess = child.FindOwningTargetProcess();
            var oldParent = child.Parent;
            // Only software content gets null-target tags and the equivalent-process check.
            if (KindUtilities.IsKind<SoftwareKind>(child))
            {
                // No tag is added during an interactive envoy merge.
                if (GetAssociatedEnvoy(child) != null && 
                    !TransactionManager.ActiveCompositeTransaction.IsInteractiveOperation(InteractiveOperationKind.MergingEnvoy))
                {
                    // add tag so that the project explorer refuses to drag LLBs/subvis in/out of a null target
                    if (child.Parent == null && newParent != null)
                    {
                        // The tag's flag is false when content moves from no parent into a parent,
                        // and true when it moves out to no parent.
                        TransactionManager.ActiveCompositeTransaction.AddTag(new EnvoyReparentedToOrFromNullTargetTag(GetAssociatedEnvoy(child), false));
                    }
                    else if (child.Parent != null && newParent == null)
                    {
                        TransactionManager.ActiveCompositeTransaction.AddTag(new EnvoyReparentedToOrFromNullTargetTag(GetAssociatedEnvoy(child), true));
                    }
                }

                // The helper receives the child's alias name and its new parent before the move
                // takes place.
                EnvoyManagementUtilities.TryRemoveEquivalentSoftwareProcess(this, child.AliasName, newParent);
            }

            base.Reparent(child, newParent);
            // For processes, the envoy may be reparented, binding keywords move from the old
            // target to the new one, and a scope change triggers a resync.
            if (child is IProcess)
            {
                var scopeChanged = EnvoyCoordinator.ReparentAssociatedEnvoyIfNecessary((IProcess)child, oldParent);
                
                // When moving content make sure the new implicit binding keywords are synchronized
                var newTargetProcess = child.FindOwningTargetProcess();
                EnvoyCoordinator.UpdateEnvoyBindingKeywords(child, oldTargetProcess, newTargetProcess, false);
                
                // If the scope has changed we check if we need to recreate the envoy (this happens with scoping devices).
                if (scopeChanged)
                {
                    SyncEnvoysWithContentTree(child, null);
                }
            }
        }

        /// <summary>
        /// Resolves the envoy through the content's identifier symbol and the recruiter's
        /// dictionary, not through the mapping. Null is returned when the symbol is unset, the
        /// identifier is unknown, the element is not valid, or it is not an envoy.
        /// </summary>
        public Envoy GetAssociatedEnvoy(ISystemModelContent content)
        {
            if (content == null)
            {
                return null;
            }

            ContentId id;
            if (!content.TryGetValue(Symbols.EnvoyIdentifier, out id))
            {
                return null;
            }

            Content envoyContent;
            return TransactionRecruiter.IdentifierDictionary.TryGetValue(id, out envoyContent)
                   && envoyContent.State == ElementState.Valid
                ? envoyContent as Envoy
                : null;
        }

        /// <summary>
        /// Reads only the mapping dictionary, so until a mapping is registered this can return null
        /// even when GetAssociatedEnvoy already finds the envoy.
        /// </summary>
        public ISystemModelContent GetAssociatedContent(Envoy envoy)
        {
            if (envoy == null)
            {
                return null;
            }
            Content result;
            _envoyContentMapping.TryGetValue(envoy, out result);
            return result as ISystemModelContent;
        }

        /// <summary>
        /// Creates a new software process instance.
        /// </summary>
        /// <param name="catalogName">Name of the catalog item.</param>
        /// <param name="owningProcess">Owning process, may be null</param>
        /// <returns>The software process or null</returns>
        public IProcess CreateNewSoftwareProcess(XName catalogName, IProcess owningProcess)
        {
            // The catalog item is expected to carry software metadata; this is checked through the
            // log assertion.
            var softwareMetadata = SoftwareMetadata.GetFrom(Catalog.GetMetadata(catalogName));
            Log.AssertIsNotNull(3720728170, softwareMetadata, "Creating new software process called with catalog item that isn't software");
            return Instantiate(Catalog.GetItem(catalogName), owningProcess);
        }

        /// <summary>
        /// Creates a new software process using an existing EGP file. 
        /// </summary>
        /// <returns>The instance of <see cref="IProcess"/></returns>
        public IProcess CreateExistingSoftwareProcess(FileStreamInfo info, Exception errorInfo, XName catalogItemName, IProcess owningProcess)
        {
            // Returns null without creating anything when the owning process's envoy has no target
            // scope service.
            if (GetAssociatedEnvoy(owningProcess).GetTargetScopeService() == null)
            {
                return null;
            }

            IActiveTransaction transaction = null;
           
            // The transaction comes from the root envoy's transaction manager and is opened only
            // when the manager reports Start.
            if (RootEnvoy.TransactionManager.ShouldBeginTransaction() == BeginTransactionState.Start)
            {
                transaction = RootEnvoy.TransactionManager.BeginTransaction("Add existing software");
            }

            using (transaction)
            {
                var softwareMetadata = SoftwareMetadata.GetFrom(Catalog.GetMetadata(catalogItemName));
                Log.AssertIsNotNull(844060060, softwareMetadata, "Creating existing software process called with catalog item that isn't software");
                var process = Instantiate(Catalog.GetItem(catalogItemName), owningProcess, info);

                transaction?.Commit();
                return process;
            }
        }

        /// <summary>
        /// Creates a software process bound to the given envoy.
        /// </summary>
        internal IProcess CreateSoftwareProcess(Envoy envoy, IProcess parent, KindInfo kind, XName catalogName)
        {
            // Preconditions: a software kind, and an envoy that is a definition reference or an
            // envoy reference.
            Log.Assert(254757194, KindUtilities.IsKind<SoftwareKind>(kind), "Invalid file backed process kind.");
            Log.Assert(2674940204, envoy.IsDefinitionReferenceEnvoy() || envoy.IsEnvoyReference(), "Invalid envoy type passed into CreateSoftwareProcess");
            // The identifier is set in the preparation callback before PostInstantiate, so the
            // sync pass it triggers sees the new process already pointing at the given envoy.
            return Instantiate(
                Catalog.GetItem(catalogName),
                parent,
                newProcess => SetValue(newProcess, Symbols.EnvoyIdentifier, envoy.Identifier));
        }

        /// <summary>
        /// Preparation runs before PostInstantiate, and neither runs when instantiation returns
        /// null.
        /// </summary>
        private IProcess Instantiate(ITree catalogItem, IProcess parent, Action<IProcess> prepareProcess)
        {
            var process = (IProcess)InstantiateItem(catalogItem, parent);
            // The preparation callback runs only when instantiation returned a process.
            if (process != null)
            {
                prepareProcess?.Invoke(process);
                PostInstantiate(process, null);
            }
            return process;
        }

        /// <summary>
        /// The file stream info is passed to PostInstantiate, which hands it to the sync pass and
        /// the coordinator.
        /// </summary>
        private IProcess Instantiate(ITree catalogItem, IProcess parent, FileStreamInfo info)
        {
            var process = (IProcess)InstantiateItem(catalogItem, parent);
            if (process != null)
            {
                PostInstantiate(process, info);
            }
            return process;
        }

        public override CompositeAction<IProcess> CreateCompositeActionToReplaceProcessWithCatalogItem(IProcess originalProcess, XName catalogItem)
        {
            // A null base action is returned as null; otherwise it is wrapped so the replacement
            // process gets selected.
            var compositeAction = base.CreateCompositeActionToReplaceProcessWithCatalogItem(originalProcess, catalogItem);
            if (compositeAction == null)
            {
                return null;
            }
            return new ProcessSelectionTagCompositeActionWrapper(this, compositeAction, originalProcess);
        }

        public void CreateEnvoys(Element element, IElementServices elementServices)
        {
            // elementServices is not used; the element is synced as system-model content.
            SyncEnvoysWithContentTree(element as ISystemModelContent, null);
        }

        /// <summary>
        /// Wrapper class to add a selection tag.
        /// </summary>
        private class ProcessSelectionTagCompositeActionWrapper : CompositeAction<IProcess>
        {
            /// <summary>
            /// The facade's transaction manager gives access to the active composite transaction
            /// that holds the tag.
            /// </summary>
            private readonly EnvoyFacadeManager _facade;
            private readonly CompositeAction<IProcess> _innerCompositeAction;
            private readonly IProcess _originalProcess;
            /// <summary>
            /// Set by the first step and read by the last one, so the steps must run in the order
            /// RawActions yields them.
            /// </summary>
            private ProcessSelectAfterCreationTag _tag;

            public ProcessSelectionTagCompositeActionWrapper(EnvoyFacadeManager facade, CompositeAction<IProcess> innerAction, IProcess originalProcess)
            {
                _facade = facade;
                _innerCompositeAction = innerAction;
                _originalProcess = originalProcess;
            }

            /// <summary>
            /// Yields the tag-creation step, then every inner step in order, then the completion
            /// step.
            /// </summary>
            protected override IEnumerable<CompositeActionStep> RawActions
            {
                get
                {
                    yield return new CompositeActionStep(
                        "Create selection tag..",
                        CreateProcessSelectAfterCreationTag);

                    foreach (var compositeActionStep in _innerCompositeAction.Actions)
                    {
                        yield return compositeActionStep;
                    }

                    yield return new CompositeActionStep(
                        "Complete selection tag.",
                        SetProcessToSelect);
                }
            }

            /// <summary>
            /// The result is the inner action's result, with nothing added.
            /// </summary>
            protected override IProcess RawResult
            {
                get { return _innerCompositeAction.Result; }
            }

            private void CreateProcessSelectAfterCreationTag()
            {                
                // An existing tag in the transaction is reused; only when none exists is a new one
                // created, recording the original process as the removed one.
                _tag = _facade.TransactionManager.ActiveCompositeTransaction.GetFirstTag<ProcessSelectAfterCreationTag>();
                if (_tag == null)
                {
                    _tag = new ProcessSelectAfterCreationTag(true);
                    _tag.RemovedProcess = _originalProcess;
                    _facade.TransactionManager.ActiveCompositeTransaction.AddTag(_tag);
                }
            }

            private void SetProcessToSelect()
            {
                //Only set the process if this was the original process - since arbitrary tags can now be changed through
                //cloning  - there is no guarantee that the entire composite action executed will be the result of the same
                //tag entering the list
                if (_tag.RemovedProcess == _originalProcess)
                {
                    // The inner action's result becomes the process to select; a tag that records
                    // a different removed process is left unchanged.
                    _tag.ProcessToSelect = _innerCompositeAction.Result;
                }
            }
        }
    }
}
