using System;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// The firmware update modes of a device (written new from its callers: the discovery symbols hold the current and the
    /// supported modes, read from the System API's firmware-update-mode attributes, whose flag values these are).
    /// </summary>
    [Flags]
    public enum FirmwareUpdateModes : uint
    {
        /// <summary>No mode.</summary>
        None = 0,

        /// <summary>The application sets the device's whole firmware image.</summary>
        Manual = 0x1,

        /// <summary>The device's driver provides the firmware image used in an update.</summary>
        DriverManaged = 0x2
    }
}
