using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SystemsManagement.Ip.Json;

namespace NationalInstruments.SystemsManagement.Ip
{
    /// <summary>Represents the IPv4 configuration of a network interface</summary>
    public class Ipv4Configuration
    {
        /// <summary>Creates an IPv4 configuration object</summary>
        /// <param name="address">The IPv4 address of the interface</param>
        /// <param name="subnetMask">The subnet mask of the interface</param>
        /// <param name="gateway">The gateway of the interface</param>
        /// <param name="dnsServers">The Domain Name Servers of the interface</param>
        /// <param name="requestMode">The request mode of the interface</param>
        /// <param name="supportedRequestModes">The supported request modes of the interface</param>
        public Ipv4Configuration(string address, string subnetMask, string gateway, IEnumerable<string> dnsServers, RequestModes requestMode, RequestModes supportedRequestModes)
        {
            Address = address;
            SubnetMask = subnetMask;
            Gateway = gateway;
            DnsServers = dnsServers;
            RequestMode = requestMode;
            SupportedRequestModes = supportedRequestModes;
        }

        /// <summary>
        /// Maps the wire object; absent lists become empty sequences and an unknown mode string
        /// becomes None.
        /// </summary>
        internal Ipv4Configuration(Ipv4ConfigurationJson jsonObj)
        {
            Utilities.CheckResponseNonNullAndThrow(jsonObj);
            Address = jsonObj.address;
            SubnetMask = jsonObj.netmask;
            Gateway = jsonObj.gateway;
            // Normalized to an empty sequence so callers can enumerate without a null check.
            DnsServers = jsonObj.dns ?? Enumerable.Empty<string>();
            // Unrecognized or null mode strings map to None, since the lookup falls back to the
            // enum default.
            RequestMode = Utilities.GetRequestModeForString(jsonObj.requestmode);
            // Supported modes are OR-ed into one flags value; for example "static" and "dhcp_only"
            // give Static | DhcpOnly, which is 9.
            foreach (string requestModeString in jsonObj.supportedrequestmodes ?? Enumerable.Empty<string>())
                SupportedRequestModes |= Utilities.GetRequestModeForString(requestModeString);
        }

        /// <summary>Gets the IPv4 address</summary>
        public string Address { get; internal set; }

        /// <summary>Gets the subnet mask</summary>
        public string SubnetMask { get; internal set; }

        /// <summary>Gets the gateway</summary>
        public string Gateway { get; internal set; }

        /// <summary>Gets the Domain Name Servers</summary>
        public IEnumerable<string> DnsServers { get; internal set; }

        /// <summary>Gets the current mode that the interface is requesting IP addresses</summary>
        public RequestModes RequestMode { get; internal set; }

        /// <summary>Gets the supported request modes.</summary>
        public RequestModes SupportedRequestModes { get; internal set; }

        /// <summary>
        /// Inverse of the parsing constructor; a combined RequestMode has no single string and is
        /// written as an empty string.
        /// </summary>
        internal Ipv4ConfigurationJson CreateJsonObject()
        {
            return new Ipv4ConfigurationJson()
            {
                address = Address,
                netmask = SubnetMask,
                gateway = Gateway,
                dns = DnsServers == null ? new string[0] : DnsServers.ToArray(),
                requestmode = Utilities.GetStringForSingleRequestMode(RequestMode),
                supportedrequestmodes = Utilities.GetStringArrayForRequestModes(SupportedRequestModes)
            };
        }
    }
}
