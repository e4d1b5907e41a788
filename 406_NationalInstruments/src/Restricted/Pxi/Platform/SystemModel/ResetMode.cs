using System;

namespace NationalInstruments.Restricted.Pxi.Platform.SystemModel
{
  /// <summary>
  /// The reset modes a PXI port offers: bits of the supported reset modes mask, so that several are offered together.
  /// </summary>
  [Flags]
  public enum ResetMode
  {
    /// <summary>A reset that keeps the data.</summary>
    PreserveData = 1,

    /// <summary>A reset that keeps the state.</summary>
    PreserveState = 2,
  }
}
