/*
 * Builds the visibility services for system model content kinds in the two namespaces named in its
 * builder attribute, registering one service each for process, connector and module kinds through
 * the RegisterDiagramContentVisibilityService extensions.
 */
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using System.ComponentModel.Composition;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Registers the content visibility services created for hardware development.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ProcessServiceBuilder("http://www.ni.com/SystemDesigner/SystemModelCore", "http://www.ni.com/SystemDesigner/SystemModel")]
    internal sealed class SystemDiagramContentVisibilityServiceBuilder : IProcessServiceBuilder
    {
        /// <summary>
        /// Builds with the specified helper.
        /// </summary>
        /// <param name="helper">The helper.</param>
        public void Build(IProcessServiceBuilderHelper helper)
        {
            // A fresh service object is created on every Build call; its static type picks the
            // diagram-level overload, which registers the same instance under both visibility
            // service interfaces.
            helper.RegisterDiagramContentVisibilityService<ProcessKind>(new SystemDiagramContentVisibilityService());
            helper.RegisterDiagramContentVisibilityService<ConnectorKind>(new ConnectorVisibilityService());
            helper.RegisterDiagramContentVisibilityService<ModuleKind>(new ModuleVisibilityService());
        }
    }
}
