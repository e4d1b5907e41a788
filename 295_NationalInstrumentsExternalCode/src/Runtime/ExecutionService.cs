using NationalInstruments.Core;
using NationalInstruments.Compiler;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.MocCommon;

namespace NationalInstruments.ExternalCode.Runtime
{
    /// <summary>
    /// Execution service for SharedLibraryEntryPoint.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(IFunctionExecutionService))]
    [BindsToKeyword("NationalInstruments.ExternalCodeReference.SourceModel.SharedLibraryEntryPointContent.Moc")]
    [BindOnTargeted]
    class SharedLibraryEntryPointExecutionServiceInitialization : EnvoyServiceFactory
    {
        /// <summary>
        /// Creates the service.
        /// </summary>
        /// <returns>The initialized service.</returns>
        protected override EnvoyService CreateService()
        {
            // Only the debug-listening override differs from the base service. The entry point's
            // definition is attached through its own execution service, so this one does not
            // register debug listeners for the document.
            return new SharedLibraryEntryPointExecutionService();
        }
    }

    /// <summary>
    /// Execution service for SharedLibraryEntryPoint.
    /// </summary>
    class SharedLibraryEntryPointExecutionService : FunctionExecutionService
    {
        /// <inheritdoc />
        protected override void AssureDocumentListeningToDebugEvents(IDebuggableFunction debuggable)
        {
            // do nothing (The shared library definition has a separate execution service (SharedLibraryExecutionService).)
        }
    }
}

namespace NationalInstruments
{
    namespace ExternalCode
    {
        namespace Runtime
        {
            using NationalInstruments.SourceModel.Envoys;
            using NationalInstruments.Compiler;
            using NationalInstruments.MocCommon.Execution;
            using NationalInstruments.ExecutionFramework;
            using NationalInstruments.Core;

            /// <summary>
            /// Execution service for SharedLibrary definition data.
            /// </summary>
            [ExportEnvoyServiceFactory(typeof(IExecutionService))]
            [ProvidedInterface(typeof(ILockDocument))]
            [BindsToKeyword("SharedLibrary.Moc", "http://www.ni.com/ExternalCode")]
            [BindOnTargeted]         
            class SharedLibraryExecutionServiceInitialization : EnvoyServiceFactory
            {
                /// <summary>
                /// Creates the service.
                /// </summary>
                /// <returns>The initialized service.</returns>
                protected override EnvoyService CreateService()
                {
                    // Exported as IExecutionService and also provides ILockDocument, bound to the
                    // SharedLibrary.Moc keyword. The returned service skips debug listening
                    // because a shared library definition holds no statements to debug; keep that
                    // override if the base class changes.
                    return new SharedLibraryExecutionService();
                }
            }

            /// <summary>
            /// Execution service for SharedLibrary definition data.
            /// </summary>
            class SharedLibraryExecutionService : NationalInstruments.MocCommon.Execution.ExecutionService
            {
                /// <inheritdoc />
                protected override void AssureDocumentListeningToDebugEvents(IDebuggableFunction debuggable)
                {
                    // do nothing (The instance shared lib has no statements.)
                }
            }
        }
    }
}
