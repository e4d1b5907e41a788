/*
 * Builds a source distribution: it first loads every component member, initializes its caches,
 * saves user settings, compiles its palette files and records addon-relative paths. Then it runs
 * each member's own build strategy and writes an addon package interface listing those paths. The
 * two path lists are fields filled during the first phase and read while scripting the addon in a
 * temporary project, so the path calculation must finish before GeneratePackageInterfaceAsync
 * runs. The saved addon is then reloaded and walked recursively to mark each envoy manager for
 * lazy initialization, save it and compress its user settings. Validation checks company, product,
 * name characters, license and that every component is a source library.
 */
#region Using Directives

using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.PackageManagement;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

#endregion Using Directives

namespace NationalInstruments.ComponentEditor.PackageBuilder
{
    /// <summary>
    /// Distribution build strategy for source distribution model.
    /// </summary>
    public class SourceDistributionBuildStrategy : DistributionBuildStrategyBase
    {
        /// <summary>
        /// Addon-relative paths of component members, such as "lib/Foo/Foo"; added in
        /// CalculatePathsForAddonMembersAndSaveModelCachesAsync and read by
        /// AddComponentsToPackageInterfaceDefinition.
        /// </summary>
        private List<string> m_componentPathsForAddon;
        /// <summary>
        /// Addon-relative paths of external files: palette outputs from CompilePaletteFilesAsync
        /// plus non-component members flagged for inclusion; read by
        /// AddExternalFilesToPackageInterfaceDefinition.
        /// </summary>
        private List<string> m_nonComponentPathsForAddon;

        /// <summary>
        /// Core method for building a distribution's contents.
        /// Derived classes should override this method and create distribution artifacts here.
        /// Override should not call base class implementation.
        /// </summary>
        /// <param name="distributionDefinition">The definition of the distribution to build.</param>
        /// <param name="outputDirectory">The directory to write/save any output files to.</param>
        /// <param name="distributionBuilder">Build system to manage all file reads/writes and errors/warnings.</param>
        /// <returns>Task for building distribution contents.</returns>
        protected override async Task BuildDistributionContentsCoreAsync(DistributionDefinition distributionDefinition, string outputDirectory, DistributionBuilder distributionBuilder)
        {
            // Both lists are recreated at the start of every build so paths from an earlier build
            // on this instance are not written into the new addon.
            m_componentPathsForAddon = new List<string>();
            m_nonComponentPathsForAddon = new List<string>();

            // Must run before the member loop and interface generation, since it loads the
            // components and fills both path lists that the addon is scripted from.
            await CalculatePathsForAddonMembersAndSaveModelCachesAsync(distributionDefinition, distributionBuilder);
            // Load errors recorded while calculating paths stop the build here, before any member
            // build strategy runs.
            distributionBuilder.ThrowIfErrorsOrCanceled();

            foreach (var memberItem in distributionDefinition.MemberItems)
            {
                // Component members were handled above; only non-component members whose content
                // type asks to be an external file are listed in the addon.
                if (!memberItem.IsComponentMember() && memberItem.GetMemberContentType().ShouldIncludeAsExternalFileInAddon)
                {
                    // Only the file name of the member's target is kept; ComputeRelativeLocation
                    // prefixes it with the member's relative location.
                    var filename = LongPath.GetFileName(memberItem.GetSelectedDependencyTarget().GetFilePath());
                    var relativePath = ComputeRelativeLocation(memberItem, filename);
                    m_nonComponentPathsForAddon.Add(relativePath);
                }

                // A content type may return no strategy, in which case the member adds nothing
                // beyond the path recorded above.
                IDistributionMemberBuildStrategy memberBuildStrategy = memberItem.GetMemberContentType().CreateDistributionMemberBuildStrategy(distributionBuilder, memberItem);

                if (memberBuildStrategy != null)
                {
                    await memberBuildStrategy.BuildAsync(distributionBuilder);
                }
            }

            // Errors from any member build stop the build before the addon file is written or
            // recorded as an artifact.
            distributionBuilder.ThrowIfErrorsOrCanceled();
            await GeneratePackageInterfaceAsync(distributionDefinition, outputDirectory, distributionBuilder);
        }

        /// <summary>
        /// Verifies that all the members in the <see cref="DistributionDefinition"/> are valid.
        /// </summary>
        /// <param name="distributionDefinition">The <see cref="DistributionDefinition"/> to verify.</param>
        /// <param name="distributionBuilder">The <see cref="DistributionBuilder"/> that will handle any errors that occur.</param>
        /// <returns>Task for verifying members.</returns>
        protected override async Task VerifyMembersAreValidAsync(DistributionDefinition distributionDefinition, DistributionBuilder distributionBuilder)
        {
            // Each component is checked on its own; a load failure is logged and the loop goes on
            // to the next component instead of ending verification.
            foreach (IDistributionMemberContent componentMember in distributionDefinition.ComponentMemberItems)
            {
                try
                {
                    if (!await IsSourceLibraryAsync(componentMember, distributionBuilder))
                    {
                        // A component that is not a source library, or whose target is null, ends
                        // the build through the builder.
                        distributionBuilder.AddErrorAndAbortBuild(LocalizedStrings.DistributionDocument_SourceDistributionsCanOnlyContainSourceLibraries);
                    }
                }
                catch (EnvoyLoadException ex)
                {
                    PackageBuildHelpers.AddEnvoyLoadError(distributionBuilder, componentMember.GetSelectedDependencyTarget(), ex);
                }
            }
        }

        /// <summary>
        /// Verifies the build is valid.
        /// </summary>
        /// <param name="distributionDefinition">The definition being built.</param>
        /// <param name="distributionBuilder">The builder used to output the log, etc.</param>
        public override void VerifyBuildIsValid(DistributionDefinition distributionDefinition, DistributionBuilder distributionBuilder)
        {
            // All three checks only add errors and none returns early, so a user sees every
            // problem from one validation pass.
            CheckForEmptyProperties(distributionDefinition, distributionBuilder);
            CheckForInvalidPathCharacters(distributionDefinition, distributionBuilder);
            CheckForEarlyAccessLicense(distributionDefinition, distributionBuilder);
        }

        /// <summary>
        /// Same license gate as the directory output strategy, but with a message specific to
        /// source distributions.
        /// </summary>
        private static void CheckForEarlyAccessLicense(DistributionDefinition distributionDefinition, DistributionBuilder distributionBuilder)
        {
            if (!distributionDefinition.Host.IsDistributionEarlyAccessActivated())
            {
                distributionBuilder.AddError(LocalizedStrings.DistributionDocument_NoLicenseForSourceDistribution);
            }
        }

        /// <summary>
        /// Null and empty values are both reported.
        /// </summary>
        private static void CheckForEmptyProperties(DistributionDefinition distributionDefinition, DistributionBuilder distributionBuilder)
        {
            if (string.IsNullOrEmpty(distributionDefinition.Company))
            {
                distributionBuilder.AddError(LocalizedStrings.DistributionDocument_BuildError_EmptyCompany);
            }

            if (string.IsNullOrEmpty(distributionDefinition.Product))
            {
                distributionBuilder.AddError(LocalizedStrings.DistributionDocument_BuildError_EmptyProduct);
            }
        }

        /// <summary>
        /// Company, product and distribution name are each checked separately so the error names
        /// the offending field.
        /// </summary>
        private static void CheckForInvalidPathCharacters(DistributionDefinition distributionDefinition, DistributionBuilder distributionBuilder)
        {
            if (HasInvalidFileCharacters(distributionDefinition.Company))
            {
                distributionBuilder.AddError(string.Format(CultureInfo.CurrentCulture, LocalizedStrings.DistributionDocument_InvalidPathCharactersInCompany));
            }

            if (HasInvalidFileCharacters(distributionDefinition.Product))
            {
                distributionBuilder.AddError(string.Format(CultureInfo.CurrentCulture, LocalizedStrings.DistributionDocument_InvalidPathCharactersInProduct));
            }

            if (HasInvalidFileCharacters(distributionDefinition.DistributionName))
            {
                distributionBuilder.AddError(string.Format(CultureInfo.CurrentCulture, LocalizedStrings.DistributionDocument_InvalidPathCharactersInDistributionName));
            }
        }

        private static bool HasInvalidFileCharacters(string s)
        {
            // Null or empty strings count as valid here; emptiness is reported by
            // CheckForEmptyProperties. For example "Acme/Tools" fails because '/' is an invalid
            // file name character.
            return s != null && s.IndexOfAny(LongPath.GetInvalidFileNameChars()) >= 0;
        }

        [ExcludeFromCodeCoverage]
        private async Task<bool> IsSourceLibraryAsync(IDistributionMemberContent distributionMember, DistributionBuilder distributionBuilder)
        {
            // A member with no selected dependency target cannot be a source library and yields
            // false without loading.
            Envoy distributionMemberEnvoy = distributionMember.GetSelectedDependencyTarget();

            if (distributionMemberEnvoy == null)
            {
                return false;
            }

            using (await distributionMemberEnvoy.LoadAsync())
            {
                // The load may take a while, so cancellation or earlier errors are honored before
                // inspecting the configuration.
                distributionBuilder.ThrowIfErrorsOrCanceled();
                ComponentConfiguration componentConfiguration = ComponentExtensions.GetActiveComponentConfiguration(distributionMemberEnvoy);
                // A missing active configuration gives null, and "null is X" is false, so such a
                // component counts as not a source library.
                return componentConfiguration?.ComponentSubtype is SourceLibraryComponentSubtype;
            }
        }

        /// <summary>
        /// Calculates the paths relative to the addon/NADDON file and saves the model caches for the distribution members
        /// since they are only needed for the UI, not for in the addon.
        /// </summary>
        /// <param name="distributionDefinition">Distribution definition being built.</param>
        /// <param name="distributionBuilder">Distribution builder.</param>
        /// <returns>Task for working.</returns>
        [ExcludeFromCodeCoverage]
        private async Task CalculatePathsForAddonMembersAndSaveModelCachesAsync(DistributionDefinition distributionDefinition, DistributionBuilder distributionBuilder)
        {
            // Stops at once if validation already produced errors or the build was canceled.
            distributionBuilder.ThrowIfErrorsOrCanceled();
            var activityManager = distributionDefinition.Host.GetSharedExportedValue<IScheduledActivityManager>();
            foreach (IDistributionMemberContent componentItem in distributionDefinition.ComponentMemberItems)
            {
                var componentEnvoy = componentItem.GetSelectedDependencyTarget();
                try
                {
                    // The component stays loaded while its caches are initialized, its palettes
                    // compiled and its path recorded.
                    using (await componentEnvoy.LoadAsync())
                    {
                        // Awaited, so the whole cache and user-settings pass over the component's
                        // descendants finishes before its paths are computed and before the next
                        // component starts.
                        await activityManager.RunBackgroundActivityAsync(AsyncTaskPriority.Background, "Initialize and Save", () => InitializeEnvoyCachesAndSaveUserSettingsRecursiveAsync(componentEnvoy, distributionBuilder, activityManager));

                        // For a component named "Foo" with relative location "lib", this yields
                        // "lib/Foo/Foo" through ComputeRelativeLocation.
                        string relativeLocation = ComputeRelativeLocation(componentItem, componentEnvoy.Name.Last);

                        var paletteFilePaths = await CompilePaletteFilesAsync(componentItem, distributionBuilder);
                        foreach (var paletteFilePath in paletteFilePaths)
                        {
                            m_nonComponentPathsForAddon.Add(paletteFilePath);
                        }

                        // The component path is added only after its palettes compile; a load
                        // exception skips both, leaving that component out of the addon and
                        // logging the error.
                        m_componentPathsForAddon.Add(relativeLocation);
                    }
                }
                catch (EnvoyLoadException ex)
                {
                    PackageBuildHelpers.AddEnvoyLoadError(distributionBuilder, componentEnvoy, ex);
                }
            }
        }

        [ExcludeFromCodeCoverage]
        private static async Task InitializeEnvoyCachesAndSaveUserSettingsRecursiveAsync(Envoy envoy, DistributionBuilder distributionBuilder, IScheduledActivityManager activityManager)
        {
            // Checked at every level of the recursion so a cancellation stops further descendants
            // from being started.
            distributionBuilder.ThrowIfErrorsOrCanceled();

            try
            {
                // Basic cache services are initialized for every envoy, whether or not it
                // references an envoy manager.
                await InitializeEnvoyCacheServicesAsync(envoy, distributionBuilder);

                // Only envoys that reference an envoy manager have descendants to recurse into and
                // user settings to save.
                if (envoy.ReferencesEnvoyManager())
                {
                    using (await envoy.LoadAsync())
                    {
                        var envoyManager = envoy.GetReferencedEnvoyManager();
                        List<Envoy> descendants;
                        using (var lockingManager = new SourceModelHierarchyLockingManager())
                        {
                            // The descendant list is copied to a list while the hierarchy lock is
                            // held; the lock is released before child work starts so the children
                            // can load freely.
                            descendants = envoyManager.GetDescendantsBreadthFirst(lockingManager, null).OfType<Envoy>().ToList();
                        }

                        var childInitializationTasks = new List<Task>();
                        foreach (var descendant in descendants)
                        {
                            // Each descendant gets its own background activity and the same
                            // recursion, so nested envoy managers are processed at every depth.
                            childInitializationTasks.Add(activityManager.RunBackgroundActivityAsync("Initialize Envoy", () => InitializeEnvoyCachesAndSaveUserSettingsRecursiveAsync(descendant, distributionBuilder, activityManager)));
                        }

                        // User settings are saved only after all descendants finish, so the parent
                        // is saved after its children's caches exist.
                        await Task.WhenAll(childInitializationTasks);

                        // An envoy with no UserSettingsSerializer has no user settings to save.
                        var userSettingsSerializer = envoy.QueryService<UserSettingsSerializer>().FirstOrDefault();
                        if (userSettingsSerializer != null)
                        {
                            await userSettingsSerializer.SaveUserSettingsAsync();
                        }
                    }
                }
            }
            catch (EnvoyLoadException ex)
            {
                PackageBuildHelpers.AddEnvoyLoadError(distributionBuilder, envoy, ex);
            }
        }

        private static Task InitializeEnvoyCacheServicesAsync(Envoy envoy, DistributionBuilder distributionBuilder)
        {
            // Starting no cache initialization after an error or cancellation avoids work whose
            // results would be discarded.
            distributionBuilder.ThrowIfErrorsOrCanceled();

            // EnvoyLoadExceptions can be thrown when the BasicCacheServices are retrieved
            // for an Envoy whose Source File is an viable XML file. No attempt is made
            // to load and deserialize the contents of the file prior to the call to QueryService
            // GetBasicCacheServices.
            try
            {
                // Task.WhenAll enumerates the Select at once, so exceptions thrown while getting
                // the services or starting each InitializeAsync are caught below; the returned
                // task is awaited by the caller.
                return Task.WhenAll(envoy.GetBasicCacheServices().Select(cacheService => cacheService.InitializeAsync(null)));
            }
            catch (EnvoyLoadException ex)
            {
                PackageBuildHelpers.AddEnvoyLoadError(distributionBuilder, envoy, ex);
            }

            // After a logged load error the envoy is treated as done so the recursion can continue
            // with its siblings.
            return AsyncHelpers.CompletedTask;
        }

        private async Task<IEnumerable<string>> CompilePaletteFilesAsync(IDistributionMemberContent componentSource, DistributionBuilder distributionBuilder)
        {
            var componentEnvoy = componentSource.GetSelectedDependencyTarget();
            var componentDefinition = ComponentExtensions.GetAssociatedComponentDefinition(componentEnvoy);
            // Without a component definition there are no palettes to find; the error ends the
            // build through the builder and the check below.
            if (componentDefinition == null)
            {
                distributionBuilder.AddErrorAndAbortBuild(string.Format(CultureInfo.CurrentCulture, LocalizedStrings.DistributionDocument_ErrorLoadingEnvoy, componentEnvoy.Name.ToUserVisibleString()));
            }

            distributionBuilder.ThrowIfErrorsOrCanceled();

            var paletteFiles = new List<string>();
            var storageManager = componentEnvoy.Project.StorageManager;
            // Palette paths are made relative to this directory, which for a component is the
            // parent of its own folder.
            var outputDirectory = GetOutputDirectory(componentSource);
            // Only referenced file envoys whose model definition type is the palette definition
            // are compiled; other descendants are ignored.
            foreach (var paletteEnvoy in componentDefinition.GetDescendantReferencedFileEnvoys().Where(envoy => envoy.ModelDefinitionType == (BindingKeyword)"NationalInstruments.SourceModel.PaletteDefinition"))
            {
                try
                {
                    using (await paletteEnvoy.LoadAsync())
                    {
                        distributionBuilder.ThrowIfErrorsOrCanceled();
                        // Conversion may be slow, so cancellation is checked again before the file
                        // is written.
                        var paletteDescription = await ((PaletteDefinition)paletteEnvoy.ReferenceDefinition).ConvertToInMemoryFormatAsync(true);
                        distributionBuilder.ThrowIfErrorsOrCanceled();

                        // The compiled palette is written next to its source file with the
                        // extension changed to ".pal", for example "Tools.xml" becomes
                        // "Tools.pal".
                        var output = LongPath.ChangeExtension(paletteEnvoy.GetFilePath(), ".pal");

                        try
                        {
                            using (var writeStream = LongPathFile.Open(output, FileMode.Create))
                            {
                                PaletteParser.SaveEntirePaletteToXmlStream(paletteDescription, writeStream);
                            }
                        }
                        catch (Exception ex) when (ex is IOException || ex is System.Security.SecurityException)
                        {
                            // A write failure is logged rather than thrown, and the path is still
                            // listed; the logged error halts the build at the check following path
                            // calculation.
                            distributionBuilder.AddError(string.Format(CultureInfo.CurrentCulture, LocalizedStrings.DistributionDocument_ErrorCreatingPalette, output) + Environment.NewLine + ex.Message);
                        }

                        // For a palette at "C:/src/Foo/Tools.pal", an output directory "C:/src"
                        // and relative location "lib", this produces "lib/Foo/Tools.pal".
                        var relativeDestination = LongPath.Combine(componentSource.RelativeLocation, storageManager.CreateRelativeStoragePath(output, outputDirectory));
                        paletteFiles.Add(relativeDestination);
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
            // Starts from the directory holding the member's target file.
            string path = LongPath.GetDirectoryName(componentSource.GetSelectedDependencyTarget().GetFilePath());

            if (componentSource.IsComponentMember())
            {
                // A component's file lives in a folder of its own, so one more level is removed:
                // "C:/src/Foo/Foo.ext" gives "C:/src".
                path = LongPath.GetDirectoryName(path);
            }

            return path;
        }

        private string ComputeRelativeLocation(IDistributionMemberContent memberSource, string fileName)
        {
            if (memberSource.IsComponentMember())
            {
                // A component sits inside a folder named after itself, so "Foo" becomes "Foo/Foo"
                // before the member's relative location is prepended.
                fileName = LongPath.Combine(fileName, fileName);
            }

            return LongPath.Combine(memberSource.RelativeLocation, fileName);
        }

        private async Task GeneratePackageInterfaceAsync(DistributionDefinition distributionSourceDefinition, string outputDirectory, DistributionBuilder distributionBuilder)
        {
            // Nothing is generated or recorded as an artifact when earlier steps failed or the
            // build was canceled.
            distributionBuilder.ThrowIfErrorsOrCanceled();
            var addonStoragePath = LongPath.Combine(outputDirectory, distributionSourceDefinition.AddonFileName);
            distributionBuilder.RecordBuildArtifact(addonStoragePath);
            // The addon and a sibling file named by appending "cache" to its path are both
            // recorded as build artifacts.
            distributionBuilder.RecordBuildArtifact(addonStoragePath + "cache");
            // A cloned host holds the temporary scripting project so creating and closing it does
            // not touch the user's open documents; the clone is disposed when done.
            using (var tempHost = distributionSourceDefinition.Host.CreateClone())
            {
                // An OperationCanceledException here ends generation quietly instead of surfacing
                // as a build failure.
                try
                {
                    var tempDocumentManager = tempHost.GetSharedExportedValue<IDocumentManager>();

                    var project = await PackageBuildHelpers.CreateNewTemporaryScriptingProjectAsync(tempHost, tempDocumentManager);
                    // Called on the new project before anything is created in it.
                    UserSettingsSerializer.DisablePrivateCacheLocation(project);

                    Envoy addonEnvoy;
                    using (var transaction = project.TransactionManager.BeginTransaction("Creating .niaddon", TransactionPurpose.Scripting))
                    {
                        var packageInterfaceDefinition = CreatePackageInterfaceDefinition(distributionSourceDefinition, project);

                        var packageInterfaceDefinitionEnvoy = packageInterfaceDefinition.ReferencingEnvoy;
                        addonEnvoy = packageInterfaceDefinition.File.ReferencingEnvoy;
                        // The addon envoy is given its final path in the output directory before
                        // the contents are scripted into it.
                        addonEnvoy.UpdateStoragePath(addonStoragePath);
                        ScriptPackageContents(addonStoragePath, addonEnvoy, packageInterfaceDefinitionEnvoy);
                        // The package interface and its contents are committed together; SaveAsync
                        // and the envoy manager pass run only after this commit.
                        transaction.Commit();
                    }

                    await GeneratePackageInterfaceEnvoyManagerCacheAsync(addonEnvoy, distributionBuilder);
                    // The temporary project is closed with false passed, after the addon and its
                    // caches have been saved.
                    await tempDocumentManager.CloseProjectAsync(false);
                }
                // The build was cancelled.
                catch (OperationCanceledException)
                {
                }
            }
        }

        private static PackageInterfaceDefinition CreatePackageInterfaceDefinition(DistributionDefinition distributionSourceDefinition, Project project)
        {
            // The package interface definition is created under a new scope named "DefaultTarget".
            var scopeService = project.AddNewScope((BindingKeyword)"DefaultTarget");
            var distributionOutput = distributionSourceDefinition.DistributionOutput;
            var provides = string.Empty;
            using (distributionSourceDefinition.AcquireModelReadLock())
            {
                // Provides is read only when the output type allows that attached property,
                // otherwise it stays empty; the read lock guards the distribution model during the
                // read.
                provides = distributionOutput.IsAttachedPropertyAllowed(VelleviaPackageDistributionOutputTypeBase.ProvidesPropertySymbol) ? VelleviaPackageDistributionOutputTypeBaseHelpers.GetProvides(distributionOutput) : string.Empty;
            }

            // The addon file name is used both as the qualified name and as the name, and the
            // distribution's version is passed through.
            var packageInterfaceDefinition = PackageInterfaceDefinition.CreateAndInitializePackageInterfaceDefinition(scopeService.Envoy, new QualifiedName(distributionSourceDefinition.AddonFileName), distributionSourceDefinition.AddonFileName, provides, string.Empty, distributionSourceDefinition.Version);
            return packageInterfaceDefinition;
        }

        private void ScriptPackageContents(string addonStoragePath, Envoy addonEnvoy, Envoy packageInterfaceDefinitionEnvoy)
        {
            using (var transaction = packageInterfaceDefinitionEnvoy.TransactionManager.BeginTransaction("Scripting package contents", TransactionPurpose.Scripting))
            {
                // Components are added before external files, both within one transaction that
                // commits or is abandoned as a unit.
                AddComponentsToPackageInterfaceDefinition(packageInterfaceDefinitionEnvoy);
                AddExternalFilesToPackageInterfaceDefinition(packageInterfaceDefinitionEnvoy);

                transaction.Commit();
            }
        }

        private void AddComponentsToPackageInterfaceDefinition(Envoy packageInterfaceDefinitionEnvoy)
        {
            foreach (string path in m_componentPathsForAddon)
            {
                var createInfo = EnvoyCreateInfo.CreateForFile(ComponentDefinition.ModelDefinitionTypeKeyword, path, ComponentDefinition.ReferencedModelDefinitionTypeKeyword);
                // The reference's storage path is set to the same addon-relative path it was
                // created with.
                packageInterfaceDefinitionEnvoy.AddSourceFileReference(createInfo).UpdateStoragePath(path);
            }
        }

        private void AddExternalFilesToPackageInterfaceDefinition(Envoy packageInterfaceDefinitionEnvoy)
        {
            // The external file type is fetched once and reused for every path in the loop.
            var type = GetExternalFileType(packageInterfaceDefinitionEnvoy.Host);
            foreach (string path in m_nonComponentPathsForAddon)
            {
                // Each external path becomes an envoy of the external file type under the package
                // interface definition.
                type.AddEnvoyForFile(packageInterfaceDefinitionEnvoy, EnvoyCreateInfo.CreateForFile((BindingKeyword)"NationalInstruments.ProjectExplorer.ExternalFileSupport.Modeling.ExternalFileType", path));
            }
        }

        private static IFileType GetExternalFileType(ICompositionHost host)
        {
            // Looks up the external file type by its binding keyword and returns the type part of
            // the result.
            return host.GetSharedExportedValue<IFileTypeManager>().GetFileTypeAndInfo((BindingKeyword)"NationalInstruments.ProjectExplorer.ExternalFileSupport.Modeling.ExternalFileType").Value;
        }

        private static async Task GeneratePackageInterfaceEnvoyManagerCacheAsync(Envoy addonEnvoy, DistributionBuilder distributionBuilder)
        {
            // The addon is saved first so it exists on disk before being reloaded as an envoy
            // manager and processed.
            await addonEnvoy.SaveAsync();
            await LoadAndSetEnvoyManagerLazyInitializeAndSaveAsync(addonEnvoy, distributionBuilder);
        }

        private static async Task LoadAndSetEnvoyManagerLazyInitializeAndSaveAsync(Envoy envoyManagerEnvoy, DistributionBuilder distributionBuilder)
        {
            try
            {
                // The envoy manager is loaded so its nested references and settings can be read
                // and changed.
                using (await envoyManagerEnvoy.LoadAsync())
                {
                    var envoyManager = envoyManagerEnvoy.GetReferencedEnvoyManager();

                    // Get the original read-only flag and set file access to read/write
                    var envoyManagerStoragePath = envoyManagerEnvoy.GetFilePath();
                    // The file's current read-only state is remembered so the finally block can
                    // put it back.
                    distributionBuilder.GetFileReadOnly(envoyManagerStoragePath, out bool originalReadOnlyFlag);
                    // Saving needs write access; if the builder cannot clear the read-only flag
                    // the build is aborted.
                    if (!distributionBuilder.SetFileReadOnly(envoyManagerStoragePath, false))
                    {
                        throw new DistributionBuildAbortedDueToErrorException();
                    }

                    try
                    {
                        List<Task> childProcessingTasks;
                        using (envoyManager.AcquireModelReadLock())
                        {
                            // Recursively initialize all caches of nested nipkgs
                            childProcessingTasks = envoyManager.EnvoyManagerReferencesInSourceFile
                                .Select(envoy => LoadAndSetEnvoyManagerLazyInitializeAndSaveAsync(envoy, distributionBuilder))
                                .ToList();
                        }

                        // Nested envoy managers are processed and saved before their parent is
                        // marked and saved, giving a depth-first, children-first order.
                        await Task.WhenAll(childProcessingTasks);

                        // LazyInitialize is set inside its own committed transaction.
                        SetEnvoyManagerLazyInitialize(envoyManager);

                        // The change is persisted through the referencing envoy, and only then is
                        // the user settings file compressed.
                        await envoyManager.ReferencingEnvoy.SaveAsync();
                        await CompressUserSettingsFileIfNecessaryAsync(envoyManager);
                    }
                    finally
                    {
                        // Set file access back to read-only if it was set to read-only at the beginning
                        distributionBuilder.SetFileReadOnly(envoyManagerStoragePath, originalReadOnlyFlag);
                    }
                }
            }
            catch (EnvoyLoadException ex)
            {
                // A nested envoy that fails to load is logged and skipped, while its parent and
                // siblings continue.
                PackageBuildHelpers.AddEnvoyLoadError(distributionBuilder, envoyManagerEnvoy, ex);
            }
        }

        private static void SetEnvoyManagerLazyInitialize(EnvoyManager envoyManager)
        {
            using (var transaction = envoyManager.TransactionManager.BeginTransaction("Setting envoy manager lazy init", TransactionPurpose.Other))
            {
                // Set in a transaction, then saved by the caller right after.
                envoyManager.LazyInitialize = true;
                transaction.Commit();
            }
        }

        /// <summary>
        /// Compress the xml in the user settings file if it is too large.
        /// </summary>
        /// <param name="envoyManager">Envoy manager that may contain a user settings file that is too large.</param>
        /// <returns>A task.</returns>
        private static Task CompressUserSettingsFileIfNecessaryAsync(EnvoyManager envoyManager)
        {
            // A null manager is accepted and treated as having nothing to compress.
            if (envoyManager == null)
            {
                return AsyncHelpers.CompletedTask;
            }

            // Only the root envoy's user settings serializer is used; if none exists nothing is
            // compressed.
            var userSettingsSerializer = envoyManager.EnvoyManagerRootEnvoy.QueryService<UserSettingsSerializer>().FirstOrDefault();
            return userSettingsSerializer == null ? AsyncHelpers.CompletedTask : userSettingsSerializer.CompressUserSettingsFileAsync();
        }
    }
}
