using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SystemsManagement.Ip.Json;

namespace NationalInstruments.SystemsManagement.Ip
{
    /// <summary>Represents the IPv6 configuration of a network interface</summary>
    public class Ipv6Configuration
    {
        /// <summary>Creates an IPv6 configuration object</summary>
        /// <param name="addresses">The IPv6 addresses of the interface</param>
        /// <param name="subnetMasks">The subnet masks of the interface</param>
        /// <param name="gateways">The gateways of the interface</param>
        /// <param name="dnsServers">The Domain Name Servers of the interface</param>
        public Ipv6Configuration(IEnumerable<string> addresses, IEnumerable<string> subnetMasks, IEnumerable<string> gateways, IEnumerable<string> dnsServers)
        {
            Addresses = addresses;
            SubnetMasks = subnetMasks;
            Gateways = gateways;
            DnsServers = dnsServers;
        }

        /// <summary>
        /// Every list is normalized to an empty sequence when absent, so none of these properties
        /// is null after parsing.
        /// </summary>
        internal Ipv6Configuration(Ipv6ConfigurationJson jsonObj)
        {
            Utilities.CheckResponseNonNullAndThrow(jsonObj);
            Addresses = jsonObj.address ?? Enumerable.Empty<string>();
            SubnetMasks = jsonObj.netmask ?? Enumerable.Empty<string>();
            Gateways = jsonObj.gateway ?? Enumerable.Empty<string>();
            DnsServers = jsonObj.dns ?? Enumerable.Empty<string>();
        }

        /// <summary>Gets the IPv6 addresses</summary>
        public IEnumerable<string> Addresses { get; internal set; }

        /// <summary>Gets the subnet masks</summary>
        public IEnumerable<string> SubnetMasks { get; internal set; }

        /// <summary>Gets the gateways</summary>
        public IEnumerable<string> Gateways { get; internal set; }

        /// <summary>Gets the Domain Name Servers</summary>
        public IEnumerable<string> DnsServers { get; internal set; }

        /// <summary>
        /// Null sequences are written as empty arrays so the JSON always carries all four lists.
        /// </summary>
        internal Ipv6ConfigurationJson CreateJsonObject()
        {
            return new Ipv6ConfigurationJson()
            {
                address = Addresses == null ? new string[0] : Addresses.ToArray(),
                netmask = SubnetMasks == null ? new string[0] : SubnetMasks.ToArray(),
                gateway = Gateways == null ? new string[0] : Gateways.ToArray(),
                dns = DnsServers == null ? new string[0] : DnsServers.ToArray()
            };
        }
    }
}
