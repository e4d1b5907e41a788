namespace NationalInstruments.SystemDiagram.Design
{
  /// <summary>
  /// The kind of hardware report.
  /// </summary>
  public enum HardwareReportType
  {
    /// <summary>
    /// Report of the live hardware.
    /// </summary>
    LiveView,

    /// <summary>
    /// Report of the designed hardware.
    /// </summary>
    DesignView
  }
}
