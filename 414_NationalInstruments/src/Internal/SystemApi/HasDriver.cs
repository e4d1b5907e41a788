using System;

namespace NationalInstruments.Internal.SystemApi
{
    /// <summary>
    /// Enum to describe whether a device has a driver on the system
    /// </summary>
    public enum HasDriver : int
    {
        /// <summary>
        /// Driver state unknown
        /// </summary>
        Unknown = -1,

        /// <summary>
        /// Driver not installed on the system
        /// </summary>
        NotInstalled = 0,

        /// <summary>
        /// Driver/plug-in is installed on the system
        /// </summary>
        Installed = 1
    }
}
