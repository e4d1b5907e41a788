using System;

namespace NationalInstruments.Internal.SystemApi
{
    /// <summary>
    /// Enum used by the driver to provide the requested device reset method when ResetDevice is called
    /// </summary>
    [Flags]
    public enum DeviceResetModes : uint
    {
        /// <summary>
        /// Null value
        /// </summary>
        None = 0,

        /// <summary>
        /// Reinitialize the hardware (corresponds to basic reset)
        /// </summary>
        ReinitializeHardware = 0x00000001,

        /// <summary>
        /// Discard any loaded or in-progress settings in the hardware (corresponds to intermediate reset)
        /// </summary>
        ClearSoftwareSettings = 0x00000002
    }
}
