/*
 * Provides execution services for shared resources. Two exported factories bind when a target is
 * set, one to the shared resource keyword and one to the collection model definition type. Both
 * inherit one base, which creates the same execution service, and that service overrides the
 * debug-events hook with an empty body.
 */
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.MocCommon.Execution;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.SharedResourceCollections.SystemDiagram.Execution
{
    [ExportEnvoyServiceFactory(typeof(IExecutionService))]
    [BindOnTargeted]
    [BindsToKeyword("NationalInstruments.SharedResource.Moc")]
    internal class SharedResourceExecutionServiceFactory : SharedResourceExecutionServiceFactoryBase
    {
    }

    [ExportEnvoyServiceFactory(typeof(IExecutionService))]
    [BindOnTargeted]
    [BindsToModelDefinitionType("SharedResourceCollection")]
    internal class SharedResourceCollectionExecutionServiceFactory : SharedResourceExecutionServiceFactoryBase
    {
    }

    internal class SharedResourceExecutionServiceFactoryBase : EnvoyServiceFactory
    {
        protected override EnvoyService CreateService()
        {
            return new SharedResourceExecutionService();
        }

        private class SharedResourceExecutionService : ExecutionService
        {
            /// <summary>
            /// The empty body means this service does not make the document listen to debug events.
            /// </summary>
            protected override void AssureDocumentListeningToDebugEvents(IDebuggableFunction debuggable)
            { }
        }
    }
}
