using NationalInstruments.SourceModel;
using System.Collections.Generic;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
  /// <summary>
  /// Maps an anchorable <see cref="Node"/> to its <see cref="AnchoringInfo"/>.
  /// </summary>
  public interface IAnchoringMap
  {
    /// <summary>
    /// Tries to retrieve all of the <see cref="AnchoringInfo"/> associated with the node.
    /// Returns false if no info is available.
    /// </summary>
    /// <param name="node">The <see cref="Node"/> in question.</param>
    /// <param name="elements">An IEnumerable of <see cref="AnchoringInfo"/> which will provide all of the needed data.</param>
    bool TryGetAnchoringInfo(Node node, out IEnumerable<AnchoringInfo> elements);

    /// <summary>
    /// Inserts a new <see cref="AnchoringInfo"/> into the map.
    /// </summary>
    /// <param name="node">The <see cref="Node"/> in question.</param>
    /// <param name="info">The <see cref="AnchoringInfo"/> which will be added.</param>
    void InsertAnchoringInfo(Node node, AnchoringInfo info);

    /// <summary>
    /// Removes an <see cref="AnchoringInfo"/> from the map.  
    /// </summary>
    /// <param name="node">The <see cref="Node"/> from which to remove info.</param>
    /// <param name="info">The <see cref="AnchoringInfo"/> to remove.</param>
    /// <returns>True if the AnchoringInfo is removed, false otherwise</returns>
    bool RemoveAnchoringInfo(Node node, AnchoringInfo info);
  }
}
