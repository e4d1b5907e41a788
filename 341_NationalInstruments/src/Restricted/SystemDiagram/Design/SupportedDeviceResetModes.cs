using System;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
  /// <summary>
  /// Contains the reset modes supported by a device.
  /// </summary>
  [Flags]
  internal enum SupportedDeviceResetModes
  {
    /// <summary>
    /// No reset operation is supported by the device,
    /// or no reporting of the reset operation is known.
    /// </summary>
    None = 0,

    /// <summary>
    /// Soft reset - or, reinitialize hardware.
    /// </summary>
    ReinitializeHardware = 1 << 0,

    /// <summary>
    /// Hard reset - or, clear software settings.
    /// </summary>
    ClearSoftwareSettings = 1 << 1
  }
}
