using System;

namespace NationalInstruments.Config.Constants
{
    /// <summary>
    /// List of supported adapter modes.
    /// </summary>
    [Flags]
    public enum AdapterMode : uint
    {
        /// <summary>
        /// No Mode Specified
        /// </summary>
        None = 0,

        /// <summary>
        /// Adapter is disabled, no support for remote access.
        /// </summary>
        Disabled = 1,

        /// <summary>
        /// TCP/IP Adapter Mode
        /// </summary>
        TcpIpEthernet = 2,

        /// <summary>
        /// Deterministic Ethernet Adapter Mode
        /// </summary>
        Deterministic = 4,

        /// <summary>
        /// EtherCAT Ethernet Adapter Mode
        /// </summary>
        EtherCAT = 8,

        /// <summary>
        /// Gigabit Ethernet Vision (GEV) Adapter Mode
        /// </summary>
        GEV = 16,

        /// <summary>
        /// Wireless LAN (WLAN) TCP/IP Adapter Mode
        /// </summary>
        TcpIpWlan = 32,

        /// <summary>
        /// Wireless LAN (WLAN) TCP/IP Loopback AccessPoint Mode
        /// </summary>
        TcpIpAccessPoint = 64
    }
}
