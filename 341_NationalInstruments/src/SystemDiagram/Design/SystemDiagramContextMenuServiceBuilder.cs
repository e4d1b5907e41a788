/*
 * When process services are built for the two system model namespaces, this registers the context
 * menu services for hardware kinds. The single shared builder maps the connector, accessory and
 * reconfigurable Mxi connector kinds each to its own menu service instance.
 */
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SystemDiagram.Design
{
    [ProcessServiceBuilder(SystemModelNamespaceSchema.ParsableNamespaceName, CommonSystemModelNamespaceSchema.ParsableNamespaceName)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal sealed class SystemDiagramContextMenuServiceBuilder : IProcessServiceBuilder
    {
        public void Build(IProcessServiceBuilderHelper helper)
        {
            // Each registration creates its service instance when Build runs.
            helper.RegisterService<SystemHardwareContextMenuService, ConnectorKind>(new ConnectorContextMenuService());
            helper.RegisterService<SystemHardwareContextMenuService, AccessoryKind>(new AccessoryContextMenuService());
            helper.RegisterService<SystemHardwareContextMenuService, ReconfigurableMxiConnectorKind>(new ReconfigurableConnectorContextMenuService());
        }
    }
}
