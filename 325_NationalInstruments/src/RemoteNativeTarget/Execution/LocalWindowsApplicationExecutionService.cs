/*
 * Runs a component built as a native Windows executable on the local desktop target and restores
 * its configuration afterwards. Before debugging, the service records the output executable path,
 * saves the text of the ini file next to it if one exists, and writes a debugging ini section that
 * may include the local HTTP service locator port. It then starts the executable and wraps it in a
 * LocalWindowsApplicationProcess. Cleanup writes the saved text back, or deletes the ini if there
 * was none. The process wrapper exposes the process name, id and exit event, and terminates the
 * process by killing it and completing a task when its Exited event fires.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Diagnostics;
using NationalInstruments.Compiler;
using NationalInstruments.Core.IO;
using NationalInstruments.Core.Web;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.MocCommon.Components.Execution;
using NationalInstruments.NativeTarget.Compiler;
using NationalInstruments.NativeTarget.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System.Threading.Tasks;
using NationalInstruments.Core;

namespace NationalInstruments.RemoteNativeTarget.Execution
{
    /// <summary>
    /// Binds only to component definitions with the native application execution keyword whose
    /// owning target has the InProcessNativeDesktopTarget keyword.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(IApplicationExecutionService))]
    [BindsToModelDefinitionType("ComponentDefinition")]
    [BindsToKeyword("ComponentExecution_NativeApplication", "http://www.ni.com/LabVIEW.NativeBackEndCompiler")]
    [BindsIfOwningTargetHasKeyword("InProcessNativeDesktopTarget", "")]
    internal sealed class LocalWindowsApplicationExecutionServiceInitialization : EnvoyServiceFactory
    {
        protected override EnvoyService CreateService()
        {
            return new LocalWindowsApplicationExecutionService();
        }

        private class LocalWindowsApplicationExecutionService : ApplicationExecutionService
        {
            /// <summary>
            /// Set by PrepareDebuggingEnvironmentAsync and read by run and cleanup, so preparation
            /// must come first.
            /// </summary>
            private string _outputTopLevelFilePath;
            private string _iniFilePath;
            /// <summary>
            /// Null when no ini file existed at preparation time, which makes RestoreIniFileContent
            /// delete the ini instead of rewriting it.
            /// </summary>
            private string _iniFileContentBackup;

            protected override Task PrepareDebuggingEnvironmentAsync(CompileCancellationToken compileCancellationToken)
            {
                _outputTopLevelFilePath = GetCurrentOutputFilePath();
                _iniFilePath = NationalInstruments.ComponentEditor.SourceModel.ApplicationComponentSubtype.GetConfigurationFilePath(_outputTopLevelFilePath);
                // The backup is taken before the merge, so the file's earlier contents are
                // restored later rather than the debugging version.
                BackupIniFileContent();
                return CreateOrMergeIniFileAsync(compileCancellationToken);
            }

            private void BackupIniFileContent()
            {
                if (LongPathFile.Exists(_iniFilePath))
                {
                    _iniFileContentBackup = LongPathFile.ReadAllText(_iniFilePath);
                }
            }

            private async Task CreateOrMergeIniFileAsync(CompileCancellationToken cancellationToken)
            {
                var executionName = LongPath.GetFileNameWithoutExtension(_outputTopLevelFilePath);
                // The executable's file name without its extension names both the base sections
                // and the extra section added below. For example, App.exe gives App.
                var iniFileSections = CreateBaseDebuggingIniSection(executionName);

                var settings = new Dictionary<string, string>();

                IHttpServiceLocatorPortProvider portProvider;
                // The port entry is added only when a port provider is found for the local
                // machine. Otherwise the added section has no settings.
                if (IHttpServiceLocatorPortProviderHelper.TryGetIHttpServiceLocatorPortProviderForLocalMachine(Host, out portProvider))
                {
                    // If the service locator port value is in the ini already, it must be different from the actual running service,
                    // so we should override it.
                    settings.Add("ServiceLocatorPort", $"{portProvider.Port}");
                }
                iniFileSections.Add(new IniSection(executionName, settings));
                // The ini file name and the executable's directory are passed separately, so the
                // configuration file is built next to the executable.
                await BuildApplicationConfigurationFileAsync(LongPath.GetFileName(_iniFilePath), iniFileSections, LongPath.GetDirectoryName(_outputTopLevelFilePath), cancellationToken);
            }

            protected override Task CleanupDebuggingEnvironmentAsync()
            {
                // An empty path means preparation never set it, so there is nothing to restore.
                // The case is only logged.
                if (String.IsNullOrEmpty(_outputTopLevelFilePath))
                {
                    Log.ReportErrorInternal(893899022, $"Expected when CleanupDebuggingEnvironmentAsync is called, _outputTopLevelFilePath is not null or empty, but it is \"{_outputTopLevelFilePath}\"");
                    return Task.CompletedTask;
                }
                RestoreIniFileContent();
                return Task.CompletedTask;
            }

            private void RestoreIniFileContent()
            {
                if (_iniFileContentBackup == null)
                {
                    // No saved text means no ini existed before preparation, so the file written
                    // for debugging is removed.
                    LongPathFile.Delete(_iniFilePath);
                    return;
                }
                LongPathFile.WriteAllText(_iniFilePath, _iniFileContentBackup);
                // Clearing the backup keeps a later preparation that finds no ini from restoring
                // stale text, since BackupIniFileContent sets the field only when the file exists.
                _iniFileContentBackup = null;
            }

            protected override async Task<IDebugAttachable> RunApplicationAsync(CompileCancellationToken compileCancellationToken)
            {
                compileCancellationToken.ThrowIfCanceled();
                // DisposableHolder disposes the new process wrapper if the method leaves before
                // Release, for example on cancellation.
                using (var processHolder = DisposableHolder.Create(() => new LocalWindowsApplicationProcess(Process.Start(_outputTopLevelFilePath))))
                {
                    // If cancellation is requested while the process starts, the process is killed
                    // before the cancellation exception is thrown, so no process is left running.
                    // Otherwise Release hands ownership to the caller.
                    if (compileCancellationToken.IsCancellationRequested)
                    {
                        await processHolder.Value.TryTerminateAttachableAsync();
                        compileCancellationToken.ThrowIfCanceled();
                    }

                    // Don't revert configuration settings until the execution is complete
                    return processHolder.Release();
                }
            }

            protected override void AssureDocumentListeningToDebugEvents(IDebuggableFunction debuggable)
            {
                // We don't do any resumption of Vis from the dialogs
                // IE, True Debuggability is not supported.
                // hence this method is noop.
            }
        }
    }

    /// <summary>
    /// Defines an object to control the life cycle of a process created by 
    /// LocalWindowsApplicationExecutionServiceInitialization
    /// </summary>
    internal class LocalWindowsApplicationProcess : ApplicationProcess
    {
        private readonly Process _process;
        /// <summary>
        /// Created on the first termination request and then reused, so repeated calls return the
        /// same pending task.
        /// </summary>
        private NITaskCompletionSource<bool> _processExited;
        /// <param name="process">The instance of <see cref="System.Diagnostics.Process"/> that is being
        /// controlled by the local Windows execution service</param>
        public LocalWindowsApplicationProcess(Process process)
        {
            Verifier.VerifyArgumentIsNotNull(process, nameof(process));
            _process = process;
            // Process.ProcessName has no extension, so for example App becomes App.exe.
            ProcessName = LongPath.ChangeExtension(_process.ProcessName, ".exe");
            //set this here before acquiring any references to this _process object
            _process.EnableRaisingEvents = true;
        }

        public override string ProcessName { get; }

        public override int ProcessId => _process.Id;

        /// <summary>
        /// Handlers are attached directly to the underlying Process, which raises Exited only
        /// because the constructor sets EnableRaisingEvents.
        /// </summary>
        public override event EventHandler Exited
        {
            add { _process.Exited += value; }
            remove { _process.Exited -= value; }
        }

        public override bool HasExited
        {
            get
            {
                ThrowIfDisposed();
                return _process.HasExited;
            }
        }

        protected override Task<bool> TryTerminateApplicationProcessAsync()
        {
            ThrowIfDisposed();
            try
            {
                // A second call while a kill is pending returns the pending task instead of
                // killing the process again.
                if (_processExited != null)
                {
                    return _processExited.Task;
                }

                // A process that has already exited counts as terminated, and no completion source
                // is created.
                if (_process.HasExited)
                {
                    return Task.FromResult(true);
                }
                _processExited = new NITaskCompletionSource<bool>($"Wait for exit of {_process.ProcessName}:{_process.Id}");
                // Subscribing before Kill ensures the exit cannot be missed between the kill and
                // the subscription.
                _process.Exited += OnProcessExit;

                _process.Kill();
                return _processExited.Task;
            }
            catch (Win32Exception e)
            {
                // A Win32Exception means the process could not be terminated. The failure is
                // logged and reported as false.
                Log.ReportErrorInternal(3592010552, e);
                return Task.FromResult(false);
            }
            catch (InvalidOperationException)
            {
                // Here InvalidOperationException comes from a process that has already exited or
                // has no associated process, so it is treated as terminated.
                return Task.FromResult(true);
            }
        }

        private void OnProcessExit(object sender, EventArgs e)
        {
            _process.Exited -= OnProcessExit; //if we don't do this, _process.Dispose() will crash the app
            // TrySetResult completes the task returned by TryTerminateApplicationProcessAsync, and
            // it does not throw if the source was already completed.
            _processExited.TrySetResult(true);
        }

        protected override void DisposeManagedResources()
        {
            // Events: In the Dispose method, release all references to events of all other objects.
            _process.Exited -= OnProcessExit;
            // Other managed resources: In the Dispose method, call the Dispose method of 
            //each contained disposable object.
            _process.Dispose();
        }
    }
}
