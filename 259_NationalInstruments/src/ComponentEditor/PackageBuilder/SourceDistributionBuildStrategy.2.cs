using NationalInstruments.Composition;
using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.PackageManagement;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security;
using System.Threading.Tasks;

namespace NationalInstruments.ComponentEditor.PackageBuilder
{
    /// <summary>
    /// Concrete strategy type for creating a source distribution content model.
    /// </summary>
    public class SourceDistributionBuildStrategy : DistributionBuildStrategyBase
    {
        /// <summary>
        /// Both lists are filled during a build and read when the add-on interface is scripted.
        /// They are reset at the start of every build, so one instance should not run two builds at
        /// the same time.
        /// </summary>
        private List<String> _componentPathsForAddon;
        private List<String> _nonComponentPathsForAddon;

        /// <override/>
        protected override async Task BuildDistributionContentsAsyncCore(DistributionDefinition distributionDefinition, string outputDirectory, DistributionBuilder distributionBuilder)
        {
            _componentPathsForAddon = new List<string>();
            _nonComponentPathsForAddon = new List<string>();

            // This must run before the member loop because it fills the component list and adds
            // the compiled palette paths to the external file list; the interface generated at the
            // end reads both.
            await CalculatePathsForAddonMembersAndSaveModelCaches(distributionDefinition, distributionBuilder);

            // Load errors are recorded rather than thrown, so this check stops the build before
            // any member content is built from a partly loaded set.
            distributionBuilder.ThrowIfErrorsOrCanceled();

            foreach (var distributionMemberContentToBuild in distributionDefinition.MemberItems)
            {
                // Component members were already recorded while the caches were saved; only
                // non-component members whose content type asks for it are listed as external
                // files.
                if (!distributionMemberContentToBuild.IsComponentMember() && distributionMemberContentToBuild.GetMemberContentType().ShouldIncludeAsExternalFileInAddon)
                {
                    var fileName = distributionMemberContentToBuild.GetSelectedDependencyTarget().GetFilePath().GetFileName();
                    var relativePath = ComputeRelativeLocation(distributionMemberContentToBuild, fileName);
                    _nonComponentPathsForAddon.Add(relativePath);
                }

                var buildStrategy = distributionMemberContentToBuild.GetMemberContentType().CreateDistributionMemberBuildStrategy(distributionBuilder, distributionMemberContentToBuild);
                // Some content types have no build step and return null; they still count as
                // external files when the check above holds.
                if (buildStrategy != null)
                {
                    await buildStrategy.BuildAsync(distributionBuilder);
                }
            }

            // The interface file is written only if every member built without error or
            // cancellation.
            distributionBuilder.ThrowIfErrorsOrCanceled();

            await GeneratePackageInterfaceAsync(distributionDefinition, outputDirectory, distributionBuilder);
        }

        /// <override/>
        protected override async Task VerifyMembersAreValidAsync(DistributionDefinition distributionDefinition, DistributionBuilder distributionBuilder)
        {
            foreach (var componentMember in distributionDefinition.ComponentMemberItems)
            {
                try
                {
                    var isSourceLibrary = await IsSourceLibraryAsync(componentMember, distributionBuilder);

                    if (!isSourceLibrary)
                    {
                        // One non-source-library component fails the whole build; load failures
                        // are recorded for each member and checking goes on.
                        distributionBuilder.AddErrorAndAbortBuild(LocalizedStrings.DistributionDocument_SourceDistributionsCanOnlyContainSourceLibraries);
                    }
                }
                catch (EnvoyLoadException ex)
                {
                    PackageBuildHelpers.AddEnvoyLoadError(distributionBuilder, componentMember.GetSelectedDependencyTarget(), ex);
                }
            }
        }

        /// <override/>
        public override void VerifyBuildIsValid(DistributionDefinition distributionDefinition, DistributionBuilder distributionBuilder)
        {
            // Without early-access activation an error is recorded, but the build is not aborted
            // here.
            if (!distributionDefinition.Host.IsDistributionEarlyAccessActivated())
            {
                distributionBuilder.AddError(LocalizedStrings.DistributionDocument_NoLicenseForSourceDistribution);
            }
        }

        /// <summary>
        /// Determines if an IDistributionMemberContent instance references a component whose configuration 
        /// Subtype is of type SourceLibraryComponentSubtype.
        /// </summary>
        /// <param name="distributionMember">Distribution Member.</param>
        /// <param name="distributionBuilder">Build state.</param>
        /// <returns>True if Subtype is of SourceLibraryComponentSubtype type.</returns>
        private async Task<bool> IsSourceLibraryAsync(IDistributionMemberContent distributionMember, DistributionBuilder distributionBuilder)
        {
            var componentEnvoy = distributionMember.GetSelectedDependencyTarget();

            if (componentEnvoy == null)
            {
                // A member with no selected target is treated as not being a source library, which
                // leads to the abort error in the caller.
                return false;
            }

            using (var componentSourceFile = await componentEnvoy.LoadAsync())
            {
                distributionBuilder.ThrowIfErrorsOrCanceled();
                // A missing active configuration gives a null subtype, which the type check treats
                // as false.
                var componentSubtype = componentEnvoy.GetActiveComponentConfiguration()?.ComponentSubtype;
                return componentSubtype is SourceLibraryComponentSubtype;
            }
        }

        private async Task CalculatePathsForAddonMembersAndSaveModelCaches(DistributionDefinition distributionDefinition, DistributionBuilder distributionBuilder)
        {
            distributionBuilder.ThrowIfErrorsOrCanceled();

            var activityManager = distributionDefinition.Host.GetSharedExportedValue<IScheduledActivityManager>();

            // iterate on component files for info that will be stored later as metadata in the package interface definition
            foreach (var componentItem in distributionDefinition.ComponentMemberItems)
            {
                var componentEnvoy = componentItem.GetSelectedDependencyTarget();
                try
                {
                    using (var loadedEnvoy = await componentEnvoy.LoadAsync())
                    {
                        // Let's build the caches as well, that should help speeding up the install.
                        await activityManager.RunBackgroundActivityAsync(
                            AsyncTaskPriority.BelowNormal,
                            "Initialize and Save",
                            () => InitializeEnvoyCachesAndSaveUserSettingsRecursiveAsync(componentEnvoy, distributionBuilder, activityManager));

                        var relativeLocation = ComputeRelativeLocation(componentItem, componentEnvoy.Name.Last);
                        var paletteFiles = await CompilePaletteFiles(componentItem, distributionBuilder);

                        foreach (var palFile in paletteFiles)
                        {
                            _nonComponentPathsForAddon.Add(palFile);
                        }

                        // The component path is added only after its palettes compile; a load
                        // failure skips both, and the error is recorded for that component.
                        _componentPathsForAddon.Add(relativeLocation);
                    }
                }
                catch (EnvoyLoadException ex)
                {
                    PackageBuildHelpers.AddEnvoyLoadError(distributionBuilder, componentEnvoy, ex);
                }
            }
        }

        private static async Task InitializeEnvoyCachesAndSaveUserSettingsRecursiveAsync(Envoy envoy, DistributionBuilder distributionBuilder, IScheduledActivityManager activityManager)
        {
            distributionBuilder.ThrowIfErrorsOrCanceled();
            try
            {
                await InitializeEnvoyCacheServices(envoy, distributionBuilder);

                // Envoys that reference no envoy manager have no descendants or user settings, so
                // only their basic caches are initialized.
                if (!envoy.ReferencesEnvoyManager())
                {
                    return;
                }
                using (await envoy.LoadAsync())
                {
                    var envoyManager = envoy.GetReferencedEnvoyManager();
                    List<Envoy> descendantsToInitialize;
                    // The locking manager is disposed right after the descendant list is built, so
                    // no hierarchy lock is held during the recursive background work.
                    using (var lockingManager = new SourceModelHierarchyLockingManager())
                    {
                        descendantsToInitialize = envoyManager.GetDescendantsBreadthFirst(lockingManager, null)
                                                              .OfType<Envoy>()
                                                              .ToList();
                    }

                    var childEnvoyManagerTasks = new List<Task>();
                    foreach (var descendant in descendantsToInitialize)
                    {
                        childEnvoyManagerTasks.Add(activityManager.RunBackgroundActivityAsync(
                            "Initialize Envoy",
                            () => InitializeEnvoyCachesAndSaveUserSettingsRecursiveAsync(descendant, distributionBuilder, activityManager)
                            ));
                    }
                    await Task.WhenAll(childEnvoyManagerTasks);

                    // User settings are saved only after every descendant's caches have been
                    // initialized.
                    var userSettingsSerializer = envoy.QueryService<UserSettingsSerializer>().FirstOrDefault();
                    if (userSettingsSerializer != null)
                    {
                        await userSettingsSerializer.SaveUserSettingsAsync();
                    }
                }
            }
            catch (EnvoyLoadException ex)
            {
                PackageBuildHelpers.AddEnvoyLoadError(distributionBuilder, envoy, ex);
            }
        }

        private static Task InitializeEnvoyCacheServices(Envoy envoy, DistributionBuilder distributionBuilder)
        {
            distributionBuilder.ThrowIfErrorsOrCanceled();
            try
            {
                // Only an EnvoyLoadException thrown while the tasks are being started is caught
                // here; a failure inside a task comes out when the caller awaits it.
                return Task.WhenAll(envoy.GetBasicCacheServices().Select(cacheService => cacheService.InitializeAsync()));
            }
            catch (EnvoyLoadException ex)
            {
                PackageBuildHelpers.AddEnvoyLoadError(distributionBuilder, envoy, ex);
            }

            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Compiles .pal file for a component's dependencies
        /// </summary>
        /// <param name="componentSource">Distribution Source of component to build.</param>
        /// <param name="distributionBuilder">Build State.</param>
        /// <returns>Location of newly compiled .pal file.</returns>
        private async Task<IEnumerable<string>> CompilePaletteFiles(IDistributionMemberContent componentSource, DistributionBuilder distributionBuilder)
        {
            var componentEnvoy = componentSource.GetSelectedDependencyTarget();

            // At this point, the component should have been loaded into memory, since we are trying to read its dependencies.
            var component = componentEnvoy.GetAssociatedComponentDefinition();

            if (component == null)
            {
                // AddErrorAndAbortBuild is expected to stop the build, so the loop below never
                // runs with a null component; the following ThrowIfErrorsOrCanceled also throws
                // once the error is recorded.
                distributionBuilder.AddErrorAndAbortBuild(string.Format(CultureInfo.CurrentCulture, LocalizedStrings.DistributionDocument_ErrorLoadingEnvoy, componentEnvoy.Name.ToUserVisibleString()));
            }

            distributionBuilder.ThrowIfErrorsOrCanceled();

            var paletteFiles = new List<string>();
            var storageManager = componentEnvoy.Project.StorageManager;

            var outputDirectory = GetOutputDirectory(componentSource);

            // Only referenced files whose model type is a palette definition are compiled; every
            // other descendant reference is ignored.
            foreach (var paletteEnvoy in component.GetDescendantReferencedFileEnvoys().Where(envoy => envoy.ModelDefinitionType == (BindingKeyword)"NationalInstruments.SourceModel.PaletteDefinition"))
            {
                try
                {
                    using (await paletteEnvoy.LoadAsync())
                    {
                        distributionBuilder.ThrowIfErrorsOrCanceled();
                        // Each cancellation check is placed just after an await, so a cancel
                        // during a palette load or conversion is noticed before any file is
                        // written.
                        var paletteDescription = await PaletteDefinitionService.ConvertToInMemoryFormatAsync((PaletteDefinition)paletteEnvoy.ReferenceDefinition, true);
                        distributionBuilder.ThrowIfErrorsOrCanceled();

                        var destinationLocalPath = paletteEnvoy.GetFilePath().ChangeExtension(".pal");

                        try
                        {
                            // Writing to the .niaddon incremental dir will fail if there is already a .pal with the same
                            // path on the user's machine (if the user has the license component source checked out).
                            using (var stream = LongPathFile.Open(destinationLocalPath, FileMode.Create))
                            {
                                PaletteParser.SaveEntirePaletteToXmlStream(paletteDescription, stream);
                            }
                        }
                        catch (Exception ex) when (ex is IOException || ex is SecurityException)
                        {
                            distributionBuilder.AddError(string.Format(CultureInfo.CurrentCulture, LocalizedStrings.DistributionDocument_ErrorCreatingPalette, destinationLocalPath) + Environment.NewLine + ex.Message);
                        }

                        // The palette path is still recorded when the write above fails; the
                        // recorded error stops the build before the add-on interface is generated.
                        var destinationRelativePath = LongPath.Combine(componentSource.RelativeLocation, storageManager.CreateRelativeStoragePath(destinationLocalPath, outputDirectory));

                        paletteFiles.Add(destinationRelativePath);
                    }
                }
                catch (EnvoyLoadException ex)
                {
                    PackageBuildHelpers.AddEnvoyLoadError(distributionBuilder, paletteEnvoy, ex);
                }
            }

            return paletteFiles;
        }

        private string GetOutputDirectory(IDistributionMemberContent componentSource)
        {
            var outputPath = componentSource.GetSelectedDependencyTarget().GetFilePath().GetDirectoryName();
            if (componentSource.IsComponentMember())
            {
                //if the component is part of an .lvlib remove the last directory level
                outputPath = outputPath.GetDirectoryName();
            }
            return outputPath;
        }

        private string ComputeRelativeLocation(IDistributionMemberContent memberSource, string fileName)
        {
            if (memberSource.IsComponentMember())
            {
                // Component members are stored in a folder named after the file, so "Foo.gcomp"
                // becomes "Foo.gcomp/Foo.gcomp" under the member's relative location.
                fileName = LongPath.Combine(fileName, fileName);
            }
            return LongPath.Combine(memberSource.RelativeLocation, fileName);
        }

        /// <summary>
        /// Generates package interface definition and scripts contents into it. 
        /// Contents include components, palettes and external files.
        /// </summary>
        /// <param name="distributionSourceDefinition">The distribution definition being built.</param>
        /// <param name="outputDirectory">The output directory.</param>
        /// <param name="distributionBuilder">Build State.</param>
        /// <returns></returns>
        private async Task GeneratePackageInterfaceAsync(DistributionDefinition distributionSourceDefinition, string outputDirectory, DistributionBuilder distributionBuilder)
        {
            distributionBuilder.ThrowIfErrorsOrCanceled();

            var addonStoragePath = LongPath.Combine(outputDirectory, distributionSourceDefinition.AddonFileName);
            distributionBuilder.RecordBuildArtifact(addonStoragePath);
            // The cache file written next to the add-on is recorded as an artifact as well, under
            // the same path with "cache" added.
            distributionBuilder.RecordBuildArtifact(addonStoragePath + "cache");

            // The add-on is scripted in a cloned host and a temporary project, so the user's open
            // projects are never changed; the clone is disposed even when the build fails.
            using (var tempHost = distributionSourceDefinition.Host.CreateClone())
            {
                try
                {
                    var tempDocumentManager = tempHost.GetSharedExportedValue<IDocumentManager>();
                    var tempProject = await PackageBuildHelpers.CreateNewTemporaryScriptingProjectAsync(tempHost, tempDocumentManager);

                    // Disable the immediate build on the user settings because on large projects the save can be huge and while the
                    // user interface is not thread safe, we close the project at the end of the build.
                    UserSettingsSerializer.DisablePrivateCacheLocation(tempProject);

                    Envoy packageInterfaceDefinitionEnvoy;
                    Envoy packageInterfaceDefinitionEnvoyManagerEnvoy;
                    using (var transaction = tempProject.TransactionManager.BeginTransaction("Creating .niaddon", TransactionPurpose.LoadOrModelCacheInitialization))
                    {
                        var package = CreatePackageInterfaceDefinition(distributionSourceDefinition, tempProject);
                        packageInterfaceDefinitionEnvoyManagerEnvoy = package.ReferencingEnvoy;
                        packageInterfaceDefinitionEnvoy = package.File.ReferencingEnvoy;
                        packageInterfaceDefinitionEnvoy.UpdateStoragePath(addonStoragePath);

                        ScriptPackageContents(addonStoragePath, packageInterfaceDefinitionEnvoy, packageInterfaceDefinitionEnvoyManagerEnvoy);
                        transaction.Commit();
                    }
                    // The cache is generated after the transaction commits, so the saved file
                    // holds the scripted contents.
                    await GeneratePackageInterfaceEnvoyManagerCacheAsync(packageInterfaceDefinitionEnvoy, distributionBuilder);
                    await tempDocumentManager.CloseProjectAsync(false);
                }
                catch (OperationCanceledException)
                {
                    // A canceled interface generation ends quietly; no artifact cleanup happens
                    // here.
                    return;
                }
            }
        }

        private static PackageInterfaceDefinition CreatePackageInterfaceDefinition(DistributionDefinition distributionSourceDefinition, Project project)
        {
            var targetScope = project.AddNewScope((BindingKeyword)"DefaultTarget");

            // The Provides attribute is optional, but the value needs to exist and be
            // the empty string for the initialization to work.
            var distributionOutput = distributionSourceDefinition.DistributionOutput;
            // Provides defaults to an empty string because initialization needs the value to exist
            // even when the output type does not allow the property.
            string provides = string.Empty;

            using (distributionSourceDefinition.AcquireModelReadLock())
            {
                provides = distributionOutput.IsAttachedPropertyAllowed(VelleviaPackageDistributionOutputTypeBase.ProvidesPropertySymbol)
                    ? distributionOutput.GetProvides()
                    : string.Empty;
            }

            return PackageInterfaceDefinition.CreateAndInitializePackageInterfaceDefinition(
                            targetScope.Envoy,
                            new QualifiedName(distributionSourceDefinition.AddonFileName),
                            distributionSourceDefinition.AddonFileName,
                            provides,
                            string.Empty,
                            distributionSourceDefinition.Version);
        }

        /// <summary>
        /// The parameters are passed in swapped order: the manager envoy becomes
        /// packageInterfaceDefinitionEnvoy, and that is what components and external files are
        /// added to.
        /// </summary>
        private void ScriptPackageContents(string addonStoragePath, Envoy addonEnvoy, Envoy packageInterfaceDefinitionEnvoy)
        {
            using (var transaction = packageInterfaceDefinitionEnvoy.TransactionManager.BeginTransaction("Scripting package contents", TransactionPurpose.LoadOrModelCacheInitialization))
            {
                AddComponentsToPackageInterfaceDefinition(packageInterfaceDefinitionEnvoy);
                AddExternalFilesToPackageInterfaceDefinition(packageInterfaceDefinitionEnvoy);
                transaction.Commit();
            }
        }

        private void AddComponentsToPackageInterfaceDefinition(Envoy packageInterfaceDefinitionEnvoy)
        {
            foreach (var componentPath in _componentPathsForAddon)
            {
                var envoyCreateInfo = EnvoyCreateInfo.CreateForFile(ComponentDefinition.ModelDefinitionTypeKeyword, componentPath, ComponentDefinition.ReferencedModelDefinitionTypeKeyword);
                packageInterfaceDefinitionEnvoy.AddSourceFileReference(envoyCreateInfo).UpdateStoragePath(componentPath);
            }
        }

        private void AddExternalFilesToPackageInterfaceDefinition(Envoy packageInterfaceDefinitionEnvoy)
        {
            var fileTypeManager = GetExternalFileType(packageInterfaceDefinitionEnvoy.Host);
            foreach (var externalFilePath in _nonComponentPathsForAddon)
            {
                fileTypeManager.AddEnvoyForFile(packageInterfaceDefinitionEnvoy, EnvoyCreateInfo.CreateForFile("NationalInstruments.ProjectExplorer.ExternalFileSupport.Modeling.ExternalFileType", externalFilePath));
            }
        }

        private static IFileType GetExternalFileType(ICompositionHost host)
        {
            // Value is read directly, so the external file type must be registered in the host.
            return host.GetSharedExportedValue<IFileTypeManager>().GetFileTypeAndInfo("NationalInstruments.ProjectExplorer.ExternalFileSupport.Modeling.ExternalFileType").Value;
        }

        private static async Task GeneratePackageInterfaceEnvoyManagerCacheAsync(Envoy addonEnvoy, DistributionBuilder distributionBuilder)
        {
            // Save the project to make sure the source model has all the latest data.
            await addonEnvoy.SaveAsync();

            // We need to initialize the cache for all the palettes in the archive.  Because the
            // palettes are specified by paleetEnvoys (storage paths) and the model caches json
            // files are stored relative to their envoy managers, we need to loop over all the
            // envoy managers in the archive and force their model caches to initialize.  By 
            // design, when reading a model cache, we start the data access process when the 
            // cache first loads (to minimize the total build time) and we do the model element
            // loading when the first property access happens other than those on EnvoyManager.
            await LoadAndSetEnvoyManagerLazyInitializeAndSaveAsync(addonEnvoy, distributionBuilder);
        }

        private static async Task LoadAndSetEnvoyManagerLazyInitializeAndSaveAsync(Envoy envoyManagerEnvoy, DistributionBuilder distributionBuilder)
        {
            try
            {
                using (await envoyManagerEnvoy.LoadAsync())
                {
                    var envoyManager = envoyManagerEnvoy.GetReferencedEnvoyManager();

                    // The file on disk is read-only (it was loaded that way).  We need to serialize
                    // the model cache json.  To do that we will need to hook into the live project
                    // instance that UI uses instead of assuming we are in an application where
                    // that state already exists.
                    var envoyManagerStoragePath = envoyManagerEnvoy.GetFilePath();
                    bool originalReadOnlyFlag;
                    distributionBuilder.GetFileReadOnly(envoyManagerStoragePath, out originalReadOnlyFlag);
                    // If the read-only flag cannot be cleared, the save below would fail, so the
                    // build aborts here instead of writing a partial cache.
                    if (!distributionBuilder.SetFileReadOnly(envoyManagerStoragePath, false))
                    {
                        throw new DistributionBuildAbortedDueToErrorException();
                    }
                    try
                    {
                        List<Task> childEnvoyLazyInitializationTasks;
                        using (envoyManager.AcquireModelReadLock())
                        {
                            // If we try to read the configuration in Linked_Parallel API that reads 
                            // the model cache json for the LabVIEW envoy manager it will deserialize 
                            // the entire model cache state for the envoy manager.  So, for performance 
                            // reasons we need to avoid reading the configuration or even creating the 
                            // model element and instead skip the envoy and the model cache.  This way 
                            // will avoid wasted computation serializing the checkout information and
                            // avoid serializing LabVIEW taxonomy data that the .niaddon is not using.
                            childEnvoyLazyInitializationTasks = envoyManager.EnvoyManagerReferencesInSourceFile
                                .Select(envoy => LoadAndSetEnvoyManagerLazyInitializeAndSaveAsync(envoy, distributionBuilder)).ToList();
                        }

                        // Children run concurrently, and the read lock is already released when
                        // this await runs; it is held only while the child list is collected.
                        await Task.WhenAll(childEnvoyLazyInitializationTasks);

                        SetEnvoyManagerLazyInitialize(envoyManager);
                        // Lazy initialization is set only after every child envoy manager has
                        // finished, so each referenced manager is saved before the one that
                        // references it is marked and saved.
                        await envoyManager.ReferencingEnvoy.SaveAsync();

                        await CompressUserSettingsFileIfNecessaryAsync(envoyManager);
                    }
                    finally
                    {
                        // Restores whatever read-only state the file had before, whether the save
                        // succeeded or threw, so the build never leaves a source file's attribute
                        // changed.
                        distributionBuilder.SetFileReadOnly(envoyManagerStoragePath, originalReadOnlyFlag);
                    }
                }
            }
            catch (EnvoyLoadException ex)
            {
                PackageBuildHelpers.AddEnvoyLoadError(distributionBuilder, envoyManagerEnvoy, ex);
            }
        }

        private static void SetEnvoyManagerLazyInitialize(EnvoyManager envoyManager)
        {
            using (var transaction = envoyManager.TransactionManager.BeginTransaction("Setting envoy manager lazy init", TransactionPurpose.Unknown))
            {
                envoyManager.LazyInitialize = true;
                transaction.Commit();
            }
        }

        private static Task CompressUserSettingsFileIfNecessaryAsync(EnvoyManager envoyManager)
        {
            if (envoyManager == null)
            {
                return AsyncHelpers.CompletedTask;
            }

            // The UserSettingsSerializer can be null when the distribution contains an assembly file.
            // Assemblies do not have a UserSettingsSerializer (user settings can only be attributed to components)
            return envoyManager.EnvoyManagerRootEnvoy.QueryService<UserSettingsSerializer>().FirstOrDefault()?.CompressUserSettingsFileAsync() ?? AsyncHelpers.CompletedTask;
        }
    }
}
