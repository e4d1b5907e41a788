using System;

namespace NationalInstruments.Config.Constants
{
    /// <summary>
    /// List of supported adapter types.
    /// </summary>
    [Flags]
    public enum AdapterType : uint
    {
        /// <summary>
        /// No value specified.
        /// </summary>
        None = 0,

        /// <summary>
        /// Ethernet adapter.
        /// </summary>
        Ethernet = 1,

        /// <summary>
        /// Wireless LAN adapter.
        /// </summary>
        Wlan = 2
    }
}
