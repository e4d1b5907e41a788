/*
 * Registers the hardware content services for the decoration namespace's node kinds. MEF shares
 * one builder instance, and Build adds one service for documentation nodes and one for arrows to
 * the helper.
 */
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Service Builder for decoration process
    /// </summary>
    [ProcessServiceBuilder(NationalInstruments.Restricted.SystemModel.DecorationSystemModelNamespaceSchema.ParsableNamespaceName)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal sealed class DecorationProcessServiceBuilder : IProcessServiceBuilder
    {
        /// <inheritdoc />
        public void Build(IProcessServiceBuilderHelper helper)
        {
            // Each registration is keyed by its kind type argument, so each node kind gets its own
            // handler.
            helper.RegisterService<ISystemHardwareContentService, DocumentationNodeKind>(
                new DocumentationNodeContentService());
            helper.RegisterService<ISystemHardwareContentService, SystemHardwareArrowKind>(
                new SystemHardwareArrowSystemDiagramContentService());
        }
    }
}
