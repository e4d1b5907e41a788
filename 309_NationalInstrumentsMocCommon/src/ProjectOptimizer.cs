using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Search;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Shell;

namespace NationalInstruments.MocCommon
{
    /// <summary>
    /// Optimize a project.
    /// </summary>
    public class ProjectOptimizer
    {
        private readonly Project _project;
        private readonly ProjectOptimizerLogger _logger;
        private readonly CompileCancellationToken _cancellationToken;
        private readonly ProjectOptimizerOptions _options;
        
        /// <summary>
        /// The project is required; a null token, logger or options each fall back to a default, so
        /// later steps never check them for null.
        /// </summary>
        private ProjectOptimizer(Project project, CompileCancellationToken cancellationToken, ProjectOptimizerLogger logger, ProjectOptimizerOptions options)
        {
            Verifier.VerifyArgumentIsNotNull(project, "project");
            
            _project = project;
            _cancellationToken = cancellationToken ?? CompileCancellationToken.NonCancellableToken;
            _logger = logger ?? new ProjectOptimizerLogger();
            _options = options ?? new ProjectOptimizerOptions();
        }

        /// <summary>
        /// Optimizes a project.
        /// </summary>
        /// <param name="project">The project to optimize</param>
        /// <param name="compileCancellationToken">Optional cancel token to cancel the optimization</param>
        /// <param name="logger">Optional logger to report progress and errors</param>
        /// <exception cref="NationalInstruments.Compiler.CompileCanceledException">If canceled by the user</exception>
        public static Task OptimizeProjectAsync(Project project, CompileCancellationToken compileCancellationToken, ProjectOptimizerLogger logger)
        {
            return OptimizeProjectAsync(project, compileCancellationToken, logger, new ProjectOptimizerOptions());
        }

        /// <summary>
        /// Optimizes a project.
        /// </summary>
        /// <param name="project">The project to optimize</param>
        /// <param name="compileCancellationToken">Optional cancel token to cancel the optimization</param>
        /// <param name="logger">Optional logger to report progress and errors</param>
        /// <param name="options">Optional options for customizing optimization</param>
        /// <exception cref="NationalInstruments.Compiler.CompileCanceledException">If canceled by the user</exception>
        public static Task OptimizeProjectAsync(Project project, CompileCancellationToken compileCancellationToken, ProjectOptimizerLogger logger, ProjectOptimizerOptions options)
        {
            var optimizer = new ProjectOptimizer(project, compileCancellationToken, logger, options);
            return optimizer.OptimizeProjectAsync();
        }

        private async Task OptimizeProjectAsync()
        {
            MocCommonEventSource.Log.OptimizeProjectStart(_project);
            // Exports-changed deferral is switched off for the whole run and restored to its
            // earlier value on dispose, even if a step throws.
            using (TypeDefinitionExportsChangedDeferralDisabled())
            {
                // A skip name that matches no target is logged as an error but does not stop the
                // run.
                ValidateTargetsToSkip();

                // System diagram caches are built before any envoy is loaded, so a modified system
                // diagram cannot unlock a cache file while the later steps run.
                await CompileSystemDiagramAsync();

                // Locks returned by the loads are held until the finally block, so every loaded
                // file stays locked through saving, compressing and the project save.
                NationalInstruments.SourceModel.Envoys.ILockedSourceFile[] locks = null;
                try
                {
                    using (var sourceFiles = await ProjectOptimizerSourceFiles.GetSourceFilesToOptimizeAsync(_project, _logger, _options))
                    {
                        // Only optimize the envoys that are referenced files. This is to avoid trying to optimize in memory envoy
                        // managers such as the application settings that has no references and are not referenced by anything else.
                        var envoysToLoad = sourceFiles.Envoys.Where(envoy => envoy.QueryService<IReferencedFileService>().Any()).ToList();

                        // The count passed here is the number of envoys that will be loaded, so a
                        // logger that decrements once per envoy reaches zero after the last one.
                        _logger.InitializeCompileProgressTracking(envoysToLoad.Count);

                        // All envoys load and optimize at once; Task.WhenAll waits for every one
                        // and rethrows a failure, such as a cancellation, only after all of them
                        // finish.
                        var tasks = new List<Task<ILockedSourceFile>>();
                        foreach (var envoy in envoysToLoad)
                            tasks.Add(LoadAndOptimizeEnvoyAsync(envoy));

                        try
                        {
                            locks = await Task.WhenAll(tasks);
                        }
                        catch
                        {
                            locks = tasks.Where(t => t.Status == TaskStatus.RanToCompletion).Select(t => t.Result).ToArray();
                            throw;
                        }

                        // Settings compression runs only after every load has finished, because it
                        // reaches the envoy managers behind those loads.
                        await CompressUserSettingsFilesAsync(envoysToLoad);

                        await FinishGeneratingSourceModelCacheAsync();
                    }

                    // Run a search on the project to get the search index optimized. This is after the
                    // dispose of ‘sourceFiles’ since that unlocks the files in the project that were locked
                    // by ‘LoadAndOptimizeEnvoyAsync()’. Use a bogus query that should find nothing so as to 
                    // get all of the schema optimized anyways even though we’ll never actually see hits.
                    await SearchProjectProvider.SearchProjectAsync(_project, "a");
                }
                finally
                {
                    // locks stays null if a step before the loads threw, in which case there is nothing to
                    // release; entries can also be null for envoys whose load failed.
                    if (locks != null)
                    {
                        foreach (var l in locks)
                            (l as IDisposable)?.Dispose();
                    }

                    // The stop event is written on both success and failure, so it always pairs
                    // with the start event.
                    MocCommonEventSource.Log.OptimizeProjectStop(_project);
                }
            }
        }

        /// <summary>
        /// Logs an error for each of the targets specified to skip that doesn't exist in the project.
        /// </summary>
        private void ValidateTargetsToSkip()
        {
            // Matching ignores case, the same as the options set, so a skip name that differs only
            // in case still counts as found.
            var allTargets = new HashSet<string>(_project.GetTargets().Select(scope => scope.GetScopeDisplayName()), StringComparer.OrdinalIgnoreCase);

            foreach (var skippedTarget in _options.TargetsToSkip)
            {
                if (!allTargets.Contains(skippedTarget))
                    _logger.LogTargetNotFoundError(skippedTarget);
            }
        }

        /// <summary>
        /// Returns a scope that must be disposed to restore the previous global setting; nesting it
        /// is fine, since each one restores the value it captured.
        /// </summary>
        private static DisposeAction TypeDefinitionExportsChangedDeferralDisabled()
        {
            bool previousExportsChangedDeferralEnabled = TypeDefinition.ExportsChangedDeferralEnabled;
            TypeDefinition.ExportsChangedDeferralEnabled = false;

            return new DisposeAction(() => { TypeDefinition.ExportsChangedDeferralEnabled = previousExportsChangedDeferralEnabled; });
        }

        private async Task CompileSystemDiagramAsync()
        {
            // LabVIEW 2013 does not generate the compile cache for non-LabVIEW files such as
            // the system diagram. Normally, it's not terrible to do this because the MaséCompiler will use a cache file if
            // there is intellisence that needs to be computed. However, the project optimizer needs to generate the cache
            // up front. This needs to happen before the LoadAndOptimizeEnvoyAsync step that happens next because
            // if the system diagram has been modified (as for a remote deploy), then it would unlock the cache file
            // preventing the optimizer from running successfully.
            var dependentCompilers = _project.Envoys
                .Where(envoy => envoy.IsEmbeddedDefinitionReferenceEnvoy())
                .Select(envoy => (envoy, envoy.QueryService<CompilerService>().FirstOrDefault()));

            var compileTasks = new List<Task>();
            foreach (var (envoy, compilerService) in dependentCompilers)
            {
                // Embedded-definition envoys with no compiler service are skipped without logging
                // anything.
                if (compilerService is not null)
                {
                    compileTasks.Add(GenerateCompileCacheAsync(envoy, compilerService));
                }
            }

            await Task.WhenAll(compileTasks);
        }

        private async Task<ILockedSourceFile> LoadAndOptimizeEnvoyAsync(Envoy envoy)
        {
            // Checked before loading, so a cancelled run throws instead of starting more loads.
            _cancellationToken.ThrowIfCanceled();

            var loadOptions = new EnvoyLoadOptions
                {
                    OpenPriority = envoy.AssociatedWorkerPriority.MaxPriorityOrCurrentBackgroundThread()
                };

            // If the load throws, the error is logged and the method returns null, so that envoy
            // is neither saved nor compiled.
            ILockedSourceFile lockedFile = null;
            try
            {
                _logger.LogLoading(envoy);
                lockedFile = await envoy.LoadAsync(loadOptions);
            }
            catch (Exception e) when (e.ShouldExceptionBeCaught())
            {
                _logger.LogLoadError(envoy, e);
            }

            if (lockedFile != null)
                await OptimizeAsync(envoy);

            return lockedFile;
        }

        private async Task OptimizeAsync(Envoy envoy)
        {
            _cancellationToken.ThrowIfCanceled();

            var compilerServices = envoy.QueryService<CompilerService>();
            var compilerService = compilerServices.FirstOrDefault();
            // An envoy with no compiler is reported but not counted as an error, and it is not
            // saved.
            if (compilerService == null)
            {
                _logger.LogNotCompilable(envoy);
                return;
            }

            // Wait for all semantic analysis to complete because all of the SMDs are sent
            // to the worker asynchronously, and this method can return immediately after
            // the behavior of the cache files is established, but before the contents of the
            // files are saved.
            await compilerService.WaitForSemanticAnalysisAsync();

            // A save failure is logged and the compile cache is still generated.
            try
            {
                _logger.LogSaving(envoy);
                await envoy.SaveAsync();
            }
            catch (Exception e) when (e.ShouldExceptionBeCaught())
            {
                _logger.LogSaveError(envoy, e);
            }

            await GenerateCompileCacheAsync(envoy, compilerService);
        }

        private async Task GenerateCompileCacheAsync(Envoy envoy, CompilerService compilerService)
        {
            _logger.LogCompiling(envoy);
            // Component envoys are not compiled here, but their link messages and embedded content
            // are still waited on, so their errors are still reported.
            if (ShouldCompileEnvoy(envoy))
            {
                await compilerService.CompileAsync(_cancellationToken);
            }

            await WaitForErrorsToUpdateAsync(envoy, compilerService);
            // At most one compile error is counted per envoy, however many messages it has.
            if (compilerService.HasErrors())
                _logger.LogCompileError(envoy);
        }

        /// <summary>
        /// Internal so that other code in the assembly can apply the same rule.
        /// </summary>
        internal static bool ShouldCompileEnvoy(Envoy envoy)
        {
            return !envoy.IsComponentEnvoy();
        }

        private async Task WaitForErrorsToUpdateAsync(Envoy envoy, CompilerService compilerService)
        {
            await compilerService.WaitForLinkingMessageUpdatesAsync(CompilePhase.LinkTimeAnalysis, compilerService.DefaultCompileSpecification);
            await WaitForErrorsToUpdateForEmbeddedContentAsync(envoy);
        }

        private async Task WaitForErrorsToUpdateForEmbeddedContentAsync(Envoy envoyManagerReference)
        {
            var referencedEnvoyManager = envoyManagerReference.GetReferencedEnvoyManager();
            if (referencedEnvoyManager == null)
                return;

            // Referenced-file envoys are left out because they are compiled through their own
            // entry in the optimizer's list.
            var embeddedEnvoys = referencedEnvoyManager.EnvoysInSourceFile.Where(e => !e.IsReferencedFileEnvoy());
            foreach (var embeddedEnvoy in embeddedEnvoys)
            {
                var compilerService = embeddedEnvoy.GetCompilerService();
                if (compilerService != null)
                    await compilerService.CompileAsync(_cancellationToken);
            }
        }

        private async Task CompressUserSettingsFilesAsync(IEnumerable<Envoy> envoys)
        {
            // The set removes duplicates, so a manager referenced by several envoys is compressed
            // only once.
            var envoyManagers = new HashSet<EnvoyManager>(
                from envoy in envoys
                let envoyManager = envoy.GetReferencedEnvoyManager()
                where envoyManager != null
                select envoyManager);
                
            var tasks = new List<Task>();
            foreach (var envoyManager in envoyManagers)
                tasks.Add(CompressUserSettingsFileIfNecessaryAsync(envoyManager));

            await Task.WhenAll(tasks);
        }

        private static Task CompressUserSettingsFileIfNecessaryAsync(EnvoyManager envoyManager)
        {
            var serializer = envoyManager.EnvoyManagerRootEnvoy
                .QueryService<NationalInstruments.SourceModel.Persistence.UserSettingsSerializer>()
                .FirstOrDefault();

            // A manager whose root envoy has no settings serializer returns a finished task.
            return serializer?.CompressUserSettingsFileAsync() ?? AsyncHelpers.CompletedTask;
        }

        private async Task FinishGeneratingSourceModelCacheAsync()
        {
            // Ensure all EnvoyManagers are completely in memory so that they're all saved to the cache
            await _project.PopulateAllEnvoyManagerCachesAsync();

            // A failed project save is logged against the project root envoy, and settings
            // compression still runs afterwards.
            var documentManager = _project.Host.GetSharedExportedValue<IDocumentManager>();
            try
            {
                await documentManager.SaveProjectAsync();
            }
            catch (Exception e) when (e.ShouldExceptionBeCaught())
            {
                _logger.LogSaveError(_project.EnvoyManagerRootEnvoy, e);
            }

            // The project is itself an envoy manager, so its own settings file is compressed the
            // same way.
            await CompressUserSettingsFileIfNecessaryAsync(_project);
        }

    }
}
