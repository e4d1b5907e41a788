namespace NationalInstruments.SystemManagement
{
  /// <summary>
  /// Provides an interface that describes Remote Discovery support.
  /// </summary>
  public interface IRemoteDiscoverySupport
  {
    /// <summary>
    /// Bool indicating whether or not to support Remote Discovery.
    /// </summary>
    bool SupportsRemoteDiscovery { get; }
  }
}
