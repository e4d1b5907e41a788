namespace NationalInstruments.ComponentEditor.Design
{
    using System;
    using System.ComponentModel.Composition;
    using System.Linq;
    using System.Threading.Tasks;

    using NationalInstruments.ComponentEditor.Resources;
    using NationalInstruments.ComponentEditor.SourceModel;
    using NationalInstruments.Composition;
    using NationalInstruments.Core;
    using NationalInstruments.Core.IO;
    using NationalInstruments.Design;
    using NationalInstruments.Dimming;
    using NationalInstruments.Linking;
    using NationalInstruments.MocCommon.SourceModel;
    using NationalInstruments.Restricted.ComponentEditor.SourceModel;
    using NationalInstruments.Shell;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SourceModel.Envoys;

    /// <summary>
    /// The ComponentDocumentType
    /// </summary>
    [PartMetadata("ExportIdentifier", "{3E2022E7-1BDA-46A0-BFD6-828568F6B5BF}")]
    [EnvoyManagerContainerAttribute]
    [RequiresItemFolder]
    [DisallowAsComponentMember]
    public class ComponentDocumentType : EnvoyManagerDocumentType
    {
        /// <inheritdoc />
        protected override Document CreateDocumentCore(Envoy envoy)
        {
            return new ComponentDocument()
            {
                Host = Host
            };
        }

        /// <inheritdoc />
        protected override Element GetPreferredParent(Element parent, EnvoyCreateInfo createInfo, out Envoy secondaryParent)
        {
            // Component documents never have a secondary parent; ValidateParents asserts this.
            secondaryParent = null;

            // If we are a member of a package then that is our preferred parent
            if (parent.IsBuildSpecificationEnvoy() || parent.GetSelfOrOwningPackageInterfaceDefinitionEnvoy() != null)
            {
                // A build specification, or anything inside a package interface definition, is
                // kept as the parent unchanged.
                return parent;
            }

            // CSAR should always have a target scope, but if not then the envoy will get added to the project.
            // If we don't have a build spec then we will need to create one which is done in AddNewEnvoyCore().
            var targetScope = parent.GetSelfOwningTargetScope();
            // With no target scope or no default build spec this falls back to the original
            // parent, and the add paths create the spec later.
            var defaultBuildSpec = targetScope?.GetDefaultBuildSpecEnvoy();
            return defaultBuildSpec ?? parent;
        }

        private Element GetPreferredParentUnsafe(Element parent, EnvoyCreateInfo createInfo)
        {
            // Referenced component definitions and envoys already placed under a build spec keep
            // the given parent, so no default build spec is created for them.
            if (createInfo.OverridingModelDefinitionType == (BindingKeyword)"ReferencedComponentDefinition" || parent.IsBuildSpecificationEnvoy())
            {
                return parent;
            }

            var targetScope = parent.GetOwningTrueTargetScope();
            if (targetScope == null)
            {
                // An unrooted parent has no project to search for a target, so this throws instead
                // of creating a build spec somewhere arbitrary.
                if (!parent.Rooted)
                {
                    ExceptionGenerator.ThrowArgument("Parent must be rooted.");
                }

                // The parent is either the project itself or an element whose definition is
                // referenced from within a project.
                var project = parent.Definition as Project ?? parent.Definition.ReferencingEnvoy.Project;
                // If the project has no target other than the Null Target, a default one is created
                // so that the component always ends up under a build spec.
                targetScope = project.GetTargets(GetTargetsOptions.ReturnNullTarget).FirstOrDefault(target => !target.IsNullTarget())
                              ?? project.CreateDefaultTarget();

                // The Null Target cannot own a build spec, so it is rejected if the created default
                // target is the Null Target.
                if (targetScope.IsNullTarget())
                {
                    ExceptionGenerator.ThrowArgument("Default Target can't be the Null Target.");
                }
            }

            // The component envoy is parented to the build spec's envoy, not to the target itself.
            return targetScope.GetOrCreateDefaultBuildSpec().ReferencingEnvoy;
        }

        /// <inheritdoc />
        protected override void ValidateParents(Element parent, Envoy secondaryParent, EnvoyCreateInfo createInfo)
        {
            base.ValidateParents(parent, secondaryParent, createInfo);

            var parentEnvoy = parent as Envoy;
            // Later steps treat the parent as an Envoy; the assertion logs a wrong type but does
            // not stop the call.
            Log.Assert(704346856, parentEnvoy != null, "Expect the parent to be an Envoy");
            Log.Assert(3428962973, secondaryParent == null, "ComponentDocumentType should not have a secondary parent");
        }

        /// <inheritdoc />
        protected override Envoy AddEnvoyForFileCore(Element parent, EnvoyCreateInfo createInfo)
        {
            // Unlike GetPreferredParent, this path may create the target and the default build
            // spec that become the real parent.
            var realParent = this.GetPreferredParentUnsafe(parent, createInfo);

            var envoy = base.AddEnvoyForFileCore(realParent, createInfo);
            Action sideEffect = () =>
                {
                    // Unrooted envoys are skipped, because loading, build spec registration and
                    // duplication all need a project.
                    if (envoy.Rooted)
                    {
                        // Both tasks run unawaited, so the add returns before loading finishes and
                        // a load failure does not fail the add.
                        LoadAndInitializeAddedEnvoyForFileAsync(envoy, realParent).IgnoreAwait();
                        DuplicateComponentEnvoyToDefaultCompiledTargetAsync(realParent, envoy).IgnoreAwait();
                    }
                };
            // Have to call the side-effect manually to handle dimming
            sideEffect();

            // Post-transaction so we don't cause the entire project tree to update while executing the add new command.
            envoy.TransactionManager.AttachNamedPostTransactionSideEffect(envoy, nameof(AddEnvoyForFileCore), sideEffect);

            return envoy;
        }

        /// <inheritdoc />
        protected override EnvoyAndLoadResult AddEnvoyForStreamCore(Element parent, EnvoyCreateInfo createInfo)
        {
            // The same parent resolution as the file path, so streamed components also land under
            // a build spec.
            var realParent = this.GetPreferredParentUnsafe(parent, createInfo);

            // The stream's load task is already running, so
            // LoadAndInitializeAddedEnvoyForStreamAsync awaits that task rather than starting a
            // new load.
            var envoyAndLoadResult = base.AddEnvoyForStreamCore(realParent, createInfo);
            Action sideEffect = () =>
            {
                if (envoyAndLoadResult.Envoy.Rooted)
                {
                    LoadAndInitializeAddedEnvoyForStreamAsync(envoyAndLoadResult, realParent).IgnoreAwait();
                    DuplicateComponentEnvoyToDefaultCompiledTargetAsync(realParent, envoyAndLoadResult.Envoy).IgnoreAwait();
                }
            };
            // Have to call the side-effect manually to handle dimming
            sideEffect();

            // Post-transaction so we don't cause the entire project tree to update while executing the add new command.
            envoyAndLoadResult.Envoy.TransactionManager.AttachNamedPostTransactionSideEffect(
                envoyAndLoadResult.Envoy, nameof(AddEnvoyForStreamCore), sideEffect);

            return envoyAndLoadResult;
        }

        /// <inheritdoc />
        protected override ILockedSourceFile AddNewEnvoyCore(Element parent, EnvoyCreateInfo createInfo)
        {
            var realParent = GetPreferredParentUnsafe(parent, createInfo);

            var lockedComponentEnvoyFile = base.AddNewEnvoyCore(realParent, createInfo);
            var componentEnvoy = lockedComponentEnvoyFile.Envoy;
            var componentDefinition = componentEnvoy.GetAssociatedComponentDefinition();

            // If no options are supplied by the caller, the shared default options decide the
            // subtype, the names and the root namespace.
            var componentCreateOptions = createInfo.QueryService<ComponentCreateOptions>().FirstOrDefault() ?? ComponentCreateOptions.DefaultComponentCreateOptions;
            var componentSubtype = NationalInstruments.ComponentEditor.SourceModel.ComponentSubtypeHelpers.GetComponentSubtype(Host, componentCreateOptions.ComponentSubtypeIdentifier).Metadata.ComponentType;

            // Needed to do this before we have found any part of the KeywordNamespace, since it searches the brothers of the renamed component definition for a shared root, if there isn't one then it creates the shared root.
            componentEnvoy.UpdateBindingKeywordsForComponentType(componentSubtype);

            // Defer our attempts to modify the source model components until their necessary roots are in place.
            AddRootEnvoysToEnvoyManager(componentDefinition);

            // Everything else is in the Component Content Model
            AddDefaultComponentConfiguration(componentDefinition, componentCreateOptions);

            // The root namespace is rebuilt after the default configuration has been created.
            AddRootNamespace(componentDefinition, componentCreateOptions.RootNamespace);

            // A parent that is not itself a target (the project root) takes the target that owns the build spec chosen above.
            var targetScopeService = parent.GetTargetScopeService() ?? realParent.GetOwningTargetScope();
            if (componentDefinition != null && targetScopeService != null)
            {
                AddComponentConfigurationReferenceToDefaultBuildSpecification(componentDefinition, targetScopeService);
            }

            // This is the only step of a new add that is not awaited; the locked file goes back to
            // the caller straight away.
            DuplicateComponentEnvoyToDefaultCompiledTargetAsync(realParent, componentEnvoy).IgnoreAwait();
            return lockedComponentEnvoyFile;
        }

        /// <inheritdoc />
        protected override bool CreateEmbeddedNameTrackingScopeOnAddNew => false;

        /// <summary>
        /// The component is copied into the default compiled target's build spec so that it is also
        /// built for that target. This does nothing when no such target or spec exists, or when the
        /// component was already added under that spec.
        /// </summary>
        private async Task DuplicateComponentEnvoyToDefaultCompiledTargetAsync(Element realParent, Envoy componentEnvoy)
        {
            var defaultCompiledTarget = DefaultCompiledTargetConstants.FindDefaultCompiledTarget(Project.GetProject(realParent));
            var defaultCompiledTargetBuildSpec = defaultCompiledTarget?.GetDefaultBuildSpecEnvoy();
            // We only need to do the following duplication action if...

            // There is a default compiled target specified
            if (defaultCompiledTargetBuildSpec != null &&
                // and it's not the same as the realParent i.e. it exists prior to adding the component and self-duplicating
                realParent != defaultCompiledTargetBuildSpec)
            {
                // then self-duplicate the component envoy to saves us from manually
                // checking file extensions and file subtype envoys/types
                var newDuplicateEnvoy = FileType.AddDuplicateEnvoy(defaultCompiledTargetBuildSpec, componentEnvoy);

                // AddDuplicateEnvoy may return null, and then there is nothing to load or
                // register.
                if (newDuplicateEnvoy != null)
                {
                    await LoadAndInitializeAddedEnvoyCoreAsync(newDuplicateEnvoy.LoadAsync(), newDuplicateEnvoy, defaultCompiledTargetBuildSpec);
                }
            }
        }

        private Task LoadAndInitializeAddedEnvoyForFileAsync(Envoy envoy, Element realParent)
        {
            return LoadAndInitializeAddedEnvoyCoreAsync(envoy.LoadAsync(), envoy, realParent);
        }

        private Task LoadAndInitializeAddedEnvoyForStreamAsync(EnvoyAndLoadResult envoyAndLoadResult, Element realParent)
        {
            return LoadAndInitializeAddedEnvoyCoreAsync(envoyAndLoadResult.LoadTask, envoyAndLoadResult.Envoy, realParent);
        }

        private async Task LoadAndInitializeAddedEnvoyCoreAsync(Task<ILockedSourceFile> loadTask, Envoy componentEnvoy, Element parent)
        {
            try
            {
                // The locked file is disposed when this block ends, so keyword initialization has
                // to happen while the file is still held.
                using (await loadTask)
                {
                    // The file is pinned in memory so that the component definition stays
                    // reachable after the lock is released.
                    componentEnvoy.PermanentlyKeepReferencedFileInMemory();

                    if (componentEnvoy.GetAssociatedComponentDefinition() is ComponentDefinition definition)
                    {
                        var initializer = componentEnvoy.QueryService<IComponentTypeEnvoyKeywordsInitializer>().FirstOrDefault();
                        initializer?.InitializeComponentTypeEnvoyKeywords(componentEnvoy);
                    }
                }
            }
            catch (EnvoyLoadException)
            {
            }

            var componentDefinition = componentEnvoy.GetAssociatedComponentDefinition();
            var targetScopeService = parent.GetTargetScopeService();
            if (componentDefinition != null && targetScopeService != null)
            {
                AddComponentConfigurationReferenceToDefaultBuildSpecification(componentDefinition, targetScopeService);
                // The open document's toolbar is refreshed so that its commands reflect the new
                // configuration reference; if the document is not open, nothing is refreshed.
                var associatedDocument = this.Host.GetSharedExportedValue<IDocumentManager>().GetAlreadyBoundDocument(componentEnvoy);
                associatedDocument?.EditSite?.RefreshCommandContent(RefreshCommandOption.Toolbar);
            }
        }

        private static void AddComponentConfigurationReferenceToDefaultBuildSpecification(ComponentDefinition componentDefinition, ITargetScopeService targetToAddCcrTo)
        {
            // If a transaction is already open, the reference joins it; if there is no transaction
            // manager, the change is made without a transaction.
            using (var transaction = targetToAddCcrTo.Envoy.TransactionManager?.BeginTransactionIfNecessary(nameof(AddComponentConfigurationReferenceToDefaultBuildSpecification), TransactionPurpose.PersistData))
            {
                var defaultBuildSpec = targetToAddCcrTo.GetOrCreateDefaultBuildSpec();
                if (defaultBuildSpec != null)
                {
                    // Each call adds another reference, so if the side effect runs twice the
                    // configuration can be registered twice.
                    componentDefinition.DefaultConfigurationReference = defaultBuildSpec.AddNewComponentConfigurationReference(componentDefinition.DefaultConfiguration);
                }

                transaction?.Commit();
            }
        }

        private static void AddDefaultComponentConfiguration(ComponentDefinition definition, ComponentCreateOptions componentCreateOptions)
        {
            // The check is repeated inside the transaction, so a configuration created by another
            // path in between is not duplicated.
            if (definition.DefaultConfiguration == null)
            {
                definition.TransactionManager.TransactTopLevel(nameof(AddDefaultComponentConfiguration), TransactionPurpose.PersistData, () =>
                {
                    if (definition.DefaultConfiguration == null)
                    {
                        // A blank configuration name falls back to the last segment of the
                        // component's qualified name; for example, the name A.B.Motor gives the
                        // configuration "Motor".
                        var name = string.IsNullOrWhiteSpace(componentCreateOptions.DefaultConfigurationName) ? componentCreateOptions.Name.Last : componentCreateOptions.DefaultConfigurationName;

                        definition.AddDefaultComponentConfiguration(name, componentCreateOptions.ComponentSubtypeIdentifier);
                    }
                });
            }
        }

        private static void AddRootNamespace(ComponentDefinition definition, QualifiedName rootNamespace)
        {
            // Existing namespaces are deleted first, so the chain reflects only rootNamespace. For
            // example, identifiers ["A","B"] give root > A > B, and RootNamespace becomes B.
            definition.TransactionManager.TransactTopLevel(nameof(AddRootNamespace), TransactionPurpose.PersistData, () =>
            {
                DeleteAllExistingNamespaces(definition);

                // An empty identifier list leaves the hierarchy root itself as RootNamespace.
                Envoy parent = definition.AssociatedEnvoyHierarchyRoot;
                foreach (string rootNamespaceIdentifier in rootNamespace.Identifiers)
                {
                    parent = definition.AddNewNamespaceWithNameUniquenessUnsafe(rootNamespaceIdentifier, parent, NameUniqueness.Relaxed);
                }

                definition.RootNamespace = parent;
            });
        }

        private static void DeleteAllExistingNamespaces(ComponentDefinition definition)
        {
            // Only the direct scoping children of the hierarchy root are deleted; their nested
            // namespaces are removed along with them.
            foreach (var envoy in definition.AssociatedEnvoyHierarchyRoot.Envoys.Where(envoy => envoy.IsScopingEnvoy()).ToList())
            {
                envoy.Delete();
            }
        }

        private static void AddRootEnvoysToEnvoyManager(ComponentDefinition definition)
        {
            var file = definition.File;

            // The content envoy manager is now the parent of the source model root. We must add it so that desired subtypes are correct.
            using (var transaction = definition.TransactionManager.BeginTransaction(nameof(AddRootEnvoysToEnvoyManager), TransactionPurpose.PersistData))
            {
                // This should be docuemnt.rootEnvoyManager, but nothing is currently attached so we will just retrieve it from the loaded file.
                var parent = file.Definitions.OfType<EnvoyManagerFile>().First();

                // Create the ScopingNamespace that wraps the entire component. If one exists (via source control or user action), we will find it.
                parent.AddNewEmbeddedDefinitionReference(EnvoyCreateInfo.CreateForNew(ComponentDefinitionEnvoyHierarchyRoot.ModelDefinitionTypeKeyword, LocalizedStrings.ComponentEditor_GlobalNamespaceDisplayName));

                // The content reference root gets its own name tracking scope, separate from the
                // global namespace added above.
                parent.AddNewNameTrackingScope(ComponentDefinitionContentReferenceRoot.ModelDefinitionTypeKeyword);

                transaction.Commit();
            }
        }

        /// <inheritdoc />
        protected override string CoerceStoragePathIfNecessary(Envoy envoy, string suggestedStoragePath)
        {
            // The path is only changed for envoys that belong to a component; all other envoys
            // keep the base result.
            var coercedStoragePath = base.CoerceStoragePathIfNecessary(envoy, suggestedStoragePath);

            if (IsComponentOwnedEnvoy(envoy))
            {
                IStorageManager environmentStorageManager = envoy.Project.StorageManager;

                // We should always skip to the parent directory when CSAR coerces the path like GallProject
                string desiredSubFolder = environmentStorageManager.GetDirectory(coercedStoragePath);
                if (envoy.RequiresItemFolder())
                {
                    // Item-folder envoys sit one folder deeper, so the parent is taken twice to
                    // reach the candidate component root.
                    desiredSubFolder = environmentStorageManager.GetDirectory(desiredSubFolder);
                }

                // For a relative path, the empty string never equals a directory from
                // GetDirectory, so the override below is skipped.
                string lvCompStoragePath = LongPath.IsPathRooted(coercedStoragePath) ? environmentStorageManager.GetDirectory(envoy.EnvoyManager.StoragePath) : string.Empty;

                // Only override the storage path if CSAR coerces the path to be in the component root folder
                if (desiredSubFolder.Equals(lvCompStoragePath, StringComparison.OrdinalIgnoreCase))
                {
                    string desiredFilename = environmentStorageManager.GetFileName(coercedStoragePath);
                    coercedStoragePath = envoy.CalculateComponentMemberStoragePath(lvCompStoragePath, desiredFilename);
                }
            }

            return coercedStoragePath;
        }

        private bool IsComponentOwnedEnvoy(Envoy envoy)
        {
            // The envoy belongs to a component when its envoy manager is referenced by a component
            // definition envoy.
            return envoy.Rooted && envoy.EnvoyManager.ReferencingEnvoy.IsComponentDefinitionEnvoy();
        }
    }
}
