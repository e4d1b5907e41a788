/*
 * Registers command content services, and one port management service, for system diagram kinds
 * under three model namespaces. Each registration pairs a service type with a model kind, so a
 * kind's commands come from the instance listed here. Module resources and targets share one
 * document service type, which differs only by its boolean argument.
 */
using System.Collections.Immutable;
using System.ComponentModel.Composition;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.ProjectExplorer;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
    /// <summary>
    /// Process service builder for the system diagram command content services.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ProcessServiceBuilder("http://schemas.example/SystemDesigner/SystemModel", "http://schemas.example/SystemDesigner/Common/SystemModel", "http://schemas.example/SystemDesigner/Common/Decoration/SystemModel")]
    internal class SystemDiagramCommandContentServiceBuilder : IProcessServiceBuilder
    {
        /// <inheritdoc />
        public void Build(IProcessServiceBuilderHelper helper)
        {
            // The same SystemDocumentCommandContentService type is built with false for module
            // resources and with true for targets. The meaning of that flag is decided inside that
            // class.
            helper.RegisterService<CommandContentService, ModuleResourceKind>(new SystemDocumentCommandContentService(false));
            helper.RegisterService<CommandContentService, TargetBaseKind>(new SystemDocumentCommandContentService(true));
            helper.RegisterService<CommandContentService, ConnectorKind>(new ConnectorCommandContentService());
            helper.RegisterService<CommandContentService, EthernetConnectorKind>(new NetworkInterfaceCommandContentService());
            helper.RegisterService<CommandContentService, DocumentationNodeKind>(new DocumentationNodeCommandContentService());
            helper.RegisterService<CommandContentService, HardwareKind>(new HardwareCommandContentService());
            helper.RegisterService<CommandContentService, AccessoryKind>(new AccessoryCommandContentService());
            helper.RegisterService<CommandContentService, ModuleKind>(new ModuleCommandContentService());
            // This is the only registration under PortManagementService rather than
            // CommandContentService. Hardware kinds therefore get both a command content service
            // and the flexible port management service.
            helper.RegisterService<PortManagementService, HardwareKind>(new FlexiblePortManagementService());
            helper.RegisterService<CommandContentService, DeviceKind>(new ReconfigurableConnectorCommandContentService());
        }
    }
}
