using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Restricted.FeatureToggles;
using NationalInstruments.Restricted.RemoteNativeTarget.Execution;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.MocCommon.Components.Execution;
using NationalInstruments.MocCommon.Execution;
using NationalInstruments.NativeTarget.Compiler;
using NationalInstruments.RemoteNativeTarget.SourceModel;

namespace NationalInstruments.RemoteNativeTarget.Execution
{
    /// <summary>
    /// Abstract base class for hooking up the application execution behavior of a built application
    /// </summary>
    public abstract class ApplicationExecutionService : ExecutionService, IApplicationExecutionService
    {
        /// <summary>
        /// Port value "0" written into the debug INI section; a port of zero lets the runtime pick
        /// any open port when it starts.
        /// </summary>
        private const string DynamicallyFindOpenPort = "0";

        private ApplicationExecutionServiceWorkaroundComponentObserver _workaroundComponentObserver;
        private CancellationTokenSource<CompileCancellationToken> _internalBeginDebugCancellationTokenSource;
        private ITargetScopeService _debugTarget;
        private ScopedResource<bool> _lockedComponentResource;
        private IDebugAttachable _applicationAttachable;
        private Task _beginRunWithDebuggingTask;

        /// <summary>
        /// Prepares the debugging environment before the application is run.
        /// </summary>
        protected abstract Task PrepareDebuggingEnvironmentAsync(CompileCancellationToken compileCancellationToken);

        /// <summary>
        /// Stop debugging and clean up the debugging environment.
        /// </summary>
        protected abstract Task CleanupDebuggingEnvironmentAsync();

        /// <summary>
        /// Run the application for debugging and return an IDebugAttachable.
        /// </summary>
        protected abstract Task<IDebugAttachable> RunApplicationAsync(CompileCancellationToken compileCancellationToken);

        /// <summary>
        /// Registers the about to abort callback. Does nothing if the callback is already registered.
        /// </summary>
        /// <param name="callback">The callback to register.</param>
        public void RegisterAboutToAbortCallback(Func<Task> callback)
        {
            lock (_aboutToAbortCallbacks)
            {
                _aboutToAbortCallbacks.Add(callback);
            }
        }

        /// <summary>
        /// Unregisters the about to abort callback. Does nothing if the callback is not registered.
        /// </summary>
        /// <param name="callback">The callback to unregister.</param>
        public void UnregisterAboutToAbortCallback(Func<Task> callback)
        {
            lock (_aboutToAbortCallbacks)
            {
                _aboutToAbortCallbacks.Remove(callback);
            }
        }

        /// <inheritdoc />
        public override bool CanDeleteLockedDocument => !IsReserved;

        /// <inheritdoc />
        public override bool CanRenameLockedDocument => !IsReserved;

        /// <inheritdoc />
        public override bool CanMoveLockedDocument => !IsReserved;

        /// <inheritdoc />
        protected override async Task OnProjectCloseAsync(Envoy associatedEnvoy)
        {
            await StopDebuggingAndCleanupAsync();
            await base.OnProjectCloseAsync(associatedEnvoy);
        }

        /// <summary>
        /// Deploys the built component using the specified deploy handler.
        /// </summary>
        public virtual Task DeployBuiltComponentAsync(
            CompileCancellationToken cancellationToken,
            CompileSpecification compileSpecification)
        {
            return base.DeployBuiltComponentAsync(cancellationToken, compileSpecification);
        }

        /// <inheritdoc />
        public Task BeginRunWithDebuggingAsync(CompileCancellationToken compileCancellationToken)
        {
            _beginRunWithDebuggingTask = BeginRunWithDebuggingCoreAsync(compileCancellationToken);
            return _beginRunWithDebuggingTask;
        }

        /// <summary>
        /// Order matters: prepare the environment, launch the app, lock components, attach, then
        /// take ownership of the lock and attachable. Any failure disposes what is still held and
        /// cleans up the environment.
        /// </summary>
        private async Task BeginRunWithDebuggingCoreAsync(CompileCancellationToken compileCancellationToken)
        {
            // A fresh internal source each run. Its existence marks "debugging in progress" and
            // its cancellation marks "abort in progress", so abort and project close key off this
            // field.
            _internalBeginDebugCancellationTokenSource = new CancellationTokenSource<CompileCancellationToken>();
            // The linked token cancels when either the caller's token or the internal abort token
            // fires, so an abort stops every awaited step below.
            var linkedBeginRunCancellationToken = new CancellationTokenSource<CompileCancellationToken>(
                    _internalBeginDebugCancellationTokenSource.Token,
                    compileCancellationToken)
                .Token;

            try
            {
                await PrepareDebuggingEnvironmentAsync(linkedBeginRunCancellationToken);

                // The holder disposes the attachable if we leave before Release, so a launch that
                // fails to attach does not leak the handle.
                using (var applicationAttachableHolder = DisposableHolder
                    .Create(async () => await RunApplicationAsync(linkedBeginRunCancellationToken))
                )
                {
                    var applicationAttachable = await applicationAttachableHolder.Value;
                    try
                    {
                        // The lock is released automatically unless ownership is moved into the
                        // field below, so a failed attach leaves no components reserved.
                        using (var lockComponentResourceHolder = DisposableHolder
                            .Create(GetLockedComponentResource))
                        {
                            var debugMachineAddress = await BuiltApplicationDebugTargetUtilities.GetDebugMachineAddressAsync(AssociatedEnvoy, linkedBeginRunCancellationToken);
                            var launchedDebugAttachableIdentifier = new LaunchedDebugAttachableIdentifier(AssociatedEnvoy, debugMachineAddress, applicationAttachable);

                            var attachService = Project.EnvoyManagerRootEnvoy.QueryService<IBuiltApplicationAttachService>();
                            _debugTarget = await attachService.First().AttachAsync(launchedDebugAttachableIdentifier, linkedBeginRunCancellationToken);
                            // Only the first successful run keeps the lock; a later run, or a
                            // no-op resource, is dropped when the holder disposes.
                            if (_lockedComponentResource == null)
                            {
                                _lockedComponentResource = lockComponentResourceHolder.Release();
                            }
                        }
                        // After Release the holder no longer disposes the attachable; from here
                        // abort and close own it through the field.
                        _applicationAttachable = await applicationAttachableHolder.Release();
                    }
                    // Need to catch broadly to ensure we always terminate the attachable
                    catch (Exception)
                    {
                        // Any failure after launch, including cancellation, must stop the remote
                        // process before the exception goes on.
                        await applicationAttachable.TryTerminateAttachableAsync();
                        throw;
                    }
                }
            }
            catch (Exception e) when (ExceptionIsCanceledOrFailed(e))
            {
                await CleanupDebuggingEnvironmentAsync();
                throw;
            }
            // Need to catch broadly to throw if any kind of exception is thrown
            catch (Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
            {
                await CleanupDebuggingEnvironmentAsync();
                throw new FailedToDebugApplicationException(
                    "Failed to debug built application",
                    e);
            }
        }

        private static bool ExceptionIsCanceledOrFailed(Exception e)
        {
            // These exceptions are rethrown as they are instead of being wrapped in another FailedToDebugApplicationException
            return e is OperationCanceledException || e is FailedToDebugApplicationException;
        }

        /// <summary>
        /// Returns a resource that undoes exactly what it did. When already locked or attached it
        /// reserves nothing, and disposing it unlocks nothing, so reserve counts stay balanced.
        /// </summary>
        private ScopedResource<bool> GetLockedComponentResource()
        {
            if (IsLocked || HasDebugTargetBeenCreated)
            {
                return new ScopedResource<bool>(
                    false,
                    _ => { });
            }

            var allComponentsUnderDebugging = GetAssociatedEnvoyIfAttached().GetApplicationAndDependentComponents();
            LockComponents(allComponentsUnderDebugging);
            return new ScopedResource<bool>(
                true,
                _ => UnlockComponents(allComponentsUnderDebugging));
        }

        /// <summary>
        /// Gets the current output file path that is used to run the built application
        /// </summary>
        protected string GetCurrentOutputFilePath()
        {
            var activeConfiguration = GetAssociatedEnvoyIfAttached().GetActiveComponentConfiguration();
            return ((IBuildableComponentSubtype)activeConfiguration.ComponentSubtype).GetOutputTopLevelFilePath(activeConfiguration);
        }


        /// <summary>
        /// Reserves this service and the execution service of every source file in the application
        /// and its dependents. It must stay the exact mirror of UnlockComponents, or counts drift
        /// and files stay locked.
        /// </summary>
        private void LockComponents(IEnumerable<Envoy> allComponents)
        {
            IncrementReservedCount();

            foreach (var component in allComponents)
            {
                var allComponentSourceFiles = component.GetAssociatedComponentDefinition().GetDescendantSourceFileEnvoys();
                foreach (var sourceFile in allComponentSourceFiles)
                {
                    var executionServiceForSourceFile = sourceFile.QueryService<IExecutionService>()
                        .OfType<ExecutionService>()
                        .FirstOrDefault();
                    // Source files with no concrete ExecutionService are skipped; UnlockComponents
                    // skips the same ones, so the counts still match.
                    executionServiceForSourceFile?.IncrementReservedCount();
                }
            }
        }

        private void UnlockComponents(IEnumerable<Envoy> allComponents)
        {
            DecrementReservedCount();

            foreach (var component in allComponents)
            {
                var allComponentSourceFiles = component.GetAssociatedComponentDefinition().GetDescendantSourceFileEnvoys();
                foreach (var sourceFile in allComponentSourceFiles)
                {
                    var executionServiceForSourceFile = sourceFile.QueryService<IExecutionService>()
                        .OfType<ExecutionService>()
                        .FirstOrDefault();
                    executionServiceForSourceFile?.DecrementReservedCount();
                }
            }
        }

        /// <inheritdoc />
        public async Task AbortRunWithDebuggingAsync()
        {
            // No-op when no run was started, or when an abort or close already cancelled the
            // token. This stops a second abort from releasing resources twice.
            if (NotDebuggingBuiltApplication() || AbortDebuggingInProgress())
            {
                return;
            }

            // Cancel first so the begin task bails out, then let listeners react, then wait.
            // Teardown only starts once the begin task can no longer write these fields.
            _internalBeginDebugCancellationTokenSource.Cancel();
            await SignalAboutToAbortDebuggingAsync();
            await WaitForBeginRunWithDebuggingTaskToCompleteAsync();

            if (_debugTarget != null)
            {
                var attachService = Project.EnvoyManagerRootEnvoy.QueryService<IBuiltApplicationAttachService>();
                await attachService.First().AbortDebugSessionAsync(_debugTarget);
                _debugTarget = null;
            }

            _lockedComponentResource?.Dispose();
            _lockedComponentResource = null;

            if (_applicationAttachable != null)
            {
                await _applicationAttachable.TryTerminateAttachableAsync();
                _applicationAttachable.Dispose();
                _applicationAttachable = null;
            }

            // A begin task that did not complete has already cleaned up the environment itself.
            if (_beginRunWithDebuggingTask.Status == TaskStatus.RanToCompletion)
            {
                await CleanupDebuggingEnvironmentAsync();
            }
        }

        /// <summary>
        /// WhenAny completes when the task ends and does not rethrow its fault or cancellation, so
        /// the abort keeps going whatever the begin task did.
        /// </summary>
        private Task WaitForBeginRunWithDebuggingTaskToCompleteAsync()
        {
            return Task.WhenAny(_beginRunWithDebuggingTask);
        }

        /// <summary>
        /// Copies the set under the lock so callbacks can register or unregister while the list is
        /// awaited. Callbacks run one after another, in set order.
        /// </summary>
        private async Task SignalAboutToAbortDebuggingAsync()
        {
            List<Func<Task>> callbacks;
            lock (_aboutToAbortCallbacks)
            {
                callbacks = new List<Func<Task>>(_aboutToAbortCallbacks);
            }

            foreach (var callback in callbacks)
            {
                await callback();
            }
        }

        /// <summary>
        /// A HashSet makes re-registering a callback a no-op; the set is also used as the lock
        /// object.
        /// </summary>
        private readonly HashSet<Func<Task>> _aboutToAbortCallbacks = new HashSet<Func<Task>>();

        /// <summary>
        /// Used when the project closes. Unlike abort, it does not detach the debug target or
        /// release the component lock; the attach service aborts its own sessions on close.
        /// </summary>
        private async Task StopDebuggingAndCleanupAsync()
        {
            if (NotDebuggingBuiltApplication() || AbortDebuggingInProgress())
            {
                return;
            }

            _internalBeginDebugCancellationTokenSource.Cancel();
            await WaitForBeginRunWithDebuggingTaskToCompleteAsync();

            if (_applicationAttachable != null)
            {
                await _applicationAttachable.TryTerminateAttachableAsync();
                _applicationAttachable.Dispose();
                _applicationAttachable = null;
            }

            // A begin task that did not complete has already cleaned up the environment itself.
            if (_beginRunWithDebuggingTask.Status == TaskStatus.RanToCompletion)
            {
                await CleanupDebuggingEnvironmentAsync();
            }
        }

        private bool NotDebuggingBuiltApplication()
        {
            return _internalBeginDebugCancellationTokenSource == null;
        }

        /// <summary>
        /// Call only after NotDebuggingBuiltApplication returns false, because the source may still
        /// be null.
        /// </summary>
        private bool AbortDebuggingInProgress()
        {
            return _internalBeginDebugCancellationTokenSource.IsCancellationRequested;
        }

        private bool HasDebugTargetBeenCreated => _debugTarget != null;

        /// <summary>
        /// Creates a base debugging section that should be used for all native targets
        /// </summary>
        protected IList<IniSection> CreateBaseDebuggingIniSection(string iniSectionName)
        {
            var nativeTargetDebuggingTokens = new Dictionary<string, string>();
            // Values come from interpolating true, giving "True". Removal builds the same section,
            // so both paths must produce the same strings.
            nativeTargetDebuggingTokens.Add("RTMode", $"{true}");
            nativeTargetDebuggingTokens.Add("DebugServerWaitOnLaunch", $"{true}");
            // Wildcard(port = 0) is used to dynamically find an open port
            nativeTargetDebuggingTokens.Add("RT_FPProtocol.Port", DynamicallyFindOpenPort);

            if (ComponentEditorFeatureToggles.IsBuiltApplicationDiagnosticLoggingEnabled)
            {
                nativeTargetDebuggingTokens.Add("Debugging", $"{true}");
            }

            var iniSection = new IniSection(iniSectionName, nativeTargetDebuggingTokens);
            return new List<IniSection> {iniSection};
        }

        /// <summary>
        /// Builds a new application configuration file.
        /// </summary>
        protected async Task BuildApplicationConfigurationFileAsync(
            string iniFileName,
            IEnumerable<IniSection> iniSections,
            string outputFolderPath,
            CompileCancellationToken cancellationToken)
        {
            await ModifyApplicationConfigurationFileAsync(
                iniFileName,
                iniSections,
                outputFolderPath,
                ConfigureOperation.Append,
                cancellationToken);
        }

        /// <summary>
        /// Modifies an existing application configuration file.
        /// </summary>
        protected async Task ModifyApplicationConfigurationFileAsync(
            string iniFileName,
            IEnumerable<IniSection> iniSections,
            string outputFolderPath,
            ConfigureOperation buildOperation,
            CompileCancellationToken cancellationToken)
        {
            var applicationConfigurationFileModifier = new ApplicationConfigurationFileModifier(
                iniFileName,
                iniSections,
                buildOperation);
            await applicationConfigurationFileModifier.BuildAsync(outputFolderPath, cancellationToken);
        }

        /// <summary>
        /// Builds a new application configuration file including the base debugging tokens that all built applications should function correctly with.
        /// </summary>
        protected async Task BuildApplicationConfigurationFileWithBaseDebuggingTokenAsync(
            string iniSectionName,
            string iniFileName,
            string outputFolderPath,
            CompileCancellationToken cancellationToken)
        {
            var iniSections = CreateBaseDebuggingIniSection(iniSectionName);
            await BuildApplicationConfigurationFileAsync(
                iniFileName,
                iniSections,
                outputFolderPath,
                cancellationToken);
        }

        /// <summary>
        /// Removes the base debugging token from an application config file.
        /// </summary>
        protected async Task RemoveBaseDebuggingTokenFromApplicationConfigurationFileAsync(
            string iniSectionName,
            string iniFileName,
            string outputFolderPath,
            CompileCancellationToken cancellationToken)
        {
            var iniSections = CreateBaseDebuggingIniSection(iniSectionName);
            try
            {
                await ModifyApplicationConfigurationFileAsync(
                    iniFileName,
                    iniSections,
                    outputFolderPath,
                    ConfigureOperation.Remove,
                    cancellationToken);
            }
            // Swallowing the exception is fine because we want the run to continue on regardless of whether the ini file perfectly matches what we expect.
            catch (Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
            {
                if (e is ArgumentException || e is FileNotFoundException)
                {
                    Log.ReportErrorInternal(609161941, e.Message);
                }
            }
        }

        /// <inheritdoc />
        protected override void OnAttached(Envoy associatedEnvoy)
        {
            base.OnAttached(associatedEnvoy);

            // Created on attach because OnModelLoaded below calls it and expects it to exist.
            _workaroundComponentObserver = new ApplicationExecutionServiceWorkaroundComponentObserver(this);
        }

        /// <inheritdoc />
        protected override void OnModelLoaded(Envoy associatedEnvoy)
        {
            base.OnModelLoaded(associatedEnvoy);
            var associatedComponentDefinition = associatedEnvoy.GetAssociatedComponentDefinition();

            // Monitor execution services to know when the envoy is reserved or unreserved.
            var allComponentSourceFiles = associatedComponentDefinition.GetDescendantSourceFileEnvoys();
            foreach (var sourceFile in allComponentSourceFiles)
            {
                StartObservingExecutionService(sourceFile);
            }

            // We don't receive component added/removed notifications when these namespaces are loaded, so
            // we observe them directly and then watch child envoys below
            var namespaces = associatedComponentDefinition.GetDescendantComponentNamespaces();
            foreach (var ns in namespaces)
            {
                ns.AddObserver(_workaroundComponentObserver);
            }

            // workaround for component removed not being called when a component is loaded as part of a document (not a project)
            _workaroundComponentObserver.OnModelLoaded(associatedComponentDefinition);
        }

        /// <summary>
        /// If the specified envoy is an execution service, monitor it to know the reserved/unreserved status
        /// </summary>
        private void StartObservingExecutionService(Envoy sourceFileEnvoy)
        {
            var executionService = sourceFileEnvoy
                .QueryService<IExecutionService>()
                .FirstOrDefault();

            if (executionService == null)
            {
                return;
            }

            executionService.ReservedUnreserved += OnEnvoyReservedUnreserved;

            // An execution service that is already reserved counts at once; later changes arrive
            // through the event.
            if (executionService.IsReserved)
            {
                IncrementReservedCount();
            }
        }

        /// <summary>
        /// If the specified envoy is an execution service, stop monitoring its reserved/unreserved status
        /// </summary>
        private void StopObservingExecutionService(Envoy sourceFileEnvoy)
        {
            var executionService = sourceFileEnvoy
                .QueryService<IExecutionService>()
                .FirstOrDefault();

            if (executionService == null)
            {
                return;
            }

            // A file that is still reserved gives back the count it added while observed.
            executionService.ReservedUnreserved -= OnEnvoyReservedUnreserved;
            if (executionService.IsReserved)
            {
                DecrementReservedCount();
            }
        }

        private void OnEnvoyReservedUnreserved(object sender, ReservedUnreservedEventArgs e)
        {
            if (e.HasBecomeReserved)
            {
                IncrementReservedCount();
            }
            else
            {
                DecrementReservedCount();
            }
        }

        /// <inheritdoc />
        public void ComponentAddedWorkaround(
            Element owner,
            Element newComponent,
            int insertedAtIndex,
            TransactionItem transactionItem)
        {
            if (newComponent is Envoy envoy)
            {
                if (envoy.IsSourceFileReference())
                {
                    // Monitor new source file envoys that are added to the component to know when they are reserved or unreserved
                    StartObservingExecutionService(envoy);
                }
                else if (envoy.IsTargetScopingEnvoy())
                {
                    // Watch child envoys in certain namespaces
                    envoy.AddObserver(_workaroundComponentObserver);
                }
            }
        }

        /// <inheritdoc />
        public void ComponentRemovedWorkaround(
            Element owner,
            Element oldComponent,
            TransactionItem transactionItem)
        {
            if (oldComponent is Envoy envoy)
            {
                if (envoy.IsSourceFileReference())
                {
                    // Stop monitoring source file envoys that are removed from the component
                    StopObservingExecutionService(envoy);
                }
                else if (envoy.IsTargetScopingEnvoy())
                {
                    // Stop watching child envoys in certain namespaces
                    envoy.RemoveObserver(_workaroundComponentObserver);
                }
            }
        }
    }
}
