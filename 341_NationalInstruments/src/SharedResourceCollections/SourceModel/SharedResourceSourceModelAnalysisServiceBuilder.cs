/*
 * Registers a shared-resource analyzer for processes in the SystemDesigner common system model
 * namespace. Each call to Build attaches a new ItemNeedsTargetSourceModelChecker as the
 * ErrorDetector service for FifoKind processes.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Restricted.SystemDiagram.Compiler;
using NationalInstruments.Restricted.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SharedResourceCollections.SourceModel
{
    /// <summary>
    /// Builds the services to register analyzers for shared resources.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ProcessServiceBuilder("http://www.ni.com/SystemDesigner/Common/SystemModel")]
    internal class SharedResourceSourceModelAnalysisServiceBuilder : IProcessServiceBuilder
    {
        /// <inheritdoc />
        public void Build(IProcessServiceBuilderHelper helper)
        {
            helper.RegisterService<ErrorDetector, FifoKind>(new ItemNeedsTargetSourceModelChecker());
        }
    }
}
