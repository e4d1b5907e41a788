/*
 * Launches a compiled native desktop application for debugging and manages the side files and
 * process around that run. PrepareDebuggingEnvironmentAsync writes an ini file next to the output
 * executable before the run. RunApplicationAsync starts the executable and wraps it in
 * NativeProcess, which exposes exit events and termination as the IApplicationProcess contract.
 * CleanupDebuggingEnvironment deletes that ini file afterwards. The factory creates a new service
 * each time the envoy system asks for one, for application components owned by an in-process
 * native desktop target.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Threading.Tasks;

using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.MocCommon.Components.Execution;
using NationalInstruments.NativeTarget.Compiler;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.RemoteNativeTarget.Execution
{
    [ExportEnvoyServiceFactory(typeof(IApplicationExecutionService))]
    [BindsToModelDefinitionType("ComponentDefinition")]
    [BindsToKeyword("ComponentBaseType_Application", "http://www.ni.com/GComponent.xsd")]
    [BindsIfOwningTargetHasKeyword("InProcessNativeDesktopTarget", "")]
    internal sealed class
        NativeApplicationExecutionServiceInitialization : EnvoyServiceFactory
    {
        protected override EnvoyService CreateService()
        {
            return new NativeApplicationExecutionService();
        }

        private class NativeApplicationExecutionService : ApplicationExecutionService
        {
            /// <inheritdoc />
            protected override Task PrepareDebuggingEnvironmentAsync(CompileCancellationToken compileCancellationToken)
            {
                // The ini file is created or merged beside OutputTopLevelFilePath itself, so the
                // application picks it up from its own folder when it starts.
                return CreateOrMergeIniFileAsync(OutputTopLevelFilePath, compileCancellationToken);
            }

            /// <summary>
            /// This method is intended to be called by RdtCompiler after compilation is done.
            /// </summary>
            /// <param name="applicationPath">The application path</param>
            /// <param name="cancellationToken">The cancellation token to abort the compilation.</param>
            public async Task CreateOrMergeIniFileAsync(string applicationPath, CompileCancellationToken cancellationToken)
            {
                // Only the file name is kept here and the folder is passed separately below, e.g.
                // "C:\out\App.exe" gives "App.ini", built in "C:\out".
                string iniFilePath = LongPath.ChangeExtension(LongPath.GetFileName(applicationPath), "ini");
                // The base section is named from OutputTopLevelFilePath, not from applicationPath,
                // so both paths are expected to name the same executable.
                var iniSectionList = CreateBaseDebuggingIniSection(LongPath.GetFileNameWithoutExtension(this.OutputTopLevelFilePath));

                await BuildApplicationConfigurationFileAsync(iniFilePath,
                                                             iniSectionList,
                                                             LongPath.GetDirectoryName(applicationPath),
                                                             cancellationToken);
            }

            private static void AddRuntimePathIniSectionForDevelopmentBuild(IList<IniSection> iniSections)
            {
                string win64FolderPath = LongPath.Combine(AppDomain.CurrentDomain.BaseDirectory, Win64DirectoryName);
                var iniToken = new Dictionary<string, string>
                               {
                                   { DllPathIniTokenName, win64FolderPath }
                               };
                var section = new IniSection(RuntimeEngineIniSectionName, iniToken);
                iniSections.Add(section);
            }

            /// <inheritdoc />
            protected override void CleanupDebuggingEnvironment()
            {
                // Uses the same path as PrepareDebuggingEnvironmentAsync, so the ini file written
                // before the run is the one removed here.
                DeleteIniFile(OutputTopLevelFilePath);
            }

            /// <summary>
            /// Deletes the Deployed ini File from the Deployment Directory
            /// </summary>
            /// <param name="applicationPath">Application path.</param>
            private void DeleteIniFile(string applicationPath)
            {
                // Remove ini file
                var filepath = LongPath.ChangeExtension(applicationPath, "ini");
                // A missing ini file is not an error; nothing is deleted and nothing is logged.
                if (LongPathFile.Exists(filepath))
                {
                    try
                    {
                        LongPathFile.Delete(filepath);
                    }
                    catch (Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
                    {
                        // Only exceptions that ExceptionHelper allows are logged and swallowed
                        // here; any other exception leaves this method and reaches the caller.
                        Log.ReportErrorInternal(3606806597, $"Failed to delete the application ini file {filepath}: " + e.Message + ".");
                    }
                }
            }

            /// <inheritdoc />
            protected override async Task<IApplicationProcess> RunApplicationAsync(CompileCancellationToken compileCancellationToken)
            {
                // The process is wrapped before the cancellation check so that a run cancelled
                // during start-up can still be killed and disposed through the same wrapper.
                var applicationProcess = new NativeProcess(Process.Start(OutputTopLevelFilePath));

                if (compileCancellationToken.IsCancellationRequested)
                {
                    // On cancellation the started process is terminated and released before the
                    // exception is thrown, so no orphaned process or handle is left behind.
                    await applicationProcess.TryTerminateApplicationProcessAsync();
                    applicationProcess.Dispose();
                    compileCancellationToken.ThrowIfCanceled();
                }

                return applicationProcess;
            }

            /// <inheritdoc />
            protected override void AssureDocumentListeningToDebugEvents(IDebuggableFunction debuggable)
            {
                // Native Application RunTime is Threadless, no need to log Debug Events.
            }

            private const string RuntimeEngineIniSectionName = "LVRT";
            private const string DllPathIniTokenName = "DLLPath";
            private const string Win64DirectoryName = "Win64";

            /// <summary>
            /// Adapts a System.Diagnostics.Process to IApplicationProcess and owns it: disposing
            /// the wrapper disposes the process.
            /// </summary>
            private class NativeProcess : Disposable, IApplicationProcess
            {
                private readonly Process _process;
                /// <summary>
                /// Stays null until the first kill request; once set, later termination calls
                /// return the same pending task instead of killing again.
                /// </summary>
                private TaskCompletionSource<bool> _processExited;

                public NativeProcess(Process process)
                {
                    Verifier.VerifyArgumentIsNotNull(process, nameof(process));
                    _process = process;
                    // Without this, Process never raises Exited, so Exited subscribers and the
                    // termination task would never complete.
                    _process.EnableRaisingEvents = true;
                }

                /// <inheritdoc />
                public bool HasExited
                {
                    get
                    {
                        ThrowIfDisposed();
                        return _process.HasExited;
                    }
                }

                /// <inheritdoc />
                public event EventHandler Exited
                {
                    add
                    {
                        _process.Exited += value;
                    }
                    remove
                    {
                        _process.Exited -= value;
                    }
                }

                /// <inheritdoc />
                public Task<bool> TryTerminateApplicationProcessAsync()
                {
                    ThrowIfDisposed();
                    try
                    {
                        // A kill is already in progress, so the caller waits on the same
                        // completion.
                        if (_processExited != null)
                        {
                            return _processExited.Task;
                        }

                        if (_process.HasExited)
                        {
                            return Task.FromResult(true);
                        }

                        // The handler is attached before Kill so an exit that happens right after
                        // Kill still completes the task.
                        _processExited = new TaskCompletionSource<bool>(false);
                        _process.Exited += OnProcessExit;
                        _process.Kill();

                        return _processExited.Task;
                    }
                    catch (Win32Exception exception)
                    {
                        // A failed kill is logged and reported as false; _processExited stays set,
                        // so later calls return its task, which completes only if the process
                        // exits.
                        Log.ReportErrorInternal(3592010552, exception);
                        return Task.FromResult(false);
                    }
                    catch (InvalidOperationException)
                    {
                        // if the process already exited, there is no ned to kill it.
                        // see https://msdn.microsoft.com/en-us/library/system.diagnostics.process.kill(v=vs.110).aspx
                        return Task.FromResult(true);
                    }
                }

                /// <summary>
                /// Runs once on exit: it detaches itself and completes the termination task with
                /// true. TrySetResult tolerates a second call.
                /// </summary>
                private void OnProcessExit(object sender, EventArgs e)
                {
                    _process.Exited -= OnProcessExit;
                    _processExited.TrySetResult(true);
                }

                /// <inheritdoc />
                protected override void DisposeManagedResources()
                {
                    // The handler is detached before the process is disposed, so a late Exited
                    // event does not reach a disposed wrapper.
                    _process.Exited -= OnProcessExit;
                    _process.Dispose();
                }
            }
        }
    }
}
