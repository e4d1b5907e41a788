namespace NationalInstruments.SystemApi {
  /// <summary>
  /// Negative value marks that driver installation could not be determined, distinct from not
  /// installed.
  /// </summary>
  public enum HasDriver {

    Unknown = -1,

    NotInstalled = 0,

    Installed = 1,

    // The name 299's GPIB resource change service gives Installed (a connector whose driver the device reports installed).
    ReportsDriverInstalled = Installed,

  }
}
