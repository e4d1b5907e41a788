using NationalInstruments.SourceModel.Services;

namespace NationalInstruments.Restricted.SystemModel.Envoys
{
  /// <summary>
  /// Factory for creating envoy services that makes use of a process being active
  /// in order to create service.  The envoy service _should_ listen to events from
  /// the process and envoy, and behave appropriately (stopping, deactivating, changing
  /// ownership, etc.).  For an example of a service being created via this pattern,
  /// you can see the <see cref="IProcessBackedDeviceService"/>,
  /// then look at the <see cref="ProcessBackedDeviceServiceFactory"/>.
  /// </summary>
  internal interface IProcessBackedEnvoyServiceFactory<TInterface> where TInterface : class
  {
    /// <summary>
    /// Creates the envoy service.
    /// </summary>
    TInterface CreateProcessBackedEnvoyService();
  }
}
