/*
 * Builds a source-library component member of a distribution. BuildAsync copies the component's
 * directory and each nested envoy manager's user settings into the payload. It then opens that
 * copy to delete palette files and, when the component is licensed or set to protect when built,
 * licenses and protects every source file. Each edit of the copy adds it as a temporary envoy
 * under the builder's scripting target, loads it, and removes it again in a finally block.
 * Problems are reported through the DistributionBuilder, and envoy load failures are recorded as
 * build errors.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Restricted.SourceModel.Envoys;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.ComponentEditor.PackageBuilder
{
    public class SourceLibraryDistributionMemberBuildStrategy : IDistributionMemberBuildStrategy
    {
        private readonly DistributionMemberDependencySource _member;

        public SourceLibraryDistributionMemberBuildStrategy(DistributionMemberDependencySource member)
        {
            _member = member;
        }

        public async Task BuildAsync(DistributionBuilder distributionBuilder)
        {
            var envoy = _member.SelectedQualifiedTarget;
            // The component name is used twice: the payload gets a folder named after the
            // component, holding a component file of the same name. CopyFilesAsync passes this
            // path through GetDirectory to find the destination folder, while later steps open it
            // as the component file.
            var componentCopyPath = LongPath.Combine(distributionBuilder.GetBasePayloadDirectory(_member), envoy.Name.Last, envoy.Name.Last);

            var componentDefinition = envoy.GetAssociatedComponentDefinition();

            if (componentDefinition == null)
            {
                distributionBuilder.AddErrorAndAbortBuild(String.Format(CultureInfo.CurrentCulture, LocalizedStrings.DistributionDocument_ErrorLoadingEnvoy, envoy.Name.Last));
            }

            // Only components whose active configuration has the source-library subtype can be
            // built by this strategy.
            if (!(envoy.GetActiveComponentConfiguration().ComponentSubtype is SourceLibraryComponentSubtype))
            {
                distributionBuilder.AddErrorAndAbortBuild(LocalizedStrings.DistributionDocument_ErrorBuildingComponent);
            }

            // The copy is checked for errors right after it finishes, so palette removal and
            // protection never work on an incomplete copy.
            await CopyComponentFilesAsync(componentDefinition, componentCopyPath, distributionBuilder, _member.RelativeLocation);

            if (DoesComponentHavePalettes(componentDefinition))
            {
                await DeletePaletteFromComponentAsync(componentCopyPath, distributionBuilder);
            }

            // The protect path clears the read-only flag on the copied component file itself.
            // Otherwise only that flag is cleared here.
            if (componentDefinition.IsComponentLicensed() || componentDefinition.ProtectWhenBuilt)
            {
                await ProtectAndLicenseComponentAsync(componentCopyPath, distributionBuilder);
            }
            else
            {
                distributionBuilder.SetFileReadOnly(componentCopyPath, false);
            }
        }

        /// <summary>
        /// Looks for any descendant source file whose model type is a palette definition. The
        /// locking manager is disposed before the result is returned.
        /// </summary>
        private static bool DoesComponentHavePalettes(ComponentDefinition componentDefinition)
        {
            bool palettesPresent;

            using (var manager = new SourceModelHierarchyLockingManager())
            {
                palettesPresent = componentDefinition.GetDescendantSourceFileEnvoys(manager)
                    .Any(e => e.ModelDefinitionType == (BindingKeyword)"NationalInstruments.SourceModel.PaletteDefinition");
            }

            return palettesPresent;
        }

        private static async Task CopyComponentFilesAsync(ComponentDefinition componentDefinition, String destinationDirectory, DistributionBuilder distributionBuilder, String originalRelativeLocation)
        {
            await CopyFilesAsync(componentDefinition, destinationDirectory, distributionBuilder, originalRelativeLocation);
            distributionBuilder.ThrowIfErrorsOrCanceled();
        }

        /// <summary>
        /// Resolves the source and destination folders and copies the directory tree while holding
        /// the model read lock. Copying the nested user settings happens afterwards, outside the
        /// lock.
        /// </summary>
        private static Task CopyFilesAsync(ComponentDefinition definition, String destinationFilePath, DistributionBuilder distributionBuilder, String originalRelativeLocation)
        {
            IStorageManager storageManager;
            String sourceStoragePath;
            String destinationStoragePath;

            using (definition.AcquireModelReadLock())
            {
                storageManager = Project.GetProject(definition).StorageManager;
                sourceStoragePath = storageManager.GetDirectory(definition.EnvoyManager.StoragePath);
                destinationStoragePath = storageManager.GetDirectory(destinationFilePath);
                distributionBuilder.CopyDirectoryRecursively(sourceStoragePath, destinationStoragePath, originalRelativeLocation);
            }
            return CopyComponentCacheFilesAsync(storageManager, sourceStoragePath, destinationStoragePath, definition, distributionBuilder, originalRelativeLocation);
        }

        private static async Task CopyComponentCacheFilesAsync(IStorageManager storageManager, string sourceFolderPath, string destinationFolderPath, ComponentDefinition componentDefinition, DistributionBuilder distributionBuilder, String originalRelativeLocation)
        {
            // Only nested envoy managers that are rooted and not closing have their user settings
            // copied.
            var envoyManagers = await componentDefinition.EnvoyManager.LoadNestedEnvoyManagersAsync(new LoadNestedEnvoyManagersOptions());
            foreach (var nestedEnvoyManager in envoyManagers)
            {
                String destinationStoragePath = null;
                UserSettingsSerializer userSettingsSerializer;
                using (nestedEnvoyManager.AcquireModelReadLock())
                {
                    if (nestedEnvoyManager.IsClosing || !nestedEnvoyManager.Rooted)
                    {
                        continue;
                    }

                    // Each nested manager's path relative to the source folder is re-rooted under
                    // the destination folder.
                    string relativePath = storageManager.CreateRelativeStoragePath(nestedEnvoyManager.StoragePath, sourceFolderPath);
                    try
                    {
                        destinationStoragePath = storageManager.MakeFullStoragePath(relativePath, destinationFolderPath);
                    }
                    catch (ArgumentException)
                        when (!String.IsNullOrEmpty(originalRelativeLocation))
                    {
                        distributionBuilder.AddErrorAndAbortBuild(String.Format(CultureInfo.CurrentCulture, LocalizedStrings.DistributionDocument_InvalidRelativeLocation, originalRelativeLocation));
                    }

                    // The serializer is taken while the lock is held, and the awaited copy below
                    // runs after the lock is released.
                    userSettingsSerializer = nestedEnvoyManager.EnvoyManagerRootEnvoy.QueryService<UserSettingsSerializer>().First();
                }
                await userSettingsSerializer.CopyUserSettingsNextToEnvoyManagerAsync(destinationStoragePath);
            }
        }

        /// <summary>
        /// Opens the copied component file, removes each palette source file from the component and
        /// deletes it from disk, saves the component, and marks its file read-only again.
        /// </summary>
        private static async Task DeletePaletteFromComponentAsync(String componentPath, DistributionBuilder distributionBuilder)
        {
            var scriptScope = await distributionBuilder.GetOrCreateScriptingTargetAsync();
            Envoy target = scriptScope.Envoy;
            IFileType fileType = target.Host.GetSharedExportedValue<IFileTypeManager>().GetFileType((BindingKeyword)"ComponentDefinition");

            Envoy componentEnvoy;

            // The copied component is added under the scripting target inside a committed
            // transaction so that it can be loaded and edited like a project item.
            using (var transaction = target.TransactionManager.BeginTransaction("Add existing ComponentDefinition: " + componentPath, TransactionPurpose.User))
            {
                var createInfo = EnvoyCreateInfo.CreateForFile((BindingKeyword)"ComponentDefinition", componentPath);
                componentEnvoy = fileType.AddEnvoyForFile(target, createInfo);
                transaction.Commit();
            }

            try
            {
                using (var envoyManager = await componentEnvoy.LoadAsync())
                {
                    var component = componentEnvoy.GetAssociatedComponentDefinition();

                    if (component == null)
                    {
                        distributionBuilder.AddErrorAndAbortBuild(String.Format(CultureInfo.CurrentCulture, LocalizedStrings.DistributionDocument_ErrorLoadingEnvoy, componentEnvoy.Name.Last));
                    }

                    distributionBuilder.SetFileReadOnly(componentPath, false);
                    // Stops here if the component could not be resolved or the build has errors or
                    // was canceled, before any file is deleted.
                    distributionBuilder.ThrowIfErrorsOrCanceled();

                    var sourceFileEnvoys = component.GetDescendantSourceFileEnvoys();
                    foreach (Envoy sourceFileEnvoy in sourceFileEnvoys)
                    {
                        if (sourceFileEnvoy.ModelDefinitionType == (BindingKeyword)"NationalInstruments.SourceModel.PaletteDefinition")
                        {
                            try
                            {
                                using (await sourceFileEnvoy.LoadAsync())
                                {
                                    var filePath = sourceFileEnvoy.GetFilePath();

                                    sourceFileEnvoy.RemoveFromProject();
                                    // If the palette file's read-only flag cannot be cleared, the
                                    // build aborts rather than trying the delete.
                                    if (!distributionBuilder.SetFileReadOnly(filePath, false))
                                    {
                                        throw new DistributionBuildAbortedDueToErrorException();
                                    }
                                    await distributionBuilder.DeleteFileAsync(filePath);
                                }
                            }
                            catch (EnvoyLoadException)
                            {
                                // A palette load failure is rethrown to the outer handler, which
                                // records it against the component envoy rather than the palette
                                // file.
                                throw;
                            }
                        }
                    }

                    await componentEnvoy.SaveAsync();
                }

                distributionBuilder.SetFileReadOnly(componentPath, true);
            }
            catch (EnvoyLoadException e)
            {
                PackageBuildHelpers.AddEnvoyLoadError(distributionBuilder, componentEnvoy, e);
            }
            finally
            {
                // The temporary component envoy is removed from the scripting target whether the
                // edit succeeded or failed.
                componentEnvoy.RemoveFromProject();
            }
        }

        /// <summary>
        /// Opens the copied component, collects every source file reachable through it and nested
        /// envoy managers, and licenses and protects them concurrently. The component file is left
        /// writable.
        /// </summary>
        private static async Task ProtectAndLicenseComponentAsync(String componentPath, DistributionBuilder distributionBuilder)
        {
            var scriptScope = await distributionBuilder.GetOrCreateScriptingTargetAsync();
            Envoy target = scriptScope.Envoy;
            IFileType fileType = target.Host.GetSharedExportedValue<IFileTypeManager>().GetFileType((BindingKeyword)"ComponentDefinition");

            Envoy componentEnvoy;

            using (var transaction = target.TransactionManager.BeginTransaction("Add existing ComponentDefinition: " + componentPath, TransactionPurpose.User))
            {
                var createInfo = EnvoyCreateInfo.CreateForFile((BindingKeyword)"ComponentDefinition", componentPath);
                componentEnvoy = fileType.AddEnvoyForFile(target, createInfo);
                transaction.Commit();
            }

            try
            {
                using (await componentEnvoy.LoadAsync())
                {
                    var componentDefinition = componentEnvoy.GetAssociatedComponentDefinition();

                    if (componentDefinition == null)
                    {
                        distributionBuilder.AddErrorAndAbortBuild(String.Format(CultureInfo.CurrentCulture, LocalizedStrings.DistributionDocument_ErrorLoadingEnvoy, componentEnvoy.Name.Last));
                    }

                    distributionBuilder.SetFileReadOnly(componentPath, false);
                    distributionBuilder.ThrowIfErrorsOrCanceled();

                    var envoys = new System.Collections.Generic.List<Envoy>();
                    // The full list is gathered before any file is edited, so the concurrent tasks
                    // only process files that are already known.
                    await GetAllComponentMemberSourceFilesRecursivelyAsync(componentEnvoy.GetReferencedEnvoyManager(), envoys, distributionBuilder);
                    var tasks = new System.Collections.Generic.List<Task>();
                    foreach (var e in envoys)
                    {
                        tasks.Add(LicenseAndProtectMemberAsync(distributionBuilder, e, componentDefinition));
                    }

                    // Every member task is awaited together. Each task records its own load
                    // failure, so one bad file does not stop the others.
                    await Task.WhenAll(tasks);
                }
            }
            catch(EnvoyLoadException e)
            {
                PackageBuildHelpers.AddEnvoyLoadError(distributionBuilder, componentEnvoy, e);
            }
            finally
            {
                componentEnvoy.RemoveFromProject();
            }
        }

        /// <summary>
        /// Loads one source file and clears its read-only flag. It applies licensing and protection
        /// according to the component definition's settings, saves the file, and sets it read-only
        /// again. A load failure is recorded against this file.
        /// </summary>
        private static async Task LicenseAndProtectMemberAsync(DistributionBuilder distributionBuilder, Envoy envoy, ComponentDefinition componentDefinition)
        {
            try
            {
                using (var lockedSourceFile = await envoy.LoadAsync())
                {
                    distributionBuilder.SetFileReadOnly(envoy.GetFilePath(), false);
                    if(componentDefinition.IsComponentLicensed())
                    {
                        componentDefinition.LicenseSourceFile(lockedSourceFile);
                    }

                    if(componentDefinition.ProtectWhenBuilt)
                    {
                        componentDefinition.ProtectSourceFile(lockedSourceFile);
                    }

                    await envoy.SaveAsync();
                    distributionBuilder.SetFileReadOnly(envoy.GetFilePath(), true);
                }
            }
            catch (EnvoyLoadException e)
            {
                PackageBuildHelpers.AddEnvoyLoadError(distributionBuilder, envoy, e);
            }
        }

        /// <summary>
        /// Walks envoyManager breadth-first and appends every source-file reference to the shared
        /// envoys list, with parents added before their nested members. A reference that owns an
        /// envoy manager is loaded only long enough to recurse into it. A load failure there is
        /// recorded, and the walk continues with the remaining references.
        /// </summary>
        private static async Task GetAllComponentMemberSourceFilesRecursivelyAsync(EnvoyManager envoyManager, System.Collections.Generic.List<Envoy> envoys, DistributionBuilder builder)
        {
            var sourceFileReferences = envoyManager.GetDescendantsBreadthFirst(null).OfType<Envoy>().Where(e => e.IsSourceFileReference());
            foreach (var envoy in sourceFileReferences)
            {
                envoys.Add(envoy);

                if (envoy.ReferencesEnvoyManager())
                {
                    try
                    {
                        using (await envoy.LoadAsync())
                        {
                            await GetAllComponentMemberSourceFilesRecursivelyAsync(envoy.GetReferencedEnvoyManager(), envoys, builder);
                        }
                    }
                    catch (EnvoyLoadException e)
                    {
                        PackageBuildHelpers.AddEnvoyLoadError(builder, envoy, e);
                    }
                }
            }
        }
    }
}
