using System;

namespace NationalInstruments.SystemsManagement.Ip
{
    /// <summary>
    /// Network interface request modes
    /// </summary>
    [Flags]
    public enum RequestModes
    {
        /// <summary>No modes</summary>
        None = 0,

        /// <summary>Static (and doesn't lookup on DHCP or link-local)</summary>
        Static = 1 << 0,

        /// <summary>Try DHCP and fallback on link-local if fails</summary>
        DhcpLinkLocal = 1 << 1,

        /// <summary>Request link-local address only.</summary>
        LinkLocalOnly = 1 << 2,

        /// <summary>Try DHCP and fallback on failed if fails</summary>
        DhcpOnly = 1 << 3,
    }
}
