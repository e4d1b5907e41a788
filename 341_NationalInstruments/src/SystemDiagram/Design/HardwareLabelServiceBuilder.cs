/*
 * Registers a label service for each content kind when the system model's process services are
 * built. Hardware and accessories each get their own specialized service, while targets,
 * connectors and software share one alias label service.
 */
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using System.ComponentModel.Composition;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// The builder for the hardware label service for hardware and connectors.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ProcessServiceBuilder("http://www.ni.com/SystemDesigner/SystemModel")]
    internal sealed class HardwareLabelServiceBuilder : IProcessServiceBuilder
    {
        /// <inheritdoc/>
        public void Build(IProcessServiceBuilderHelper helper)
        {
            helper.RegisterService<LabelService, HardwareKind>(new HardwareLabelService());
            helper.RegisterService<LabelService, AccessoryKind>(new AccessoryLabelService());
            // This single instance is registered for three kinds, so targets, connectors and
            // software all use the same object.
            var aliasLabelService = new AliasLabelService();
            helper.RegisterService<LabelService, TargetKind>(aliasLabelService);
            helper.RegisterService<LabelService, ConnectorKind>(aliasLabelService);
            helper.RegisterService<LabelService, SoftwareKind>(aliasLabelService);
        }
    }
}
