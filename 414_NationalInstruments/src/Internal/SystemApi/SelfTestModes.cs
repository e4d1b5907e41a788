using System;

namespace NationalInstruments.Internal.SystemApi
{
    /// <summary>
    /// Enum that provides the requested self-test method when SelfTest is called
    /// </summary>
    [Flags]
    public enum SelfTestModes : uint
    {
        /// <summary>
        /// Null value
        /// </summary>
        None = 0,

        /// <summary>
        /// Minimal test to verify the device is alive
        /// </summary>
        Basic = 0x00000001,

        /// <summary>
        /// Perform a manufacturing level diagnostic (when available)
        /// </summary>
        Intermediate = 0x00000002,

        /// <summary>
        /// Perform a full self-calibration (when available)
        /// </summary>
        Full = 0x00000004
    }
}
