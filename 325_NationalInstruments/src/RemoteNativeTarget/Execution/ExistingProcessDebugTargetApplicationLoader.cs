using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Restricted;
using NationalInstruments.Restricted.NativeTarget.Compiler;
using NationalInstruments.RemoteNativeTarget.Compiler;
using NationalInstruments.RemoteNativeTarget.Execution;
using NationalInstruments.RemoteNativeTarget.Protocol;
using NationalInstruments.RemoteNativeTarget.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.MocCommon.Components.SourceModel;

namespace NationalInstruments.RemoteNativeTarget.Execution
{
    /// <summary>
    /// Loads an application already running on a debug target onto a new LabVIEW debug target to facilitate attach to running process debugging.
    /// </summary>
    internal sealed class ExistingProcessDebugTargetApplicationLoader : DebugTargetApplicationLoaderBase, IDebugTargetApplicationLoader
    {
        private readonly Project _project;

        public ExistingProcessDebugTargetApplicationLoader(Project project)
        {
            _project = project;
        }

        /// <summary>
        /// Loads an existing application onto the specified debug target.
        /// </summary>
        /// <param name="serviceContainer">The service container for the debug target.</param>
        /// <param name="cancellationToken">A cancellation token for canceling the app load.</param>
        /// <returns>An IDisposable.  Disposing this object will unload the application.</returns>
        /// <remarks>Under the hood, works by loading component debug file data locally, and storing them in a temp directory.
        /// Links these source files to the provided debug target, and connects them to the project provided in the constructor.</remarks>
        public async Task<IDisposable> LoadApplicationOntoDebugTargetAsync(DebugAttachmentServiceContainer serviceContainer,
            CompileCancellationToken cancellationToken)
        {
            // The directory is created before any debug file is read and is deleted when the
            // DebugApplication is disposed, which also happens if any of the following steps throws.
            string temporaryDirectoryPath = TempFileManagement.CreateUniqueTempDirectory(string.Empty);
            var debugApplication = new DebugApplication(serviceContainer.DebugTargetScope, temporaryDirectoryPath);
            try
            {
                // Extraction must finish before the next step, because the source components are
                // discovered by enumerating the subdirectories this call writes.
                await LoadComponentDebugFilesAsync(serviceContainer, temporaryDirectoryPath, cancellationToken);
                AddTemporarySourceComponentsToDebugTarget(serviceContainer, temporaryDirectoryPath);
                // Flags are connected only after the linked sources exist under the target, otherwise
                // GetAllDiagramFlagsUnderTarget would not see the flags inside them.
                await ConnectAllProbesAndBreakpointsToModelAsync(serviceContainer);
                return debugApplication;
            }
            catch
            {
                debugApplication.Dispose();
                throw;
            }
        }

        /// <summary>
        /// Gets the running application's debug information, sequentially loads the component debug files, 
        /// and then calls AddExecutableInfo in the debugTarget with the executable info from the debug files.
        /// </summary>
        /// <param name="serviceContainer">The debug target service container.</param>
        /// <param name="tempDirectoryPath">The directory path used to temporarily store debug info on disk.</param>
        /// <param name="cancellationToken">A cancellation token for canceling the app load.</param>
        private async Task LoadComponentDebugFilesAsync(DebugAttachmentServiceContainer serviceContainer,
            string tempDirectoryPath, CompileCancellationToken cancellationToken)
        {
            // The running components are keyed by component name; every debug file must name one
            // of them, otherwise the indexer below throws KeyNotFoundException, which is not
            // wrapped by the storage-exception filter.
            var runningApplicationComponentInfos = await serviceContainer.GetRunningApplicationComponentInfosAsync(cancellationToken);

            var debugCompilerService = serviceContainer.DebugCompilerService;

            IEnumerable<string> debugFilePaths =
                await serviceContainer.ComponentDebugFilesLocator.GetComponentDebugFilePathsAsync(cancellationToken);
            // Files are processed one at a time, and the first mismatch throws and stops the whole
            // load, leaving executable infos from earlier files already added.
            foreach (var debugFilePath in debugFilePaths)
            {
                try
                {
                    using (FileStream fileStream = LongPathFile.OpenRead(debugFilePath))
                    using (ComponentDebugFile componentDebugFile = new ComponentDebugFile(fileStream))
                    {
                        // Checks run from cheapest to most specific, and all three complete before
                        // anything is written to disk or registered with the compiler.
                        VerifyDebugFileFormatVersionMatches(componentDebugFile);
                        VerifyCompilerVersionMatches(componentDebugFile);
                        ComponentDebugInfo runningComponentDebugInfo =
                            runningApplicationComponentInfos[componentDebugFile.ComponentName];
                        VerifySignatureMatches(componentDebugFile, runningComponentDebugInfo.BuildSignature);

                        await componentDebugFile.ExtractSourceFilesToDiskAsync(tempDirectoryPath, cancellationToken);

                        debugCompilerService.AddExecutableInfo(componentDebugFile.ExecutableInfos, componentDebugFile.TargetName);
                    }
                }
                catch (Exception ex) when (ExceptionHelper.IsStorageException(ex))
                {
                    throw new ComponentDebugFileLoadFailedException(debugFilePath, ex);
                }
            }
        }

        private static void VerifyDebugFileFormatVersionMatches(ComponentDebugFile componentDebugFile)
        {
            if (!(DoesDebugFileFormatVersionMatch(componentDebugFile)))
            {
                throw new ComponentDebugFileMismatchException(componentDebugFile);
            }
        }

        private void VerifyCompilerVersionMatches(ComponentDebugFile componentDebugFile)
        {
            if (!(DoesCompilerVersionMatch(componentDebugFile)))
            {
                throw new ComponentDebugFileMismatchException(componentDebugFile);
            }
        }

        private void VerifySignatureMatches(ComponentDebugFile componentDebugFile, string signatureString)
        {
            if (!(DoesComponentSignatureMatch(componentDebugFile.Signature, signatureString)))
            {
                throw new ComponentDebugFileMismatchException(componentDebugFile);
            }
        }

        /// <summary>
        /// Adds linked source components to the debug target.  Components copied from the temp 
        /// directory where the debug files were stored.
        /// </summary>
        /// <param name="serviceContainer">The debug target service container.</param>
        /// <param name="temporaryRootPath">The temp directory where the debug files were stored.</param>
        private void AddTemporarySourceComponentsToDebugTarget(DebugAttachmentServiceContainer serviceContainer, string temporaryRootPath)
        {
            var target = serviceContainer.DebugTargetScope.Envoy;
            // All references are added in one non-user transaction and the history is then
            // discarded, so the import cannot be undone by the user.
            using (var transaction = target.TransactionManager.BeginTransaction("Import source components to debug target", TransactionPurpose.NonUser))
            {
                foreach (var directoryPath in LongPathDirectory.EnumerateDirectories(temporaryRootPath))
                {
                    // Each extracted subdirectory is expected to hold a .gcomp named after the
                    // directory, so a folder "Foo" maps to "Foo/Foo.gcomp".
                    var ghostComponentFileName = LongPath.ChangeExtension(LongPath.GetFileName(directoryPath), ".gcomp");
                    var createInfo = EnvoyCreateInfo.CreateForFile(ComponentDefinition.ModelDefinitionTypeKeyword, LongPath.Combine(directoryPath, ghostComponentFileName));
                    target.AddSourceFileReference(createInfo);
                }

                transaction.Commit();
                target.TransactionManager.DiscardAllTransactions();
            }
        }

        /// <summary>
        /// Connects all diagram flags (probes and breakpoints) in the debug target to the model (VI) that launched the process.
        /// </summary>
        /// <param name="serviceContainer">The debug target service container.</param>
        private async Task ConnectAllProbesAndBreakpointsToModelAsync(DebugAttachmentServiceContainer serviceContainer)
        {
            var tasks = new List<Task>();
            foreach (var flag in BuiltApplicationDebugTargetUtilities.GetAllDiagramFlagsUnderTarget(serviceContainer.DebugTargetScope.Envoy))
            {
                // All flags connect concurrently; WhenAll rethrows the first failure only after
                // every task has finished.
                tasks.Add(flag.ConnectToModelAsync(_project));
            }
            await Task.WhenAll(tasks);
        }

        /// <summary>
        /// Deletes all source files stored in source files envoy (these source files came from the temp directory where debug info was originally stored).
        /// </summary>
        /// <param name="debugTargetScopeService">The debug target.</param>
        private static void RemoveLinkedSourceFiles(ITargetScopeService debugTargetScopeService)
        {
            // The query is evaluated into a list before removing; the enumerated set is the
            // reference envoys followed by all their linked envoys.
            var linkedSourceFiles = debugTargetScopeService.Envoy.GetDescendantEnvoys().Where(e => e.IsSourceFileReference());
            var linkedSourceFileChildrenEnvoys = linkedSourceFiles.SelectMany(e => e.LinkedEnvoys);
            var linkedSourceFileDescendantEnvoys = linkedSourceFiles.Concat(linkedSourceFileChildrenEnvoys).ToList();
            foreach (var sourceFile in linkedSourceFileDescendantEnvoys)
            {
                sourceFile.RemoveFromProject();
            }
        }

        /// <summary>
        /// Disconnects all probes and breakpoints from their VI model.
        /// </summary>
        /// <param name="targetEnvoy">The debug target.</param>
        /// <remarks>Removing flags from a VI may inform the VI's triggers and anchors the user may have previously placed on the probe or 
        /// cause any number of possible side-effects.  Do not call this method if the original project wants
        /// diagram flags connected to their original state after the debug application is unloaded.</remarks>
        private static void DisconnectAllProbesAndBreakpointsFromModel(Envoy targetEnvoy)
        {
            foreach (var flag in BuiltApplicationDebugTargetUtilities.GetAllDiagramFlagsUnderTarget(targetEnvoy))
            {
                flag.DisconnectFromModel();
            }
        }

        /// <summary>
        /// An IDisposable object that represents the application loaded onto a Built Application Debug Target.
        /// Disposing this object triggers removal of the application from the debug target
        /// and removes the temporary files created when the object was constructed.
        /// </summary>
        private sealed class DebugApplication : Disposable
        {
            private readonly ITargetScopeService _debugTarget;
            private readonly string _temporaryDirectory;

            public DebugApplication(ITargetScopeService debugTarget, string temporaryDirectory)
            {
                _debugTarget = debugTarget;
                _temporaryDirectory = temporaryDirectory;
            }

            protected override void DisposeManagedResources()
            {
                // Flags are disconnected before the linked sources are removed, because once the
                // sources are gone the flags can no longer be found under the target.
                base.DisposeManagedResources();
                DisconnectApplicationFromDebugTarget(_debugTarget);
                // Runs even when disconnection ended early through cancellation, so the temp files
                // are always attempted.
                TryDeleteDirectory(_temporaryDirectory);
            }

            private static void DisconnectApplicationFromDebugTarget(ITargetScopeService debugTarget)
            {
                try
                {
                    // This could throw if the project has been closed and the envoy for the debug target is disposed.
                    DisconnectAllProbesAndBreakpointsFromModel(debugTarget.Envoy);
                    RemoveLinkedSourceFiles(debugTarget);
                }
                catch (OperationCanceledException)
                {
                    // Allow successful, but incomplete disconnection from debug target
                    // components if the project is shutting down.
                }
            }

            private static void TryDeleteDirectory(string directory)
            {
                try
                {
                    LongPathDirectory.Delete(directory, true);
                }
                catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
                {
                    // Log this error to the app log so that the temp directory is findable
                    // if it ever ends up filling up.
                    Log.ReportErrorInternal(2592689906u, "failed to delete directory " + directory + " due to exception " + ex.ToString());
                }
            }
        }
    }
}
