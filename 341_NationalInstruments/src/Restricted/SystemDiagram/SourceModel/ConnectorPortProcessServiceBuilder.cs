/*
 * Registers the content services for six connector port kinds when process services are built. Two
 * service instances are used, and each is shared by three kinds: a hardware-port content service
 * for the first three kinds and a selectable-port content service for the last three.
 */
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
  /// <summary>
  /// ProcessService builder for materializing the services that support the source model representation
  /// of a connector port around a SystemModel.
  /// </summary>
  [PartCreationPolicy(CreationPolicy.Shared)]
  [ProcessServiceBuilder(NationalInstruments.SystemModel.SystemModelConstants.SystemModelXmlNamespace)]
  internal class ConnectorPortProcessServiceBuilder : IProcessServiceBuilder
  {
    public void Build(IProcessServiceBuilderHelper helper)
    {
      // One instance is created here and passed to all three registrations below, so those kinds
      // share the same service object rather than each getting its own.
      var connectorPortContentService = new SystemHardwarePortContentService();
      helper.RegisterService<ISystemHardwareContentService, MxiConnectorPortKind>(connectorPortContentService);
      helper.RegisterService<ISystemHardwareContentService, UsbConnectorPortKind>(connectorPortContentService);
      helper.RegisterService<ISystemHardwareContentService, ThunderboltConnectorPortKind>(connectorPortContentService);

      // A second shared instance serves the selectable port kinds, and the three registrations
      // below all receive this same object.
      var connectorSelectablePortContentService = new SystemHardwareSelectablePortContentService();
      helper.RegisterService<ISystemHardwareContentService, EthernetConnectorPortKind>(connectorSelectablePortContentService);
      helper.RegisterService<ISystemHardwareContentService, SerialConnectorPortKind>(connectorSelectablePortContentService);
      helper.RegisterService<ISystemHardwareContentService, GpibConnectorPortKind>(connectorSelectablePortContentService);

    }
  }
}
