using System;

namespace NationalInstruments.Conversion.Classic.Heap
{

  [ClassicSource("//labview/branches/2016/dev/source/include/LabVIEW/graph.h#642")]
  [Flags]
  public enum PlotFlags
  {
    /// <summary>
    /// These flags can be combined, so a value of 3 means anti-aliased and hidden.
    /// </summary>
    /// <summary>No flag set (DigitalWaveformGraphInitializer tests for it).</summary>
    Empty = 0,

    AntiAlias = 1,
    Hidden = 2,
  }
}
