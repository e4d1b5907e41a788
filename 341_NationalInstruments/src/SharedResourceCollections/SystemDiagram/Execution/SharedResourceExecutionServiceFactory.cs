using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.MocCommon.Execution;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SharedResourceCollections.SystemDiagram.Execution
{
    /// <summary>
    /// Envoy Service Factory for Execution Service for indivdual SharedResource
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(IExecutionService))]
    [BindOnTargeted]
    [BindsToKeyword(SourceModel.SharedResourceCollection.SharedResourceItemKeywordLocalName)]
    internal class SharedResourceExecutionServiceFactory : SharedResourceExecutionServiceFactoryBase
    {
    }

    /// <summary>
    /// Envoy Service Factory for Execution Service for SharedResourceCollection
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(IExecutionService))]
    [BindOnTargeted]
    [BindsToModelDefinitionType(SourceModel.SharedResourceCollection.ModelDefinitionTypeString)]
    internal class SharedResourceCollectionExecutionServiceFactory : SharedResourceExecutionServiceFactoryBase
    {
    }

    /// <summary>
    /// Base class for the Envoy Service factories that create the shared resource execution service.
    /// </summary>
    internal class SharedResourceExecutionServiceFactoryBase : EnvoyServiceFactory
    {
        /// <summary>
        /// Both exported factories share this base, so a single item and a whole collection get the
        /// same kind of execution service.
        /// </summary>
        protected override EnvoyService CreateService()
        {
            return new SharedResourceExecutionService();
        }

        private class SharedResourceExecutionService : ExecutionService
        {
            /// <summary>
            /// Deliberately empty: this service never subscribes the document to debug events.
            /// </summary>
            protected override void AssureDocumentListeningToDebugEvents(IDebuggableFunction debuggable)
            {
            }
        }
    }
}
