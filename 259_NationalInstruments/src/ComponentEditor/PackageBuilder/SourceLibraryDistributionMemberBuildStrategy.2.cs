using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Restricted.SourceModel.Envoys;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.ComponentEditor.PackageBuilder
{
    /// <summary>
    /// Build strategy for distributing source files.
    /// </summary>
    public class SourceLibraryDistributionMemberBuildStrategy : IDistributionMemberBuildStrategy
    {
        /// <summary>
        /// The member whose selected qualified target is built each time BuildAsync is called.
        /// </summary>
        private readonly DistributionMemberDependencySource _member;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="member">The member to build when requested.</param>
        public SourceLibraryDistributionMemberBuildStrategy(DistributionMemberDependencySource member)
        {
            _member = member;
        }

        /// <summary>
        /// Method to build the associated member using the given build builder.
        /// </summary>
        /// <param name="distributionBuilder">The builder that will ultimately occur the build process.</param>
        public async Task BuildAsync(DistributionBuilder distributionBuilder)
        {
            var qualifiedTarget = _member.SelectedQualifiedTarget;

            // This is the destination path inside of the temp folder. We need to save it as child
            // of the Name.Last directory from the original location of the component. This is needed
            // in case of a custom icon for the component. The icon is located in the <ComponentName> folder
            // which is the original Name.Last
            var componentCopyPath = Core.IO.LongPath.Combine(
                    distributionBuilder.GetBasePayloadDirectory(_member),
                    qualifiedTarget.Name.Last,
                    qualifiedTarget.Name.Last);

            var associatedComponentDefinition = ComponentExtensions.GetAssociatedComponentDefinition(qualifiedTarget);

            // AddErrorAndAbortBuild is expected to stop the build here; the code below
            // dereferences associatedComponentDefinition with no further null check.
            if (associatedComponentDefinition == null)
            {
                distributionBuilder.AddErrorAndAbortBuild(
                    string.Format(CultureInfo.CurrentCulture, LocalizedStrings.DistributionDocument_ErrorLoadingEnvoy, qualifiedTarget.Name.Last));
            }

            var subtype = ComponentExtensions.GetActiveComponentConfiguration(qualifiedTarget).ComponentSubtype;
            // Only source-library components are handled by this strategy; any other subtype is
            // reported as a build error.
            if (!(subtype is SourceLibraryComponentSubtype))
            {
                distributionBuilder.AddErrorAndAbortBuild(LocalizedStrings.DistributionDocument_ErrorBuildingComponent);
            }

            // Copying must finish, and any copy error must stop the build, before palettes are
            // stripped or files are protected, since both later steps reopen the copy at
            // componentCopyPath rather than the original component.
            await CopyComponentFilesAsync(associatedComponentDefinition, componentCopyPath, distributionBuilder, _member.RelativeLocation);
            
            // If the Component has associated Palettes, we must remove the reference to the PaletteDefinition files from the ComponentDefinition before it is licensed/trimmed.
            if (DoesComponentHavePalettes(associatedComponentDefinition))
            {
                // Palettes are removed from the copy before licensing or protection. Protection
                // runs over every source file still referenced by the component, so a palette left
                // in place would be protected and shipped with it.
                await DeletePaletteFromComponentAsync(componentCopyPath, distributionBuilder);
            }
            // protect source files of Licensed Component and Protect Source Files when Built Components but leave all other files unprotected
            if (associatedComponentDefinition.IsComponentLicensed() || associatedComponentDefinition.ProtectWhenBuilt)
            {
                await ProtectAndLicenseComponentAsync(componentCopyPath, distributionBuilder);
            }
            else
            {
                // A component that is neither licensed nor protected is left writable in the
                // payload, matching the comment above: only protected components end up read-only.
                distributionBuilder.SetFileReadOnly(componentCopyPath, false);
            }
        }
        /// <summary>
        /// Checked on the original definition under a hierarchy lock, so the temporary envoy in
        /// DeletePaletteFromComponentAsync is only created when there is at least one palette to
        /// remove.
        /// </summary>
        private static bool DoesComponentHavePalettes(ComponentDefinition componentDefinition)
        {
            using (var locks = new SourceModelHierarchyLockingManager())
            {
                return componentDefinition.GetDescendantSourceFileEnvoys(locks)
                    .Any(e => e.ModelDefinitionType == (BindingKeyword)"NationalInstruments.SourceModel.PaletteDefinition");
            }
        }

        /// <summary>
        /// Errors or a cancellation raised while copying are thrown here, so the palette and
        /// protection steps never run on a partial copy.
        /// </summary>
        private static async Task CopyComponentFilesAsync( 
            ComponentDefinition componentDefinition, 
            string destinationDirectory, 
            DistributionBuilder distributionBuilder,
            string originalRelativeLocation)
        {
            await CopyFilesAsync(componentDefinition, destinationDirectory, distributionBuilder, originalRelativeLocation);

            distributionBuilder.ThrowIfErrorsOrCanceled();
        }

        private static Task CopyFilesAsync(
            ComponentDefinition definition, 
            string destinationFilePath, 
            DistributionBuilder distributionBuilder, 
            string originalRelativeLocation)
        {
            IStorageManager storageManager;
            String fileLocation;
            String componentCopyPath;
            // The storage paths are read under the model read lock so the definition cannot change
            // while its directory is resolved and copied.
            using (definition.AcquireModelReadLock())
            {
                storageManager = Project.GetProject(definition).StorageManager;
                fileLocation =
                    storageManager.GetDirectory(definition.EnvoyManager.StoragePath);
                componentCopyPath = storageManager.GetDirectory(destinationFilePath);
                // Note: This function will not do anything with component caches
                distributionBuilder.CopyDirectoryRecursively(
                     fileLocation,
                     componentCopyPath,
                     originalRelativeLocation);                
            }
            // Cache files are copied after the read lock is released, because this step awaits
            // asynchronous loads of nested envoy managers.
            return CopyComponentCacheFilesAsync(storageManager, fileLocation, componentCopyPath, definition, distributionBuilder, originalRelativeLocation);
        }

        private static async Task CopyComponentCacheFilesAsync(IStorageManager storageManager, string sourceFolderPath, string destinationFolderPath,
            ComponentDefinition componentDefinition, DistributionBuilder distributionBuilder, string originalRelativeLocation)
        {
            var llb = await componentDefinition.EnvoyManager.LoadNestedEnvoyManagersAsync(new LoadNestedEnvoyManagersOptions()); 
            foreach(var manager in llb)
            {
                String sourceCachePath = null;
                UserSettingsSerializer userSettingsSerializer;
                using (manager.AcquireModelReadLock())
                {
                    // Managers that are closing or not rooted have no settings to copy and are
                    // skipped.
                    if (manager.IsClosing || !manager.Rooted)
                    {
                        continue;
                    }
                    // The cache path keeps the same position relative to the component folder in
                    // the copy as it has in the source. For example, a manager stored at a child
                    // path "Sub/x" under the source folder maps to "Sub/x" under the destination
                    // folder.
                    var relativeCachePath = storageManager.CreateRelativeStoragePath(manager.StoragePath, sourceFolderPath);
                    try
                    {
                        sourceCachePath = storageManager.MakeFullStoragePath(relativeCachePath, destinationFolderPath);
                    }
                    catch (System.ArgumentException) when (!string.IsNullOrEmpty(originalRelativeLocation))
                    {
                        distributionBuilder.AddErrorAndAbortBuild(string.Format(CultureInfo.CurrentCulture, LocalizedStrings.DistributionDocument_InvalidRelativeLocation, originalRelativeLocation));
                    }
                    // First() throws if the root envoy offers no UserSettingsSerializer, so every
                    // nested manager is expected to provide one.
                    userSettingsSerializer = manager.EnvoyManagerRootEnvoy.QueryService<UserSettingsSerializer>().First();
                }
                // This will copy the machine settings.(env/cve).
                // This will not copy the user settings(.cvt). These users settings will be generated as needed on the target machine.
                await userSettingsSerializer.CopyUserSettingsNextToEnvoyManagerAsync(sourceCachePath);
            }
        }

        /// <summary>
        /// Given a component located in temp folder we need to remove the Palette reference.
        /// Because this is done EXCLUSIVELY on the build we do it in a temporary envoy that we then remove after we are done with building the package.
        /// </summary>
        /// <param name="componentPath">Path to the component (.cdx) file.</param>
        /// <param name="distributionBuilder">The <see cref="DistributionBuilder"/>.</param>
        private static async Task DeletePaletteFromComponentAsync(string componentPath, DistributionBuilder distributionBuilder)
        {
            // The copied component is loaded into the shared scripting target rather than into the
            // user's project, and it is removed again in the finally block.
            var scriptingTarget = await distributionBuilder.GetOrCreateScriptingTargetAsync();
            Envoy hostEnvoy = scriptingTarget.Envoy;
            IFileType fileType = hostEnvoy.Host
                .GetSharedExportedValue<IFileTypeManager>()
                .GetFileType((BindingKeyword)"ComponentDefinition");

            Envoy componentEnvoy;
            // added this so that we don't create unnecessary model transactions.
            using (var transaction = hostEnvoy.TransactionManager.BeginTransaction(
                "Add existing ComponentDefinition: " + componentPath,
                TransactionPurpose.General))
            {
                var createInfo = EnvoyCreateInfo.CreateForFile((BindingKeyword)"ComponentDefinition", componentPath);
                componentEnvoy = fileType.AddEnvoyForFile(hostEnvoy, createInfo);
                transaction.Commit();
            }

            try
            {
                using (ILockedSourceFile lockedSourceFile = await componentEnvoy.LoadAsync())
                {
                    var associatedComponentDef = ComponentExtensions.GetAssociatedComponentDefinition(componentEnvoy);
                    if (associatedComponentDef == null)
                    {
                        distributionBuilder.AddErrorAndAbortBuild(
                            string.Format(CultureInfo.CurrentCulture, LocalizedStrings.DistributionDocument_ErrorLoadingEnvoy, componentEnvoy.Name.Last));
                    }

                    // The copied .cdx may be read-only, so it must be made writable before
                    // SaveAsync writes the removed palette references back to it.
                    distributionBuilder.SetFileReadOnly(componentPath, false);

                    distributionBuilder.ThrowIfErrorsOrCanceled();

                    // associatedComponentDef is only used after ThrowIfErrorsOrCanceled, so a null
                    // definition has already stopped the build by this point.
                    foreach (var sourceFileEnvoy in associatedComponentDef.GetDescendantSourceFileEnvoys())
                    {
                        if (sourceFileEnvoy.ModelDefinitionType == (BindingKeyword)"NationalInstruments.SourceModel.PaletteDefinition")
                        {
                            try
                            {
                                // Get file name and remove envoy from source model
                                using (ILockedSourceFile lockedSource = await sourceFileEnvoy.LoadAsync())
                                {
                                    var filePath = sourceFileEnvoy.GetFilePath();
                                    // The file path is read before the envoy is removed from the
                                    // project, because it may no longer resolve once the envoy has
                                    // been removed.
                                    sourceFileEnvoy.RemoveFromProject();
                                    // Mark component text file as not readonly before saving          
                                    if (!distributionBuilder.SetFileReadOnly(filePath, false))
                                    {
                                        throw new DistributionBuildAbortedDueToErrorException();
                                    }
                                    await distributionBuilder.DeleteFileAsync(filePath);
                                }
                            }
                            catch (EnvoyLoadException)
                            {
                                throw;
                            }
                        }
                    }

                    await componentEnvoy.SaveAsync();
                }

                // The component file is made read-only again after saving. If loading fails, the
                // catch only records the error and the file keeps whatever state it had.
                distributionBuilder.SetFileReadOnly(componentPath, true);
            }
            catch (EnvoyLoadException envoyLoadException)
            {
                PackageBuildHelpers
                    .AddEnvoyLoadError(distributionBuilder, componentEnvoy, envoyLoadException);
            }
            finally
            {
                // The temporary envoy is always removed, so the component is not left in the
                // scripting target after a failure.
                componentEnvoy.RemoveFromProject();
            }
        }

        private static async Task ProtectAndLicenseComponentAsync(string componentPath, DistributionBuilder distributionBuilder)
        {
            var scriptingTarget = await distributionBuilder.GetOrCreateScriptingTargetAsync();
            Envoy hostEnvoy = scriptingTarget.Envoy;
            IFileType fileType = hostEnvoy.Host
                .GetSharedExportedValue<IFileTypeManager>()
                .GetFileType((BindingKeyword)"ComponentDefinition");

            Envoy componentEnvoy;
            // added this so that we don't create unnecessary model transactions.
            using (var transaction = hostEnvoy.TransactionManager.BeginTransaction(
                "Add existing ComponentDefinition: " + componentPath,
                TransactionPurpose.General))
            {
                var createInfo = EnvoyCreateInfo.CreateForFile((BindingKeyword)"ComponentDefinition", componentPath);
                componentEnvoy = fileType.AddEnvoyForFile(hostEnvoy, createInfo);
                transaction.Commit();
            }

            try
            {
                // Protection uses the same temporary-envoy pattern as palette removal: load the
                // copy, make it writable, then fail early on errors.
                using (ILockedSourceFile lockedSourceFile = await componentEnvoy.LoadAsync())
                {
                    var componentDefinition = ComponentExtensions.GetAssociatedComponentDefinition(componentEnvoy);
                    if (componentDefinition == null)
                    {
                        distributionBuilder.AddErrorAndAbortBuild(
                            string.Format(CultureInfo.CurrentCulture, LocalizedStrings.DistributionDocument_ErrorLoadingEnvoy, componentEnvoy.Name.Last));
                    }

                    distributionBuilder.SetFileReadOnly(componentPath, false);

                    distributionBuilder.ThrowIfErrorsOrCanceled();

                    var envoys = new List<Envoy>();
                    // All member files are collected first, including those in nested envoy
                    // managers, before any of them are modified.
                    await GetAllComponentMemberSourceFilesRecursivelyAsync(componentEnvoy.GetReferencedEnvoyManager(), envoys, distributionBuilder);

                    var tasks = new List<Task>();
                    foreach (var envoy in envoys)
                    {
                        // Members are licensed and protected concurrently. Each task loads its own
                        // envoy and reports its own load errors, so one failing member does not
                        // stop the others.
                        tasks.Add(LicenseAndProtectMemberAsync(distributionBuilder, envoy, componentDefinition));
                    }
                    await Task.WhenAll(tasks);
                }
            }
            catch (EnvoyLoadException envoyLoadException)
            {
                PackageBuildHelpers
                    .AddEnvoyLoadError(distributionBuilder, componentEnvoy, envoyLoadException);
            }
            finally
            {
                componentEnvoy.RemoveFromProject();
            }
        }
        
        private static async Task LicenseAndProtectMemberAsync(DistributionBuilder distributionBuilder, Envoy envoy,  ComponentDefinition componentDefinition)
        {
            try
            {
                using (ILockedSourceFile lockedSourceFile = await envoy.LoadAsync())
                {
                    distributionBuilder.SetFileReadOnly(envoy.GetFilePath(), false);

                    // Licensing and protection are independent steps. A member is licensed,
                    // protected, or both, depending on the component's settings.
                    if (componentDefinition.IsComponentLicensed())
                    {
                        ComponentExtensions.LicenseSourceFile(componentDefinition, lockedSourceFile);
                    }
                    if (componentDefinition.ProtectWhenBuilt)
                    {
                        ComponentExtensions.ProtectSourceFile(componentDefinition, lockedSourceFile);
                    }
                    // The file is made read-only only after the save succeeds. If the save throws,
                    // the file stays writable.
                    await envoy.SaveAsync();
                    distributionBuilder.SetFileReadOnly(envoy.GetFilePath(), true);
                }
            }
            catch (EnvoyLoadException envoyLoadException)
            {
                PackageBuildHelpers
                    .AddEnvoyLoadError(distributionBuilder, envoy, envoyLoadException);
            }
        }
        
        /// <summary>
        /// Adds all source file that are part of a component to the list of envoys.
        /// The function recursively searches all referenced envoy managers of the component.
        /// </summary>
        /// <param name="envoyManager">The manager of the component.</param>
        /// <param name="envoys">The list of found envoys is added to the list.</param>
        /// <param name="builder">The builder is used to log errors that occurred during build.</param>
        private static async Task GetAllComponentMemberSourceFilesRecursivelyAsync(EnvoyManager envoyManager,
            List<Envoy> envoys,
            DistributionBuilder builder)
        {
            // Only envoys that reference source files are collected. Envoys in nested managers are
            // reached by the recursion below.
            var foundEnvoys = envoyManager.GetDescendantsBreadthFirst(null)
                .OfType<Envoy>()
                .Where(e => SourceFileReferenceServiceHelpers.IsSourceFileReference(e));

            foreach (var sourceFileEnvoy in foundEnvoys)
            {
                // add found envoy to the list
                envoys.Add(sourceFileEnvoy);

                if (sourceFileEnvoy.ReferencesEnvoyManager())
                {
                    try
                    {
                        // The referenced envoy manager is only available while its envoy is
                        // loaded, so the recursion happens inside the load scope.
                        using (var lockedSource = await sourceFileEnvoy.LoadAsync())
                        {
                            // recurse into this envoy, if it references an envoy manager
                            await GetAllComponentMemberSourceFilesRecursivelyAsync(sourceFileEnvoy.GetReferencedEnvoyManager(), envoys, builder);
                        }
                    }
                    catch (EnvoyLoadException envoyLoadException)
                    {
                        // A nested member that fails to load is reported, and the search continues
                        // with its siblings.
                        PackageBuildHelpers.AddEnvoyLoadError(builder, sourceFileEnvoy, envoyLoadException);
                    }
                }
            }
        }
    }
}
