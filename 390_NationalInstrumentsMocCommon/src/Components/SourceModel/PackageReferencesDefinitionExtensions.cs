using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Linking;
using NationalInstruments.PackageManagement;
using NationalInstruments.Restricted;
using NationalInstruments.Restricted.FeatureToggles;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    /// <summary>
    /// This provides a gateway for anyone wanting to access information about an editor's package references
    /// </summary>
    public static class PackageReferencesDefinitionExtensions
    {
        /// <summary>
        /// Gets the envoy where the package references definition lives under the null target of a project.
        /// </summary>
        /// <param name="project">The project which contains the package references definition.</param>
        /// <returns>The envoy where the package references definition lives under the null target of a project.</returns>
        public static Envoy GetPackageReferencesEnvoyUnderNullTarget(this Project project)
        {
            var nullTarget = project.GetNullTarget();
            return nullTarget?.Envoy.Envoys.FirstOrDefault(IsPackageReferencesDefinition);
        }

        /// <summary>
        /// Get the Package References Definition under the target
        /// </summary>
        public static Envoy GetPackageReferencesEnvoyUnderTarget(this Envoy targetEnvoy)
        {
            using (targetEnvoy.AcquireModelReadLock())
            {
                var targetScopeService = TargetScopeServiceHelpers.GetTargetScopeService(targetEnvoy);
                var defaultBuildSpecEnvoy = targetScopeService?.GetDefaultBuildSpecEnvoy();
                return defaultBuildSpecEnvoy?.Envoys.FirstOrDefault(IsPackageReferencesDefinition);
            }
        }

        /// <summary>
        /// Adds a package references definition to a project
        /// </summary>
        /// <param name="project">The project to have the package references definition added to.</param>
        /// <returns>The envoy containing the newly added package references definition</returns>
        public static Envoy AddPackageReferencesDefinitionToNullTargetIfNecessary(this Project project)
        {
            var existingPackageReferencesDefinition = project.GetPackageReferencesEnvoyUnderNullTarget();
            if (existingPackageReferencesDefinition != null)
            {
                return existingPackageReferencesDefinition;
            }

            using (var transaction = project.TransactionManager.BeginTransaction("Adding package references definition to the project", TransactionPurpose.ModelChange))
            {
                var createInfo = EnvoyCreateInfo.CreateForNew(PackageReferencesDefinition.ModelDefinitionTypeKeyword, new QualifiedName("ProjectReferences"));
                var nullTargetEnvoy = project.GetOrCreateNullTarget().Envoy;                
                nullTargetEnvoy.AddNewEmbeddedDefinitionReference(createInfo);                
                
                transaction.Commit();
            }

            return project.GetPackageReferencesEnvoyUnderNullTarget();
        }

        /// <summary>
        /// Adds a package references definition to an envoy if it doesn't already exist.
        /// </summary>
        /// <param name="envoy">The envoy to have the package references definition added to</param>
        /// <returns>The envoy that references the package references definition</returns>
        public static Envoy AddPackageReferencesDefinitionToEnvoyIfNecessary(this Envoy envoy)
        {
            var packageReferencesDefinitionEnvoy = envoy.Envoys.FirstOrDefault(IsPackageReferencesDefinition);
            if (packageReferencesDefinitionEnvoy == null)
            {
                using (var transaction = envoy.TransactionManager.BeginTransactionIfNecessary("Adding package references definition to envoy", TransactionPurpose.ModelChange))
                {
                    var createInfo = EnvoyCreateInfo.CreateForNew(PackageReferencesDefinition.ModelDefinitionTypeKeyword, new QualifiedName("ProjectReferences"));
                    packageReferencesDefinitionEnvoy = envoy.AddNewEmbeddedDefinitionReference(createInfo);
                    transaction?.Commit();
                }
            }

            return packageReferencesDefinitionEnvoy;           
        }

        /// <summary>
        /// Retrieves the package references definition that lives under the null target of the project.
        /// Retrieval will return null if it is not able to find a package references definition
        /// </summary>
        /// <param name="project">The project to retrieve the package references definition from</param>
        /// <returns>The package references definition or null</returns>
        public static PackageReferencesDefinition GetPackageReferencesDefinitionUnderNullTarget(this Project project)
        {
            return (PackageReferencesDefinition)project.GetPackageReferencesEnvoyUnderNullTarget()?.ReferenceDefinition;
        }

        /// <summary>
        /// Gets the current packages associated with the project.
        /// </summary>
        /// <param name="project">The project to get package references for.</param>
        /// <returns>The collection of <see cref="AbstractedPackageReference"/>.</returns>
        /// <remarks>An abstracted package reference represents the qualified addon.niaddon path. Package finds abstract packages
        /// and installs concrete packages.</remarks>
        public static IEnumerable<AbstractedPackageReference> GetAbstractedPackageReferences(this Project project)
        {
            var packageReferenceEnvoys = project.GetPackageReferencesEnvoyUnderNullTarget().Envoys.Where(PackageExtensions.ReferencesPackageInterfaceDefinition);
            
            foreach (var packageReferenceEnvoy in packageReferenceEnvoys)
            {
                if (AbstractedPackageReference.TryParse(packageReferenceEnvoy.GetFilePath(), out var packageReference))
                {
                    yield return packageReference;
                }
            }
        }

        /// <summary>
        /// Gets all of the package references by uri
        /// </summary>
        /// <param name="project">The project to retrieve all the package reference uris from.</param>
        /// <returns>A collection of package reference uris</returns>
        public static IEnumerable<string> GetPackageReferenceUris(this Project project)
        {
            return project.GetPackageReferencesEnvoyUnderNullTarget().Envoys
                .Where(PackageExtensions.ReferencesPackageInterfaceDefinition)
                .Select(envoy => ReferencedFileServiceHelpers.GetReferencedFileService(envoy).RelativeStoragePath);
        }

        /// <summary>
        /// Adds the latest version (of the given packages installed on disk) to a project.
        /// </summary>
        /// <param name="project">The project.</param>
        /// <returns>Task for completion.</returns>
        public static Task AddLatestInstalledPackagesAsync(this Project project)
        {
            var installedPackageGroupings = project.GetInstalledPackages()
                .GroupBy(pkg => pkg.Provides, pkg => pkg, StringComparer.OrdinalIgnoreCase);
            
            var packageReferenceUris = project.GetPackageReferenceUris().ToHashSet();

            var loadTasks = new List<Task>();
            foreach (var installedPackages in installedPackageGroupings)
            {
                // Within one Provides group (grouped case-insensitively), the highest version is
                // kept and every older version's reference is removed. For example, 1.2 and 1.0
                // installed means 1.0 is removed and 1.2 is kept or added.
                var orderedByVersion = installedPackages.OrderByDescending(abstractedPackageReference =>
                    abstractedPackageReference.Version).ToList();
                
                // Removal only happens if a reference for that exact uri exists, so older versions
                // that were never referenced are a no-op.
                foreach (var package in orderedByVersion.Skip(1))
                {
                    project.RemovePackageReferenceFromProject(package.Uri);
                }

                // The group always has at least one member, because GroupBy never yields empty
                // groups, so First cannot throw.
                var latestVersion = orderedByVersion.First();
                // This is the reference set captured before the removals above. The latest version
                // is only added when it is not already referenced, which avoids a duplicate add.
                if (!packageReferenceUris.Contains(latestVersion.Uri))
                {
                    loadTasks.Add(project.AddAndLoadPackageReferenceAsync(latestVersion.Uri, isUserPackage: false));
                }
            }

            // The loads run concurrently. The returned task faults if any single add or load
            // faults.
            return Task.WhenAll(loadTasks);
        }
        
        /// <summary>
        /// Removes all of the missing package references stored in a project.
        /// </summary>
        /// <param name="project">The project.</param>
        public static void RemoveMissingPackageReferences(this Project project)
        {
            var installedPackages = project.GetInstalledPackages().Select(pkg
                => pkg.Uri).ToHashSet();

            foreach (var packageReferenceUri in project.GetPackageReferenceUris().ToList())
            {
                // A reference is dropped only when the file is absent relative to the project and
                // its uri is also not among the installed packages. Either condition alone keeps
                // the reference.
                var isMissingPackage = !project.PackageFileExists(packageReferenceUri) && !installedPackages.Contains(packageReferenceUri);
                if (isMissingPackage)
                {
                    project.RemovePackageReferenceFromProject(packageReferenceUri);
                }
            }
        }

        private static bool PackageFileExists(this Project project, string packageUri)
        {
            // Unsaved projects have no storage path, so this check returns false and the file is
            // treated as absent.
            return !string.IsNullOrEmpty(project.StoragePath) && project.StorageManager.FileExists(packageUri, LongPath.GetDirectoryName(project.StoragePath!));
        }

        /// <summary>
        /// Gets the currently installed packages
        /// </summary>
        /// <returns>The collection of <see cref="AbstractedPackageReference"/> to add to the project.</returns>
        private static IEnumerable<AbstractedPackageReference> GetInstalledPackages(this Project project)
        {
            var packageLocator = project.Host.GetSharedExportedValue<IPackageLocator>();
            return packageLocator.GetInstalledPackages(PackageSearchLocation.All);
        }

        /// <summary>
        /// Given an abstract reference (split path to package up until '%5ch'), identify if it is already installed. 
        /// Return the path of that package installed or the path of newest version installed that provides the same">
        /// </summary>
        /// <param name="project">The project.</param>
        /// <param name="path">The path of the abstract package reference.</param>
        /// <returns>The path of the installed package or the path of a package that provides the same if it exists. Else, return empty string</returns>
        /// <remarks>An abstracted package reference represents the qualified addon.niaddon path. 
        /// The <see cref="AbstractedPackageReference"/>.DoesProvideSame provides no preference for abstract package reference version.
        /// If the abstract package reference is already installed, we will return path as passed in.</remarks>
        public static string GetInstalledPackagePathOrOneWithSameProvides(this Project project, string path)
        {
            var packageLocator = project.Host.GetSharedExportedValue<IPackageLocator>();
            // A path that is already installed is returned unchanged, even if another version with
            // the same Provides is referenced.
            if (packageLocator.IsPackageInstalled(path))
            {
               return path;
            }
            
            
            if (AbstractedPackageReference.TryParse(path, out var abstractReferenceToSearchFor))
            {
                // An existing reference that provides the same content wins over any installed
                // version, so adding never creates a second reference for the same content.
                var existingIdenticalReference = project.GetPackageReferenceUris().Select(uri => new AbstractedPackageReference(uri))
                    .FirstOrDefault(pkg => pkg.DoesProvideSame(abstractReferenceToSearchFor));

                // If this is not null, then the package reference is already referenced and we should not add it to the reference list
                if (existingIdenticalReference != default(AbstractedPackageReference))
                {
                    return existingIdenticalReference.Uri;
                }


                // Return the newest version of the package that provides the same
                // Since the structure is final/add/automation/1.1/automation.niaddon we need an alternative for package reference (not installed)
                // '1.6/automation.niaddon'. We return path to package that provides the same (installed).
                var oneInstalledThatProvidesTheSame = packageLocator.GetInstalledPackages(PackageSearchLocation.All)
                    .Where(pkg => pkg.DoesProvideSame(abstractReferenceToSearchFor)).OrderByDescending(pkg => pkg.Version).FirstOrDefault();
                if (oneInstalledThatProvidesTheSame != default(AbstractedPackageReference))
                {
                    return oneInstalledThatProvidesTheSame.Uri;
                }
            }

            // An empty string means nothing suitable was found. Callers test it with
            // IsNullOrEmpty.
            return string.Empty;
        }

        /// <summary>
        /// If a package installed with <see cref="AbstractedPackageReference.DoesProvideSame"/> as <paramref name="path"/>
        /// is used, then load it.
        /// </summary>
        /// <param name="project">The project.</param>
        /// <param name="path">The path of the abstract package reference.</param>
        /// <returns>The path of the installed package or the path of a package that provides the same if it exists. Else, return empty string</returns>
        /// <remarks>An abstracted package reference represents the qualified addon.niaddon path. 
        /// The <see cref="AbstractedPackageReference"/>.DoesProvideSame provides no preference for abstract package reference version.
        /// If the abstract package reference is already installed, we will return path as passed in.</remarks>
        public static Task LoadPackageOrOneWithSameProvidesAsync(this Project project, string path)
        {
            var installedPathToPackageWithSameProvides = project.GetInstalledPackagePathOrOneWithSameProvides(path);
            if (string.IsNullOrEmpty(installedPathToPackageWithSameProvides))
            {
                // Return completed task
                return AsyncHelpers.CompletedTask;
            }

            return project.AddAndLoadPackageReferenceAsync(installedPathToPackageWithSameProvides, isUserPackage: false);
        }

        /// <summary>
        /// Adds and loads a package to a project.
        /// </summary>
        /// <param name="project">The project to have a package added to.</param>
        /// <param name="path">The package reference path.</param>
        /// <param name="isUserPackage">Whether the package was selected by a user or not.</param>
        /// <returns>The envoy of the newly loaded package.</returns>
        public static Task<Envoy?> AddAndLoadPackageReferenceAsync(this Project project, string path, bool isUserPackage)
        {
            // Medium priority. =( There user is likely waiting.. But only for the crazy complex component editor.
            return project.AddAndLoadPackageReferenceAsync(path, isUserPackage, AsyncTaskPriority.Medium);
        }

        ///<inheritdoc cref="AddAndLoadPackageReferenceAsync(Project, string, bool)"/>
        public static async Task<Envoy?> AddAndLoadPackageReferenceAsync(this Project project, string path, bool isUserPackage, AsyncTaskPriorityToken priority)
        {
            Verifier.VerifyArgumentIsNotNull(project, nameof(project));
            Verifier.VerifyArgumentIsNotNullOrEmpty(path, nameof(path));

            // The active target is preferred unless it is the null target. Otherwise the first
            // target of the project is used.
            var target = project.GetDefaultTarget();
            if (target == null)
            {
                throw new InvalidOperationException("Package references cannot be added without an existing target.");
            }

            // The package is attached under the default build spec of that target. The contents
            // bookkeeping, however, lives under the null target's references definition.
            var buildSpecDef = target.GetOrCreateDefaultBuildSpec();
            if (buildSpecDef == null)
            {
                Log.ReportErrorInternal("Targets should not exist without a default build spec.");
                return null;
            }
            var parentBuildSpecEnvoy = buildSpecDef.ReferencingEnvoy;
            // Re-adding a path that is already referenced returns the existing envoy and does no
            // load. The comparison uses both the absolute and the relative storage path.
            var existingPackageInterfaceDefinitionEnvoy = parentBuildSpecEnvoy.Project.GetPackageReferenceForUri(path);
            if (existingPackageInterfaceDefinitionEnvoy != null)
            {
                return existingPackageInterfaceDefinitionEnvoy;
            }

            var packageInterfaceDefinitionFileType = buildSpecDef.Host.GetPackageInterfaceDefinitionFileType();
            var createInfo = EnvoyCreateInfo.CreateForFile(PackageInterfaceDefinition.ModelDefinitionTypeKeyword, path);
            // The load priority travels with the create info, so the envoy's file open uses the
            // caller's priority.
            createInfo.Priority = priority;

            // The transact callback reports its outcome through this source. Cancellation and
            // caught exceptions are rethrown to the caller when it is awaited below, instead of
            // being swallowed inside the transaction.
            var transactCompletionSource = new TaskCompletionSource<bool>();

            Envoy? packageInterfaceEnvoy = null;
            // The top-level transaction is discarded afterwards, so adding the reference does not
            // become an undo step.
            buildSpecDef.TransactionManager.TransactTopLevelAndDiscard("Adding package to project", () =>
            {
                try
                {
                    var packageReferencesDefinitionEnvoy = parentBuildSpecEnvoy.AddPackageReferencesDefinitionToEnvoyIfNecessary();
                    packageInterfaceEnvoy = packageInterfaceDefinitionFileType.AddEnvoyForFile(packageReferencesDefinitionEnvoy, createInfo);
                    transactCompletionSource.SetResult(true);
                }
                catch (OperationCanceledException)
                {
                    transactCompletionSource.SetCanceled();
                }
                catch(Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
                {
                    transactCompletionSource.SetException(ex);
                }
            });
            // The load must wait until the envoy exists. If the transaction faulted or was
            // cancelled, this await throws and no load is attempted.
            await transactCompletionSource.Task;

            // The project is passed because the package envoy is removed from it again if loading
            // fails.
            await LoadPackageAndAddContentsToProjectAsync(parentBuildSpecEnvoy.Project, packageInterfaceEnvoy, priority, path);
            return packageInterfaceEnvoy;
        }

        private static IFileType GetPackageInterfaceDefinitionFileType(this ICompositionHost host)
        {
            // The null-forgiving operator assumes the PackageInterfaceDefinition file type is
            // always registered with the file type manager.
            return host.GetSharedExportedValue<IFileTypeManager>().GetFileTypeAndInfo(PackageInterfaceDefinition.ModelDefinitionTypeKeyword)!.Value;
        }

        private static ITargetScopeService? GetDefaultTarget(this Project project)
        {
            return !project.ActiveTarget.IsNullTarget() ? project.ActiveTarget : project.GetTargets().FirstOrDefault();
        }

        private static async Task LoadPackageAndAddContentsToProjectAsync(Project project, Envoy? packageInterfaceDefinitionEnvoy, AsyncTaskPriorityToken priority, string path )
        {
            try
            {
                // The load handle is disposed right away. PermanentlyKeepReferencedFileInMemory is
                // what keeps the referenced file resident after that.
                using (await packageInterfaceDefinitionEnvoy!.LoadAsync(new EnvoyLoadOptions() { OpenPriority = priority }))
                {
                    packageInterfaceDefinitionEnvoy.PermanentlyKeepReferencedFileInMemory();
                }
            }
            catch (EnvoyLoadException ex)
            {
                // The inner exception message is preferred because it usually names the real cause
                // of the load failure.
                var message = ex.InnerException?.Message ?? ex.Message;
                Log.ReportErrorInternal(ex, message);
                // This is the case of missing or invalid package. We do not throw here.
                project.RemovePackageReferenceFromProject(path);
                return;
            }

            // Contents are only wired up when the load produced a definition.
            if (packageInterfaceDefinitionEnvoy!.ReferenceDefinition != null)
            {
                project.TransactionManager.TransactTopLevelAndDiscard("Adding package to project", () =>
                {
                    // Component configuration references are created first in the build spec that
                    // owns the package. The loop below then copies them into every other build
                    // spec.
                    var packageBuildSpec = (BuildSpecificationDefinition)packageInterfaceDefinitionEnvoy.GetOwningBuildSpecificationScope().Envoy.ReferenceDefinition;

                    var addedCcrs = new List<ComponentConfigurationReference>();
                    foreach (var componentDefinitionEnvoy in GetComponentEnvoysFromPackage(packageInterfaceDefinitionEnvoy))
                    {
                        var ccr = packageBuildSpec.AddNewComponentConfigurationReferenceForDefaultConfiguration(
                            componentDefinitionEnvoy, packageInterfaceDefinitionEnvoy.Name.Last);
                        addedCcrs.Add(ccr);
                    }

                    // For each build specification other than the packages, we need to create the package references definition,
                    // link to the package within it, and create a copy of each of the newly added ccrs in the other build spec.
                    foreach (var buildSpec in GetProjectBuildSpecs(project))
                    {
                        // The package's own build spec already holds the reference and the new
                        // ccrs, so it is skipped to avoid duplicates.
                        if (buildSpec != packageBuildSpec)
                        {
                            // Each other build spec gets a duplicate envoy that links to this
                            // package envoy. The removal code later deletes these through
                            // LinkedEnvoys.
                            buildSpec.ReferencingEnvoy.AddPackageReferencesDefinitionToEnvoyIfNecessary()
                                .AddDuplicateEnvoy(packageInterfaceDefinitionEnvoy);

                            foreach(var ccr in addedCcrs)
                            {
                                buildSpec.AddCopyOfComponentConfigurationReferenceIfNecessary(ccr);
                            }
                        }
                    }

                    // Contents are recorded only in the definition under the null target. This is
                    // what GetAssociatedComponentConfigurationReferences reads.
                    var packageReferencesDefinition = project.GetPackageReferencesDefinitionUnderNullTarget();
                    AddPackageContentsToPackageReferencesDefinition(packageReferencesDefinition, packageInterfaceDefinitionEnvoy);
                });

                // External files are loaded outside the transaction, after the model changes have
                // been made.
                await LoadExternalFilesAsync(packageInterfaceDefinitionEnvoy);
            }
        }

        private static async Task LoadExternalFilesAsync(Envoy packageReferencesDefinitionEnvoy)
        {
            var disposables = new List<Task>();
            // The read lock covers only the enumeration. Each HandleLoadAsync is started under the
            // lock, and the tasks are awaited after it is released, so the lock is not held across
            // awaits.
            using (packageReferencesDefinitionEnvoy.AcquireModelReadLock())
            {
                foreach (var externalFileReference in packageReferencesDefinitionEnvoy.GetExternalFileReferences())
                {
                    var isLoadQueryService = externalFileReference.QueryService<IPackageExternalFileTypeLoader>().SingleOrDefault();
                    if (isLoadQueryService != null)
                    {                        
                        disposables.Add(isLoadQueryService.HandleLoadAsync());
                    }
                }
            }

            if (disposables.Any())
            {
                await Task.WhenAll(disposables);
            }            
        }

        private static void AddPackageContentsToPackageReferencesDefinition(
            PackageReferencesDefinition packageReferencesDefinition,
            Envoy packageInterfaceDefinitionEnvoy)
        {
            // Adding is idempotent. If any contents are already recorded for this envoy, the
            // definition is left untouched.
            if (packageReferencesDefinition.GetPackageContents(packageInterfaceDefinitionEnvoy).Any())
            {
                return;
            }

            if (packageInterfaceDefinitionEnvoy.ReferenceDefinition == null)
            {
                throw new ArgumentException(
                    $"Cannot create a PackageInterfaceDefinitionContents from unloaded PackageInterfaceDefinition: {packageInterfaceDefinitionEnvoy.MakeDebugAbsoluteQualifiedName()}",
                    nameof(packageInterfaceDefinitionEnvoy));
            }

            // Contents are keyed by component name (Name.Last). Ccr matching below compares these
            // same names.
            var componentNames = GetComponentEnvoysFromPackage(packageInterfaceDefinitionEnvoy)
                .Select(componentDefinitionEnvoy => componentDefinitionEnvoy.Name.Last);

            var packageInterfaceDefinitionContents = PackageInterfaceDefinitionContents
                .CreateFromPackageInterfaceDefinition(packageInterfaceDefinitionEnvoy, componentNames);
            packageReferencesDefinition.AddPackageInterfaceDefinitionContents(packageInterfaceDefinitionContents);
        }

        private static IEnumerable<BuildSpecificationDefinition> GetProjectBuildSpecs(Project project)
        {
            var targets = project.GetTargets();

            foreach (var target in targets)
            {
                var buildSpecificationEnvoys = target.GetChildBuildSpecificationScopes().Select(scope => scope.Envoy);
                foreach (var buildSpecificationEnvoy in buildSpecificationEnvoys)
                {
                    if (buildSpecificationEnvoy.ReferenceDefinition is BuildSpecificationDefinition buildSpecification)
                    {
                        yield return buildSpecification;
                    }
                }
            }
        }

        /// <summary>
        /// Gets the referenced package in the project that uses a specific package
        /// </summary>
        /// <param name="project">The project.</param>
        /// <param name="path">The uri of the package.</param>
        /// <returns>The envoy of the package, or null.</returns>
        public static Envoy GetPackageReferenceForUri(this Project project, string path)
        {
            return project.GetPackageReferencesEnvoyUnderNullTarget().Envoys.FirstOrDefault(e =>
            {
                var sourceFileReference = SourceFileReferenceServiceHelpers.GetSourceFileReferenceService(e);
                return e.ReferencesPackageInterfaceDefinition() && (LongPath.PathNameEquals(sourceFileReference.StoragePath, path)
                  || LongPath.PathNameEquals(sourceFileReference.RelativeStoragePath, (path)));
            });
        }

        /// <summary>
        /// Get a list of the paths to all disabled package references
        /// </summary>
        public static ISet<string> GetDisabledPackageReferenceUris(this Project project)
        {
            return new HashSet<string>(project.GetDisabledPackageReferencesToDisplay().Select(package => package.Uri), StringComparer.CurrentCultureIgnoreCase);
        }

        /// <summary>
        /// Gets a collection of package envoys referenced in the project.
        /// </summary>
        public static IEnumerable<Envoy> GetReferencedPackageEnvoys(this Project project)
        {
            return project.GetPackageReferencesEnvoyUnderNullTarget().Envoys.Where(PackageExtensions.ReferencesPackageInterfaceDefinition);
        }

        /// <summary>
        /// Removes the package <paramref name="packagePath"/> from the project.
        /// </summary>
        public static void RemovePackageReferenceFromProject(this Project project, string packagePath)
        {
            var packageToRemoveEnvoy = project.GetPackageReferenceForUri(packagePath);
            if (packageToRemoveEnvoy != null)
            {
                using (var transaction = project.TransactionManager.BeginTransactionIfNecessary("Remove package from project", TransactionPurpose.ModelChange))
                {
                    // Find the component configuration references that reference this package
                    var associatedComponentConfigurationReferences = packageToRemoveEnvoy.GetAssociatedComponentConfigurationReferences().ToList();

                    // Remove each of them
                    foreach (var componentConfigurationReference in associatedComponentConfigurationReferences)
                    {
                        // Order matters: ccrs are found by using the package contents, so they
                        // must be removed before the contents are cleared.
                        componentConfigurationReference.BuildSpecification.RemoveComponentConfigurationReference(componentConfigurationReference);
                    }

                    // Remove all of the contents out of the package reference
                    ((PackageReferencesDefinition)((Envoy)packageToRemoveEnvoy.Owner).ReferenceDefinition).RemovePackageContents(packageToRemoveEnvoy);

                    // Remove all the links to this one
                    var linkedEnvoys = packageToRemoveEnvoy.LinkedEnvoys.ToList();
                    foreach (var linkedEnvoy in linkedEnvoys)
                    {
                        linkedEnvoy.Delete();
                    }

                    // Delete the symlink
                    packageToRemoveEnvoy.Delete();
                    // The transaction is null when an outer transaction is already open. In that
                    // case the outer transaction commits.
                    transaction?.Commit();
                }
            }
        }

        /// <summary>
        /// Disable the package given by packagePath.
        /// </summary>
        public static Task TransactAndDiscardDisablePackageReferenceFromProjectAsync(this Project project, string packagePath)
        {
            // The removal and the disabled-list entry are committed together, and the transaction
            // is discarded from undo.
            using (var transaction = project.TransactionManager.BeginTransaction("Remove and disable the package reference from the project", TransactionPurpose.Default))
            {
                project.RemovePackageReferenceFromProject(packagePath);
                project.AddDisabledPackageReference(packagePath);
                transaction.CommitAndDiscardUnsafely();
            }

            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Enable the package given by packagePath.
        /// </summary>
        public static async Task<Envoy> TransactAndDiscardEnablePackageReferenceFromProjectAsync(this Project project, string packagePath)
        {
            // The disabled entry is kept if the load returned null. It is also kept when the
            // package was removed after a failed load.
            var addedPackage = await project.AddAndLoadPackageReferenceAsync(packagePath, isUserPackage: false);

            //We only want to remove the disabled package if succesfully loaded.
            if(addedPackage != null && project.GetPackageReferenceForUri(packagePath) != null)
            {
                using (var transaction = project.TransactionManager.BeginTransaction("Re-enable the package reference", TransactionPurpose.Default))
                {
                    project.RemoveDisabledPackageReference(packagePath);
                    transaction.CommitAndDiscardUnsafely();
                }                
            }

            return addedPackage;
        }

        /// <summary>
        /// Gets a collection of component names that conflict with a loaded
        /// component in the project when adding <paramref name="packagePath"/> to the project.
        /// </summary>
        /// <param name="project">The project into which to add the specified package.</param>
        /// <param name="packagePath">The path to the package (NIMOC or Moc plugin) that may conflict.</param>
        /// <returns>The list of component file names that conflict with a loaded component in the project.</returns>
        public static IEnumerable<string> GetNameConflictComponentsFromPackage(this Project project, string packagePath)
        {
            if (AbstractedPackageReference.TryParse(packagePath, out AbstractedPackageReference abstractedAddonReference))
            {
                // Try to find the file directory
                string packageDirectoryPath = GetAddonLocation(project, abstractedAddonReference);
                // If no add-on file is found, the path is empty and the open below fails into the
                // catch, which returns an empty result.
                string filePath = project.StorageManager.GetFiles(packageDirectoryPath, "*.niaddon").FirstOrDefault() ?? "";

                // Need to open and parse the file on the fly to get components from plugin file
                var sourceFile = SourceFile.CreateScratchSourceFile(project.Host);
                try
                {
                    using (var plugInStream = LongPathFile.OpenRead(filePath))
                    {
                        sourceFile.LoadSynchronously(plugInStream, new ModelParserOptions() { ParseReason = ParseReason.UserAction, Name = LongPath.GetFileName(filePath) });
                    }
                }
                catch (Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
                {
                    Log.ReportErrorInternal($"Error: Either Add-on file {filePath} cannot be opened or it's invalid and cannot be parsed.");
                    return Enumerable.Empty<string>();
                }

                // First throws if the parsed file has no EnvoyManager component.
                var packageEnvoyManager = sourceFile.Components.OfType<EnvoyManager>().First();

                HashSet<string> componentsInReference = new HashSet<string>();

                foreach (var buildSpec in GetProjectBuildSpecs(project))
                {
                    // Conflicts are matched by the last name segment only, across every build spec
                    // of every target.
                    componentsInReference.AddRange(
                        buildSpec.ReferencingEnvoy.Components.OfType<Envoy>().Where(
                                envoy => ComponentEnvoyExtensions.IsComponentDefinitionEnvoy(envoy))
                        .Select(envoy => envoy.Name.Last));
                }

                // The result is lazy. Enumerating it again re-filters the same parsed file.
                return GetComponentEnvoysFromPackageEnvoyManager(packageEnvoyManager)
                    .Where(componentEnvoy => componentsInReference.Contains(componentEnvoy.Name.Last))
                    .Select(envoy => envoy.Name.Last);
            }

            Log.ReportErrorInternal($"The package reference uri {packagePath} is invalid.");
            return Enumerable.Empty<string>();
        }

        /// <summary>
        /// Tries to get the associated NIManifest file from given package path
        /// </summary>
        /// <param name="project">The associated project</param>
        /// <param name="abstractedPackageReference">Package path</param>
        /// <returns>Returns NIManifest associated with given package or null if not found</returns>
        public static NIManifest? TryGetNIManifest(this Project project, AbstractedPackageReference abstractedPackageReference)
        {
            NIManifest? niManifest = null;
            try
            {
                var nimanifestFilePath = FindNIManifestFromAddonLocation(project, abstractedPackageReference);
                niManifest = ReadNIManifest(nimanifestFilePath);
            }
            catch (Exception e) when (FilterException(e))
            {
            }

            return niManifest;
        }

        /// <summary>
        /// Gets the associated Component configuration references for a given envoy.
        /// This handles both ccrs referencing definitions directly in the package reference (includes) 
        /// with the package reference qualifier as well as external file(Exedarll) ccrs
        /// where the exe file is within a package that has been added to the references list.
        /// </summary>
        /// <param name="packageInterfaceDefinitionEnvoy">The package interface definition envoy</param>
        /// <returns>The associated Component configuration references</returns>
        public static IEnumerable<ComponentConfigurationReference> GetAssociatedComponentConfigurationReferences(
            this Envoy packageInterfaceDefinitionEnvoy)
        {
            Verifier.VerifyArgumentIsNotNull(packageInterfaceDefinitionEnvoy, nameof(packageInterfaceDefinitionEnvoy));
            if (!packageInterfaceDefinitionEnvoy.ReferencesPackageInterfaceDefinition())
            {
                throw new ArgumentException("Envoy must reference a PackageInterfaceDefinition",
                    nameof(packageInterfaceDefinitionEnvoy));
            }
                
            // An unrooted envoy has no project, so the method yields nothing instead of throwing.
            if (!packageInterfaceDefinitionEnvoy.Rooted)
            {
                // This package is not added into project, so it has no ccrs.
                yield break;
            }

            Envoy packageInterfaceDefinitionEnvoyUnderNullTarget = packageInterfaceDefinitionEnvoy;
            IEnumerable<BuildSpecificationDefinition> buildSpecs;

            // If packageInterfaceDefinitionEnvoy is not under the null target, it is under some other target and will thus not contain
            // the package contents (which live under the definition in the null target only).
            // The way to get this is by calling GetLinkedEnvoyUnderNullTarget()
            if (!packageInterfaceDefinitionEnvoy.IsUnderNullTarget())
            {                
                // Contents live only under the null-target copy, so they are read through the
                // linked envoy, while the ccrs are searched only in this target's build spec.
                packageInterfaceDefinitionEnvoyUnderNullTarget = packageInterfaceDefinitionEnvoy.GetLinkedEnvoyUnderNullTarget();
                // This package is under a non-null target and will thus only have CCRs in that target's default build spec
                buildSpecs = new[] {(BuildSpecificationDefinition)packageInterfaceDefinitionEnvoy.GetOwningBuildSpecificationScope().Envoy.ReferenceDefinition};
            }
            else
            {
                // This package is in the null target and thus may have CCRs in any build spec in the project.
                buildSpecs = GetProjectBuildSpecs(packageInterfaceDefinitionEnvoy.Project);
            }
            
            
            // The owner is assumed to be a PackageReferencesDefinition. Envoys under the null
            // target sit directly in it.
            var packageReferencesDefinition = (PackageReferencesDefinition)((Envoy)packageInterfaceDefinitionEnvoyUnderNullTarget.Owner).ReferenceDefinition;
            var packageInterfaceDefinitionContents =
                packageReferencesDefinition.GetPackageContents(packageInterfaceDefinitionEnvoyUnderNullTarget).ToHashSet();
            
            foreach (var buildSpec in buildSpecs)
            {
                foreach (var ccr in buildSpec.ComponentConfigurationReferences)
                {
                    // These CCRs are by name + package name. Since this can be a structure package (no ccr+name per def),
                    // don't use ccr.GetComponentEnvoy() to determine if this CCR references the currently selected PackageInterfaceDef

                    if (ccr is WeakDefaultComponentConfigurationReference
                        weakCcr)
                    {
                        if (packageInterfaceDefinitionContents.Contains(weakCcr.Target.Last))
                        {
                            // Yes, this ccr references this package's definition. Now determine which package it references - a c file included relies
                            // on a package interface definition while a .exedll relying on another package is manifested as an update package reference to the ccr
                            if (string.IsNullOrEmpty(weakCcr.PackageName) || packageInterfaceDefinitionEnvoyUnderNullTarget.Name.Last == weakCcr.PackageName)
                            {
                                yield return weakCcr;
                                // This continue prevents the same ccr from being yielded twice.
                                continue;
                            }
                        }
                    }

                    // Strong ccrs are matched through their resolved component envoy. A ccr with
                    // an unresolved envoy is never matched.
                    if (ccr is not WeakDefaultComponentConfigurationReference && ccr.ComponentEnvoy != null)
                    {
                        if (packageInterfaceDefinitionContents.Contains(ccr.ComponentEnvoy.Name.Last))
                        {
                            yield return ccr;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Finds all package envoys with a child component.
        /// </summary>
        /// <param name="packageReferencesEnvoy">The envoy that comes before the packages in the ownership tree.</param>
        /// <param name="componentNameWithExtension">The name of the component.</param>
        /// <returns>Returns a list of package envoys with a child component named <paramref name="componentNameWithExtension"/></returns>
        public static IEnumerable<Envoy> FindPackageEnvoysWithChildComponent(this Envoy packageReferencesEnvoy, string componentNameWithExtension)
        {
            if (!packageReferencesEnvoy.IsPackageReferencesDefinition())
            {
                throw new ArgumentException("Envoy must reference a PackageReferencesDefinition",
                    nameof(packageReferencesEnvoy));
            }

            var packageEnvoys = new List<Envoy>();
            foreach (var packageEnvoy in packageReferencesEnvoy.Envoys.Where(e =>
                e.ReferencesPackageInterfaceDefinition()))
            {
                bool hasMatch = false;
                using (packageEnvoy.AcquireModelReadLock())
                {
                    hasMatch = packageEnvoy.GetAssociatedComponentConfigurationReferences().Any(ccr =>
                        ccr.ComponentName.Equals(componentNameWithExtension));
                }

                if (hasMatch)
                {
                    packageEnvoys.Add(packageEnvoy);
                }
            }

            return packageEnvoys;
        }

        /// <summary>
        /// Indicates whether the specified envoy's model definition type is 'PackageReferencesDefinition'
        /// </summary>
        /// <param name="envoy">The specified envoy.</param>
        /// <returns><code>True</code> if the specified envoy's model definition type is 'PackageReferencesDefinition'; <code>False</code> otherwise.</returns>
        public static bool IsPackageReferencesDefinition(this Envoy envoy)
        {
            return envoy.ModelDefinitionType == (BindingKeyword)PackageReferencesDefinition.ModelDefinitionTypeKeyword;
        }

        /// <summary>
        /// Indicates whether the specified envoy is a member of a package reference.
        /// </summary>
        /// <param name="envoy">The specified envoy.</param>
        /// <returns><code>True</code> if the specified envoy is a member of a package reference; <code>False</code> otherwise.</returns>
        public static bool IsPackageReferenceMember(this Envoy envoy)
        {
            // Only rooted envoys are considered. The recursion climbs the referencing envoys and
            // stops at the project or at an unrooted envoy.
            EnvoyManager? owningEnvoyManager = (envoy?.Rooted == true) ? envoy.EnvoyManager : null;
            if (owningEnvoyManager != null && owningEnvoyManager is not Project)
            {
                if (owningEnvoyManager.ReferencingEnvoy!.ReferencesPackageInterfaceDefinition())
                {
                    return true;
                }

                return IsPackageReferenceMember(owningEnvoyManager.ReferencingEnvoy);
            }

            return false;
        }

        /// <summary>
        /// Gets flag indicating whether the referenced file is a Package Interface Definition or not.
        /// </summary>
        /// <param name="envoyManager">The specified envoy manager.</param>
        /// <returns><code>True</code> if the specified envoy is a member of a package reference; <code>False</code> otherwise.</returns>
        public static bool ReferencesPackageInterfaceDefinition(this EnvoyManager envoyManager)
        {
            var definitionEnvoy = envoyManager.ReferencingEnvoy;
            if (definitionEnvoy == null)
            {
                return false;
            }

            return definitionEnvoy.ReferencesPackageInterfaceDefinition();
        }

        /// <summary>
        /// Computes the absolute path of the referenced package if it is part of a Package Interface Definition
        /// </summary>
        /// <param name="envoyManager">The specified envoy manager</param>
        /// <returns>Absolute path of the referenced envoy manager</returns>
        public static AbstractedPackageReference? GetAbstractPackageInformation(this EnvoyManager envoyManager)
        {
            // This returns null for a null manager, a non-package manager, or a storage path that
            // does not parse.
            if ((envoyManager != null) && envoyManager.ReferencesPackageInterfaceDefinition() && AbstractedPackageReference.TryParse(envoyManager.StoragePath, out var abstractReference))
            {
                return abstractReference;
            }            

            return null;
        }

        /// <summary>
        /// Gets the owning Package Interface Definition Envoy.
        /// </summary>
        /// <param name="element">The specified model element.</param>
        /// <returns>The owning Package Interface Definition Envoy.</returns>
        public static Envoy? GetOwningPackageInterfaceDefinitionEnvoy(this Element element)
        {
            if (element == null)
            {
                return null;
            }

            using (element.AcquireModelReadLock())
            {
                // Starting from the owner means the element itself is never returned, even when it
                // is a package envoy.
                return element.Owner?.GetSelfOrOwningPackageInterfaceDefinitionEnvoy();
            }
        }

        /// <summary>
        /// Gets the self or owning Package Interface Definition Envoy.
        /// </summary>
        /// <param name="element">The specified model element.</param>
        /// <returns>The self or owning Package Interface Definition Envoy.</returns>
        public static Envoy? GetSelfOrOwningPackageInterfaceDefinitionEnvoy(this Element element)
        {
            if (element == null)
            {
                return null;
            }

            using (element.AcquireModelReadLock())
            {
                return element.GetSelfAndAncestors().OfType<Envoy>()
                              .FirstOrDefault(envoy => envoy.ReferencesPackageInterfaceDefinition());
            }
        }

        /// <summary>
        /// Computes information about the package where this member resides or null if this member doesn't reside in a package interface definition
        /// </summary>
        /// <param name="envoy"> The specified envoy</param>
        /// <returns> Information about the package where this member resides</returns>
        public static AbstractedPackageReference? GetOwningAbstractPackageInformation(this Envoy envoy)
        {           
            var owningPackageInterfaceDefinitionEnvoy = envoy.GetSelfOrOwningComponentDefinition()?.GetOwningPackageInterfaceDefinitionEnvoy();
            if ( owningPackageInterfaceDefinitionEnvoy != null)   
            {
                try
                {
                    // Parsing or path errors surface as ArgumentException and are reported as "no
                    // package information".
                    return owningPackageInterfaceDefinitionEnvoy.GetReferencedEnvoyManager().GetAbstractPackageInformation();
                }
                catch (ArgumentException)
                {
                    return null;
                }
            }
            return null;
        }

        internal static Package? GetOwningPackage(this Envoy envoy)
        {
            NIManifest? manifest;
            try
            {
                var addonLocation = envoy.GetAddonInstallLocation();
                if (addonLocation is null)
                {
                    return null;
                }

                manifest = envoy.Host.GetManifestForDirectory(addonLocation);
                if (manifest is null)
                {
                    return null;
                }
            }
            catch (ArgumentException e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
            {
                return null;
            }
            
            return PackageConverter.ToPackage(manifest);
        }

        internal static string? GetAddonInstallLocation(this Envoy envoy)
        {
            try
            {
                //Get the Package Interface definition that references the component that has the ComponentBinaryFilePath property
                string? filePath = null;
                var owningPackageInterfaceDefinitionEnvoy = envoy.GetSelfOrOwningPackageInterfaceDefinitionEnvoy();
                if (owningPackageInterfaceDefinitionEnvoy != null)
                {
                    // The relative package file path is resolved to an absolute path. Its
                    // directory is taken as the install location.
                    filePath = owningPackageInterfaceDefinitionEnvoy.GetStorageManager().MakeFullStoragePath(owningPackageInterfaceDefinitionEnvoy.GetFilePath());
                }
                
                //Get the directory until the version number
                if (filePath == null)
                {
                    return null;
                }
                
                return LongPath.GetDirectoryName(filePath);
            }
            catch (ArgumentException e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
            {
                // Catch this exception if the referenced definition of the PackageInterfaceDefinition
                // envoy contains invalid characters. We need to handle this case, but it is okay to ignore since we returning null.
                return null;
            }
        }

        /// <summary>
        /// Gets the components envoys in a package.
        /// </summary>
        /// <param name="packageEnvoy">The package envoy.</param>
        /// <returns>The collection of component envoys.</returns>
        /// <exception cref="System.ArgumentException">If the provided package envoy does not reference a PackageInterfaceDefinition</exception>
        public static IEnumerable<Envoy> GetComponentEnvoysFromPackage(this Envoy packageEnvoy)
        {
            // Throws if the envoy is not a package envoy or has not been loaded yet.
            VerifyEnvoyIsPackageEnvoyAndIsLoaded(packageEnvoy);

            var referencedPackageEnvoyManager = packageEnvoy.GetReferencedEnvoyManager();
            if (referencedPackageEnvoyManager != null)
            {
                return referencedPackageEnvoyManager.Envoys.Where(envoy => envoy.IsComponentDefinitionEnvoy());
            }
                
            throw new ArgumentException("Envoy provided does not reference a package definition");
        }

        private static IEnumerable<Envoy> GetComponentEnvoysFromPackageEnvoyManager(this EnvoyManager managerFile)
        {
            // Only source file references are considered. Component definitions among the other
            // envoys are ignored.
            foreach (var envoy in managerFile.Envoys.Where(envoy => envoy.IsSourceFileReference()))
            {
                if (envoy.IsComponentDefinitionEnvoy())
                {
                    yield return envoy;
                }
            }
        }

        internal static IEnumerable<string> GetPalettePathsFromPackage(this Envoy packageEnvoy)
        {
            foreach (Envoy externalFileReference in packageEnvoy.GetExternalFileReferences())
            {
                string externalFilePath = externalFileReference.GetFilePath();
                // The extension match is case-sensitive, so ".PAL" is not treated as a palette.
                if (LongPath.GetExtension(externalFilePath) == ".pal")
                {
                    yield return externalFilePath;
                }
            }
        }
        /// <summary>
        /// Gets the external file references in a package.
        /// </summary>
        /// <param name="packageEnvoy">The package envoy.</param>
        /// <returns>The collection of external file references.</returns>
        /// <exception cref="ArgumentException">If the provided package envoy does not reference a PackageInterfaceDefinition</exception>
        public static IEnumerable<Envoy> GetExternalFileReferences(this Envoy packageEnvoy)
        {
            VerifyEnvoyIsPackageEnvoyAndIsLoaded(packageEnvoy);


            var externalFileReferences = new List<Envoy>();
            var envoyManager = packageEnvoy.GetReferencedEnvoyManager();
            if (envoyManager != null)
            {
                // The hierarchy locks are held only while the descendants are walked. The resolved
                // envoys are returned after the locks have been released.
                using (var locks = new SourceModelHierarchyLockingManager())
                {
                    foreach (var envoyInformation in envoyManager.GetDescendantEnvoyInformation(locks))
                    {
                        if (envoyInformation.ModelDefinitionType == NationalInstruments.ExternalFileSupport.SourceModel.ExternalFileType.ModelDefinitionTypeKeyword)
                        {
                            var externalFileEnvoy = envoyManager.ElementServices.Scope
                                .Resolve(envoyInformation.MakeAbsoluteQualifiedName(), new ResolveOptions(default(AutoResolveModes)))
                                .FirstOrDefault(envoy => envoy.EnvoyManager == envoyManager);
                            if (externalFileEnvoy != null)
                            {
                                externalFileReferences.Add(externalFileEnvoy);
                            }
                        }
                    }
                }
            }

            return externalFileReferences;
        }

        private static void VerifyEnvoyIsPackageEnvoyAndIsLoaded(Envoy packageEnvoy)
        {
            if (!packageEnvoy.ReferencesPackageInterfaceDefinition())
            {
                throw new ArgumentException(
                    string.Format(CultureInfo.InvariantCulture, "Envoy provided does not reference a package definition: {0}, ModelDefinitionType: {1}",
                    packageEnvoy.MakeDebugAbsoluteQualifiedName(), packageEnvoy.ModelDefinitionType));
            }
            // Type is checked before the load state, so an unloaded non-package envoy reports the
            // type error.
            if (packageEnvoy.ReferenceDefinition == null)
            {
                throw new ArgumentException("Package envoy provided is not loaded: " + packageEnvoy.MakeDebugAbsoluteQualifiedName());
            }
        }

        /// <summary>
        /// Adds the latest packages for a new project.
        /// </summary>
        /// <param name="project">The newly created project.</param>
        /// <returns>Task for continuing to do async work to add the latest packages for a new project.</returns>
        public static Task AddLatestPackagesForNewProjectAsync(this Project project)
        {
            // New projects start with no references, so only filter-approved packages are chosen,
            // with the latest version for each Provides plus Qualifier.
            var newAbstractedPkgReferences = FindLatestVersionsOfInstalledPackagesToAutoAdd(
                project.Host,
                currentlyReferencedPackages: Enumerable.Empty<AbstractedPackageReference>(),
                isForNewProject: true);

            var tasks = from package in newAbstractedPkgReferences
                        select project.AddAndLoadPackageReferenceAsync(package.Uri, isUserPackage: false, AsyncTaskPriority.Medium);
            
            return Task.WhenAll(tasks);
        }
        
        /// <summary>
        /// Performs an upgrade on a project's configured packages.
        /// When upgrading, we drop packages that are not installed and update packages based on the following rules:
        ///
        /// 1. Drop package references that aren't installed and can't be found.
        /// 2. Update any package that is referenced.
        ///    a. If the latest version that we want to upgrade to is the same as what is referenced,
        ///        we just keep the existing reference
        ///    b. If the major versions (i.e. 1.1.0, 1.0.0) are the same, drop the reference
        ///        and un-dropa new one to the newer version.
        ///    c. If a major version upgrade, assume its a breaking change. Only upgrade
        ///        to the latest of a major version if it is the latest referenced of
        ///        that major version.
        /// 3. If a package offers a newer option, we can automatically try it and reference it. The
        ///    exception to this is already disabled references.
        /// </summary>
        /// <returns>The task for upgrading packages.</returns>
        public static Task UpdateToLatestPackagesAsync(this Project project)
        {
            var currentlyReferencedAbstractedPackages = project.GetAbstractedPackageReferences().ToList();
            var installedPackagesToUpdate = project.FindPackagesLeftToAddOrUpdate(currentlyReferencedAbstractedPackages).ToList();
            // Installed candidates are grouped by Provides and sorted by ascending version, so the
            // loop below visits older installs first.
            var sortedByMajorPackageDictionary = GetDictionaryOfPackageProvidesToSortedAbstractedPackageReferences(installedPackagesToUpdate);

            foreach (var currentlyReferencedAbstractedPackage in currentlyReferencedAbstractedPackages)
            {
                // Keys were built with an OrdinalIgnoreCase comparer, so lowercasing here does not
                // change which keys match.
                if (!sortedByMajorPackageDictionary.TryGetValue(currentlyReferencedAbstractedPackage.Provides.ToLower(CultureInfo.CurrentCulture), out SortedList<Version, AbstractedPackageReference> sortedInstalledVersionsOfCurrentPackage))
                {
                    // With preservation enabled, references to uninstalled packages are kept as
                    // they are.
                    if (!ComponentEditorFeatureToggles.IsPreserveUninstalledPackageReferencesEnabled)
                    {
                        // Option 1: This package is no longer installed, remove it from the list.
                        project.RemovePackageReferenceFromProject(currentlyReferencedAbstractedPackage.Uri);
                    }
                    continue;
                }

                // Pushing out this boolean so that I don't forget it's here when I take off/on a break.
                var updatedToNewerVersion = false;
                // Ascending order matters. The first version that equals the reference, or shares
                // its major, settles the reference, and every later version is then dropped from
                // the add list.
                foreach (var installedVersionsOfCurrentPackage in sortedInstalledVersionsOfCurrentPackage)
                {
                    var installedVersion = installedVersionsOfCurrentPackage.Key;
                    var installedPackage = installedVersionsOfCurrentPackage.Value;

                    if (updatedToNewerVersion)
                    {
                        // We have already dealt with this existing package reference, remove this installed package from the list.
                        installedPackagesToUpdate.Remove(installedPackage);
                    }
                    else if (currentlyReferencedAbstractedPackage.Version == installedVersion)
                    {
                        // Option 2a: Current referenced abstracted package and installed package are identical. Remove from update list.
                        // Nothing is being changed as we have that version in our installed packages.
                        installedPackagesToUpdate.Remove(installedPackage);
                        // The reference is already current, so every remaining installed version
                        // for it is skipped.
                        updatedToNewerVersion = true;
                    }
                    else if (currentlyReferencedAbstractedPackage.Version.Major == installedVersion.Major)
                    {
                        // Option 2b: We have an installed package that is newer, but the type the
                        // package represents hasn't changed. If we had already referenced that, we
                        // would have dealt with it above.
                        project.RemovePackageReferenceFromProject(currentlyReferencedAbstractedPackage.Uri);
                        updatedToNewerVersion = true;
                    }
                    else if (installedVersion == sortedInstalledVersionsOfCurrentPackage.Last().Key)
                    {
                        // Option 2c: The last package in this list is newer than what is referenced,
                        // but it's a breaking change. Update it.
                        project.RemovePackageReferenceFromProject(currentlyReferencedAbstractedPackage.Uri);
                    }
                    else
                    {
                        // Option 2c: The current installed version is the type we want to use, but not the last one. Assume
                        // It's we have moved past a breaking version change. We won't update automatically.
                        installedPackagesToUpdate.Remove(installedPackage);
                    }
                }
            }

            // Whatever is left in the list is added: auto-referenced packages and upgrade
            // replacements, minus the disabled ones.
            var addTasks = installedPackagesToUpdate.Select(package => project.AddAndLoadPackageReferenceAsync(
                package.Uri,
                isUserPackage: false,
                AsyncTaskPriorityHelpers.WorkerNormalOrInheritedPriority)).ToList();

            return Task.WhenAll(addTasks);
        }

        private static IEnumerable<AbstractedPackageReference> FindPackagesLeftToAddOrUpdate(this Project project, List<AbstractedPackageReference> currentlyReferencedPackages)        
        {
            // Disabled packages are blocked by Provides, so no version of a disabled package is
            // added automatically.
            var disabledProvides = new HashSet<string>(project.GetDisabledPackageReferences()
                .Select(uri => new AbstractedPackageReference(uri).Provides));
                
            return FindLatestVersionsOfInstalledPackagesToAutoAdd(project.Host, currentlyReferencedPackages, isForNewProject: false)
                .Where(abr => !disabledProvides.Contains(abr.Provides, StringComparer.CurrentCultureIgnoreCase));
        }

        /// <summary>
        /// Gets the disabled package references to include in the UI. Removes disabled package references where
        /// there is already a newer version of that package installed.
        /// </summary>
        /// <param name="project">The project.</param>
        private static IEnumerable<AbstractedPackageReference> GetDisabledPackageReferencesToDisplay(this Project project)
        {
            var sortedInstalledAddendumsByHighestMajor = GetDictionaryOfInstalledPackageProvidesToSortedAbstractedPackageReferences(project);
            var disabledPackages =
                from uri in DisabledPackageReferencesPropertyExtensions.GetDisabledPackageReferences(project) 
                select new AbstractedPackageReference(uri);
                

            List<AbstractedPackageReference> abstractedReferencesToDisplay = new List<AbstractedPackageReference>();
            foreach (var disabledPackage in disabledPackages)
            {
                var isPkgInstalled = sortedInstalledAddendumsByHighestMajor
                    .TryGetValue(disabledPackage.Provides.ToLower(CultureInfo.CurrentCulture), out var matchingInstalledPackages);

                var displayedPackage = disabledPackage;
                // Disabled entries whose Provides has no installed candidate are left out of the
                // display entirely.
                if (isPkgInstalled)
                {
                    // Always attempt to display the latest version of the disabled package, if we have it. We don't allow
                    // disabling of a version from a previous incompatible package.
                    displayedPackage = GetDisabledPackageVersionToDisplay(disabledPackage, matchingInstalledPackages);
                    abstractedReferencesToDisplay.Add(displayedPackage);
                }
            }

            return abstractedReferencesToDisplay;
        }

        private static AbstractedPackageReference GetDisabledPackageVersionToDisplay(AbstractedPackageReference disabledPackage,
            SortedList<Version, AbstractedPackageReference> sortedInstalledVersionsOfCurrentPackage)
        {
            // The installed version with the same major as the disabled one is preferred.
            // FirstOrDefault on the pairs returns a null value when none matches.
            var displayedPackage = sortedInstalledVersionsOfCurrentPackage
                .FirstOrDefault(packageInfo => packageInfo.Key.Major == disabledPackage.Version.Major)
                .Value;
            // With no same-major version installed, the highest installed version is shown
            // instead.
            displayedPackage ??= sortedInstalledVersionsOfCurrentPackage.Last().Value;
            return displayedPackage;
        }

        private static Dictionary<string, SortedList<Version, AbstractedPackageReference>> GetDictionaryOfInstalledPackageProvidesToSortedAbstractedPackageReferences(Project project)
        {
            var currentlyReferencedPackages = project.GetAbstractedPackageReferences();
            return GetDictionaryOfPackageProvidesToSortedAbstractedPackageReferences(
                FindLatestVersionsOfInstalledPackagesToAutoAdd(
                    project.Host,
                    currentlyReferencedPackages,
                    isForNewProject: false));
        }

        private static Dictionary<string, SortedList<Version, AbstractedPackageReference>> GetDictionaryOfPackageProvidesToSortedAbstractedPackageReferences(IEnumerable<AbstractedPackageReference> packages)
        {
            var packageReferenceInfo = new Dictionary<string, SortedList<Version, AbstractedPackageReference>>(StringComparer.OrdinalIgnoreCase);
            foreach (var package in packages)
            {
                if (!packageReferenceInfo.TryGetValue(package.Provides,
                    out var sortedByVersionList))
                {
                    // It is rare that this list will have more than 3 items, no need to pre-size the list
                    sortedByVersionList = new SortedList<Version, AbstractedPackageReference>();
                    packageReferenceInfo[package.Provides] = sortedByVersionList;
                }

                // SortedList.Add throws on a duplicate version within one Provides. Input built by
                // FindLatestVersionsOfInstalledPackagesToAutoAdd holds one entry per key.
                sortedByVersionList.Add(package.Version, package);
            }

            return packageReferenceInfo;
        }

        private static IEnumerable<AbstractedPackageReference> FindLatestVersionsOfInstalledPackagesToAutoAdd(ICompositionHost host, IEnumerable<AbstractedPackageReference> currentlyReferencedPackages, bool isForNewProject)
        {
            string GetProvides(AbstractedPackageReference apr)
            {
                // The dedup key differs by case. New projects use Provides plus Qualifier, and
                // upgrades use the package manager package name, so packages from separate feeds
                // are kept apart.
                return isForNewProject ? apr.Provides + apr.Qualifier : apr.VelleviaPackageName;
            }

            var currentlyReferencedPackageNames = new HashSet<string>(
                currentlyReferencedPackages.Select(GetProvides),
                StringComparer.CurrentCultureIgnoreCase);

            var autoReferencePackageFilters = host.GetSharedExportedValues<IAutoReferencedPackageFilter>().ToList();
            var installedPackagesDict = new Dictionary<string, AbstractedPackageReference>(StringComparer.OrdinalIgnoreCase);
            foreach (var installedPackage in host.GetCurrentlyInstalledPackages())
            {
                var uniquePackageKey = GetProvides(installedPackage);
                // A package is a candidate if a filter auto-references it or if one with the same
                // key is already referenced. This lets upgrades reach packages that are not
                // auto-referenced.
                if (ShouldAutomaticallyReferencePackage(autoReferencePackageFilters, installedPackage) ||
                    //In the case of an upgrade we need to be able to pass in upgrade forward compatible packages. These may or may not be auto referenced.
                    AlreadyReferencingThisPackage(currentlyReferencedPackageNames, uniquePackageKey))
                {
                    if (!installedPackagesDict.TryGetValue(uniquePackageKey, out var currentPackage))
                    {
                        installedPackagesDict[uniquePackageKey] = installedPackage;
                    }
                    else if (currentPackage.Version < installedPackage.Version)
                    {
                        installedPackagesDict[uniquePackageKey] = installedPackage;
                    }
                }
            }

            return installedPackagesDict.Values;
        }

        private static bool AlreadyReferencingThisPackage(HashSet<string> currentlyReferencedPackageNames, string packageName)
        {
            return currentlyReferencedPackageNames.Contains(packageName);
        }
        
        private static bool ShouldAutomaticallyReferencePackage(List<IAutoReferencedPackageFilter> packageFilters, AbstractedPackageReference installedPackage)
        {
            return packageFilters.Any(filter => filter.AutoReferencePackage(installedPackage.Uri));
        }

        private static IEnumerable<AbstractedPackageReference> GetCurrentlyInstalledPackages(this ICompositionHost host)
        {
            var allInstalledPackages = new List<AbstractedPackageReference>();
            // Every exported locator is queried. The same package from several locators appears
            // more than once, and the caller collapses the duplicates by key.
            foreach (var allBatchPackageAutomationSupporter in host.GetExports<IPackageLocator>())
            {
                if (allBatchPackageAutomationSupporter.Value != null)
                {
                    allInstalledPackages.AddRange(allBatchPackageAutomationSupporter.Value.GetInstalledPackages(PackageSearchLocation.All));
                }
            }

            return allInstalledPackages;
        }

        private static string FindNIManifestFromAddonLocation(this Project project, AbstractedPackageReference abstractedPackageReference)
        {
            var addonLocation = GetAddonLocation(project, abstractedPackageReference);
            if (!string.IsNullOrEmpty(addonLocation))
            {
                // If several manifests exist, the first one listed is used.
                return project.StorageManager.GetFiles(addonLocation, "*.nimanifest").FirstOrDefault() ?? string.Empty;
            }

            return string.Empty;
        }

        private static string GetAddonLocation(Project project, AbstractedPackageReference abstractedPackageReference)
        {
            if (PackageManagementFeatureToggles.IsRelativeFilePackageEnabled)
            {
                // The located add-on file path is matched by uri. The install location is the
                // directory of that file.
                var lookup = project.Host.GetExports<AddonFileLocator, IAddonFileLocatorMetadata>()
                    .FirstOrDefault(l =>
                        LongPath.PathNameEquals(l.Metadata.AddonUriPath,
                            abstractedPackageReference.Uri));
                if (lookup != null)
                {
                    return LongPath.GetDirectoryName(lookup.Value.AddonFilePath);
                }
            }
            else
            {
                var addonInstalledLocations =
                    project.Host.GetAddonLocations();
                var storageManager = project.StorageManager;
                // Install locations are tried in order, and the first one that contains the
                // package's uri path wins.
                foreach (var addonLocation in addonInstalledLocations)
                {
                    var packagePath = storageManager.Combine(abstractedPackageReference.GetPackageReferenceUriElements().ToArray());
                    var location = storageManager.Combine(addonLocation, packagePath);
                    if (storageManager.DirectoryExists(location))
                    {
                        return location;
                    }
                }
            }
            

            // Empty means not found. Callers treat an empty string as "no location".
            return string.Empty;
        }

        private static NIManifest? ReadNIManifest(string manifestFilePath)
        {
            if (!string.IsNullOrEmpty(manifestFilePath))
            {
                return NIManifest.Load(manifestFilePath);
            }

            return null;
        }

        private static bool FilterException(Exception exception)
        {
            // Filter for exceptions that could be from bad storage or bad xml files.
            return ExceptionHelper.ShouldExceptionBeCaught(exception) &&
                   ExceptionHelper.IsStorageException(exception);
        }
    }
}
