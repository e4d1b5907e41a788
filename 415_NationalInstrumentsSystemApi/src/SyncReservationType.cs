namespace NationalInstruments.SystemApi {
  /// <summary>
  /// Zero means no reservation; explicit and implicit are separate states.
  /// </summary>
  public enum SyncReservationType : uint {

    None = 0x00,

    Explicit = 0x01,

    Implicit = 0x02,

  }
}
