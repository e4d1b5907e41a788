/*
 * A pending edit of one interface that keeps its starting configuration as OriginalConfiguration,
 * while the inherited NetworkConfiguration, null at first, holds the edited value.
 */
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SystemManagement
{
  public class NetworkConfigurationResourceChange : NetworkConfigurationResource
  {
    public NetworkConfigurationResourceChange(NetworkConfiguration originalConfiguration)
      : base(originalConfiguration.InterfaceId)
    {
      this.OriginalConfiguration = originalConfiguration;
    }

    public NetworkConfiguration OriginalConfiguration { get; }
  }
}
