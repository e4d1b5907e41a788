/*
 * Holds a read-only snapshot of top-level systems, enumerable in their original order. It carries
 * a merge script for the collection as a whole, separate from each entry's own PaletteMergeScript.
 * It also gives the total number of connected components across all the systems.
 */
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.SourceModel.Envoys;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.SystemDiagram.Design
{
  internal sealed class PaletteTopLevelSystemCollection : IEnumerable<PaletteTopLevelSystem>
  {
    private readonly IEnumerable<PaletteTopLevelSystem> _paletteTopLevelSystems;

    public PaletteTopLevelSystemCollection(IEnumerable<PaletteTopLevelSystem> paletteTopLevelSystems, string paletteMergeScript)
    {
      Verifier.VerifyArgumentIsNotNullOrContainsNull(paletteTopLevelSystems, nameof(paletteTopLevelSystems));
      // The input is copied once, so enumeration always sees the systems as they were passed in.
      _paletteTopLevelSystems = paletteTopLevelSystems.ToList().AsReadOnly();
      PaletteMergeScript = paletteMergeScript;
    }

    public string PaletteMergeScript { get; private set; }

    /// <summary>
    /// Adds up each system's count. For example, systems with 3 and 2 components give 5. An empty
    /// collection gives 0.
    /// </summary>
    public int ConnectedComponentCount => _paletteTopLevelSystems.Sum(tls => tls.ConnectedComponentCount);

    public IEnumerator<PaletteTopLevelSystem> GetEnumerator() => _paletteTopLevelSystems.GetEnumerator();

    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
  }
}
