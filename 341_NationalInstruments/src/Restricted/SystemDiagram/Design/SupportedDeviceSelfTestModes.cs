using System;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
  /// <summary>
  /// Contains the self test modes supported by a device.
  /// </summary>
  [Flags]
  internal enum SupportedDeviceSelfTestModes
  {
    /// <summary>
    /// No self test is supported by the device,
    /// or no reporting of the self test mode is known.
    /// </summary>
    None = 0,

    /// <summary>
    /// Basic self test mode.
    /// </summary>
    Basic = 1 << 0,

    /// <summary>
    /// Intermediate self test mode.
    /// </summary>
    Intermediate = 1 << 1,

    /// <summary>
    /// Full self test mode.
    /// </summary>
    Full = 1 << 2
  }
}
