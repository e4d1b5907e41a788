using System;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Restricted.ComponentEditor.SourceModel;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// Document type for component definitions.
    /// </summary>
    // The document and file type of ".gcomp" files, with the metadata 217's cache records for it.
    [ExportDocumentAndFileType("Application/Library", "ComponentDefinition", "Component", fileExtensions: ".gcomp", bundleDefaultPriority: .498, isUserCreatable: false)]
    [RequiresItemFolder]
    [System.ComponentModel.Composition.PartMetadata("ExportIdentifier", ExportIdentifierKey)]
    [DisallowAsComponentMember]
    [EnvoyManagerContainer]
    public class ComponentDocumentType : EnvoyManagerDocumentType
    {
        /// <summary>
        /// Published as part metadata to identify this export, so the value must stay constant.
        /// </summary>
        public const string ExportIdentifierKey = "{3E2022E7-1BDA-46A0-BFD6-828568F6B5BF}";

        /// <summary>
        /// Hook so we can build our own document
        /// </summary>
        protected override Document CreateDocumentCore(NationalInstruments.SourceModel.Envoys.Envoy envoy)
        {
            ComponentDocument retVal = new ComponentDocument { Host = Host };
            return retVal;
        }

        /// <summary>
        /// Gets the preferred parent for this envoy type
        /// </summary>
        /// <param name="parent">given parent</param>
        /// <param name="createInfo">EnvoyCreateInfo</param>
        /// <param name="secondaryParent">secondary parent</param>
        /// <returns>Preferred parent for this envoy type</returns>
        protected override Element GetPreferredParent(Element parent, EnvoyCreateInfo createInfo, out Envoy secondaryParent)
        {
            // Always null. ValidateParents asserts that there is no secondary parent.
            secondaryParent = null;

            // If the parent is a build spec, we can add directly to the build spec - no problem.
            // If the parent is a reference to a PackageInterfaceDefinition, that means we are adding
            // a component to a component dependency, so don't change its parent
            if (parent.IsBuildSpecificationEnvoy() || parent.GetSelfOrOwningPackageInterfaceDefinitionEnvoy() != null)
            {
                return parent;
            }

            // Otherwise, we want to find the default build spec and add the named component to the tree.
            ITargetScopeService owningTargetScope = parent.GetSelfOwningTargetScope();
            // Falls back to the given parent when there is no owning target scope, or when that
            // scope has no default build spec.
            return owningTargetScope?.GetDefaultBuildSpecEnvoy() ?? parent;
        }

        /// <summary>
        /// Gets the preferred parent for this envoy type, creating the default build spec if it doesn't already exist.
        /// In many cases, we can do this work in a legal way.  However, when new components are added to the project root (e.g. Lvi support),
        /// we have to violate the ownership rules in order to do our work.
        /// </summary>
        /// <param name="parent">given parent</param>
        /// <param name="createInfo">The create info</param>
        /// <returns>Preferred parent for this envoy type</returns>
        private Element GetPreferredParentUnsafe(Element parent, EnvoyCreateInfo createInfo)
        {
            // If we are actually creating a component reference, or the parent is a build spec, no problem here.
            if (createInfo.OverridingModelDefinitionType == (BindingKeyword)"ReferencedComponentDefinition" ||
                parent.IsBuildSpecificationEnvoy())
            {
                return parent;
            }

            // Unlike GetPreferredParent, this path may create a target and a default build spec.
            // It throws when the parent is not rooted, and when the only target found is the Null
            // Target. A target given as the parent is its own owning target (as in GetPreferredParent).
            ITargetScopeService owningTargetScope = parent.GetSelfOwningTargetScope();
            if (owningTargetScope == null)
            {
                if (!parent.Rooted)
                {
                    ExceptionGenerator.ThrowArgument("Parent must be rooted.");
                }

                // The parent is either the project itself or a definition whose referencing envoy
                // belongs to a project.
                Project project = parent.Definition as Project ?? parent.Definition.ReferencingEnvoy.Project;
                // Takes the first existing target. A default one is created only when the project
                // has none.
                ITargetScopeService target = project.GetTargets(GetTargetsOptions.UseScopingHints).FirstOrDefault() ??
                                             project.CreateDefaultTarget();
                if (target.IsNullTarget())
                {
                    ExceptionGenerator.ThrowArgument("Default Target can't be the Null Target.");
                }

                owningTargetScope = target;
            }

            // It's empty. Oops we should add the build spec.
            BuildSpecificationDefinition buildSpec = owningTargetScope.GetOrCreateDefaultBuildSpec();
            // The envoy that references the build spec is returned, because new envoys are added
            // under envoys.
            return buildSpec.ReferencingEnvoy;
        }

        /// <inheritdoc/>
        protected override void ValidateParents(Element parent, Envoy secondaryParent, EnvoyCreateInfo createInfo)
        {
            // Base validation runs first. The asserts then check the rules GetPreferredParent sets
            // up: an envoy parent and no secondary parent.
            base.ValidateParents(parent, secondaryParent, createInfo);

            Envoy primaryParent = parent as Envoy;
            Log.Assert((uint)0x29fb7ae8, primaryParent != null, "Expect the parent to be an Envoy");
            Log.Assert((uint)0xcc61d29d, secondaryParent == null, "ComponentDocumentType should not have a secondary parent");
        }

        /// <inheritdoc/>
        protected override Envoy AddEnvoyForFileCore(Element parent, EnvoyCreateInfo createInfo)
        {
            // The actual parent may differ from the requested one. The same realParent is used
            // later for loading and for duplication.
            var realParent = GetPreferredParentUnsafe(parent, createInfo);
            var envoy = base.AddEnvoyForFileCore(realParent, createInfo);
            // This runs once now and is also attached as a named post-transaction side effect, so
            // it runs again when the transaction is replayed. Unrooted envoys are skipped.
            Action updateAddedEnvoyPostTransaction = () =>
            {
                // This runs under a TransactionOptions.IgnoreAwait() context.  When this file is loaded on an editor
                // company that does not have the transaction lock (e.g. linking packages together), the task won't
                // complete until the lock is obtained under realParent's TransactionManager.  
                // Passing this transactionless lock allows that transaction to occur.
                if (envoy.Rooted)
                {
                    Task t = LoadAndInitializeAddedEnvoyForFileAsync(envoy, realParent);
                    // Neither task is awaited, so the load and the duplication can finish in
                    // either order, and both may finish after this method returns.
                    t.IgnoreAwait();

                    Task d = DuplicateComponentEnvoyToDefaultCompiledTargetAsync(realParent, envoy);
                    d.IgnoreAwait();
                }
            };
            updateAddedEnvoyPostTransaction();
            envoy.TransactionManager.AttachNamedPostTransactionSideEffect(envoy, nameof(AddEnvoyForFileCore), updateAddedEnvoyPostTransaction);
            return envoy;
        }

        /// <inheritdoc/>
        protected override EnvoyAndLoadResult AddEnvoyForStreamCore(Element parent, EnvoyCreateInfo createInfo)
        {
            var realParent = GetPreferredParentUnsafe(parent, createInfo);
            var envoyAndLoadResult = base.AddEnvoyForStreamCore(realParent, createInfo);
            // Same pattern as AddEnvoyForFileCore, using the load task already supplied with the
            // stream result.
            Action updateAddedEnvoyPostTransaction = () =>
            {
                // This runs under a TransactionOptions.IgnoreAwait() context.  When this file is loaded on an editor
                // company that does not have the transaction lock (e.g. linking packages together), the task won't
                // complete until the lock is obtained under realParent's TransactionManager.  
                // Passing this transactionless lock allows that transaction to occur.
                if (envoyAndLoadResult.Envoy.Rooted)
                {
                    Task t1 = LoadAndInitializeAddedEnvoyForStreamAsync(envoyAndLoadResult, realParent);
                    t1.IgnoreAwait();

                    Task t2 = DuplicateComponentEnvoyToDefaultCompiledTargetAsync(realParent, envoyAndLoadResult.Envoy);
                    t2.IgnoreAwait();
                }
            };
            updateAddedEnvoyPostTransaction();
            envoyAndLoadResult.Envoy.TransactionManager.AttachNamedPostTransactionSideEffect(envoyAndLoadResult.Envoy, nameof(AddEnvoyForStreamCore), updateAddedEnvoyPostTransaction);
            return envoyAndLoadResult;
        }

        /// <inheritdoc/>
        protected override ILockedSourceFile AddNewEnvoyCore(Element parent, EnvoyCreateInfo createInfo)
        {
            Element realParent = GetPreferredParentUnsafe(parent, createInfo);
            var file = base.AddNewEnvoyCore(realParent, createInfo);
            Envoy componentEnvoy = file.Envoy;

            var componentDefinition = componentEnvoy.GetAssociatedComponentDefinition();

            // Defaults are used when the caller supplied no create options.
            var componentCreateOptions = createInfo.QueryService<ComponentCreateOptions>().FirstOrDefault() ?? ComponentCreateOptions.DefaultComponentCreateOptions;
            var componentType = ComponentSubtypeHelpers.GetComponentSubtype(Host, componentCreateOptions.ComponentSubtypeIdentifier).Metadata.ComponentType;
            componentEnvoy.UpdateBindingKeywordsForComponentType(componentType);

            // Order matters. This step adds the hierarchy root that AddRootNamespace builds
            // namespaces under.
            AddRootEnvoysToEnvoyManager(componentDefinition);
            AddDefaultComponentConfiguration(componentDefinition, componentCreateOptions);
            AddRootNamespace(componentDefinition, componentCreateOptions.RootNamespace);

            // Users can opt to not have a default configuration, in which case we won't need a default configuration reference
            // A parent that is not itself a target (the project root) takes the target that owns the build spec chosen above.
            var target = parent.GetTargetScopeService() ?? realParent.GetOwningTargetScope();
            if (componentDefinition != null && target != null)
            {
                AddComponentConfigurationReferenceToDefaultBuildSpecification(componentDefinition, target);
            }

            // Add duplicate Component Member to the default compiled target and be ready to undo/redo
            // This runs under a TransactionOptions.IgnoreAwait() context.  When this file is loaded on an editor
            // company that does not have the transaction lock (e.g. linking packages together), the task won't
            // complete until the lock is obtained under realParent's TransactionManager.  
            // Passing this transactionless lock allows that transaction to occur.
            Task t = DuplicateComponentEnvoyToDefaultCompiledTargetAsync(realParent, componentEnvoy);
            // Not awaited, so the duplicate may appear after the file is returned.
            t.IgnoreAwait();

            return file;
        }

        /// <inheritdoc/>
        protected override bool CreateEmbeddedNameTrackingScopeOnAddNew
        {
            // No name-tracking scope is embedded here, because AddRootEnvoysToEnvoyManager adds
            // its own.
            get { return false; }
        }

        /// <summary>
        /// Duplicate the component envoy and its descendants to the default compiled target, if there is one.
        /// </summary>
        /// <param name="realParent">The realParent envoy.</param>
        /// <param name="componentEnvoy">The component document member.</param>
        private async Task DuplicateComponentEnvoyToDefaultCompiledTargetAsync(Element realParent, Envoy componentEnvoy)
        {
            Envoy defaultCompiledTargetEnvoy = Project.GetProject(realParent).FindDefaultCompiledTarget()?.GetDefaultBuildSpecEnvoy();
            // Skips the duplicate when there is no default compiled target or it has no default
            // build spec. Also skips it when the envoy was just added to that same spec, which
            // would otherwise duplicate it into itself.
            if (defaultCompiledTargetEnvoy != null && realParent != defaultCompiledTargetEnvoy)
            {
                Envoy duplicatedEnvoy = defaultCompiledTargetEnvoy.AddDuplicateEnvoy(componentEnvoy);
                // No duplicate was created, so there is nothing to load.
                if(duplicatedEnvoy != null)
                {
                    await LoadAndInitializeAddedEnvoyCoreAsync(duplicatedEnvoy.LoadAsync(), duplicatedEnvoy, defaultCompiledTargetEnvoy);
                }
            }
        }

        /// <summary>
        /// Finishes adding a memberEnvoy to the Envoy Manager tree by loading and initializing the hierarchy.
        /// </summary>
        /// <param name="envoy">Envoy to add.</param>
        /// <param name="realParent">The parent to use.</param>
        /// <remarks>Now can be called after the undo/redo isUndoRedoable flag is set.</remarks>
        /// <returns>The LoadAndInitializeAddedEnvoyForFileAsync task.</returns>
        private Task LoadAndInitializeAddedEnvoyForFileAsync(Envoy envoy, Element realParent)
        {
            // Load the descendant envoys 
            return LoadAndInitializeAddedEnvoyCoreAsync(envoy.LoadAsync(), envoy, realParent);
        }

        /// <summary>
        /// Finishes adding a member Envoy to the Envoy Manager tree by loading and initializing the hierarchy.
        /// </summary>
        /// <param name="envoyAndLoadResult">The Envoy to add and EnvoyLoadResult</param>
        /// <param name="realParent">The parent to use.</param>
        /// <remarks>Now can be called after the undo/redo isUndoRedoable flag is set.</remarks>
        /// <returns>A task.</returns>
        private Task LoadAndInitializeAddedEnvoyForStreamAsync(EnvoyAndLoadResult envoyAndLoadResult, Element realParent)
        {
            // Load the descendant envoys 
            return LoadAndInitializeAddedEnvoyCoreAsync(envoyAndLoadResult.LoadTask, envoyAndLoadResult.Envoy, realParent);
        }

        private async Task LoadAndInitializeAddedEnvoyCoreAsync(Task<ILockedSourceFile> loadTask, Envoy componentEnvoy, Element parent)
        {
            // first, load descendants of componentEnvoy
            try
            {
                // Disposing the awaited file at the end of the using block releases it only after
                // keyword initialization.
                using (await loadTask)
                {
                    // Keep in memory so we don't unload or have undesirable behavior on redo operations
                    componentEnvoy.PermanentlyKeepReferencedFileInMemory();
                    if (componentEnvoy.GetAssociatedComponentDefinition() != null)
                    {
                        var initializer = componentEnvoy.QueryService<IComponentTypeEnvoyKeywordsInitializer>().FirstOrDefault();
                        initializer?.InitializeComponentTypeEnvoyKeywords(componentEnvoy);
                    }
                }
            }
            catch (EnvoyLoadException)
            {
                // Ignore unresolved references
            }

            var componentDefinition = componentEnvoy.GetAssociatedComponentDefinition();
            var target = parent.GetTargetScopeService();

            if (componentDefinition != null && target != null)
            {
                AddComponentConfigurationReferenceToDefaultBuildSpecification(componentDefinition, target);
                // Only refreshes an editor that is already open. No document is opened here.
                this.Host.GetSharedExportedValue<IDocumentManager>().GetAlreadyBoundDocument(componentEnvoy)?.EditSite?.RefreshCommandContent(RefreshCommandOption.Full);
            }
        }

        private static void AddComponentConfigurationReferenceToDefaultBuildSpecification(ComponentDefinition componentDefinition, ITargetScopeService targetToAddCcrTo)
        {
            // Creates the default build spec when it is missing. The reference is assigned only
            // when a spec is returned, and any existing DefaultConfigurationReference is replaced.
            var defaultBuildSpecification = targetToAddCcrTo.GetOrCreateDefaultBuildSpec();
            if (defaultBuildSpecification != null)
            {
                componentDefinition.DefaultConfigurationReference = targetToAddCcrTo.GetOrCreateComponentConfigurationReferenceForComponent(componentDefinition);
            }
        }

        /// <summary>
        /// Sets up default configuration
        /// </summary>
        private static void AddDefaultComponentConfiguration(ComponentDefinition definition, ComponentCreateOptions componentCreateOptions)
        {
            // A configuration must be supplied, otherwise the component will not compile...
            if (definition.DefaultConfiguration == null)
            {
                // The outer check avoids opening a transaction when a configuration already
                // exists.
                definition.TransactionManager.TransactTopLevel("AddDefaultComponentConfiguration", TransactionPurpose.Persistent, () =>
                {
                    // Check again in case we are now the topLevel.
                    if (definition.DefaultConfiguration == null)
                    {
                        // Use the requested configuration name, otherwise the last part of the component name.
                        string defaultConfigName = string.IsNullOrWhiteSpace(componentCreateOptions.DefaultConfigurationName) ? componentCreateOptions.Name.Last : componentCreateOptions.DefaultConfigurationName;
                        // With no requested name, a component named Drivers.Motor gets a
                        // configuration named Motor. A name made only of whitespace counts as no
                        // name.
                        definition.AddDefaultComponentConfiguration(defaultConfigName, componentCreateOptions.ComponentSubtypeIdentifier);
                    }
                });
            }
        }

        /// <summary>
        /// Sets up root namespace
        /// </summary>
        private static void AddRootNamespace(ComponentDefinition definition, QualifiedName rootNamespace)
        {
            // Existing namespaces are deleted first. Then each identifier nests under the previous
            // one: for A.B.C, A goes under the hierarchy root, B under A, C under B, and
            // RootNamespace becomes C. With no identifiers, RootNamespace is the hierarchy root
            // itself. A clashing name gets a generated unique name.
            definition.TransactionManager.TransactTopLevel("AddRootNamespace", TransactionPurpose.Persistent, () =>
            {
                DeleteAllExistingNamespaces(definition);

                Envoy parentToUse = definition.AssociatedEnvoyHierarchyRoot;
                foreach (var namespaceComponent in rootNamespace.Identifiers)
                {
                    // Force uniqueness because the logic below does not give us the envoy we need to add.
                    parentToUse = definition.AddNewNamespaceWithNameUniquenessUnsafe(namespaceComponent, parentToUse, NameUniqueness.ForceUniquenessByGeneratingUniqueName);
                }
                definition.RootNamespace = parentToUse;
            });
        }

        /// <summary>
        /// Deletes all existing namespaces from the definition
        /// </summary>
        /// <param name="definition">Definition to cleanup.</param>
        private static void DeleteAllExistingNamespaces(ComponentDefinition definition)
        {
            foreach (Envoy namespaceEnvoy in definition.AssociatedEnvoyHierarchyRoot.Envoys.Where(envoy => envoy.IsScopingEnvoy()))
            {
                namespaceEnvoy.Delete();
            }
        }

        /// <summary>
        /// Sets up the necessary file structures
        /// </summary>
        /// <param name="definition">The component definition to modify.</param>
        private static void AddRootEnvoysToEnvoyManager(ComponentDefinition definition)
        {
            var definitionBoundary = definition.File;
            using (var trans = definition.TransactionManager.BeginTransaction("AddRootEnvoysToEnvoyManager", TransactionPurpose.Persistent))
            {
                // Throws if the file holds no EnvoyManagerFile definition.
                var definitionBoundaryCurrent = definitionBoundary.Definitions.OfType<EnvoyManagerFile>().First();

                // Adds the envoy hierarchy root under the localized global-namespace name, renamed
                // if that name is already taken.
                definitionBoundaryCurrent.AddNewEmbeddedDefinitionReference(EnvoyCreateInfo.CreateForNew(ComponentDefinitionEnvoyHierarchyRoot.ModelDefinitionTypeKeyword, Resources.LocalizedStrings.ComponentEditor_GlobalNamespaceDisplayName, NameUniqueness.ForceUniquenessByGeneratingUniqueName, null));
                definitionBoundaryCurrent.AddNewNameTrackingScope(ComponentDefinitionContentReferenceRoot.ModelDefinitionTypeKeyword);
                trans.Commit();
            }
        }

        /// <inheritdoc/>
        protected override string CoerceStoragePathIfNecessary(Envoy envoy, string suggestedStoragePath)
        {
            string retVal = base.CoerceStoragePathIfNecessary(envoy, suggestedStoragePath);

            var isComponentOwnedEnvoy = IsComponentOwnedEnvoy(envoy);
            if (isComponentOwnedEnvoy)
            {
                // The container for member envoys owned by a component is the container
                // for all other component members, e.g. .ctt and .cwm. If the path
                // is the same as that of the folder in which member envoys container is located,
                // then append the component member's name to the directory.
                // This name may result in a directory with the same name as the component,
                // and eventually we should have separate directories for all component members.
                var sp = envoy.Project.StorageManager;
                var dir = sp.GetDirectory(retVal);
                if (envoy.RequiresItemFolder())
                {
                    // Get that directories parent if we are a GroupFoldersByType component
                    dir = sp.GetDirectory(dir);
                }
                // A relative path is compared against an empty string, so it matches only when its
                // directory is empty.
                var directoryOfEnvoyManager = NationalInstruments.Core.IO.LongPath.IsPathRooted(retVal) ? sp.GetDirectory(envoy.EnvoyManager.StoragePath) : string.Empty;
                // The comparison ignores case. For example, C:\Proj\Comp\x and c:\proj\comp match,
                // so the path is rebuilt from the member's file name under the envoy manager's
                // directory.
                if(dir.Equals(directoryOfEnvoyManager, StringComparison.OrdinalIgnoreCase))
                {
                    // Add member name to directory path
                    var fileName = sp.GetFileName(retVal);
                    retVal = envoy.CalculateComponentMemberStoragePath(directoryOfEnvoyManager, fileName);
                }
            }

            return retVal;
        }

        private bool IsComponentOwnedEnvoy(Envoy envoy)
        {
            // Because of the short-circuit, the envoy manager is read only for rooted envoys.
            return envoy.Rooted && envoy.EnvoyManager.ReferencingEnvoy.IsComponentDefinitionEnvoy();
        }
    }
}
