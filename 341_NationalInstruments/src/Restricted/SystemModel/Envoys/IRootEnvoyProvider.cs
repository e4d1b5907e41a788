using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.SystemModel.Envoys
{
  /// <summary>
  /// Provides access to an object's root envoy.
  /// </summary>
  internal interface IRootEnvoyProvider
  {
    /// <summary>
    /// Gets the root envoy.
    /// </summary>
    Envoy RootEnvoy { get; }
  }
}
