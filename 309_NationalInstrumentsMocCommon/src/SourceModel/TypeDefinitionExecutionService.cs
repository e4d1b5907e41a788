using NationalInstruments.ExecutionFramework;
using NationalInstruments.MocCommon.Execution;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Execution service for type definitions.
    /// </summary>
    public class TypeDefinitionExecutionService : ExecutionService
    {
        /// <summary>
        /// Does nothing for type definitions.
        /// </summary>
        protected override void AssureDocumentListeningToDebugEvents(IDebuggableFunction debuggable)
        {
        }
    }
}
