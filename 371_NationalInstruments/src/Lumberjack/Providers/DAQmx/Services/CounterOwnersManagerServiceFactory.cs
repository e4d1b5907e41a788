/*
 * Registers a factory that, on load, creates a CounterOwnersManagerService for elements bound by
 * the channel specification keyword and exposes that instance through Service.
 */
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Services
{
  [ExportEnvoyServiceFactory(typeof(CounterOwnersManagerService))]
  [BindsToKeyword("NationalInstruments.Lumberjack.Core.ChannelSpecification.ChannelSpecificationDefinition")]
  [BindOnLoaded]
  public sealed class CounterOwnersManagerServiceFactory : EnvoyServiceFactory
  {
    /// <summary>
    /// The service created by this factory.
    /// </summary>
    public CounterOwnersManagerService Service { get; private set; }

    protected override EnvoyService CreateService()
    {
      // Service is set before returning so callers can reach the instance this factory created.
      Service = new CounterOwnersManagerService();
      return Service;
    }
  }
}
