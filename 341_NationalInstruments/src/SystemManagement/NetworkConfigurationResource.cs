/*
 * A discovery resource for one network interface, keyed by interface id and tagged as network
 * configuration. The public constructor sets the id and configuration together, while the
 * protected one sets only the id and leaves the configuration null for derived change objects.
 */
using System.Collections.Generic;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SystemManagement
{
  public class NetworkConfigurationResource : IDiscoveryResource
  {
    public NetworkConfigurationResource(NetworkConfiguration networkConfiguration)
    {
      this.InterfaceId = networkConfiguration.InterfaceId;
      this.NetworkConfiguration = networkConfiguration;
    }

    protected NetworkConfigurationResource(string interfaceId)
    {
      this.InterfaceId = interfaceId;
    }

    public string InterfaceId { get; }

    public IEnumerable<string> Tags
    {
      get
      {
        return (IEnumerable<string>) new string[1]
        {
          "NetworkConfiguration"
        };
      }
    }

    /// <summary>
    /// The internal setter lets the back end replace the configuration in place when an update is
    /// detected.
    /// </summary>
    public NetworkConfiguration NetworkConfiguration { get; internal set; }

    public override string ToString()
    {
      return "{NetCfg:" + this.InterfaceId + "}";
    }
  }
}
