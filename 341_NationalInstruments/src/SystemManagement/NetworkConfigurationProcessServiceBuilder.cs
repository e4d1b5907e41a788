/*
 * A MEF-shared builder that registers a new NetworkConfigurationResourceChangeService as the
 * network configuration change service for network interface processes.
 */
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SystemManagement
{
  [PartCreationPolicy(CreationPolicy.Shared)]
  [ProcessServiceBuilder("http://www.ni.com/SystemDesigner/Common/SystemModel")]
  internal class NetworkConfigurationProcessServiceBuilder : IProcessServiceBuilder
  {
    public void Build(IProcessServiceBuilderHelper helper)
    {
      // Each Build call creates a fresh service; the Shared policy applies to the builder, not to
      // this service.
      NetworkConfigurationResourceChangeService network = new NetworkConfigurationResourceChangeService();
      helper.RegisterService<ResourceChangeService<INetworkConfigurationBackEnd>, NetworkInterfaceKind>((object) network);
    }
  }
}
