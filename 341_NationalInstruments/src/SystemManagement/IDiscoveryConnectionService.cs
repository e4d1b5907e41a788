using System.Collections.Generic;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemManagement
{
  /// <summary>
  /// Service interface for providing discovery connectivity offer by
  /// a backend. Generic type parameter describes the type of backend 
  /// to pass into ConnectContent.
  /// </summary>
  /// <typeparam name="TBackEnd">The type of the back end.</typeparam>
  public interface IDiscoveryConnectionService<TBackEnd>
  {
    /// <summary>
    /// Gets the supported data item tags, like
    /// "Protocol.Alias", "IviDcPower.LogicalName", "Logos.IOName".
    /// </summary>
    IEnumerable<string> SupportedTags { get; }

    /// <summary>
    /// Takes the given discovered information and performs an update
    /// on the corresponding diagram items.
    /// Operates on context information in <paramref name="helper"/>.
    /// </summary>
    /// <param name="backEnd">The back end data information</param>
    /// <param name="helper">The helper class with contextual information regarding
    /// the connection map being connected and the content to be connected.</param>
    void ConnectContent(TBackEnd backEnd, IDiscoveryConnectionHelper helper);
  }
}
