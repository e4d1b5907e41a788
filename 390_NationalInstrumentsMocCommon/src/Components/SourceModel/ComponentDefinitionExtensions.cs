using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon.Components.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    /// <summary>
    /// Extensions to the ComponentDefinition.
    /// </summary>
    public static class ComponentDefinitionExtensions
    {
        /// <summary>
        /// Gets the <see cref="ComponentConfigurationReference"/> from the component definition's <see cref="ComponentDefinition.DefaultConfigurationReference"/> property.
        /// If the <see cref="ComponentDefinition.DefaultConfigurationReference"/> property is NULL, then this method will create the configuration reference.
        /// </summary>
        /// <param name="componentDefinition"> The component definition to query for the configuration information.</param>
        /// <returns> The component configuration reference for the provided component definition.</returns>
        /// <remarks>
        /// The code assumes that the component definition is attached to the fciproj. If this is not the case then the operation will fail.
        /// </remarks>
        public static ComponentConfigurationReference GetOrCreateDefaultComponentConfigurationReference(this ComponentDefinition componentDefinition)
        {
            ComponentConfigurationReference configurationReference = componentDefinition.DefaultConfigurationReference;
            // A reference that is detached or still detaching is treated as missing. A new one is
            // resolved, so callers never get back an element that is leaving the model.
            if (configurationReference == null || ((Element)configurationReference).IsDetachedOrDetaching())
            {
                // The component's own owning target is preferred. The project's active target is
                // only a fallback when the component sits under no real target.
                ITargetScopeService target = ((Element)componentDefinition).GetOwningTrueTargetScope();
                if (target.IsNullTarget())
                {
                    target = componentDefinition.ReferencingEnvoy.Project.ActiveTarget;
                }
                configurationReference = target.GetOrCreateComponentConfigurationReferenceForComponent(componentDefinition);
                // The result is cached back on the definition, so the next call skips the
                // build-specification search as long as it stays attached.
                componentDefinition.DefaultConfigurationReference = configurationReference;
            }
            return configurationReference;
        }

        // Finds the configuration reference of the component in the target's default build specification, creating it if needed.
        internal static ComponentConfigurationReference GetOrCreateComponentConfigurationReferenceForComponent(this ITargetScopeService target, ComponentDefinition componentDefinition)
        {
            // The search and any addition both happen in the target's default build specification,
            // which is created first if it does not exist yet.
            BuildSpecificationDefinition buildSpecification = DefaultComponentHelpers.GetOrCreateDefaultBuildSpec(target);
            ComponentConfigurationReference configurationReference = null;
            // The build specification and each configuration are read under model read locks. The
            // inner lock is taken only for configurations that are not null.
            using (((Element)buildSpecification).AcquireModelReadLock())
            {
                foreach (ComponentConfigurationReference componentConfigurationReference in buildSpecification.ComponentConfigurationReferences)
                {
                    if (componentConfigurationReference.Configuration != null)
                    {
                        using (((Element)componentConfigurationReference.Configuration).AcquireModelReadLock())
                        {
                            // The match is by reference equality on the component definition. The
                            // first matching entry wins, and any later duplicates are ignored.
                            if (componentConfigurationReference.Configuration.ComponentDefinition == componentDefinition)
                            {
                                configurationReference = componentConfigurationReference;
                                break;
                            }
                        }
                    }
                }
            }

            // The new entry is added only after the read lock is released. Adding it while still
            // holding the read lock would mean writing to the model during the read.
            if (configurationReference == null)
            {
                // A transaction is opened only if none is already active, and it is marked
                // non-user. When the element has no transaction manager, tm is null and the add
                // runs with no transaction of its own.
                using (var tm = ((Element)buildSpecification).TransactionManager?.BeginTransactionIfNecessary("Add the default component reference", TransactionPurpose.NonUser))
                {
                    // The new entry always points at the component's DefaultConfiguration, not at
                    // any other configuration.
                    configurationReference = buildSpecification.AddNewComponentConfigurationReference(componentDefinition.DefaultConfiguration);
                    tm?.Commit();
                }
            }

            return configurationReference;
        }

        /// <summary>
        /// Licenses the specified component definition.
        /// </summary>
        /// <param name="componentDefinition">The component definition to be licensed.</param>
        /// <param name="licenseFeatureName">Name of the license feature to license this component.</param>
        /// <param name="licenseVersion">Version of the license feature to license this component.</param>
        /// <param name="protectSourceFiles">Flag to protect all source files of this component.</param>
        /// <returns>An envoy that contains the license details information</returns>
        public static Envoy LicenseComponent(this ComponentDefinition componentDefinition, string licenseFeatureName, string licenseVersion, bool protectSourceFiles)
        {
            // Licensing creates and edits model elements, so a definition that is detached or
            // being detached is rejected before anything changes.
            if (componentDefinition.State != ElementState.Attached)
            {
                throw new InvalidOperationException("The ComponentDefinition must be attached when we license it.");
            }

            var licenseEnvoy = componentDefinition.GetLicensingEnvoy();

            if (licenseEnvoy == null)
            {
                // If the license envoy is null, it means that we do not have an embedded reference to one
                // We will create an embedded reference and its respective license envoy from the associated definition envoy root (see 366320)
                var newGuid = Guid.NewGuid();
                // A fresh Guid name keeps the new embedded license definition from clashing with
                // an existing name under the content reference root.
                licenseEnvoy = componentDefinition.ComponentContentReferenceRoot.AddNewEmbeddedDefinitionReference(
                    EnvoyCreateInfo.CreateForNew(LicenseDefinition.ModelDefinitionTypeKeyword,
                        new QualifiedName(newGuid.ToString())));
            }

            // The "as" cast gives null if the envoy's definition is not a LicenseDefinition, and
            // the next line would then throw.
            var licenseDefinition = licenseEnvoy.ReferenceDefinition as LicenseDefinition;
            licenseDefinition.SetLicenseDetails(licenseFeatureName, licenseVersion);
            // This only records the protection flag on the definition. The protection itself is
            // applied when the component is built.
            componentDefinition.ProtectWhenBuilt = protectSourceFiles;

            return licenseEnvoy;
        }

        /// <summary>
        /// Licenses the specified locked source file with the license stored in the associated Component Definition
        /// If there is no file in lockedSourceFile object, no action is taken
        /// </summary>
        /// <param name="componentDefinition">The component definition that owns the license.</param>
        /// <param name="lockedSourceFile">The locked source file to be licensed.</param>
        public static void LicenseSourceFile(this ComponentDefinition componentDefinition, ILockedSourceFile lockedSourceFile)
        {
            // When the referencing envoy offers no protect-and-license service, this call is
            // silently a no-op.
            componentDefinition.GetProtectedAndLicenseService()?.LicenseSourceFile(lockedSourceFile);
        }

        /// <summary>
        /// Protects the specified locked source file and licenses it with the license stored in the associated Component Definition.
        /// </summary>
        /// <param name="componentDefinition">The component definition that owns the license.</param>
        /// <param name="lockedSourceFile">The locked source file.</param>
        public static void ProtectSourceFile(this ComponentDefinition componentDefinition, ILockedSourceFile lockedSourceFile)
        {
            componentDefinition.GetProtectedAndLicenseService()?.ProtectSourceFile(lockedSourceFile);
        }

        private static IProtectAndLicenseComponentMemberService GetProtectedAndLicenseService(this ComponentDefinition componentDefinition)
        {
            // Only the first registered service is used; any others are ignored.
            return ((Element)componentDefinition.ReferencingEnvoy).QueryService<IProtectAndLicenseComponentMemberService>().FirstOrDefault();
        }

        /// <summary>
        /// Imports the specified files at the specified relative paths under the specified parent into the specified component definition.
        /// </summary>
        /// <param name="componentDefinition">The component definition being constructed.</param>
        /// <param name="parentEnvoy">The envoy beneath which to import the files.</param>
        /// <param name="filePaths">The file paths to import.</param>
        /// <returns>The envoys for each new imported file.</returns>
        /// <exception cref="ArgumentNullException">If <paramref name="componentDefinition"/> is null or <paramref name="filePaths"/> is null.</exception>
        /// <exception cref="ArgumentException">If <paramref name="parentEnvoy"/> is not a real envoy.</exception>
        /// <exception cref="AggregateException">If the source model fails to load any of the <paramref name="filePaths"/>.</exception>
        [SuppressMessage("Microsoft.Reliability", "CA2007:ConsiderCallingConfigureAwait",
            Justification = "Either use of ConfigureAwait has no effect in this method or ConfigureAwait is unnecessary", Scope = "member")]
        internal static async Task<IEnumerable<Envoy>> ImportFilesAsync(this ComponentDefinition componentDefinition, Envoy parentEnvoy, IEnumerable<string> filePaths)
        {
            // This is a throwing wrapper over TryImportFilesAsync. The import transaction has
            // already been committed before failures are checked, so any imports that succeeded
            // stay in the model.
            var importer = await componentDefinition.TryImportFilesAsync(parentEnvoy, filePaths);
            if (!importer.ImportSucceeded)
            {
                // Failures that carry no exception are turned into an InvalidOperationException
                // with their user-visible message, so every failure appears in the
                // AggregateException.
                throw new AggregateException(importer.ImportFailures.Select(failure => failure.Exception ?? new InvalidOperationException(failure.UserVisibleMessage)));
            }
            return importer.ImportedEnvoys;
        }

        /// <summary>
        /// Try to import the specified files at the specified relative paths under the specified parent into the specified component definition.
        /// </summary>
        /// <param name="componentDefinition">The component definition being constructed.</param>
        /// <param name="parentEnvoy">The envoy beneath which to import the files.</param>
        /// <param name="filePaths">The file paths to import.</param>
        /// <returns>A component file importer, with data for whether the import succeded as well as imported envoys or failures.</returns>
        /// <exception cref="ArgumentNullException">If <paramref name="componentDefinition"/> is null or <paramref name="filePaths"/> is null.</exception>
        /// <exception cref="ArgumentException">If <paramref name="parentEnvoy"/> is not a real envoy.</exception>
        [SuppressMessage("Microsoft.Reliability", "CA2007:ConsiderCallingConfigureAwait", Justification = "Either use of ConfigureAwait has no effect in this method or ConfigureAwait is unnecessary", Scope = "member")]
        internal static async Task<ComponentFileImporter> TryImportFilesAsync(this ComponentDefinition componentDefinition, Envoy parentEnvoy, IEnumerable<string> filePaths)
        {
            var storageManager = parentEnvoy.Project.StorageManager;

            // filePaths are all relative
            var fileStreamInfos = new List<FileStreamInfo>();
            foreach (var filePath in filePaths)
            {
                // Each relative path is resolved against the project's storage manager. The file
                // name also comes from the relative path.
                fileStreamInfos.Add(new FileStreamInfo(storageManager.MakeFullStoragePath(filePath), storageManager.GetFileName(filePath), null));
            }

            var importer = new ComponentFileImporter(parentEnvoy, fileStreamInfos);
            // All file imports share one transaction and are committed together.
            using (var transaction = componentDefinition.TransactionManager.BeginTransaction("Import files", TransactionPurpose.Other))
            {
                importer.Import();
                transaction.Commit();
            }
            // Refactoring runs after the commit, outside the transaction, so it works on envoys
            // that are already in the model.
            await importer.RefactorEnvoysAsync();
            return importer;
        }

        /// <summary>
        /// Adds the new file.
        /// </summary>
        /// <param name="componentDefinition">The component definition.</param>
        /// <param name="qualifiedName">The new envoy name.</param>
        /// <param name="info">The envoy type information.</param>
        /// <param name="fileType">The type of the file to create.</param>
        /// <param name="parentEnvoy">The parent envoy. Must be specified if the component definition does not have a createable root.</param>
        /// <returns>
        /// The envoy representing the new file.
        /// </returns>
        public static ILockedSourceFile AddNewFile(this ComponentDefinition componentDefinition, QualifiedName qualifiedName, IFileTypeInfo info, IFileType fileType, Envoy parentEnvoy)
        {
            var envoyCreateInfo = EnvoyCreateInfo.CreateForNew(info.ModelDefinitionType, qualifiedName);

            return componentDefinition.AddNewFile(fileType, parentEnvoy, envoyCreateInfo);
        }

        internal static ILockedSourceFile AddNewFile(this ComponentDefinition componentDefinition, IFileType fileType, Envoy parentEnvoy, EnvoyCreateInfo envoyCreateInfo)
        {
            // A null parent falls back to the default parent. A parent outside the component's
            // hierarchy throws before any transaction is opened.
            parentEnvoy = EnsureValidParentEnvoy(parentEnvoy, componentDefinition);
            ILockedSourceFile returnvalue;
            using (var transaction = parentEnvoy.TransactionManager.BeginTransactionIfNecessary("ComponentExtensions.AddNewFile", TransactionPurpose.Other))
            {
                returnvalue = fileType.AddNewEnvoy(parentEnvoy, envoyCreateInfo);
                transaction?.Commit();
            }
            return returnvalue;
        }

        internal static bool CanAddAsExistingFile(this ComponentDefinition componentDefinition, string fileExtension)
        {
            var extensionInfo = componentDefinition.Host.GetSharedExportedValue<IFileTypeManager>().GetFileTypeAndInfoForExtension(fileExtension);
            return ComponentMemberFileTypeSupport.IsFileTypeAllowedOnComponent(extensionInfo?.Metadata, fileExtension, componentDefinition.Host);
        }

        /// <summary>
        /// Adds the existing file.
        /// </summary>
        /// <param name="componentDefinition">The component definition.</param>
        /// <param name="parentEnvoy">The parent envoy.</param>
        /// <param name="filePath">The file to add.</param>
        /// <param name="modelDefinitionType">Forces ModelDefinitionType to be the provided value, if not empty.</param>
        /// <returns>
        /// The envoy representing the existing file.
        /// </returns>
        public static Envoy AddExistingFile(this ComponentDefinition componentDefinition, Envoy parentEnvoy, string filePath, BindingKeyword modelDefinitionType)
        {
            var extension = StringUtilities.GetFileNameExtension(filePath);
            var fileTypeManager = componentDefinition.Host.GetSharedExportedValue<IFileTypeManager>();
            // An explicit model definition type overrides lookup by extension. An empty keyword
            // means the lookup goes by file extension.
            var fileTypeAndInfo = modelDefinitionType.IsEmpty() ? fileTypeManager.GetFileTypeAndInfoForExtension(extension) : fileTypeManager.GetFileTypeAndInfo(modelDefinitionType);
            if (fileTypeAndInfo == null)
            {
                // Unknown types become external files, and a given parent is not validated on this
                // path (an icon file goes under the component's own envoy); a null parent is defaulted.
                fileTypeAndInfo = fileTypeManager.GetFileTypeAndInfo(NationalInstruments.ExternalFileSupport.SourceModel.ExternalFileType.ModelDefinitionTypeKeyword);
                parentEnvoy = parentEnvoy ?? EnsureValidParentEnvoy(null, componentDefinition);
            }
            else
            {
                parentEnvoy = EnsureValidParentEnvoy(parentEnvoy, componentDefinition);
            }

            // A file type the component does not allow gives null rather than an exception, so
            // callers must handle a null result.
            if (!ComponentMemberFileTypeSupport.IsFileTypeAllowedOnComponent(fileTypeAndInfo.Metadata, extension, componentDefinition.Host))
            {
                return null;
            }
            var fileType = fileTypeAndInfo.Value;
            var envoyCreateInfo = EnvoyCreateInfo.CreateForFile(fileTypeAndInfo.Metadata.ModelDefinitionType, filePath);
            Envoy envoy;
            using (var transaction = parentEnvoy.TransactionManager.BeginTransactionIfNecessary("ComponentExtensions.AddExistingFile", TransactionPurpose.Other))
            {
                envoy = fileType.AddEnvoyForFile(parentEnvoy, envoyCreateInfo);
                transaction?.Commit();
            }
            return envoy;
        }

        /// <summary>
        /// Adds the existing file.
        /// </summary>
        /// <param name="componentDefinition">The component definition.</param>
        /// <param name="parentEnvoy">The parent envoy.</param>
        /// <param name="filePath">The file to add.</param>
        /// <returns>
        /// The envoy representing the existing file.
        /// </returns>
        public static Envoy AddExistingFile(this ComponentDefinition componentDefinition, Envoy parentEnvoy, string filePath)
        {
            return componentDefinition.AddExistingFile(parentEnvoy, filePath, BindingKeyword.Empty);
        }

        private static Envoy EnsureValidParentEnvoy(Envoy parentEnvoy, ComponentDefinition componentDefinition)
        {
            if (parentEnvoy == null)
            {
                parentEnvoy = componentDefinition.GetDefaultParentEnvoy();
            }
            else if (componentDefinition.AssociatedEnvoyHierarchyRoot != parentEnvoy && !componentDefinition.AssociatedEnvoyHierarchyRoot.IsAncestorOf(parentEnvoy))
            {
                var errorMessage = string.Format(CultureInfo.InvariantCulture, "Parent envoy {0} must be (or a descendant of) the configuration's component definition's AssociatedEnvoyHierarchyRoot", parentEnvoy.MakeDebugAbsoluteQualifiedName());
                throw new ArgumentException(errorMessage, nameof(parentEnvoy));
            }

            return parentEnvoy;
        }

        /// <summary>
        /// Adds a new namespace relative to the specified parent envoy having the specified name.
        /// </summary>
        /// <param name="componentDefinition">The component definition under which to add the file.</param>
        /// <param name="name">The name of the new namespace.</param>
        /// <param name="parentEnvoy">The envoy to which to add the new namespace.</param>
        /// <returns>
        /// The envoy representing the new namespace.
        /// </returns>
        /// <exception cref="ArgumentException">Parent <paramref name="parentEnvoy"/> is not the root namespace for the associated <see cref="ComponentDefinition"/> nor a descendant of it.</exception>
        public static Envoy AddNewNamespace(this ComponentDefinition componentDefinition, string name, Envoy parentEnvoy)
        {
            if (parentEnvoy == null)
            {
                parentEnvoy = componentDefinition.GetDefaultParentEnvoy();
            }
            else if (!componentDefinition.IsRootNamespaceOrDescendant(parentEnvoy))
            {
                var message = FormattableString.Invariant($"Parent envoy {parentEnvoy.MakeDebugAbsoluteQualifiedName()} is not a descendant of component's root namepsace {componentDefinition.RootNamespace.MakeDebugAbsoluteQualifiedName()}");
                throw new ArgumentException(message, nameof(parentEnvoy));
            }

            // NameUniqueness.Descendant is passed as the scope in which the new name must be
            // unique.
            return componentDefinition.AddNewNamespaceWithNameUniquenessUnsafe(name, parentEnvoy, NameUniqueness.Descendant);
        }

        internal static Envoy AddNewNamespaceWithNameUniquenessUnsafe(this ComponentDefinition componentDefinition, string name, Envoy parentEnvoy, NameUniqueness uniquenessScope)
        {
            return ((IQualifiedScopeService)parentEnvoy.AddNewAutoResolveUpScope(new QualifiedName(name), uniquenessScope)).Envoy;
        }

        internal static bool IsRootNamespaceOrDescendant(this ComponentDefinition componentDefinition, Envoy envoy)
        {
            return componentDefinition.RootNamespace == envoy || componentDefinition.RootNamespace.IsAncestorOf(envoy);
        }

        /// <summary>
        /// Adds a new namespace comporising of the specified name to the root namespace of the specified componentDefinition.
        /// </summary>
        /// <param name="componentDefinition">The component definition under which to add the file.</param>
        /// <param name="name">The name of the new namespace.</param>
        /// <returns>
        /// The envoy representing the new namespace.
        /// </returns>
        public static Envoy AddNewNamespaceUnderRootNamespace(this ComponentDefinition componentDefinition, string name)
        {
            // If RootNamespace is null, the hierarchy root is passed. AddNewNamespace then checks
            // it against the null root namespace.
            return componentDefinition.AddNewNamespace(name, componentDefinition.RootNamespace ?? componentDefinition.AssociatedEnvoyHierarchyRoot);
        }

        /// <summary>
        /// Gets the default parent envoy for the specified component definition.
        /// </summary>
        /// <param name="componentDefinition">The component definition.</param>
        public static Envoy GetDefaultParentEnvoy(this ComponentDefinition componentDefinition)
        {
            return componentDefinition.RootNamespace ?? componentDefinition.AssociatedEnvoyHierarchyRoot;
        }

        /// <summary>
        /// Changes the parent envoy that owns the list of envoys and asynchronously refactors them.
        /// </summary>
        /// <param name="componentDefinition">Component definition involved in the refactor operation.</param>
        /// <param name="envoys">The list of envoys.</param>
        /// <param name="parentEnvoy">The new parent envoy.</param>
        /// <returns>A task that contains the collection of locked source files for the envoys that were refactored.</returns>
        public static Task<IEnumerable<ILockedSourceFile>> ReparentAndRefactorAsync(this ComponentDefinition componentDefinition,
            IList<Envoy> envoys, Envoy parentEnvoy)
        {
            return componentDefinition.ReparentAndRefactorAsync(envoys, parentEnvoy, null);
        }

        /// <summary>
        /// Changes the parent envoy that owns the list of envoys and asynchronously refactors them.
        /// </summary>
        /// <param name="componentDefinition">Component definition involved in the refactor operation.</param>
        /// <param name="envoys">The list of envoys.</param>
        /// <param name="parentEnvoy">The new parent envoy.</param>
        /// <param name="progress">An optional progress callback to be invoked as each component is refactored.</param>
        /// <returns>A task that contains the collection of locked source files for the envoys that were refactored.</returns>
        public static Task<IEnumerable<ILockedSourceFile>> ReparentAndRefactorAsync(this ComponentDefinition componentDefinition,
            IList<Envoy> envoys, Envoy parentEnvoy, RefactorOperationProgress progress)
        {
            // The new parent must belong to this component, so items cannot be moved into another
            // component.
            if (parentEnvoy.GetOwningComponentDefinitionEnvoy() != componentDefinition.ReferencingEnvoy)
            {
                ExceptionGenerator.ThrowArgument(FormattableString.Invariant($"The new parent {parentEnvoy} for the items being reparented should be under the component {componentDefinition}."));
            }

            // An empty list finishes at once with an empty result and creates no operation.
            if (envoys.Any())
            {
                var operation = new ComponentReparentAndRefactorOperation(parentEnvoy, envoys, string.Empty);
                return operation.ReparentAndRefactorAsync(progress);
            }
            else
            {
                return Task.FromResult(Enumerable.Empty<ILockedSourceFile>());
            }
        }

        // InitializeComponentItemPropertiesOnAllConfigurations actually doesn't need to look at all configurations (only the active config and its roots), but it needs the entire hierarchy
        // at our current stage of the flow, to support refactoring under an existing envoy before it can iterate its root
        internal static void InitializeComponentItemPropertiesOnAllConfigurations(this ComponentDefinition component, IEnumerable<Envoy> ownedEnvoys)
        {
            var defaultInitialService = new DefaultComponentItemInitialPropertiesService();

            // Only rooted envoys get initial properties.
            foreach (var rootedEnvoy in ownedEnvoys.Where(e => e.Rooted))
            {
                // Envoys that offer no initial-properties service of their own share one default
                // service.
                var componentItemInitService = rootedEnvoy.QueryService<ComponentItemInitialPropertiesService>().FirstOrDefault() ?? defaultInitialService;
                foreach (var configuration in component.Configurations)
                {
                    // At most one property is set per configuration, in priority order:
                    // always-include, then exported, then top-level.
                    if (componentItemInitService.ShouldSetAlwaysInclude(rootedEnvoy, configuration.ComponentSubtype))
                    {
                        configuration.MakeAlwaysIncludeIfAllowed(rootedEnvoy);
                    }
                    else if (componentItemInitService.ShouldSetExported(rootedEnvoy, configuration.ComponentSubtype))
                    {
                        configuration.MakeExportedIfAllowed(rootedEnvoy);
                    }
                    else if (componentItemInitService.ShouldSetTopLevel(rootedEnvoy, component))
                    {
                        configuration.MakeTopLevelIfAllowed(rootedEnvoy);
                    }
                }
            }
        }

        internal static ComponentConfiguration GetComponentConfigurationByName(this ComponentDefinition componentDefinition, string configurationName)
        {
            // Names are compared with ordinal string equality. This returns null when no
            // configuration has the name.
            return componentDefinition.Configurations.FirstOrDefault(c => c.Name == configurationName);
        }

        internal static string UniquifyConfigurationName(this ComponentDefinition componentDefinition, string configurationName)
        {
            int suffix = 1;
            var baseConfigName = configurationName;
            // The first free name tries suffix 2, not 1. For example, with "Debug" and "Debug_2"
            // taken, "Debug" becomes "Debug_3". A name that is not taken comes back unchanged.
            var currentConfigNames = componentDefinition.Configurations.Select(cfg => cfg.Name).ToHashSet();
            while (currentConfigNames.Contains(configurationName))
            {
                suffix++;
                configurationName = baseConfigName + "_" + suffix;
            }
            return configurationName;
        }

        // Removes a component item from all configurations
        internal static void RemoveComponentItem(this ComponentDefinition componentDefinition, Envoy componentItemEnvoy)
        {
            foreach (var config in componentDefinition.Configurations)
            {
                config.RemoveComponentItemProperties(componentItemEnvoy);
            }
        }

        /// <summary>
        /// Traverse the component definition hierachy downwards in a breadth first visit and return the envoys.
        /// </summary>
        /// <param name="componentDefinition"> The component definition that gets used to get the breadth first envoys.</param>
        /// <returns>Envoys from the component definition found via the breadth first search.</returns>
        public static IEnumerable<Envoy> GetDescendantEnvoysBreadthFirst(this ComponentDefinition componentDefinition)
        {
            using (var lockManager = new SourceModelHierarchyLockingManager())
            {
                // ToList forces the lazy traversal to run while the lock manager is still alive.
                // If it were returned unevaluated, the enumeration would run after the locks were
                // disposed.
                return componentDefinition.GetDescendantEnvoysBreadthFirst(lockManager).ToList();
            }
        }

        private static IEnumerable<Envoy> GetDescendantEnvoysBreadthFirst(this ComponentDefinition componentDefinition, SourceModelHierarchyLockingManager lockManager)
        {
            Verifier.VerifyArgumentIsNotNull(componentDefinition, "componentDefinition");
            // Note the lock needs to be uptaken before the enumerable is accessed (because it is recursive we need the locks for the lazy enumerables.)
            // This also means we can't nest the lock manager as it (does not have to be thread safe)
            return componentDefinition.AssociatedEnvoyHierarchyRoot.GetDescendantsBreadthFirst(lockManager, elem => elem.RecurseIntoEnvoyManagers(EnvoySearchFlags.None)).OfType<Envoy>();
        }

        /// <summary>
        /// Gets descendant envoys that are referenced files (that are not content references).
        /// These files are non-text typed fbr files, external file envoys for back-compat (e.g. xml), and binary files with other extensions.
        /// </summary>
        /// <param name="componentDefinition">The component definition under which to perform the search through.</param>
        /// <returns>Filepaths defined as referenced file envoys.</returns>
        public static IEnumerable<Envoy> GetDescendantReferencedFileEnvoys(this ComponentDefinition componentDefinition)
        {
            return componentDefinition.GetDescendantEnvoysBreadthFirst()
                .Where(envoy => envoy.IsReferencedFileEnvoy() && !envoy.IsContentReference());
        }

        /// <summary>
        /// Gets descendant envoys that are source files including content envoys.
        /// These files are text typed fbr files, external file envoys for back-compat (e.g. xml).
        /// </summary>
        /// <param name="componentDefinition">The component definition under which to perform the search through.</param>
        /// <returns>Filepaths defined as token envoys.</returns>
        public static IEnumerable<Envoy> GetDescendantSourceFileEnvoys(this ComponentDefinition componentDefinition)
        {
            return componentDefinition.GetDescendantEnvoysBreadthFirst()
                .Where(envoy => envoy.IsSourceFileReference());
        }

        internal static IEnumerable<Envoy> GetDescendantSourceFileEnvoys(this ComponentDefinition componentDefinition, SourceModelHierarchyLockingManager lockManager)
        {
            return componentDefinition.GetDescendantEnvoysBreadthFirst(lockManager)
                .Where(envoy => envoy.IsSourceFileReference());
        }

        internal static IEnumerable<Envoy> GetSupportFileEnvoys(this ComponentDefinition componentDefinition, IEnumerable<string> extensions)
        {
            // This is a lazy iterator: the extension filter runs only while the caller enumerates.
            // Only the definition manager's own source-file envoys are checked, not nested ones.
            foreach (var subEnvoy in componentDefinition.EnvoyManager.EnvoysInSourceFile)
            {
                if (IsSupportFileWithSpecificExtension(subEnvoy, extensions))
                {
                    yield return subEnvoy;
                }
            }
        }

        private static bool IsSupportFileWithSpecificExtension(Envoy envoy, IEnumerable<string> extensions)
        {
            if (!envoy.IsExternalFile())
            {
                return false;
            }
            return IsSupportFileWithSpecificExtension(envoy.Name.Last, extensions);
        }

        private static bool IsSupportFileWithSpecificExtension(string filename, IEnumerable<string> extensions)
        {
            var extension = LongPath.GetExtension(filename);
            // Names with no extension never match, even if the list contains an empty string.
            if (string.IsNullOrEmpty(extension))
            {
                return false;
            }
            // Extensions are compared ordinally and ignoring case, so ".XML" matches ".xml". Each
            // entry must include the leading dot, the form in which LongPath.GetExtension returns
            // it.
            return extensions.Any(ext => extension.Equals(ext, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Traverse the Component Definition hierachy downwards in a breadth first visit and returns all children envoys that are of type scope(namespace).
        /// </summary>
        /// <param name="componentDefinition">The component definition under which to perform the search through.</param>
        /// <returns> The envoys for each child namespace of the component definition.</returns>
        public static IEnumerable<Envoy> GetDescendantComponentNamespaces(this ComponentDefinition componentDefinition)
        {
            using (var lockManager = new SourceModelHierarchyLockingManager())
            {
                // The list is built before the lock manager is disposed, for the same reason as in
                // GetDescendantEnvoysBreadthFirst.
                return componentDefinition.GetDescendantComponentNamespaces(lockManager).ToList();
            }
        }

        internal static IEnumerable<Envoy> GetDescendantComponentNamespaces(
            this ComponentDefinition componentDefinition,
            SourceModelHierarchyLockingManager lockManager)
        {
            Verifier.VerifyArgumentIsNotNull(componentDefinition, "componentDefinition");

            // This is used to add new namespaces when importing fci sources, Namespaces are envoys that have a BindingKeyword of Scope. 
            var breadthFirstItems = componentDefinition.AssociatedEnvoyHierarchyRoot.GetDescendantsBreadthFirst(lockManager);
            // Only descendants that are qualified scopes are kept, and each one is returned as its
            // referencing envoy.
            return breadthFirstItems.OfType<IQualifiedScope>().Select(scope => scope.ReferencingEnvoy);
        }

        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "bool", Justification = "This method can't work with out for HB 14. Thus made second one with out paramater.")]
        public static bool IsLocked(this ComponentDefinition componentDefinition)
        {
            Verifier.VerifyArgumentIsNotNull(componentDefinition, nameof(componentDefinition));
            // The message is thrown away; this overload only reports whether the definition is
            // locked.
            return IsLocked(componentDefinition, out string lockedMessage);
        }

        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "bool", Justification = "lockReason is parameter name.")]
        internal static bool IsLocked(this ComponentDefinition componentDefinition, out string lockedMessage)
        {
            Verifier.VerifyArgumentIsNotNull(componentDefinition, nameof(componentDefinition));
            ILockReasonProvider lockProvider = null;
            lockedMessage = string.Empty;
            // If the referencing envoy is not an Element, permissionServices is null, and the Any
            // call below then throws.
            var permissionServices = (componentDefinition.ReferencingEnvoy as Element)?.QueryService<IEnvoyPermissions>().ToList();
            if (permissionServices.Any(permissionService => permissionService.LacksPermission(EnvoyPermissions.Modify)))
            {
                // A service that lacks Modify but gives no reason still makes this return true. In
                // that case the generic locked tooltip is used as the message.
                lockProvider = permissionServices.FirstOrDefault(permissionService => permissionService.LacksPermission(EnvoyPermissions.Modify) && permissionService is ILockReasonProvider)
                as ILockReasonProvider;
                lockedMessage = lockProvider != null ? lockProvider.LockReason : LocalizedStrings.Tooltip_ComponentDocumentLocked;
                return true;
            }
            return false;
        }

        internal static void AutoIncrementBuildVersion(this ComponentDefinition componentDefinition)
        {
            // With AutoIncrementOnBuild off, this method does nothing and the version stays as it
            // is.
            if (componentDefinition.AutoIncrementOnBuild)
            {
                // Version.Revision is an int, so adding one at int.MaxValue would overflow. The
                // build is refused with a user-facing message instead of wrapping to a negative
                // revision.
                if (componentDefinition.UserVersion.Revision == int.MaxValue)
                {
                    throw new OverflowException(string.Format(CultureInfo.CurrentCulture, LocalizedStrings.BuildCannotAutoIncrementVersionMessage, componentDefinition.UserVersion));
                }
                var newVersion = new Version(componentDefinition.UserVersion.Major, componentDefinition.UserVersion.Minor, componentDefinition.UserVersion.Build, componentDefinition.UserVersion.Revision + 1);
                // The change goes through a user transaction, so the bumped version is recorded
                // like an edit the user made.
                componentDefinition.TransactionManager.TransactUser("Auto increment build version", () => componentDefinition.UserVersion = newVersion);
            }
        }
    }
}
