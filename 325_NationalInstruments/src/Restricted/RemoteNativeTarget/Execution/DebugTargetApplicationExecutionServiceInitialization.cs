using System;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.Compiler;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.MocCommon.Components.Execution;
using NationalInstruments.RemoteNativeTarget.Execution;
using NationalInstruments.RemoteNativeTarget.SourceModel;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Execution
{
    /// <summary>
    /// This class exports an envoy service factory that creates the application execution service for debug targets.
    /// </summary>
    [BindsToModelDefinitionType("ComponentDefinition")]
    [BindsToKeyword("ComponentBaseType_Application", "http://www.ni.com/GComponent.xsd")]
    [ExportEnvoyServiceFactory(typeof(IApplicationExecutionService))]
    internal sealed class DebugTargetApplicationExecutionServiceInitialization : EnvoyServiceFactory
    {
        /// <summary>
        /// Creates a new service instance.
        /// </summary>
        /// <returns>The new service instance</returns>
        protected override EnvoyService CreateService()
        {
            // A fresh instance is created for each request. The service keeps no state, so no
            // instances need to share anything.
            return new DebugTargetApplicationExecutionService();
        }

        /// <summary>
        /// Allows a subclass to refuse to bind to certain <see cref="Envoy"/> instances.
        /// </summary>
        /// <param name="envoy">The <see cref="Envoy"/> up for binding.</param>
        /// <returns>If <see langword="true"/>, <paramref name="envoy"/> is eligible for binding, otherwise if
        /// <see langword="false"/>, it is not eligible for binding.</returns>
        protected override bool VerifyBinding(Envoy envoy)
        {
            // The null-target check runs first and short-circuits, so GetOwningTrueTargetScope is
            // only called for envoys that have a real target. Returning false means this factory
            // does not bind to the envoy.
            return !envoy.IsUnderNullTarget() &&
                BuiltApplicationDebugTargetUtilities.IsDebugTarget(envoy.GetOwningTrueTargetScope());
        }

        /// <summary>
        /// Application execution service for destination end.
        /// </summary>
        private class DebugTargetApplicationExecutionService : ApplicationExecutionService
        {
            /// <summary>
            /// This allows the reference target to do any work necessary to subscribe to debug events from the debugger
            /// such as instruction pointer changed (when IDebuggableFunction.InstructionPointerChanged:GetOccurred is
            /// <see langword="true" />). If myself is not being debugged, this is a no-op.
            /// </summary>
            /// <param name="debuggable">The function being debugged</param>
            protected override void AssureDocumentListeningToDebugEvents(IDebuggableFunction debuggable)
            {
            }

            /// <summary>
            /// This will take necessary steps to establish the debugging environment on the destination. This can
            /// include making sure the deployable has been downloaded, creating the application directory, or any other
            /// related work. This method is to be called prior to having RunApplication called locally.
            /// </summary>
            /// <param name="compileCancellationToken">Used to delegate cancellation.</param>
            protected override Task PrepareDebuggingEnvironmentAsync(CompileCancellationToken compileCancellationToken)
            {
                // The error is logged before throwing so it stays recorded even if a caller
                // catches and discards the exception. Each method passes its own numeric code, so
                // log entries can be told apart by method.
                Log.ReportError(1803872984u, "Application components under debug targets cannot be debugged.");
                // This method is not marked async, so the exception is thrown directly to the
                // caller when it makes the call. No faulted Task is returned, and callers never
                // receive a Task to await.
                throw new InvalidOperationException("Application components under debug targets cannot be debugged.");
            }

            /// <summary>
            /// Cleans up the debug environment on the destination that was set up with
            /// <see cref="IApplicationExecutionService.PrepareDebuggingEnvironmentAsync" />.
            /// </summary>
            protected override Task CleanupDebuggingEnvironmentAsync()
            {
                Log.ReportError(1819666813u, "Application components under debug targets cannot be debugged.");
                // Cleanup fails the same way as preparation. A caller that pairs preparation with
                // cleanup in a finally block will see this exception replace the one from
                // preparation.
                throw new InvalidOperationException("Application components under debug targets cannot be debugged.");
            }

            /// <summary>
            /// <para>Asynchronously begin running the target application.</para>
            /// </summary>
            /// <returns>Object used for further communication with the application.</returns>
            protected override Task<IDebugAttachable> RunApplicationAsync(CompileCancellationToken compileCancellationToken)
            {
                // Unlike the two debug methods, this message says the component cannot be run.
                // Keep the logged text and the exception text identical.
                Log.ReportError(75439852u, "Application components under debug targets cannot be run.");
                throw new InvalidOperationException("Application components under debug targets cannot be run.");
            }
        }
    }
}
