/*
 * Registers context menu services by hardware kind for the processes named by the two strings in
 * its attribute. Connectors, accessories and reconfigurable connectors each get their own
 * SystemHardwareContextMenuService. The shared creation policy means one builder instance serves
 * every request.
 */
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
  [ProcessServiceBuilder("http://www.ni.com/SystemDesigner/SystemModel", "http://www.ni.com/SystemDesigner/Common/SystemModel")]
  [PartCreationPolicy(CreationPolicy.Shared)]
  internal class SystemDiagramContextMenuServiceBuilder : IProcessServiceBuilder
  {
    public void Build(IProcessServiceBuilderHelper helper)
    {
      helper.RegisterService<SystemHardwareContextMenuService, ConnectorKind>((object) new ConnectorContextMenuService());
      helper.RegisterService<SystemHardwareContextMenuService, AccessoryKind>((object) new AccessoryContextMenuService());
      // The reconfigurable kind gets a subclass whose menu strips the hide-port command rather
      // than adding connector items.
      helper.RegisterService<SystemHardwareContextMenuService, ReconfigurableMxiConnectorKind>((object) new ReconfigurableConnectorContextMenuService());
    }
  }
}
