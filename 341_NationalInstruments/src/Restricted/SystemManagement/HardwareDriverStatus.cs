namespace NationalInstruments.Restricted.SystemManagement
{
  /// <summary>
  /// Driver status reported for hardware content. None means the status could not be determined,
  /// which is different from QueryFailed, where the query itself produced an error.
  /// </summary>
  internal enum HardwareDriverStatus
  {
    /// <summary>
    /// Can not determine driver status.
    /// </summary>
    None,

    /// <summary>
    /// A valid driver is installed.
    /// </summary>
    Success,

    /// <summary>
    /// Error querying driver information.
    /// </summary>
    QueryFailed,

    /// <summary>
    /// An optional driver is not installed.
    /// </summary>
    OptionalNotInstalled,

    /// <summary>
    /// A required driver is not installed.
    /// </summary>
    NotInstalled,

    /// <summary>
    /// A driver is installed, but does not meet the minimum required version.
    /// </summary>
    NotMinimumRequiredVersion
  }
}
