using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.RemoteNativeTarget.Compiler;
using NationalInstruments.RemoteNativeTarget.Execution;
using NationalInstruments.Restricted.RealTime.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System;
using System.Threading.Tasks;

namespace NationalInstruments.RealTime.Debugging
{
    /// <summary>
    /// Service initialization for real-time application execution service. 
    /// It has one more difference from the base ApplicationExecutionService:
    /// Class structures are used as getter and setter observer function, which will be deprecated in LabVIEW 2020.
    /// Therefore we need to create a new debug setting file for rtExecutable which regenerated with MXDSync,
    /// And then copy the debug setting file to LV RT, LVT.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(NationalInstruments.MocCommon.Components.Execution.IApplicationExecutionService))]
    [BindsToModelDefinitionType("ComponentDefinition")]
    [BindsToKeyword("ComponentBaseType_Application", "http://www.ni.com/GComponent.xsd")]
    [BindsIfOwningTargetHasKeyword(KeywordConstants.TargetDeviceTypeKeywords.Generic_RemoteExecutionTarget)]
    internal sealed class RealTimeApplicationExecutionServiceInitialization : EnvoyServiceFactory
    {
        /// <inheritdoc/>
        protected override EnvoyService CreateService()
        {
            return new RealTimeApplicationExecutionService();
        }

        private class RealTimeApplicationExecutionService : ApplicationExecutionService
        {
            /// <summary>
            /// Looked up again on each access from the envoy's inherited services; FirstOrDefault
            /// gives null when none is registered.
            /// </summary>
            private IRemoteTargetPackageManager PackageManager => AssociatedEnvoy.QueryInheritedService<IRemoteTargetPackageManager>().FirstOrDefault();

            /// <summary>
            /// Built from the last segment of the envoy name, so the debug setting destination, run
            /// and uninstall all refer to the same package.
            /// </summary>
            private string PackageName => RemoteTargetComponentDeployerHelper.MakeIpkPackageName(AssociatedEnvoy.Name.Last);

            protected override Task PrepareDebuggingEnvironmentAsync(CompileCancellationToken compileCancellationToken)
            {
                return CreateDebugSettingFileAndDeployToRemoteAsync(compileCancellationToken);
            }

            /// <summary>
            /// Nothing is left to clean up here, since the temporary debug setting file is deleted
            /// right after it is copied.
            /// </summary>
            protected override void CleanupDebuggingEnvironment()
            {
            }

            private async Task CreateDebugSettingFileAndDeployToRemoteAsync(CompileCancellationToken cancellationToken)
            {
                // Writes the file named "DebugSetting" into the temp directory; the next line must
                // combine the same directory and name to find it.
                await BuildApplicationConfigurationFileWithBaseDebuggingTokenAsync("LVRT", "DebugSetting", TempFileManagement.TempDirectoryPath, cancellationToken);
                var debugSettingFilePath = LongPath.Combine(TempFileManagement.TempDirectoryPath, "DebugSetting");
                var debugSettingFileDestinationPath = LinuxPathParser.Instance.ToString(
                        new NationalInstruments.DataValues.NIPath(DataValues.NIPathType.Relative, $"/home/lvuser/natinst/bin/builtapp", PackageName, "DebugSetting"));
                /*
                 * The fullpath of debug setting file in package will be
                 * /home/lvuser/natinst/bin/builtapp/ProjectRoot.lvproj/{18A5D5AF-1BCB-48BE-8C35-BA3B3851CE94}/DebugSetting
                 */
                using (new DisposeAction(() =>
                {
                    AssociatedEnvoy.Project.StorageManager.DeleteFile(debugSettingFilePath, RecycleOption.DeletePermanently);
                }))
                {
                    // The local temp file is permanently deleted when the copy completes or
                    // throws.
                    await PackageManager.CopyFileToTargetAsync(debugSettingFilePath, debugSettingFileDestinationPath);
                }
            }

            /// <summary>
            /// Initiate RT component loading.
            /// It will never return until all real-time component are running on target or timeout.
            /// </summary>
            public override async Task BeginRunAsync()
            {
                try
                {
                    // Uses a non-cancellable token, so this run waits only on the package manager.
                    await RunApplicationAsync(CompileCancellationToken.NonCancellableToken);
                }
                catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
                {
                    throw new FailedToRunException("Fail to run executable", ex);
                }
            }

            /// <summary>
            /// Run application.
            /// </summary>
            /// <param name="compileCancellationToken">CompileCancellationToken</param>
            protected override async Task<IApplicationProcess> RunApplicationAsync(CompileCancellationToken compileCancellationToken)
            {
                // Races the remote run against cancellation; WhenAny returns the first task to
                // finish without rethrowing its exception.
                var process = await Task.WhenAny(PackageManager.RunApplicationAsync(PackageName), compileCancellationToken.WaitForCanceledAsync());
                // If cancellation won the race, this throws before the run result is looked at.
                compileCancellationToken.ThrowIfCanceled();
                if (process.IsFaulted)
                {
                    // Awaiting the faulted run rethrows its original exception to the caller.
                    await process;
                }
                return new RealTimeProcess(PackageManager, PackageName);
            }

            /// <summary>
            /// Ensure that document listens to debug events.
            /// </summary>
            /// <param name="debuggable">Debuggable function.</param>
            protected override void AssureDocumentListeningToDebugEvents(IDebuggableFunction debuggable)
            {
            }

            /// <inheritdoc/>
            public override async Task DeployBuiltComponentAsync(CompileCancellationToken cancellationToken, SpecAndQName specAndQName)
            {
                var componentDefinition = AssociatedEnvoy.GetAssociatedComponentDefinition();

                if (componentDefinition.ComponentType != ComponentType.Application)
                {
                    Log.ReportError(2946808827u, "Deploying non-application components is not currently supported".NotLocalized());
                }

                try
                {
                    // The scratch distribution exists only while the base deploy runs and is
                    // disposed even when the deploy throws.
                    using (RealTimeApplicationScratchDistribution.CreateForApplication(componentDefinition))
                    {
                        await base.DeployBuiltComponentAsync(cancellationToken, specAndQName);
                    }
                }
                catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
                {
                    // Failures are not rethrown: they are logged and added as an error message on
                    // the referencing envoy.
                    Log.ReportErrorInternal(3385091621u, ex.Message);
                    componentDefinition.ReferencingEnvoy.MessageScope.AllMessages.Add(componentDefinition.ReferencingEnvoy, new Message(componentDefinition.ReferencingEnvoy, MessageSeverity.Error, NationalInstruments.MocCommon.Execution.ExecutionService.ExecutionServiceMessageCategory, MessageDescriptor.Empty, ex.Message));
                }
            }

            /// <summary>
            /// Stands for the running application by its package name alone; it holds no process
            /// handle, and termination means uninstalling that package.
            /// </summary>
            private class RealTimeProcess : Disposable, IApplicationProcess
            {
                private readonly IRemoteTargetPackageManager _packageManager;
                private readonly string _packageName;

                public RealTimeProcess(IRemoteTargetPackageManager packageManager, string packageName)
                {
                    _packageManager = packageManager;
                    _packageName = packageName;
                }

                public bool HasExited { get; private set; }

                public async Task<bool> TryTerminateApplicationProcessAsync()
                {
                    try
                    {
                        /*
                         * We want to uninstall the package just for the sake of cleaning up.
                         * If it fails, then there is no need to put an error into the diagram
                         * as the ipk is completely target-generated and it will be cleaned on next deploy.
                         * Other fatal errors in .exit would be handled in the Remote Diagnostics window.
                         */
                        await _packageManager.UninstallAsync(_packageName);
                        // Set, and Exited raised, only after the uninstall succeeds.
                        HasExited = true;
                        Exited?.Invoke(this, EventArgs.Empty);
                        return true;
                    }
                    catch (RemoteTargetPackageManagerException ex)
                    {
                        // Only package manager exceptions turn into false; any other exception
                        // propagates to the caller.
                        Log.ReportErrorInternal(2100157044u, ex);
                        return false;
                    }
                }

                public event EventHandler Exited;
            }
        }
    }
}
