namespace NationalInstruments.SystemApi {
  /// <summary>
  /// Zero means no reservation; explicit and implicit are separate states.
  /// </summary>
  public enum SyncReservationType : uint {

    None = 0x00,

    Explicit = 0x01,

    Implicit = 0x02,

    // The choices of an RTSI line's reservation (285's RTSI command content service): next free values, not in the tree.
    AutomaticLocalRouting = 0x03,

    StaticLocalRoute = 0x04,

  }
}
