using System;

namespace NationalInstruments.Internal.SystemApi
{
    /// <summary>
    /// Enum that indicates the firmware update mode currently applied to the device.
    /// </summary>
    [Flags]
    public enum FirmwareUpdateMode : uint
    {
        /// <summary>
        /// Null value
        /// </summary>
        None = 0,

        /// <summary>
        /// The device is in manual update mode, where the application sets the device's full firmware image.
        /// </summary>
        Manual = 0x00000001,

        /// <summary>
        /// The device provides its own firmware image that must be used during updates. The 
        /// driver will internally load and close the plug-in UI
        /// </summary>
        DriverManaged = 0x00000002
    }
}
