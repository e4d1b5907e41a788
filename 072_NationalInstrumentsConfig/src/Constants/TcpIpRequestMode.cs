using System;

namespace NationalInstruments.Config.Constants
{
    /// <summary>
    /// List of request mode options for an adapter.
    /// </summary>
    [Flags]
    public enum TcpIpRequestMode : uint
    {
        /// <summary>
        /// No request mode specified.
        /// </summary>
        None = 0,

        /// <summary>
        /// IP address is statically specified
        /// </summary>
        Static = 1,

        /// <summary>
        /// Dynamic IP addressing based on DHCP, Link Local Address if no DHCP.
        /// </summary>
        DhcpLinkLocal = 2,

        /// <summary>
        /// IP Addressing based always on Link local address
        /// </summary>
        LinkLocalOnly = 4,

        /// <summary>
        /// Dynamic IP addressing based on DHCP only.
        /// </summary>
        DhcpOnly = 8
    }
}
