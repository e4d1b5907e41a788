namespace NationalInstruments.SystemModel
{
  /// <summary>
  /// The source of a clock.
  /// </summary>
  public enum ClockSource
  {
    /// <summary>
    /// The clock source is not known.
    /// </summary>
    Unknown = -1,

    /// <summary>
    /// Internal clock.
    /// </summary>
    Internal = 0,

    /// <summary>
    /// External clock through a built-in connector.
    /// </summary>
    ExternalBuiltInConnector = 1,

    /// <summary>
    /// External clock through a timing module.
    /// </summary>
    ExternalTimingModule = 2,

    /// <summary>
    /// External 10 MHz clock on trigger port 0.
    /// </summary>
    ExternalTrig10MHzPort0 = 3
  }
}
