/*
 * Prepares a debug target for an application launched from an envoy. Each component debug file
 * reported by the container's locator is opened and checked against the running application's
 * build signature and the expected format and compiler versions, and its executable infos are
 * given to the debug compiler service. Then every component of the original application and its
 * dependents is duplicated into the debug target scope. Mismatches are only logged, so loading
 * goes on past them, and the returned object holds no resources of its own.
 */
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.NativeTarget.Compiler;
using NationalInstruments.Restricted;
using NationalInstruments.Restricted.NativeTarget.Compiler;
using NationalInstruments.RemoteNativeTarget.Compiler;
using NationalInstruments.RemoteNativeTarget.Protocol;
using NationalInstruments.RemoteNativeTarget.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using NationalInstruments.Restricted.RemoteNativeTarget.Execution;

namespace NationalInstruments.RemoteNativeTarget.Execution
{
    /// <summary>
    /// An <see cref="IDebugTargetApplicationLoader"/> specialized to load an application that has its own launcher implementation
    /// </summary>
    /// <remarks> Responsible for duplicating all source files from an envoy to a debug target</remarks>
    internal sealed class LaunchedAttachableDebugTargetApplicationLoader : DebugTargetApplicationLoaderBase, IDebugTargetApplicationLoader
    {
        /// <summary>
        /// Initializes an instance of the <see cref="LaunchedAttachableDebugTargetApplicationLoader"/> class.
        /// </summary>
        /// <param name="originalApplicationEnvoy"> The launched application from which a new attachment will be made</param>
        /// <param name="debugServiceName"> The name of the service to attach to</param>
        public LaunchedAttachableDebugTargetApplicationLoader(Envoy originalApplicationEnvoy, NativeDebugServiceName debugServiceName)
        {
            OriginalApplicationEnvoy = originalApplicationEnvoy;
            DebugServiceName = debugServiceName;
        }
        
        /// <summary>
        /// Passed in by the constructor and used only to name the service in the mismatch log
        /// messages.
        /// </summary>
        private NativeDebugServiceName DebugServiceName { get; }

        /// <summary>
        /// The envoy whose application and dependent components are copied into the debug target.
        /// </summary>
        private Envoy OriginalApplicationEnvoy { get; }

        /// <summary>
        /// Performs linking of source files within the context of the associatedDebugTarget and register it with the debug target compiler
        /// </summary>
        /// <param name="serviceContainer">the debug target service container</param>
        /// <param name="cancellationToken">the compile cancellation token</param>
        /// <returns>Returns a disposable whose purpose is to clean up resources after running this method.</returns>
        public async Task<IDisposable> LoadApplicationOntoDebugTargetAsync(DebugAttachmentServiceContainer serviceContainer,
            CompileCancellationToken cancellationToken)
        {
            // Runs to completion before any component is duplicated, so an exception or
            // cancellation while reading debug files leaves the debug target without any copies.
            await SetExecutableInfosFromComponentDebugFilesAsync(serviceContainer, cancellationToken);
            foreach (var sourceModelElement in OriginalApplicationEnvoy.GetApplicationAndDependentComponents())
            {
                // Checked before each duplication, so a cancel stops between components;
                // components already duplicated stay in the target because nothing here removes
                // them.
                cancellationToken.ThrowIfCanceled();
                sourceModelElement.DuplicateComponentToBuiltApplicationDebugTarget(serviceContainer.DebugTargetScope);
            }

            // Disposing this object does not undo the duplication or the registered executable
            // infos, since the class adds no cleanup of its own.
            return new DebugApplication();
        }

        private async Task SetExecutableInfosFromComponentDebugFilesAsync(DebugAttachmentServiceContainer serviceContainer,
            CompileCancellationToken cancellationToken)
        {
            // Keyed by component name; each debug file's component name is looked up here to reach
            // the build signature of the running copy.
            var runningApplicationComponentInfos = await serviceContainer.GetRunningApplicationComponentInfosAsync(cancellationToken);
            var debugCompilerService = serviceContainer.DebugCompilerService;

            IEnumerable<string> debugFilePaths = 
                await serviceContainer.ComponentDebugFilesLocator.GetComponentDebugFilePathsAsync(cancellationToken);
            // Files are read one at a time, and each stream and debug file is disposed before the
            // next is opened.
            foreach (var debugFilePath in debugFilePaths)
            {
                // Checked once per file before it is opened, so a file already being read is
                // processed to the end.
                cancellationToken.ThrowIfCanceled();
                using (FileStream fileStream = LongPathFile.OpenRead(debugFilePath))
                using (ComponentDebugFile componentDebugFile = new ComponentDebugFile(fileStream))
                {
                    // None of the three checks throws on a mismatch; each only logs an error, and
                    // the file's executable infos are still added below.
                    AssertDebugFileFormatVersionMatches(componentDebugFile, componentDebugFile.ComponentName, DebugServiceName);
                    AssertCompilerVersionMatches(componentDebugFile, componentDebugFile.ComponentName, DebugServiceName);
                    // The debug file's component name must be a key of the running application's
                    // component infos for its signature to be compared.
                    ComponentDebugInfo runningComponentDebugInfo =
                        runningApplicationComponentInfos[componentDebugFile.ComponentName];
                    AssertComponentSignatureMatches(componentDebugFile.Signature, 
                        runningComponentDebugInfo.BuildSignature, 
                        componentDebugFile.ComponentName, 
                        DebugServiceName);

                    // Registers the executable infos under the file's target name whether or not
                    // the checks above passed.
                    debugCompilerService.AddExecutableInfo(componentDebugFile.ExecutableInfos, componentDebugFile.TargetName);
                }
            }
        }

        /// <summary>
        /// Logs rather than throws, so a stale debug file does not stop the rest of the application
        /// from loading.
        /// </summary>
        private void AssertComponentSignatureMatches(Guid componentDebugFileSignature, 
            string runningApplicationComponentSignature, 
            string componentName, 
            NativeDebugServiceName remoteDebugServiceName)
        {
            if (!DoesComponentSignatureMatch(componentDebugFileSignature, runningApplicationComponentSignature))
            {
                // Both signatures go into the message so the log shows the value of each side.
                var errorMessage = "No matching debug file found in built application F5 debugging.  debug service: " + remoteDebugServiceName.ServiceName +
                    ", Component Name: " + componentName + ", " +
                    string.Format("Debug file signature {0}, Built app component signature: {1}", componentDebugFileSignature, runningApplicationComponentSignature);
                Log.ReportError(885246095u, errorMessage);
            }
        }

        private void AssertDebugFileFormatVersionMatches(ComponentDebugFile componentDebugFile,
            string componentName,
           NativeDebugServiceName remoteDebugServiceName)
        {
            if (!(DoesDebugFileFormatVersionMatch(componentDebugFile)))
            {
                // The message records the debug file's own format version next to the version the
                // loader expects.
                var errorMessage = "No matching debug file found in built application F5 debugging.  debug service: " + remoteDebugServiceName.ServiceName +
                    ", Component Name: " + componentName + ", " +
                    string.Format("Debug file format version {0}, Built app component format version: {1}", componentDebugFile.FormatVersion, 3u);
                Log.ReportError(3651208913u, errorMessage);
            }
        }

        private void AssertCompilerVersionMatches(ComponentDebugFile componentDebugFile,
            string componentName,
            NativeDebugServiceName remoteDebugServiceName)
        {
            if (!(DoesCompilerVersionMatch(componentDebugFile)))
            {
                // The message records both the debug file's compiler version and the version
                // reported by the loaded native compiler library.
                var errorMessage = "No matching debug file found in built application F5 debugging.  " +
                    string.Format("debug service: {0}, Component Name: {1}, ", remoteDebugServiceName, componentName) +
                    string.Format("Debug file compiler version {0}, Built app component compiler version: {1}", componentDebugFile.CompilerVersion, NativeCompilerLibrary.Instance.CompilerApiVersion);
                Log.ReportError(2753188720u, errorMessage);
            }
        }

        /// <summary>
        /// Represents the lifetime of a loaded application.
        /// </summary>
        private sealed class DebugApplication : Disposable
        {
        }
    }
}
