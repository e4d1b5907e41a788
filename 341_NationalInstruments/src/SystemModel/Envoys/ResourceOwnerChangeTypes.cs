using System;

namespace NationalInstruments.SystemModel.Envoys
{
  /// <summary>
  /// The kinds of owner changes of a resource.
  /// </summary>
  [Flags]
  public enum ResourceOwnerChangeTypes
  {
    /// <summary>
    /// Flags, so one change can combine kinds, for example Removed | Inserted = 3.
    /// </summary>
    None = 0,
    Inserted = 1 << 0,
    Removed = 1 << 1,
    Moved = 1 << 2
  }
}
