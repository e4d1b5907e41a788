/*
 * In the post-member-build phase, writes an .niaddon file for the distribution, but only when the
 * build state reports at least one envoy create info for the addon. The file is scripted in a
 * temporary project inside a cloned host. A package interface definition is created, given one
 * source-file reference per create info, and saved to the addons directory. The saved envoy
 * manager and every envoy manager it references are then reloaded, marked for lazy initialization
 * and saved again, children before parents. Read-only flags are cleared around each save and
 * restored afterwards. Envoy load failures are recorded as build errors instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.MocCommon.Distributions.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.MocCommon.Distributions.DistributionBuild
{
    /// <summary>
    /// Scripts an .niaddon file for the distribution.
    /// </summary>
    internal class GenerateAddonDistributionBuildStep : DistributionBuildStep
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GenerateAddonDistributionBuildStep"/> class.
        /// </summary>
        public GenerateAddonDistributionBuildStep()
            : base(DistributionBuildPhases.PostMemberBuild)
        {
        }

        /// <inheritdoc />
        protected override async Task ExecuteCoreAsync(DistributionBuildState state)
        {
            // An empty result skips the step entirely, so no addon file or artifact entries are
            // produced.
            var envoyCreateInfos = state.GetEnvoyCreateInfosForAddon();
            if (envoyCreateInfos.Any())
            {
                await GeneratePackageInterfaceAsync(envoyCreateInfos, state);
            }
        }

        /// <summary>
        /// Builds the addon inside a throwaway host clone so that the scripting project and its
        /// documents stay out of the user's own host.
        /// </summary>
        private async Task GeneratePackageInterfaceAsync(
            IEnumerable<EnvoyCreateInfo> envoyCreateInfos,
            DistributionBuildState state)
        {
            // Stops before any file is touched if earlier steps reported errors or the build was
            // canceled.
            state.ThrowIfErrorsOrCanceled();

            var builder = state.GetDistributionBuilder();
            var distribution = builder.DistributionDefinition;
            // The file name comes from the distribution's AddonFileName under the base addons
            // directory.
            var addonStoragePath = LongPath.Combine(state.GetBaseAddonsDirectory(), distribution.AddonFileName);

            // Both the addon file and its companion cache are recorded as build outputs before
            // they exist, so they are tracked even if scripting fails partway.
            state.GetBuildArtifactsRecorder().RecordBuildArtifact(addonStoragePath);
            // The cache path is the addon path with "cache" appended, for example "X.niaddon"
            // becomes "X.niaddoncache".
            state.GetBuildArtifactsRecorder().RecordBuildArtifact($"{addonStoragePath}cache");

            // The clone is disposed at the end of this block on every path, including the
            // swallowed cancellation.
            using (var tempHost = state.GetHost().CreateCloneWithFeatureSet())
            {
                try
                {
                    var tempDocumentManager = tempHost.GetSharedExportedValue<IDocumentManager>();
                    var scriptingProject = await PackageBuildHelpers.CreateNewTemporaryScriptingProjectAsync(
                        tempHost, tempDocumentManager);
                    Envoy addonEnvoy;
                    // Applied to the scripting project before the addon content is created in it.
                    UserSettingsSerializer.DisablePrivateCacheLocation(scriptingProject);
                    // Creation, storage path and contents are all inside one transaction, and the
                    // contents use a nested transaction of their own, so the commit below
                    // publishes them together.
                    using (var transaction = scriptingProject.TransactionManager.BeginTransaction("Create .niaddon"))
                    {
                        addonEnvoy = CreatePackageInterfaceDefinition(distribution, scriptingProject).ReferencingEnvoy;
                        // Setting the storage path here makes the later save write to the addons
                        // directory rather than into the temporary project.
                        addonEnvoy.UpdateStoragePath(addonStoragePath);
                        ScriptPackageContents(addonEnvoy, envoyCreateInfos);
                        transaction.Commit();
                    }

                    // Runs after the commit so that the saved file contains the scripted
                    // source-file references.
                    await GeneratePackageInterfaceEnvoyManagerCacheAsync(addonEnvoy, state);
                    // Reached only when the steps above finish without throwing; cancellation
                    // jumps to the catch below.
                    await tempDocumentManager.CloseProjectAsync();
                }
                catch (OperationCanceledException)
                {
                    // This build step is not concerned about canceled exceptions.  If we quit immediately
                    //  during the build, this part of the build might respond to it.  That's not a problem.
                }
            }
        }

        /// <summary>
        /// Creates the definition in a new "DefaultTarget" scope of the scripting project. The
        /// Provides value is read under the distribution's model read lock. It stays empty when the
        /// output type does not allow the Provides attached property.
        /// </summary>
        private PackageInterfaceDefinition CreatePackageInterfaceDefinition(
            DistributionDefinition distribution,
            Project scriptingProject)
        {
            var scope = scriptingProject.AddNewScope((BindingKeyword)"DefaultTarget");
            var distributionOutputDefinition = distribution.DistributionOutput;
            var providesPropertyValue = "";
            using (distribution.AcquireModelReadLock())
            {
                providesPropertyValue = distributionOutputDefinition.IsAttachedPropertyAllowed(VelleviaDistributionOutputType.ProvidesPropertySymbol)
                    ? VelleviaDistributionOutputTypeHelpers.GetProvides(distributionOutputDefinition) : "";
            }

            // AddonFileName serves as both the qualified name and the file name; the
            // distribution's Version is passed through unchanged.
            return PackageInterfaceDefinition.CreateAndInitializePackageInterfaceDefinition(
                scope.Envoy,
                new QualifiedName(distribution.AddonFileName),
                distribution.AddonFileName,
                providesPropertyValue,
                string.Empty,
                distribution.Version);
        }

        /// <summary>
        /// Adds one source-file reference per create info, in the order given, inside a single
        /// transaction on the addon's own envoy manager. Duplicate create infos are passed on as
        /// they are.
        /// </summary>
        private void ScriptPackageContents(Envoy addonEnvoy, IEnumerable<EnvoyCreateInfo> envoyCreateInfos) 
        {
            var envoyManager = addonEnvoy.GetReferencedEnvoyManager();
            using (var transaction = envoyManager.TransactionManager.BeginTransaction("Script package contents"))
            {
                foreach (var envoyCreateInfo in envoyCreateInfos)
                {
                    envoyManager.AddSourceFileReference(envoyCreateInfo);
                }
                transaction.Commit();
            }
        }

        /// <summary>
        /// The first save puts the file on disk, so that the reload below works from the persisted
        /// addon.
        /// </summary>
        private static async Task GeneratePackageInterfaceEnvoyManagerCacheAsync(
            Envoy addonEnvoy,
            DistributionBuildState state)
        {
            await addonEnvoy.SaveAsync();
            await LoadAndSetEnvoyManagerLazyInitializeAndSaveAsync(addonEnvoy, state);
        }

        /// <summary>
        /// Loads the envoy, makes its file writable, then recurses into every envoy manager it
        /// references and waits for all of them. Only after that does it set LazyInitialize on this
        /// manager, save it and compress its user settings. The original read-only flag is restored
        /// in the finally block. Because each level waits for its children, the deepest managers
        /// are saved first.
        /// </summary>
        private static async Task LoadAndSetEnvoyManagerLazyInitializeAndSaveAsync(
            Envoy envoyManagerEnvoy,
            DistributionBuildState state)
        {
            try
            {
                // The loaded envoy is held only for this block and released after the save and the
                // flag restore.
                using (await envoyManagerEnvoy.LoadAsync())
                {
                    var envoyManager = envoyManagerEnvoy.GetReferencedEnvoyManager();
                    var envoyManagerStoragePath = envoyManagerEnvoy.GetFilePath();
                    // The original flag is captured first so that the finally block below can put
                    // it back.
                    state.GetFileIOService().GetFileReadOnly(envoyManagerStoragePath, out bool originalReadOnlyFlag);

                    // If the file cannot be made writable, the build is aborted with an exception.
                    // The EnvoyLoadException handler below does not catch it, so it reaches the
                    // caller.
                    if (!state.GetFileIOService().SetFileReadOnly(envoyManagerStoragePath, false))
                    {
                        throw new DistributionBuildAbortedDueToErrorException();
                    }

                    try
                    {
                        List<Task> recurseTasks;
                        // The read lock covers only enumerating the references and starting the
                        // child tasks. The awaiting happens after the lock is released.
                        using (envoyManager.AcquireModelReadLock())
                        {
                            recurseTasks = envoyManager.EnvoyManagerReferencesInSourceFile.Select(
                                envoy => LoadAndSetEnvoyManagerLazyInitializeAndSaveAsync(envoy, state)).ToList();
                        }

                        // The children run concurrently. If one throws, WhenAll rethrows and this
                        // manager is neither marked nor saved, but its read-only flag is still
                        // restored.
                        await Task.WhenAll(recurseTasks);

                        // The flag is set only after all referenced managers are done, so each
                        // manager is saved after its references.
                        SetEnvoyManagerLazyInitialize(envoyManager);
                        await envoyManager.ReferencingEnvoy.SaveAsync();
                        await CompressUserSettingsFileIfNecessaryAsync(envoyManager);
                    }
                    finally
                    {
                        state.GetFileIOService().SetFileReadOnly(envoyManagerStoragePath, originalReadOnlyFlag);
                    }
                }
            }
            catch (EnvoyLoadException loadEx)
            {
                // A load failure becomes a build error and the method returns normally, so a
                // failing child does not fault its siblings or its parent's WhenAll.
                state.GetBuildErrorsProvider().AddEnvoyLoadError(envoyManagerEnvoy, loadEx);
            }
        }

        private static void SetEnvoyManagerLazyInitialize(EnvoyManager envoyManager)
        {
            // The ChangeStateWithoutAffectingData purpose wraps setting LazyInitialize in its own
            // transaction.
            using (var transaction = envoyManager.TransactionManager.BeginTransaction(
                "Setting envoy manager lazy init", TransactionPurpose.ChangeStateWithoutAffectingData))
            {
                envoyManager.LazyInitialize = true;
                transaction.Commit();
            }
        }

        /// <summary>
        /// Returns a completed task when the manager is null or its root envoy offers no
        /// UserSettingsSerializer. Otherwise it returns the first serializer's compression task.
        /// </summary>
        private static Task CompressUserSettingsFileIfNecessaryAsync(EnvoyManager envoyManager)
        {
            return envoyManager?.EnvoyManagerRootEnvoy
                .QueryService<UserSettingsSerializer>()
                .FirstOrDefault()
                ?.CompressUserSettingsFileAsync() ?? AsyncHelpers.CompletedTask;
        }
    }
}
