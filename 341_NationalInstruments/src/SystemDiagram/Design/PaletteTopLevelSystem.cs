/*
 * Describes a palette entry for a top-level system that owns a fixed, read-only list of connected
 * components. That list is checked by Verifier and copied once, at construction.
 */
using NationalInstruments.MetaDiagram.Design;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.SystemDiagram.Design
{
  internal sealed class PaletteTopLevelSystem : PaletteBaseComponent
  {
    public PaletteTopLevelSystem(
      string uniqueId,
      string modelName,
      string hardwareAlias,
      string paletteMergeScript,
      string paletteIconPath,
      string helpId,
      IEnumerable<PaletteConnectedComponent> connectedComponents)
      : base(uniqueId, modelName, hardwareAlias, paletteMergeScript, paletteIconPath, helpId)
    {
      Verifier.VerifyArgumentIsNotNullOrContainsNull(connectedComponents, nameof(connectedComponents));
      // The list is a copy, so the count and the contents cannot change after construction.
      ConnectedComponents = connectedComponents.ToList().AsReadOnly();
    }

    public IReadOnlyList<PaletteConnectedComponent> ConnectedComponents { get; private set; }
    /// <summary>
    /// This count is read by the collection total.
    /// </summary>
    public int ConnectedComponentCount => ConnectedComponents.Count;
  }
}
