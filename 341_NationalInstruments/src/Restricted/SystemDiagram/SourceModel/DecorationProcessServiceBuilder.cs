/*
 * Registers two ISystemHardwareContentService implementations by node kind:
 * DocumentationNodeContentService for DocumentationNodeKind and
 * SystemHardwareArrowSystemDiagramContentService for SystemHardwareArrowKind.
 */
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ProcessServiceBuilder("http://www.maker.example/SystemDesigner/Common/Decoration/SystemModel")]
    internal class DecorationProcessServiceBuilder : IProcessServiceBuilder
    {
        /// <summary>
        /// Each call registers fresh service instances, while the builder itself is one shared part
        /// in its container.
        /// </summary>
        public void Build(IProcessServiceBuilderHelper helper)
        {
            helper.RegisterService<ISystemHardwareContentService, DocumentationNodeKind>(new DocumentationNodeContentService());
            helper.RegisterService<ISystemHardwareContentService, SystemHardwareArrowKind>(new SystemHardwareArrowSystemDiagramContentService());
        }
    }
}
