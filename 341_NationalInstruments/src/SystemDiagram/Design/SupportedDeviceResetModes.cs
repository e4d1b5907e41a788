using System;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// The reset modes a device supports.
    /// </summary>
    [Flags]
    public enum SupportedDeviceResetModes
    {
        /// <summary>No reset modes.</summary>
        None = 0,
        /// <summary>The hardware can be reinitialized.</summary>
        ReinitializeHardware = 1,
        /// <summary>The software settings can be cleared.</summary>
        ClearSoftwareSettings = 2,
    }
}
