using System;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemModel
{
    /// <summary> Result of performing a network connection quick change </summary>
    [Flags]
    public enum TcpIpv4RequestModes : uint
    {
        /// <summary> This mode will result in no address being requested prior to an attempt to connect to the target.</summary>
        None = 0,

        /// <summary> statically configured address on the host. This mode is intended to connect to targets whose IP address is known </summary>
        Static = 0x1,

        /// <summary>
        /// use the Dynamic Host Configuration Protocol (DHCP) to retrieve a valid IP address for the host. This requests an address from the DHCP server and falls back to link local if that fails.
        /// Link local addresses are addresses in the 169.254.x.x addressing range that are not routed over the network.
        /// </summary>
        DhcpLinkLocal = 0x2,

        /// <summary> Link local addresses are addresses in the 169.254.x.x addressing range that are not routed over the network </summary>
        LinkLocalOnly = 0x4,

        /// <summary>
        /// use the Dynamic Host Configuration Protocol (DHCP) to retrieve a valid IP address for the host. This requests an address from the DHCP server and provide an error if it fails
        /// </summary>
        DhcpOnly = 0x8,

        /// <summary> This mode will results in the value of any requested modes being attempted </summary>
        All = 0xF,
    }
}
