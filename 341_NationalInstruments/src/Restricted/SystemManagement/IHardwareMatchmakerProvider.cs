using NationalInstruments.SystemManagement;

namespace NationalInstruments.SystemManagement
{
  /// <summary>
  /// Provides access to a hardware matchmaker.
  /// </summary>
  internal interface IHardwareMatchmakerProvider
  {
    /// <summary>
    /// Gets the hardware matchmaker.
    /// </summary>
    IHardwareMatchmaker Matchmaker { get; }

    /// <summary>
    /// Gets if matching hardware is enabled.
    /// </summary>
    bool HardwareMatchingEnabled { get; }
  }
}
