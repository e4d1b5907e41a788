using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Serialization;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Design.DistributedSystems;
using NationalInstruments.Linking;
using NationalInstruments.PackageManagement;
using NationalInstruments.Restricted.ComponentEditor.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.Shell.ComponentEditor;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using Project = NationalInstruments.SourceModel.Envoys.Project;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// Defines package interface definition extensions for various objects.
    /// </summary>
    public static class PackageReferencesDefinitionExtensions
    {
        /// <summary>
        /// Gets the Envoy of PackageReferencesEnvoy under NullTarget.
        /// </summary>
        /// <returns>The PackageReferencesEnvoy.</returns>
        public static Envoy GetPackageReferencesEnvoyUnderNullTarget(this Project project)
        {
            var nullTarget = project.GetNullTarget();
            return nullTarget?.Envoy.Envoys.FirstOrDefault(x => x.IsPackageReferencesDefinition());
        }

        /// <summary>
        /// Adds a the package references definition envoy to the project if it does not exist already.
        /// </summary>
        /// <returns>The PackageReferencesDefinition envoy</returns>
        public static Envoy AddPackageReferencesDefinitionToNullTargetIfNecessary(this Project project)
        {
            var packageReferencesEnvoy = project.GetPackageReferencesEnvoyUnderNullTarget();
            if (packageReferencesEnvoy != null)
            {
                return packageReferencesEnvoy;
            }

            using (var transaction = project.TransactionManager.BeginTransaction("Adding package references definition to the project", TransactionPurpose.UserInitiated))
            {
                var envoyCreateInfo = EnvoyCreateInfo.CreateForNew((BindingKeyword)"PackageReferencesDefinition", "ProjectReferences");

                project.GetOrCreateNullTarget().Envoy.AddNewEmbeddedDefinitionReference(envoyCreateInfo);
                transaction.Commit();
            }

            return project.GetPackageReferencesEnvoyUnderNullTarget();
        }

        /// <summary>
        /// Adds a package references definition envoy to the envoy if it does not exist already.
        /// This does not require a transaction to be open as a new one will be opened if necessary.
        /// </summary>
        /// <param name="envoy">Envoy to add the package reference to.</param>
        /// <returns>The PackageReferencesDefinition envoy</returns>
        public static Envoy AddPackageReferencesDefinitionToEnvoyIfNecessary(this Envoy envoy)
        {
            var packageReferencesEnvoy = envoy.Envoys.FirstOrDefault(x => x.IsPackageReferencesDefinition());
            if (packageReferencesEnvoy == null)
            {
                using (var transaction = envoy.TransactionManager.BeginTransactionIfNecessary("Adding package references definition to envoy", TransactionPurpose.UserInitiated))
                {
                    var envoyCreateInfo = EnvoyCreateInfo.CreateForNew((BindingKeyword)"PackageReferencesDefinition", "ProjectReferences");

                    packageReferencesEnvoy = envoy.AddNewEmbeddedDefinitionReference(envoyCreateInfo);
                    transaction?.Commit();
                }
            }

            return packageReferencesEnvoy;
        }

        /// <summary>
        /// Gets the package  references definition under null target.
        /// </summary>
        /// <returns>The package references definition.</returns>
        public static PackageReferencesDefinition GetPackageReferencesDefinitionUnderNullTarget(this Project project)
        {
            return (PackageReferencesDefinition)project.GetPackageReferencesEnvoyUnderNullTarget()?.ReferenceDefinition;
        }

        /// <summary>
        /// Gets the package references that are referenced by the project.
        /// </summary>
        /// <param name="project">The project to get the package references from.</param>
        /// <returns>The package references that are referenced by the project.</returns>
        public static IEnumerable<AbstractedPackageReference> GetAbstractedPackageReferences(this Project project)
        {
            var packageEnvoys = project.GetPackageReferencesEnvoyUnderNullTarget().Envoys.Where(x => x.ReferencesPackageInterfaceDefinition());
            foreach (var envoy in packageEnvoys)
            {
                if (AbstractedPackageReference.TryParse(envoy.GetFilePath(), out var abstractPackageReference))
                {
                    yield return abstractPackageReference;
                }
            }
        }

        /// <summary>
        /// Gets the package reference URI's the project references.
        /// </summary>
        /// <param name="project">The project to get the references from.</param>
        /// <returns>The list of URI's the project references under NullTarget.</returns>
        public static IEnumerable<string> GetPackageReferenceUris(this Project project)
        {
            var packageEnvoys = project.GetPackageReferencesEnvoyUnderNullTarget().Envoys.Where(x => x.ReferencesPackageInterfaceDefinition());
            return packageEnvoys.Select(envoy =>
            {
                var service = envoy.GetReferencedFileService();
                return service.RelativeStoragePath;
            });
        }

        /// <summary>
        /// Adds the latest installed packages matching existing ones in the project, removing old versions.
        /// </summary>
        /// <remarks>
        /// This should only ever be used for templates which + should always use the latest added versions of referenced packages and not have UI
        /// input for it
        /// </remarks>
        /// <param name="project">The project to add updated packages and remove out of date ones.</param>
        /// <returns>Task to await.</returns>
        public static Task AddLatestInstalledPackagesAsync(this Project project)
        {
            // Installed packages are grouped by Provides without regard to case, so versions that
            // differ only in letter case fall into the same group.
            var packagesNameToLatestPackage = GetInstalledPackages(project).GroupBy(pkg => pkg.Provides, pkg => pkg, StringComparer.OrdinalIgnoreCase);
            var currentReferencedPackages = project.GetPackageReferenceUris().ToHashSet();
            var addPackageTasks = new List<Task>();
            foreach (var packageGrouping in packagesNameToLatestPackage)
            {
                // Versions are sorted newest first; every older version is removed and only the
                // newest is added. For example, with 1.0, 2.1 and 2.0 installed, 2.0 and 1.0 are
                // removed and 2.1 is added.
                var packagesToDecreasingOrder = packageGrouping.OrderByDescending(abstractedPackageReference => abstractedPackageReference.Version).ToList();
                foreach (var packageToDelete in packagesToDecreasingOrder.Skip(1))
                {
                    project.RemovePackageReferenceFromProject(packageToDelete.Uri);
                }
                
                // The set of referenced paths was taken before any removals, so the newest version
                // is added only when it was not already referenced.
                if (!currentReferencedPackages.Contains(packagesToDecreasingOrder.First().Uri))
                {
                    addPackageTasks.Add(project.AddAndLoadPackageReferenceAsync(packagesToDecreasingOrder.First().Uri, false));
                }
            }

            return Task.WhenAll(addPackageTasks);
        }

        /// <summary>
        /// Removes referenced packages from the project if they are missing from storage and not an installed package.
        /// </summary>
        /// <remarks>
        /// If a referenced package is not found in the project storage but is part of the installed packages we assume
        /// it was removed by the user after the project was created. If it is not part of an installed package it will be removed. 
        /// </remarks>
        /// <param name="project">Project to verify the package references back up to storage.</param>
        public static void RemoveMissingPackageReferences(this Project project)
        {
            // Paths of installed packages protect a reference from removal even when the file is
            // missing from project storage.
            var installedPackagesToDefaultSearchLocationsSet = GetInstalledPackages(project).Select(abstractedPackageReference => abstractedPackageReference.Uri).ToHashSet();
            // The paths are copied into a list because removing a reference changes the collection
            // being enumerated.
            foreach (var packageUri in project.GetPackageReferenceUris().ToList())
            {
                if (!PackageFileExists(project, packageUri) && !installedPackagesToDefaultSearchLocationsSet.Contains(packageUri))
                {
                    project.RemovePackageReferenceFromProject(packageUri);
                }
            }
        }

        /// <summary>
        /// Checks if the file referenced by the URI exists in the project.
        /// </summary>
        /// <param name="project">The project to evaluate if a package file exists.</param>
        /// <param name="packageUri">The package URI to see if an associated file exists in the project.</param>
        private static bool PackageFileExists(Project project, string packageUri)
        {
            // An unsaved project has no storage path, so every package file counts as missing and
            // only installed packages are kept.
            return !string.IsNullOrEmpty(project.StoragePath) && project.StorageManager.FileExists(packageUri, LongPath.GetDirectoryName(project.StoragePath));
        }

        /// <summary>
        /// Gets the packages currently installed.
        /// </summary>
        private static IEnumerable<AbstractedPackageReference> GetInstalledPackages(Project project)
        {
            return project.Host.GetSharedExportedValue<IPackageLocator>().GetInstalledPackages(PackageSearchLocation.All);
        }

        /// <summary>
        /// Load the package at the given path or another package with the same packages provided attribute.
        /// </summary>
        /// <param name="project">The project.</param>
        /// <param name="path">The package to load.</param>
        /// <exception cref="ArgumentException">Thrown if the path provides a package uri but the path is not a valid package uri.</exception>
        /// <exception cref="InvalidOperationException">
        /// Thrown when no target found.
        /// </exception>
        public static Task LoadPackageOrOneWithSameProvidesAsync(this Project project, string path)
        {
            IPackageLocator packageLocator = project.Host.GetSharedExportedValue<IPackageLocator>();
            // An installed path is added directly; otherwise the newest installed package with the
            // same Provides is used, unless the project already references one with the same
            // Provides.
            if (packageLocator.IsPackageInstalled(path))
            {
                return project.AddAndLoadPackageReferenceAsync(path, false);
            }
            
            if (AbstractedPackageReference.TryParse(path, out var abstractReferenceToSearchFor))
            {
                var currentPackages = project.GetPackageReferenceUris().Select(uri => new AbstractedPackageReference(uri)).ToHashSet();
                if (currentPackages.Any(pkg => pkg.DoesProvideSame(abstractReferenceToSearchFor)))
                {
                    return AsyncHelpers.CompletedTask;
                }

                var installedPackages = packageLocator.GetInstalledPackages(PackageSearchLocation.All);
                // When several installed versions share the same Provides, the highest version
                // wins.
                var highestVersionPackageWithSameProvides = installedPackages.Where(pkg => pkg.DoesProvideSame(abstractReferenceToSearchFor)).OrderByDescending(pkg => pkg.Version).FirstOrDefault();
                if (highestVersionPackageWithSameProvides != null)
                {
                    return project.AddAndLoadPackageReferenceAsync(highestVersionPackageWithSameProvides.Uri, false);
                }
            }

            // Returns a completed task when the path cannot be parsed or when no installed package
            // matches.
            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Adds and loads the package reference to the project.
        /// </summary>
        /// <param name="project">The project.</param>
        /// <param name="path">The package to load.</param>
        /// <param name="isUserPackage">Whether this package is a 'user' package. e.g. manually added by a user.
        /// If it is a user package, we can prompt to let them know we are automatically updating it etc.)</param>
        /// <exception cref="ArgumentException">Thrown if the path provides a package uri but the path is not a valid package uri.</exception>
        /// <exception cref="InvalidOperationException">
        /// Thrown when no target found.
        /// </exception>
        public static Task<Envoy> AddAndLoadPackageReferenceAsync(this Project project, string path, bool isUserPackage)
        {
            return AddAndLoadPackageReferenceAsync(project, path, isUserPackage, AsyncTaskPriority.BackgroundParsing);
        }

        /// <summary>
        /// Adds and loads the package reference to the project.
        /// </summary>
        /// <param name="project">The project.</param>
        /// <param name="path">The package to load.</param>
        /// <param name="isUserPackage">Whether this package is a 'user' package. e.g. manually added by a user.
        /// If it is a user package, we can prompt to let them know we are automatically updating it etc.)</param>
        /// <param name="priority"><see cref="AsyncTaskPriorityToken"/> to use for loading subsequent files.</param>
        /// <exception cref="ArgumentException">Thrown if the path provides a package uri but the path is not a valid package uri.</exception>
        /// <exception cref="InvalidOperationException">
        /// Thrown when no target found.
        /// </exception>
        public static async Task<Envoy> AddAndLoadPackageReferenceAsync(
            this Project project,
            string path,
            bool isUserPackage,
            AsyncTaskPriorityToken priority)
        {
            Verifier.VerifyArgumentIsNotNull(project, nameof(project));
            Verifier.VerifyArgumentIsNotNullOrEmpty(path, nameof(path));

            var target = GetDefaultTarget(project);
            if (target == null)
            {
                throw new InvalidOperationException("Package references cannot be added without an existing target.");
            }

            var buildSpecification = target.GetOrCreateDefaultBuildSpec();
            if (buildSpecification == null)
            {
                Log.ReportErrorInternal(
                    0xF7FEEC7AU,
                    "Targets should not exist without a default build spec.");
                // This returns a null envoy instead of throwing, so callers must check the result
                // before using it.
                return null;
            }

            var parentBuildSpecEnvoy = buildSpecification.ReferencingEnvoy;
            // A package already referenced under the null target is returned as it is, so adding
            // the same path twice never creates a second reference.
            var existingPkgInterfaceDefinition = parentBuildSpecEnvoy.Project.GetPackageReferenceForUri(path);
            if (existingPkgInterfaceDefinition != null)
            {
                return existingPkgInterfaceDefinition;
            }

            var envoyManagerType = GetPackageInterfaceDefinitionFileType(buildSpecification.Host);
            var envoyCreateInfo = EnvoyCreateInfo.CreateForFile((BindingKeyword)"PackageInterfaceDefinition", path);
            envoyCreateInfo.Priority = priority;

            // We need the package interface definition envoy to be loaded to handle the rest of the logic in this method which is why we have to await.
            Task<Envoy> finishPackageLoadTask = null;
            var transactCompletionSource = new TaskCompletionSource<bool>();
            // The work runs inside a top-level transaction delegate, so its outcome is carried out
            // through a completion source; awaiting it first makes sure the delegate has run and
            // its exceptions or cancellation surface here before the load task is awaited.
            buildSpecification.TransactionManager.TransactTopLevelAndDiscard("Adding package to project", () =>
            {
                try
                {
                    // The references definition is created inside the build spec envoy when it is
                    // missing, so the package envoy always has an owner to be added to.
                    var packageReferencesDefinitionEnvoy = parentBuildSpecEnvoy.AddPackageReferencesDefinitionToEnvoyIfNecessary();
                    var packageInterfaceDefinitionEnvoyTask = envoyManagerType.AddEnvoyForFileAsync(packageReferencesDefinitionEnvoy, envoyCreateInfo);

                    finishPackageLoadTask = parentBuildSpecEnvoy.Project.FinishLoadingPackage(packageInterfaceDefinitionEnvoyTask, path);
                    transactCompletionSource.SetResult(true);
                }
                catch (OperationCanceledException)
                {
                    transactCompletionSource.SetCanceled();
                }
                catch (Exception ex) when (ex.ShouldExceptionBeCaught())
                {
                    transactCompletionSource.SetException(ex);
                }
            });
            // Awaiting the completion source rethrows anything the transaction delegate caught, so
            // finishPackageLoadTask is only read once it has been assigned.
            await transactCompletionSource.Task;
            // This second await waits for the package interface definition to finish loading and
            // for its component configurations to be copied to every build spec.
            return await finishPackageLoadTask;
        }

        private static EnvoyManagerFileTypeDeprecated GetPackageInterfaceDefinitionFileType(ICompositionHost host)
        {
            return (EnvoyManagerFileTypeDeprecated)host.GetSharedExportedValue<IFileTypeManager>().GetFileTypeAndInfo(PackageInterfaceDefinition.ModelDefinitionTypeKeyword).Value;
        }

        #region Target

        /// <summary>
        /// A project that has only the null target active falls back to its first target, and that
        /// may also be null.
        /// </summary>
        private static ITargetScopeService GetDefaultTarget(Project project)
        {
            // Prefer the active target
            if (!project.ActiveTarget.IsNullTarget())
            {
                return project.ActiveTarget;
            }

            return project.GetTargets().FirstOrDefault();
        }

        #endregion

        /// <summary>
        /// If the envoy fails to load, the half-added reference is removed again and null is
        /// returned, so a failed load leaves no reference behind.
        /// </summary>
        private static async Task<Envoy> FinishLoadingPackage(this Project project, Task<Envoy> packageInterfaceDefinitionEnvoyTask, string path)
        {
            Envoy packageInterfaceDefinitionEnvoy;
            try
            {
                packageInterfaceDefinitionEnvoy = await packageInterfaceDefinitionEnvoyTask;
            }
            catch (EnvoyLoadException e)
            {
                // The inner exception usually holds the real cause, so its message is logged in
                // preference to the wrapper's.
                var errorMessage = e.InnerException?.Message ?? e.Message;
                Log.ReportErrorInternal(0xC892AB10, e, errorMessage);
                project.RemovePackageReferenceFromProject(path);
                return null;
            }

            // An envoy with no reference definition is returned as it is, with no component
            // configurations and no external files set up.
            if (packageInterfaceDefinitionEnvoy.ReferenceDefinition != null)
            {
                project.TransactionManager.TransactTopLevelAndDiscard("Adding package to project", () =>
                {
                    // The build spec that owns the new envoy gets the default component
                    // configuration references; every other build spec then gets a duplicate envoy
                    // and copies of those references.
                    var buildSpecification = (BuildSpecificationDefinition)packageInterfaceDefinitionEnvoy.GetOwningBuildSpecificationScope().Envoy.ReferenceDefinition;

                    var buildSpecificationsAffected = new List<ComponentConfigurationReference>();

                    // For now we only create Default Component Configurations referencing the Default Build Path
                    foreach (var componentDefinitionEnvoy in packageInterfaceDefinitionEnvoy.GetComponentEnvoysFromPackage())
                    {
                        var newCcr = buildSpecification.AddNewComponentConfigurationReferenceForDefaultConfiguration(componentDefinitionEnvoy, packageInterfaceDefinitionEnvoy.Name.Last);
                        buildSpecificationsAffected.Add(newCcr);
                    }

                    foreach (var projectBuildSpecification in project.GetProjectBuildSpecs())
                    {
                        // The owning build spec is skipped because it already received the new
                        // references in the loop above.
                        if (projectBuildSpecification != buildSpecification)
                        {
                            projectBuildSpecification.ReferencingEnvoy.AddPackageReferencesDefinitionToEnvoyIfNecessary().AddDuplicateEnvoy(packageInterfaceDefinitionEnvoy);

                            foreach (var newCcr in buildSpecificationsAffected)
                            {
                                projectBuildSpecification.AddCopyOfComponentConfigurationReferenceIfNecessary(newCcr);
                            }
                        }
                    }

                    // Contents are recorded only once per package;
                    // AddPackageContentsToPackageReferencesDefinition returns early when they
                    // already exist.
                    project.GetPackageReferencesDefinitionUnderNullTarget().AddPackageContentsToPackageReferencesDefinition(packageInterfaceDefinitionEnvoy);
                });

                // External files are loaded only after the transaction has finished, so the
                // loaders see the committed model.
                await packageInterfaceDefinitionEnvoy.LoadExternalFilesAsync();
            }

            return packageInterfaceDefinitionEnvoy;
        }

        /// <summary>
        /// The read lock is held only while collecting the load tasks and is released before they
        /// are awaited, so loaders that need the model can run without blocking on this lock.
        /// </summary>
        private static async Task LoadExternalFilesAsync(this Envoy packageReferencesDefinitionEnvoy)
        {
            var loadTasks = new List<Task>();
            using (packageReferencesDefinitionEnvoy.AcquireModelReadLock())
            {
                var externalFileEnvoys = packageReferencesDefinitionEnvoy.GetExternalFileReferences();

                foreach (var externalFileEnvoy in externalFileEnvoys)
                {
                    var externalFileTypeMemoryLoad = externalFileEnvoy.QueryService<IPackageExternalFileTypeLoader>().SingleOrDefault();
                    if (externalFileTypeMemoryLoad != null)
                    {
                        loadTasks.Add(externalFileTypeMemoryLoad.HandleLoadAsync());
                    }
                }
            }

            if (loadTasks.Any())
            {
                await Task.WhenAll(loadTasks);
            }
        }

        /// <summary>
        /// This does nothing if the package already has contents, so calling it again for the same
        /// envoy does not add duplicate entries.
        /// </summary>
        private static void AddPackageContentsToPackageReferencesDefinition(this PackageReferencesDefinition packageReferencesDefinition, Envoy packageInterfaceDefinitionEnvoy)
        {
            if (!packageReferencesDefinition.GetPackageContents(packageInterfaceDefinitionEnvoy).Any())
            {
                // Component names can only be listed from a loaded definition, so an unloaded
                // envoy raises ArgumentException here.
                if (packageInterfaceDefinitionEnvoy.ReferenceDefinition == null)
                {
                    throw new ArgumentException("Cannot create a PackageInterfaceDefinitionContents from unloaded PackageInterfaceDefinition: " + packageInterfaceDefinitionEnvoy.MakeDebugAbsoluteQualifiedName(), nameof(packageInterfaceDefinitionEnvoy));
                }

                var componentNames = packageInterfaceDefinitionEnvoy
                    .GetComponentEnvoysFromPackage()
                    .Select(componentDefinitionEnvoy => componentDefinitionEnvoy.Name.Last);
                var packageContent = PackageInterfaceDefinitionContents.CreateFromPackageInterfaceDefinition(packageInterfaceDefinitionEnvoy, componentNames);
                packageReferencesDefinition.AddPackageInterfaceDefinitionContents(packageContent);
            }
        }

        private static IEnumerable<BuildSpecificationDefinition> GetProjectBuildSpecs(this Project project)
        {
            foreach (var target in project.GetTargets())
            {
                var childBuildSpecificationScopes = target.GetChildBuildSpecificationScopes();
                foreach (var buildSpecification in childBuildSpecificationScopes)
                {
                    if (buildSpecification.Envoy.ReferenceDefinition is BuildSpecificationDefinition buildSpecificationDefinition)
                    {
                        yield return buildSpecificationDefinition;
                    }
                }
            }
        }

        /// <summary>
        /// Gets the envoy for the package reference envoy for the specified URI.
        /// </summary>
        /// <returns>The package reference for the URI.</returns>
        public static Envoy GetPackageReferenceForUri(this Project project, string path) => project.GetPackageReferencesEnvoyUnderNullTarget().Envoys.FirstOrDefault(e =>
        {
            // A match on either the absolute or the relative storage path counts, so callers can
            // pass either form.
            var service = e.GetSourceFileReferenceService();
            return e.ReferencesPackageInterfaceDefinition() && (LongPath.Compare(service.StoragePath, path) == 0 || LongPath.Compare(service.RelativeStoragePath, path) == 0);
        });

        /// <summary>
        /// Gets the package reference URis that are disabled to be displayed as disabled.
        /// </summary>
        /// <returns>The package reference for the URI.</returns>
        public static ISet<string> GetDisabledPackageReferenceUris(this Project project) => new HashSet<string>(project.GetDisabledPackageReferencesToDisplay().Select(package => package.Uri), StringComparer.CurrentCultureIgnoreCase);

        /// <summary>
        /// Gets the references to packages in the project.
        /// </summary>
        /// <param name="project">The project to get the package references for.</param>
        /// <returns>The package references.</returns>
        public static IEnumerable<Envoy> GetReferencedPackageEnvoys(this Project project) => project.GetPackageReferencesEnvoyUnderNullTarget().Envoys.Where(e => e.ReferencesPackageInterfaceDefinition());

        /// <summary>
        /// Removes a package reference from the project.
        /// </summary>
        /// <remarks>
        /// Removes component configuration references associated to the package,
        /// removes the package from the package references definition, and delete the referenced envoys and package reference definition.
        /// </remarks>
        /// <param name="project">The project to remove the package reference definition from.</param>
        /// <param name="packagePath">The package path of the package reference to remove.</param>
        public static void RemovePackageReferenceFromProject(this Project project, string packagePath)
        {
            // Removing a path that is not referenced does nothing.
            var packageInterfaceDefinitionEnvoy = project.GetPackageReferenceForUri(packagePath);
            if (packageInterfaceDefinitionEnvoy != null)
            {
                // This joins a transaction the caller already has open, such as the one in
                // TransactAndDiscardDisablePackageReferenceFromProject, and commits only when it
                // opened the transaction itself.
                using (var transaction = project.TransactionManager.BeginTransactionIfNecessary("Remove package from project", TransactionPurpose.UserInitiated))
                {
                    // We have to loop through the associated ccr envoys since we don't generically know if the envoy
                    // we got was the focused one or the duplicate - in the case where we're removing the focused version
                    // and there are valid duplicates we don't want to remove the duplicates.
                    // This way we remove the ccr envoy provided and if it has been duplicated it won't remove the duplicates
                    var componentConfigurationReferences = packageInterfaceDefinitionEnvoy.GetAssociatedComponentConfigurationReferences().ToList();
                    foreach (var componentConfigurationReference in componentConfigurationReferences)
                    {
                        componentConfigurationReference.BuildSpecification.RemoveComponentConfigurationReference(componentConfigurationReference);
                    }

                    ((PackageReferencesDefinition)((Envoy)packageInterfaceDefinitionEnvoy.Owner).ReferenceDefinition).RemovePackageContents(packageInterfaceDefinitionEnvoy);

                    // The linked envoys are copied to a list first because deleting them changes
                    // LinkedEnvoys.
                    var packageInterfaveDefinitionEnvoyLinkedEnvoysCopy = packageInterfaceDefinitionEnvoy.LinkedEnvoys.ToList();
                    foreach (var duplicateEnvoy in packageInterfaveDefinitionEnvoyLinkedEnvoysCopy)
                    {
                        duplicateEnvoy.Delete();
                    }

                    // The focused envoy is deleted last, after its contents and duplicates are
                    // gone, because the steps above reach its owner through it.
                    packageInterfaceDefinitionEnvoy.Delete();

                    transaction?.Commit();
                }
            }
        }

        /// <summary>
        /// Disable a package reference from the project.
        /// </summary>
        /// <param name="project">The project to disable the package reference.</param>
        /// <param name="packagePath">The package path of the package reference to disable.</param>
        public static void TransactAndDiscardDisablePackageReferenceFromProject(this Project project, string packagePath)
        {
            // Removing the package and marking it disabled happen in one transaction that is then
            // discarded, so the change cannot be undone as a user step.
            using (var transaction = project.TransactionManager.BeginTransaction("Remove and disable the package reference from the project", TransactionPurpose.NonUser))
            {
                project.RemovePackageReferenceFromProject(packagePath);
                project.AddDisabledPackageReference(packagePath);
                transaction.CommitAndDiscardUnsafely();
            }
        }

        /// <summary>
        /// Enable a package reference from the project.
        /// </summary>
        /// <param name="project">The project to disable the package reference.</param>
        /// <param name="packagePath">The package path of the package reference to disable.</param>
        public static async Task<Envoy> TransactAndDiscardEnablePackageReferenceFromProjectAsync(this Project project, string packagePath)
        {
            // The disabled marker is cleared only when the package loaded; if the load fails, the
            // package stays disabled.
            var enabledPackage = await AddAndLoadPackageReferenceAsync(project, packagePath, false);
            if (enabledPackage != null)
            {
                using (var transaction = project.TransactionManager.BeginTransaction("Re-enable the package reference", TransactionPurpose.NonUser))
                {
                    project.RemoveDisabledPackageReference(packagePath);
                    transaction.CommitAndDiscardUnsafely();
                }
            }

            return enabledPackage;
        }

        /// <summary>
        /// Checks if a package uri is installed and returns the conflicting componenet names.
        /// </summary>
        /// <param name="project">The project.</param>
        /// <param name="packagePath">The package to load.</param>
        /// <remarks>You pass in the package path in the project. If the package is not installed,
        /// an empty collection is returned.</remarks>
        public static IEnumerable<string> GetNameConflictComponentsFromPackage(this Project project, string packagePath)
        {
            if (AbstractedPackageReference.TryParse(packagePath, out var abstractedPackageReference))
            {
                var addonLocation = GetAddonLocation(project, abstractedPackageReference);
                // Only the first .niaddon file in the add-on folder is read.
                var niAddonFilePath = project.StorageManager.GetFiles(addonLocation, @"*.niaddon").FirstOrDefault();

                var managerFile = SourceFile.CreateScratchSourceFile(project.Host);
                try
                {
                    using (var niAddonStream = LongPathFile.OpenRead(niAddonFilePath))
                    {
                        managerFile.LoadSynchronously(niAddonStream, new ModelParserOptions() { ParseReason = ParseReason.Load, Name = LongPath.GetFileName(niAddonFilePath) });
                    }
                }
                catch (Exception ex) when (ex.ShouldExceptionBeCaught())
                {
                    // An unreadable or invalid add-on file is logged and reported as having no
                    // conflicts.
                    Log.ReportErrorInternal(
                        0x0,
                        string.Format(
                            "Error: Either Add-on file {0} cannot be opened or it's invalid and cannot be parsed.",
                            "" + niAddonFilePath));
                    
                    return Enumerable.Empty<string>();
                }

                // This assumes the parsed add-on file has at least one component; First throws if
                // it has none.
                var managerType = managerFile.Components.First().GetEnvoyManager();
                var componentsInReference = new HashSet<string>();
                foreach (var buildSpecDef in project.GetProjectBuildSpecs())
                {
                    componentsInReference.AddRange(buildSpecDef.ReferencingEnvoy.Components.OfType<Envoy>().Where(envoy => envoy.IsComponentDefinitionEnvoy())
                        .Select(envoy => envoy.Name.Last));
                }

                // A component conflicts when its last name part matches a component definition
                // already present in any build spec of the project.
                return managerType
                    .GetComponentEnvoysFromPackageEnvoyManager()
                    .Where(componentEnvoy => componentsInReference.Contains(componentEnvoy.Name.Last))
                    .Select(envoy => envoy.Name.Last);
            }

            Log.ReportErrorInternal(
                            0x0,
                            string.Format(
                                "The package reference uri {0} is invalid.",
                                "" + packagePath));
            return Enumerable.Empty<string>();
        }

        #region Abstract Package Helpers

        /// <summary>
        /// Tries to get the NIManifest parsed from disk.
        /// </summary>
        /// <param name="project">The project the apr is intended to be installed to.</param>
        /// <param name="abstractedPackageReference">The abstracted package reference.</param>
        /// <returns>Either the NIManifest parsed from nimanifest file or null.</returns>
        public static NIManifest TryGetNIManifest(this Project project, AbstractedPackageReference abstractedPackageReference)
        {
            // Only storage exceptions that should be caught are swallowed; in that case null is
            // returned, and any other exception propagates.
            NIManifest manifest = null;
            try
            {
                manifest = ReadNIManifest(FindNIManifestFromAddonLocation(project, abstractedPackageReference));
            }
            catch (Exception e) when (FilterException(e))
            {
            }

            return manifest;
        }

        #endregion

        /// <summary>
        /// Returns a list of component configuration references affecting the specified package envoy.
        /// </summary>
        /// <param name="packageInterfaceDefinitionEnvoy">The package interface definition envoy.</param>
        /// <returns>All of the ccrs that would be affected by this envoy</returns>
        public static IEnumerable<ComponentConfigurationReference> GetAssociatedComponentConfigurationReferences(this Envoy packageInterfaceDefinitionEnvoy)
        {
            Verifier.VerifyArgumentIsNotNull(packageInterfaceDefinitionEnvoy, nameof(packageInterfaceDefinitionEnvoy));
            if (!packageInterfaceDefinitionEnvoy.ReferencesPackageInterfaceDefinition())
            {
                throw new ArgumentException("Envoy must reference a PackageInterfaceDefinition", nameof(packageInterfaceDefinitionEnvoy));
            }

            // An envoy that is not rooted yields no references.
            if (!packageInterfaceDefinitionEnvoy.Rooted)
            {
            }
            else
            {
                var packageInterfaceDefinitionEnvoyUnderNullTarget = packageInterfaceDefinitionEnvoy;
                IEnumerable<BuildSpecificationDefinition> projectBuildSpecs;
                // Links are only added or removed under the null target; a package envoy inside a
                // build spec checks only its own build spec against the null-target contents.
                if (!packageInterfaceDefinitionEnvoy.IsUnderNullTarget())
                {
                    // We should only add or remove links under null target, so get the null target version.
                    // Since a package interface definition only exists in a single place it should be the same as
                    // if we instead called linker.QueryInheritedLink directly - but safer that we fail if something is wrong
                    // instead of finding a different package interface definition.
                    packageInterfaceDefinitionEnvoyUnderNullTarget = packageInterfaceDefinitionEnvoy.GetLinkedEnvoyUnderNullTarget();
                    projectBuildSpecs = new[]
                    {
                        (BuildSpecificationDefinition)packageInterfaceDefinitionEnvoy.GetOwningBuildSpecificationScope().Envoy.ReferenceDefinition
                    };
                }
                else
                {
                    projectBuildSpecs = packageInterfaceDefinitionEnvoy.Project.GetProjectBuildSpecs();
                }

                var packageReferenceDefinition = (PackageReferencesDefinition)((Envoy)packageInterfaceDefinitionEnvoyUnderNullTarget.Owner).ReferenceDefinition;
                var packageInterfaceDefinitionContents = packageReferenceDefinition.GetPackageContents(packageInterfaceDefinitionEnvoyUnderNullTarget).ToHashSet();
                foreach (var buildSpecificationDefinition in projectBuildSpecs)
                {
                    foreach (var componentConfigurationReference in buildSpecificationDefinition.ComponentConfigurationReferences)
                    {
                        var weakCcr = componentConfigurationReference as WeakDefaultComponentConfigurationReference;
                        if (weakCcr != null)
                        {
                            // A weak reference that matches by name counts only when it names no
                            // package or names this one, so components with the same name from
                            // other packages are left alone.
                            if (packageInterfaceDefinitionContents.Contains(weakCcr.Target.Last))
                            {
                                // Naming conflict, ignore multiple envoys with same name resolution.
                                if (string.IsNullOrEmpty(weakCcr.PackageName) || packageInterfaceDefinitionEnvoyUnderNullTarget.Name.Last == weakCcr.PackageName)
                                {
                                    yield return componentConfigurationReference;
                                }

                                // A matched weak reference is never checked again by the
                                // resolved-component test below.
                                continue;
                            }
                        }

                        // It's possible we cannot resolved this because the component is coming from some other
                        // package references definition.
                        // However if it was resolved this ccr does not need updated.
                        if (weakCcr is null && componentConfigurationReference.ComponentEnvoy != null)
                        {
                            if (packageInterfaceDefinitionContents.Contains(componentConfigurationReference.ComponentEnvoy.Name.Last))
                            {
                                yield return componentConfigurationReference;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Checks if the envoy is a package references definition.
        /// </summary>
        /// <param name="envoy">The envoy to check.</param>
        /// <returns>Whether the envoy is a PackageReferencesDefinition or not.</returns>
        public static bool IsPackageReferencesDefinition(this Envoy envoy) => envoy.ModelDefinitionType == (BindingKeyword)"PackageReferencesDefinition";

        /// <summary>
        /// Checks if the envoy is a package references definition member.
        /// </summary>
        /// <param name="envoy">The envoy to check.</param>
        /// <returns>Whether the envoy is a PackageReferencesDefinition member or not. Returns false if in edit after save.</returns>
        public static bool IsPackageReferenceMember(this Envoy envoy)
        {
            if (envoy is not null)
            {
                // An envoy that is not rooted, or one owned directly by the project, is never a
                // package member.
                var owningEnvoyManager = envoy.Rooted ? envoy.EnvoyManager : null;
                if (owningEnvoyManager is not null && owningEnvoyManager is not Project)
                {
                    if (owningEnvoyManager.ReferencingEnvoy.ReferencesPackageInterfaceDefinition())
                    {
                        return true;
                    }

                    // The check climbs recursively through the referencing envoys until it finds a
                    // package or reaches the project.
                    return IsPackageReferenceMember(owningEnvoyManager.ReferencingEnvoy);
                }
            }

            return false;
        }

        /// <summary>
        /// Gets whether the envoy manager references a package definition.
        /// </summary>
        /// <param name="envoyManager">The envoy Model to query.</param>
        /// <returns>Whether it was a package.</returns>
        public static bool ReferencesPackageInterfaceDefinition(this EnvoyManager envoyManager) => envoyManager.Envoys.Where(e => e.IsEmbeddedDefinitionReferenceEnvoy()).Any(e => e.ReferencesPackageInterfaceDefinition());

        /// <summary>
        /// Gets the package file extension from an envoy manager.
        /// </summary>
        /// <param name="envoyManager">The envoy Model to query.</param>
        /// <returns>An abstracted package reference information.</returns>
        public static AbstractedPackageReference GetAbstractPackageInformation(this EnvoyManager envoyManager) =>
            envoyManager != null &&
            envoyManager.ReferencesPackageInterfaceDefinition() &&
            AbstractedPackageReference.TryParse(envoyManager.StoragePath, out var abstractedPackageReference)
            ? abstractedPackageReference
            : null;

        /// <summary>
        /// Gets the containing package interface definition envoy of an element.
        /// </summary>
        /// <param name="element">The element depenedent on a specific package.</param>
        /// <returns>The package interface definition envoy that the element belongs to.</returns>
        public static Envoy GetOwningPackageInterfaceDefinitionEnvoy(this Element element)
        {
            if (element == null)
            {
                return null;
            }

            using (element.AcquireModelReadLock())
            {
                // This starts at the owner, so an element that is itself a package envoy returns
                // the package above it, not itself.
                return element.Owner.GetSelfOrOwningPackageInterfaceDefinitionEnvoy();
            }
        }

        /// <summary>
        /// Gets the containing package interface definition envoy of an element or the element itself if it is one.
        /// </summary>
        /// <param name="element">The element depenedent on a specific package.</param>
        /// <returns>The package interface definition envoy that the element belongs to.</returns>
        public static Envoy GetSelfOrOwningPackageInterfaceDefinitionEnvoy(this Element element)
        {
            if (element == null)
            {
                return null;
            }

            using (element.AcquireModelReadLock())
            {
                return element.GetSelfAndAncestors().OfType<Envoy>().FirstOrDefault(envoy => envoy.ReferencesPackageInterfaceDefinition());
            }
        }

        /// <summary>
        /// Gets the containing packages apr definition.
        /// </summary>
        /// <param name="envoy">The element depenedent on a specific package.</param>
        /// <returns>The abstracted package reference that the element originates from. Null if it does not belong to a package.</returns>
        public static AbstractedPackageReference GetOwningAbstractPackageInformation(this Envoy envoy)
        {
            var componentDefinition = ComponentExtensions.GetSelfOrOwningComponentDefinition(envoy);
            var pkgInterfaceDefinitionEnvoy = componentDefinition?.GetOwningPackageInterfaceDefinitionEnvoy();
            if (pkgInterfaceDefinitionEnvoy != null)
            {
                try
                {
                    // ArgumentException from parsing the storage path is treated as "no package"
                    // and yields null.
                    return pkgInterfaceDefinitionEnvoy.EnvoyManager.GetAbstractPackageInformation();
                }
                catch (ArgumentException)
                {
                }
            }

            return null;
        }
        #region Other helpers

        /// <summary>
        /// Gets the containing <see cref="Package"/> of an envoy.
        /// </summary>
        /// <remarks>
        /// This is always null during a new project session and can be null if the package could not be found on disk.
        /// </remarks>
        /// <param name="envoy">The envoy depenedent on a specific package.</param>
        /// <returns>The package that the envoy belongs to.</returns>
        internal static NationalInstruments.PackageManagement.Package GetOwningPackage(this Envoy envoy)
        {
            NIManifest manifest;
            try
            {
                var addonInstallLocation = envoy.GetAddonInstallLocation();
                if (addonInstallLocation is null)
                {
                    return null;
                }

                manifest = envoy.Host.GetManifestsForDirectory(addonInstallLocation).FirstOrDefault();
                if (manifest is null)
                {
                    return null;
                }
            }
            catch (ArgumentException e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
            {
                // Path too long;
                return null;
            }

            return NationalInstruments.PackageManagement.PackageConverter.ToPackage(manifest);
        }

        /// <summary>
        /// Gets the folder on disk containing the specified envoy.
        /// This method will filter out file Envoys referring to files that don't exist on disk.
        /// </summary>
        /// <param name="envoy">The envoy to get the location for.</param>
        /// <returns>The directory on disk that contains the specified envoy.</returns>
        internal static string GetAddonInstallLocation(this Envoy envoy)
        {
            try
            {
                string location = null;
                var packageInterfaceDefinition = envoy.GetSelfOrOwningPackageInterfaceDefinitionEnvoy();
                if (packageInterfaceDefinition != null)
                {
                    // if packageInterfaceDefinitionEnvoy is loaded, envoy is owned (or is itself) the document of the packageInterfaceDefinition
                    // storage manager handles relative files, so we just need the directory of the runtime deployment envoy.
                    location = packageInterfaceDefinition.GetStorageManager().GetAbsolutePath(packageInterfaceDefinition.EnvoyManager.StoragePath);
                }
                else if (envoy.IsUnderRepositoryManagerDefinition())
                {
                    // This path is generated by repoman, so it already encodes if it's relative to the project.
                    // In particular, ProjectVI support multiple VIsets,
                    // so it can point to a folder that's probably not relative to the project itself.
                    var referencedFileService = envoy.QueryInheritedService<IReferencedFileService>().FirstOrDefault();
                    if (referencedFileService != null)
                    {
                        location = referencedFileService.StoragePath;
                    }
                }

                if (location == null)
                {
                    return null;
                }

                // This returns the folder containing the location, not the location itself.
                return LongPath.GetDirectoryName(location);
            }
            catch (ArgumentException e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
            {
                // Path too long;
                return null;
            }
        }

        /// <summary>
        /// Gets the component envoys from the package envoy.
        /// </summary>
        public static IEnumerable<Envoy> GetComponentEnvoysFromPackage(this Envoy packageEnvoy)
        {
            VerifyEnvoyIsPackageEnvoyAndIsLoaded(packageEnvoy);
            var packageManager = packageEnvoy.GetReferencedEnvoyManager();
            Envoy embeddedDefinitionEnvoy;
            if (packageManager != null)
            {
                // A referenced manager that holds no package definition yields no components
                // instead of throwing.
                embeddedDefinitionEnvoy = packageManager.Envoys.FirstOrDefault(envoy => envoy.ReferencesPackageInterfaceDefinition());
                if (embeddedDefinitionEnvoy == null)
                {
                    yield break;
                }
            }
            else if (packageEnvoy.IsEmbeddedDefinitionReferenceEnvoy())
            {
                embeddedDefinitionEnvoy = packageEnvoy;
            }
            else
            {
                throw new ArgumentException("Envoy provided does not reference a package definition");
            }

            var fileReferences = embeddedDefinitionEnvoy.Envoys.Where(envoy => envoy.IsSourceFileReference());
            foreach (var fileReference in fileReferences)
            {
                if (fileReference.IsComponentDefinitionEnvoy())
                {
                    yield return fileReference;
                }
            }
        }

        private static IEnumerable<Envoy> GetComponentEnvoysFromPackageEnvoyManager(this EnvoyManager managerFile)
        {
            var packageDefinition = managerFile.Envoys.FirstOrDefault(x => x.ReferencesPackageInterfaceDefinition());
            if (packageDefinition is null)
            {
                yield break;
            }

            var fileReferences = packageDefinition.Envoys.Where(envoy => envoy.IsSourceFileReference());
            foreach (var fileReference in fileReferences)
            {
                if (fileReference.IsComponentDefinitionEnvoy())
                {
                    yield return fileReference;
                }
            }
        }

        /// <summary>
        /// Gets the palette paths from a package envoy.
        /// </summary>
        internal static IEnumerable<string> GetPalettePathsFromPackage(this Envoy packageEnvoy)
        {
            foreach (var externalFileEnvoy in packageEnvoy.GetExternalFileReferences())
            {
                var filePath = externalFileEnvoy.GetFilePath();
                if (LongPath.GetExtension(filePath) == ".pal")
                {
                    yield return filePath;
                }
            }
        }

        /// <summary>
        /// Gets the external files from a package envoy.
        /// </summary>
        public static IEnumerable<Envoy> GetExternalFileReferences(this Envoy packageEnvoy)
        {
            VerifyEnvoyIsPackageEnvoyAndIsLoaded(packageEnvoy);

            var externalFileList = new List<Envoy>();

            var envoyManager = packageEnvoy.GetReferencedEnvoyManager();
            if (envoyManager != null)
            {
                using (var lockingManager = new SourceModelHierarchyLockingManager())
                {
                    foreach (var envoy in envoyManager.GetDescendantEnvoyInformation(lockingManager))
                    {
                        // Only envoys of the external file type are resolved; an envoy is kept
                        // only when it resolves inside this same manager.
                        if (envoy.ModelDefinitionType == (BindingKeyword)"NationalInstruments.ProjectExplorer.ExternalFileSupport.Modeling.ExternalFileType")
                        {
                            var externalFileEnvoy = envoyManager.ElementServices.Scope.Resolve(envoy.MakeAbsoluteQualifiedName(), new ResolveOptions(AutoResolveModes.None))
                                .FirstOrDefault(item => item.EnvoyManager == envoyManager);
                            if (externalFileEnvoy != null)
                            {
                                externalFileList.Add(externalFileEnvoy);
                            }
                        }
                    }
                }
            }

            return externalFileList;
        }

        private static void VerifyEnvoyIsPackageEnvoyAndIsLoaded(Envoy packageEnvoy)
        {
            if (!packageEnvoy.ReferencesPackageInterfaceDefinition())
            {
                throw new ArgumentException(string.Format(
                    CultureInfo.InvariantCulture,
                    "Envoy provided does not reference a package definition: {0}, ModelDefinitionType: {1}",
                    packageEnvoy.MakeDebugAbsoluteQualifiedName(),
                    packageEnvoy.ModelDefinitionType));
            }

            if (packageEnvoy.ReferenceDefinition == null)
            {
                throw new ArgumentException("Package envoy provided is not loaded: " + packageEnvoy.MakeDebugAbsoluteQualifiedName());
            }
        }

        #endregion

        #region Packaged Project Add Package Helpers

        /// <summary>
        /// Add the latest graphical templates as referenced packages to the project given.
        /// </summary>
        /// <param name="project">Project to add the package references to.</param>
        public static Task AddLatestPackagesForNewProjectAsync(this Project project)
        {
            return Task.WhenAll(FindLatestVersionsOfInstalledPackagesToAutoAdd(project.Host, Enumerable.Empty<AbstractedPackageReference>(), true).Select(package => project.AddAndLoadPackageReferenceAsync(package.Uri, false)));
        }

        /// <summary>
        /// Updates the project packages to the latest intalled versions of those packages.
        /// </summary>
        public static Task UpdateToLatestPackagesAsync(this Project project)
        {
            var currentlyReferencedPackages = project.GetAbstractedPackageReferences().ToList();
            var packagesLeftToAddOrUpdate = project.FindPackagesLeftToAddOrUpdate(currentlyReferencedPackages).ToList();
            var packageProvidesToSortedAprs = GetDictionaryOfPackageProvidesToSortedAprs(packagesLeftToAddOrUpdate);

            foreach (var packageReference in currentlyReferencedPackages)
            {
                // Keys are lower-cased with the current culture before lookup, although the
                // dictionary already ignores case.
                if (packageProvidesToSortedAprs.TryGetValue(packageReference.Provides.ToLower(CultureInfo.CurrentCulture), out var currentlyReferencedPackageProvides))
                {
                    // Handle any updates, and perform deletes for any duplicates of the currently referenced package
                    var aprAdded = false;
                    // Installed versions are walked in ascending order. The first same-version or
                    // same-major match settles the result, and every version after it is dropped
                    // from the list to add.
                    foreach (var currentAprProvideVersion in currentlyReferencedPackageProvides)
                    {
                        var currentlyInstalledVersion = currentAprProvideVersion.Key;
                        var currentApr = currentAprProvideVersion.Value;
                        if (aprAdded)
                        {
                            // The currently referenced package is newer than the installed package with the same major version.
                            // Keep the currently referenced package, same as if the installed packages weren't discovered
                            packagesLeftToAddOrUpdate.Remove(currentApr);
                        }
                        else if (packageReference.Version == currentlyInstalledVersion)
                        {
                            // Remove from list to add or update since it is already referenced
                            packagesLeftToAddOrUpdate.Remove(currentApr);
                            aprAdded = true;
                        }
                        else if (packageReference.Version.Major == currentlyInstalledVersion.Major)
                        {
                            // An update is available but the installed package defines the same API - update.
                            project.RemovePackageReferenceFromProject(packageReference.Uri);
                            aprAdded = true;
                        }
                        else if (currentlyInstalledVersion == currentlyReferencedPackageProvides.Last().Key)
                        {
                            // The package reference provides a *different* API than the package uri provides - because we
                            // don't have a matching API in our current record. If that latest version hasn't been installed,
                            // we need to remove the package reference and not add it again.
                            project.RemovePackageReferenceFromProject(packageReference.Uri);
                        }
                        else
                        {
                            // Keep currently referenced package package, just not the latest version available.
                            packagesLeftToAddOrUpdate.Remove(currentApr);
                        }
                    }
                }
                else
                {
                    // Remove the package as it is no longer installed
                    if (CodeReadinessSupport.ReadinessLevel != CodeReadiness.DevelopmentDebugging && CodeReadinessSupport.ReadinessLevel != CodeReadiness.ReleaseDebugging)
                    {
                        project.RemovePackageReferenceFromProject(packageReference.Uri);
                    }
                }
            }

            var addPackageTasks = new List<Task>();
            foreach (var abstractReferenceToLoad in packagesLeftToAddOrUpdate)
            {
                // Adds are started only after all removals so that a new version never sits beside
                // the old one.
                addPackageTasks.Add(project.AddAndLoadPackageReferenceAsync(abstractReferenceToLoad.Uri, false, AsyncTaskPriorityHelpers.WorkerNormalOrInheritedPriority));
            }

            return Task.WhenAll(addPackageTasks);
        }

        private static IEnumerable<AbstractedPackageReference> FindPackagesLeftToAddOrUpdate(this Project project, List<AbstractedPackageReference> currentlyReferencedPackages)
        {
            // Disabled packages are matched by Provides without regard to case, so any version of
            // a disabled package is excluded from automatic adds.
            var disabledProvides = project.GetDisabledPackageReferences().Select(uri => new AbstractedPackageReference(uri).Provides);
            return FindLatestVersionsOfInstalledPackagesToAutoAdd(project.Host, currentlyReferencedPackages, false)
                .Where(abr => !disabledProvides.Contains(abr.Provides, StringComparer.CurrentCultureIgnoreCase));
        }

        private static IEnumerable<AbstractedPackageReference> GetDisabledPackageReferencesToDisplay(this Project project)
        {
            var sortedAprsByPackageProvidesForCurrentlyInstalledPackages = GetDictionaryOfInstalledPackageProvidesToSortedAprs(project);
            var disabledPackageUris = project.GetDisabledPackageReferences().Select(uri => new AbstractedPackageReference(uri));
            var disabledAprsInstalled = new List<AbstractedPackageReference>();
            foreach (var disabledPackage in disabledPackageUris)
            {
                var disabledApiFound = sortedAprsByPackageProvidesForCurrentlyInstalledPackages.TryGetValue(disabledPackage.Provides.ToLower(CultureInfo.CurrentCulture), out var sortedApisForCurrentlyInstalledPackage);
                var disabledPackageVersionToDisplay = disabledPackage;
                // A disabled package that is not installed under any version is not displayed.
                if (disabledApiFound) 
                {
                    disabledPackageVersionToDisplay = GetDisabledPackageVersionToDisplay(disabledPackage, sortedApisForCurrentlyInstalledPackage);
                    disabledAprsInstalled.Add(disabledPackageVersionToDisplay);
                }
            }

            return disabledAprsInstalled;
        }

        private static AbstractedPackageReference GetDisabledPackageVersionToDisplay(AbstractedPackageReference disabledPackage, SortedList<Version, AbstractedPackageReference> sortedInstalledVersionsOfCurrentPackage)
        {
            // The installed version with the same major version is preferred. SortedList is
            // ascending, so this picks the lowest such version.
            var matchingInstalledVersionOfPackage = sortedInstalledVersionsOfCurrentPackage.FirstOrDefault(packageInfo => packageInfo.Key.Major == disabledPackage.Version.Major).Value;
            if (matchingInstalledVersionOfPackage is null)
            {
                // Display the latest version if the disabled one is no longer installed
                matchingInstalledVersionOfPackage = sortedInstalledVersionsOfCurrentPackage.Last().Value;
            }

            return matchingInstalledVersionOfPackage;
        }

        private static Dictionary<string, SortedList<Version, AbstractedPackageReference>> GetDictionaryOfInstalledPackageProvidesToSortedAprs(Project project)
        {
            var currentlyReferencedPackages = project.GetAbstractedPackageReferences();
            return GetDictionaryOfPackageProvidesToSortedAprs(FindLatestVersionsOfInstalledPackagesToAutoAdd(project.Host, currentlyReferencedPackages, false));
        }

        private static Dictionary<string, SortedList<Version, AbstractedPackageReference>> GetDictionaryOfPackageProvidesToSortedAprs(IEnumerable<AbstractedPackageReference> packages)
        {
            var packagesToReference = new Dictionary<string, SortedList<Version, AbstractedPackageReference>>(StringComparer.OrdinalIgnoreCase);
            foreach (var package in packages)
            {
                if (!packagesToReference.TryGetValue(package.Provides, out var packageVersions))
                {
                    packageVersions = new SortedList<Version, AbstractedPackageReference>();
                    packagesToReference[package.Provides] = packageVersions;
                }

                // SortedList.Add throws ArgumentException if two packages with the same Provides
                // also share a version.
                packageVersions.Add(package.Version, package);
            }

            return packagesToReference;
        }

        /// <summary>
        /// Finds the most updated version of the installed packages for a project.
        /// </summary>
        /// <param name="host">The composition host to get the nipackages content.</param>
        /// <param name="currentlyReferencedPackages">The packages currently referenced in a project.</param>
        /// <param name="isForNewProject">Whether it's for a new project or a project being upgraded to the latest version</param>
        /// <returns>The packages we recommend be added.</returns>
        private static IEnumerable<AbstractedPackageReference> FindLatestVersionsOfInstalledPackagesToAutoAdd(
            ICompositionHost host,
            IEnumerable<AbstractedPackageReference> currentlyReferencedPackages,
            bool isForNewProject)
        {
            // New projects key packages by Provides plus Qualifier; upgrades key them by the
            // package manager name. The same key is used both for referenced and for installed
            // packages.
            Func<AbstractedPackageReference, string> packageNameFunc = apr => isForNewProject ? apr.Provides + apr.Qualifier : apr.VelleviaPackageName;
            var currentNames = new HashSet<string>(currentlyReferencedPackages.Select(packageNameFunc), StringComparer.CurrentCultureIgnoreCase);

            var packageFilters = host.GetSharedExportedValues <IAutoReferencedPackageFilter>().ToList();
            var aprsLatestVersion = new Dictionary<string, AbstractedPackageReference>(StringComparer.OrdinalIgnoreCase); // keys are vellevia package names
            foreach (var installedPackage in GetCurrentlyInstalledPackages(host))
            {
                var packageName = packageNameFunc(installedPackage);

                // A package qualifies when a filter asks for it or it is already referenced, and
                // only a strictly higher version replaces the current pick for its key.
                if ((ShouldAutomaticallyReferencePackage(packageFilters, installedPackage) || AlreadyReferencingThisPackage(currentNames, packageName)) &&
                    (!aprsLatestVersion.TryGetValue(packageName, out var latestPackageApr) || latestPackageApr.Version < installedPackage.Version))
                {
                    aprsLatestVersion[packageName] = installedPackage;
                }
            }

            return aprsLatestVersion.Values;
        }

        private static bool AlreadyReferencingThisPackage(HashSet<string> currentlyReferencedPackageNames, string packageName)
        {
            return currentlyReferencedPackageNames.Contains(packageName);
        }

        private static bool ShouldAutomaticallyReferencePackage(List<IAutoReferencedPackageFilter> packageFilters, AbstractedPackageReference installedPackage)
        {
            return packageFilters.Any(filter => filter.AutoReferencePackage(installedPackage.Uri));
        }

        /// <summary>
        /// Gets the installed packages.
        /// </summary>
        private static IEnumerable<AbstractedPackageReference> GetCurrentlyInstalledPackages(ICompositionHost host)
        {
            var allInstalledPackages = new List<AbstractedPackageReference>();
            // Every exported locator is asked, unlike GetInstalledPackages, which uses only the
            // shared one; exports with a null value are skipped.
            var pkgLocators = host.GetExports<IPackageLocator>();
            foreach (var pkgLocator in pkgLocators)
            {
                if (pkgLocator.Value != null)
                {
                    allInstalledPackages.AddRange(pkgLocator.Value.GetInstalledPackages(PackageSearchLocation.All));
                }
            }
            
            return allInstalledPackages;
        }

        /// <summary>
        /// Finds the Package manifest file from the add-on Folder.
        /// </summary>
        private static string FindNIManifestFromAddonLocation(Project project, AbstractedPackageReference abstractedPackageReference)
        {
            var addonLocation = GetAddonLocation(project, abstractedPackageReference);
            // Returns an empty string when no add-on folder exists; ReadNIManifest treats that as
            // no manifest.
            return !string.IsNullOrEmpty(addonLocation) ? project.StorageManager.GetFiles(addonLocation, @"*.nimanifest").FirstOrDefault() : string.Empty;
        }

        /// <summary>
        /// Gets the project Location from the storage manager.
        /// </summary>
        private static string GetAddonLocation(Project project, AbstractedPackageReference abstractedPackageReference)
        {
            var addonLocations = project.Host.GetAddonLocations();
            var storageManager = project.StorageManager;
            foreach (var location in addonLocations)
            {
                // The relative add-on folder does not depend on the location, and the first
                // location where it exists wins.
                var addonFolder = storageManager.Combine(abstractedPackageReference.GetPackageReferenceUriElements().ToArray());
                var path = storageManager.Combine(location, addonFolder);
                if (storageManager.DirectoryExists(path))
                {
                    return path;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Reads a NI Manifest File.
        /// </summary>
        /// <param name="manifestFilePath">Path to the manifest.</param>
        private static NIManifest ReadNIManifest(string manifestFilePath)
        {
            NIManifest returnValue = null;
            if (!string.IsNullOrEmpty(manifestFilePath))
            {
                using (var manifestStream = LongPathFile.OpenRead(manifestFilePath))
                {
                    // The as cast gives null instead of throwing when the root does not
                    // deserialize to an NIManifest.
                    returnValue = new XmlSerializer(typeof(NIManifest)).Deserialize(manifestStream) as NIManifest;
                }
            }

            return returnValue;
        }

        private static bool FilterException(Exception exception)
        {
            return exception.ShouldExceptionBeCaught() && exception.IsStorageException();
        }

        #endregion
    }
}
