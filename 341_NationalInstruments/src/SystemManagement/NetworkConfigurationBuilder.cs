using System.Collections.Generic;
using System.Net;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// Builder for <see cref="NetworkConfiguration"/> objects.
    /// </summary>
    public abstract class NetworkConfigurationBuilder
    {
        /// <summary>
        /// Builds a <see cref="NetworkConfiguration"/>.
        /// </summary>
        public abstract NetworkConfiguration Build();

        /// <summary>
        /// Copies all properties from the <paramref name="originalConfiguration"/>.
        /// </summary>
        /// <returns>A reference to the current builder, following the builder pattern.</returns>
        public abstract NetworkConfigurationBuilder WithOriginalConfiguration(NetworkConfiguration originalConfiguration);

        /// <param name="interfaceId">
        /// The interface Id for this object.
        /// </param>
        /// <returns>
        /// A reference to the current builder, following the builder pattern.
        /// </returns>
        public abstract NetworkConfigurationBuilder WithInterfaceId(string interfaceId);

        /// <summary>
        /// Sets the adapter mode.
        /// </summary>
        /// <param name="adapterMode">The adapter mode.</param>
        /// <returns>A reference to the current builder, following the builder pattern.</returns>
        public abstract NetworkConfigurationBuilder WithAdapterMode(NetworkAdapterModes adapterMode);

        /// <summary>
        /// Sets the supported adapter modes.
        /// </summary>
        /// <param name="supportedAdapterModes">The supported adapter modes.</param>
        /// <returns>A reference to the current builder, following the builder pattern.</returns>
        public abstract NetworkConfigurationBuilder WithSupportedAdapterModes(NetworkAdapterModes supportedAdapterModes);

        /// <summary>
        /// Sets the IPv4 request mode.
        /// </summary>
        /// <param name="ipv4RequestMode">The IPv4 request mode.</param>
        /// <returns>A reference to the current builder, following the builder pattern.</returns>
        public abstract NetworkConfigurationBuilder WithIPv4RequestMode(TcpIpv4RequestModes ipv4RequestMode);

        /// <summary>
        /// Sets the supported IPv4 request modes.
        /// </summary>
        /// <param name="supportedIPv4RequestModes">The supported IPv4 request modes.</param>
        /// <returns>A reference to the current builder, following the builder pattern.</returns>
        public abstract NetworkConfigurationBuilder WithSupportedIPv4RequestModes(TcpIpv4RequestModes supportedIPv4RequestModes);

        /// <summary>
        /// Sets the MAC address.
        /// </summary>
        /// <param name="macAddress">The adapter's MAC address.</param>
        /// <returns>A reference to the current builder, following the builder pattern.</returns>
        public abstract NetworkConfigurationBuilder WithMacAddress(string macAddress);

        /// <summary>
        /// Sets the label.
        /// </summary>
        /// <param name="label">The adapter's label, e.g. ETH0.</param>
        /// <returns>A reference to the current builder, following the builder pattern.</returns>
        public abstract NetworkConfigurationBuilder WithLabel(string label);

        /// <summary>
        /// Sets the IPv4 address.
        /// </summary>
        /// <param name="ipv4Address">The IPv4 address.</param>
        /// <returns>A reference to the current builder, following the builder pattern.</returns>
        public abstract NetworkConfigurationBuilder WithIPv4Address(IPAddress ipv4Address);

        /// <summary>
        /// Sets the IPv4 subnet mask.
        /// </summary>
        /// <param name="ipv4SubnetMask">The IPv4 subnet mask.</param>
        /// <returns>A reference to the current builder, following the builder pattern.</returns>
        public abstract NetworkConfigurationBuilder WithIPv4SubnetMask(IPAddress ipv4SubnetMask);

        /// <summary>
        /// Sets the IPv4 gateway.
        /// </summary>
        /// <param name="ipv4Gateway">The IPv4 gateway.</param>
        /// <returns>A reference to the current builder, following the builder pattern.</returns>
        public abstract NetworkConfigurationBuilder WithIPv4Gateway(IPAddress ipv4Gateway);

        /// <summary>
        /// Sets the IPv4 DNS servers.
        /// </summary>
        /// <param name="ipv4DnsServers">The list of IPv4 DNS servers.</param>
        /// <returns>A reference to the current builder, following the builder pattern.</returns>
        public abstract NetworkConfigurationBuilder WithIPv4DnsServers(IReadOnlyList<IPAddress> ipv4DnsServers);

        /// <summary>
        /// Sets the IPv4 DNS server.
        /// </summary>
        /// <param name="ipv4DnsServer">The address of the IPv4 DNS server.</param>
        /// <returns>A reference to the current builder, following the builder pattern.</returns>
        public abstract NetworkConfigurationBuilder WithIPv4DnsServer(IPAddress ipv4DnsServer);
    }
}
