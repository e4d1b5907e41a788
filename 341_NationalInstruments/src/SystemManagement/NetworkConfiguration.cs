using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using NationalInstruments.SystemModel;
using Core = NationalInstruments.Core;
using SystemModel = NationalInstruments.SystemModel;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// This is an immutable class that represents the current network configuration for an adapter.
    /// </summary>
    public sealed class NetworkConfiguration : IEquatable<NetworkConfiguration>
    {
        /// <summary>
        /// Gets the interface ID of this adapter.
        /// </summary>
        public string InterfaceId
        {
            // Setters are private and are only set by Builder through the object initializer, so
            // an instance never changes once it is built.
            get;
            private set;
        }

        /// <summary>
        /// Gets the mode of this adapter.
        /// </summary>
        public NetworkAdapterModes AdapterMode
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the supported adapter modes of this adapter.
        /// </summary>
        public NetworkAdapterModes SupportedAdapterModes
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the request mode of this adapter.
        /// </summary>
        public TcpIpv4RequestModes IPv4RequestMode
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the supported request modes of this adapter.
        /// </summary>
        public TcpIpv4RequestModes SupportedIPv4RequestModes
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the layer-2 MAC address of this adapter.
        /// </summary>
        public string MacAddress
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the label of this adapter. e.g. eth0
        /// </summary>
        public string Label
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the IPv4 address of this adapter.
        /// </summary>
        public IPAddress IPv4Address
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the IPv4 subnet mask of this adapter.
        /// </summary>
        public IPAddress IPv4SubnetMask
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the IPv4 gateway of this adapter.
        /// </summary>
        public IPAddress IPv4Gateway
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the IPv4 dns servers of this adapter.
        /// </summary>
        public IReadOnlyList<IPAddress> IPv4DnsServers
        {
            get;
            private set;
        }

        /// <summary>
        /// Checks if the specified object is equal to the current instance.
        /// </summary>
        /// <param name="obj">The object to compare against other objects.</param>
        /// <returns>Whether the specified object is equal to the current instance.</returns>
        public override bool Equals(object obj)
        {
            var nc = obj as NetworkConfiguration;
            return Equals(nc);
        }

        /// <summary>
        /// Checks if the specified <see cref="NetworkConfiguration"/> is equal to the current instance.
        /// </summary>
        /// <param name="other">The <see cref="NetworkConfiguration"/> to compare against other objects.</param>
        /// <returns>Whether the specified object is equal to the current instance.</returns>
        public bool Equals(NetworkConfiguration other)
        {
            if (other == null)
            {
                return false;
            }

            if (this == other)
            {
                return true;
            }

            // SupportedAdapterModes, SupportedIPv4RequestModes and Label take no part in equality,
            // so two configurations that differ only in these are equal.
            return InterfaceId == other.InterfaceId
                && MacAddress == other.MacAddress
                && object.Equals(IPv4Address, other.IPv4Address)
                && object.Equals(IPv4SubnetMask, other.IPv4SubnetMask)
                && object.Equals(IPv4Gateway, other.IPv4Gateway)
                && (object.Equals(IPv4DnsServers, other.IPv4DnsServers)
                    || (IPv4DnsServers != null && other.IPv4DnsServers != null
                        && IPv4DnsServers.SequenceEqual(other.IPv4DnsServers)))
                && AdapterMode.Equals(other.AdapterMode)
                && IPv4RequestMode.Equals(other.IPv4RequestMode);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            // InterfaceId is non-empty for every instance made by Build, so GetHashCode does not
            // null-check it; MacAddress may be null and hashes as 0. Both fields are also part of
            // Equals, so equal objects get equal hashes.
            return Core.HashCodeHelper.CombineHashCodes(
                InterfaceId.GetHashCode(),
                MacAddress?.GetHashCode() ?? 0);
        }

        /// <summary>
        /// Create a new <see cref="NetworkConfigurationBuilder"/>.
        /// </summary>
        /// <returns>A builder that allows controlled initialization of this type.</returns>
        public static NetworkConfigurationBuilder CreateBuilder()
        {
            // The builder is private and this is the only way to obtain one, which keeps every
            // NetworkConfiguration going through the InterfaceId check in Build.
            return new Builder();
        }

        private sealed class Builder : NetworkConfigurationBuilder
        {
            private string _interfaceId;
            private SystemModel.NetworkAdapterModes _adapterMode;
            private SystemModel.NetworkAdapterModes _supportedAdapterModes;
            private SystemModel.TcpIpv4RequestModes _ipv4RequestMode;
            private SystemModel.TcpIpv4RequestModes _supportedIPv4RequestModes;
            private string _macAddress;
            private string _label;
            private IPAddress _ipv4Address;
            private IPAddress _ipv4SubnetMask;
            private IPAddress _ipv4Gateway;
            /// <summary>
            /// Defaults to an empty list so that a built configuration has no null DNS list unless
            /// WithIPv4DnsServers is passed null.
            /// </summary>
            private IReadOnlyList<IPAddress> _ipv4DnsServers = Array.Empty<IPAddress>();
            
            public override NetworkConfiguration Build()
            {
                // This is the only validation; every other field may be left at its default or
                // null.
                if (String.IsNullOrEmpty(_interfaceId))
                {
                    throw new InvalidOperationException("The interface ID for a network adapter cannot be empty.");
                }

                return new NetworkConfiguration
                {
                    InterfaceId = _interfaceId,
                    AdapterMode = _adapterMode,
                    SupportedAdapterModes = _supportedAdapterModes,
                    IPv4RequestMode = _ipv4RequestMode,
                    SupportedIPv4RequestModes = _supportedIPv4RequestModes,
                    MacAddress = _macAddress,
                    Label = _label,
                    IPv4Address = _ipv4Address,
                    IPv4SubnetMask = _ipv4SubnetMask,
                    IPv4Gateway = _ipv4Gateway,
                    IPv4DnsServers = _ipv4DnsServers
                };
            }

            /// <summary>
            /// A null original leaves the builder as it is. Setters called later override the
            /// copied values, whatever the call order.
            /// </summary>
            public override NetworkConfigurationBuilder WithOriginalConfiguration(NetworkConfiguration originalConfiguration)
            {
                if (originalConfiguration != null)
                {
                    _interfaceId = originalConfiguration.InterfaceId;
                    _adapterMode = originalConfiguration.AdapterMode;
                    _supportedAdapterModes = originalConfiguration.SupportedAdapterModes;
                    _ipv4RequestMode = originalConfiguration.IPv4RequestMode;
                    _supportedIPv4RequestModes = originalConfiguration.SupportedIPv4RequestModes;
                    _macAddress = originalConfiguration.MacAddress;
                    _label = originalConfiguration.Label;
                    _ipv4Address = originalConfiguration.IPv4Address;
                    _ipv4SubnetMask = originalConfiguration.IPv4SubnetMask;
                    _ipv4Gateway = originalConfiguration.IPv4Gateway;
                    // The list reference is shared with the original, not copied.
                    _ipv4DnsServers = originalConfiguration.IPv4DnsServers;
                }
                return this;
            }

            public override NetworkConfigurationBuilder WithInterfaceId(string interfaceId)
            {
                _interfaceId = interfaceId;
                return this;
            }
            public override NetworkConfigurationBuilder WithAdapterMode(NetworkAdapterModes adapterMode)
            {
                _adapterMode = adapterMode;
                return this;
            }

            public override NetworkConfigurationBuilder WithSupportedAdapterModes(NetworkAdapterModes supportedAdapterModes)
            {
                _supportedAdapterModes = supportedAdapterModes;
                return this;
            }

            public override NetworkConfigurationBuilder WithIPv4RequestMode(TcpIpv4RequestModes ipv4RequestMode)
            {
                _ipv4RequestMode = ipv4RequestMode;
                return this;
            }

            public override NetworkConfigurationBuilder WithSupportedIPv4RequestModes(TcpIpv4RequestModes supportedIPv4RequestModes)
            {
                _supportedIPv4RequestModes = supportedIPv4RequestModes;
                return this;
            }

            public override NetworkConfigurationBuilder WithMacAddress(string macAddress)
            {
                _macAddress = macAddress;
                return this;
            }

            public override NetworkConfigurationBuilder WithLabel(string label)
            {
                _label = label;
                return this;
            }

            public override NetworkConfigurationBuilder WithIPv4Address(IPAddress ipv4Address)
            {
                _ipv4Address = ipv4Address;
                return this;
            }

            public override NetworkConfigurationBuilder WithIPv4SubnetMask(IPAddress ipv4SubnetMask)
            {
                _ipv4SubnetMask = ipv4SubnetMask;
                return this;
            }

            public override NetworkConfigurationBuilder WithIPv4Gateway(IPAddress ipv4Gateway)
            {
                _ipv4Gateway = ipv4Gateway;
                return this;
            }

            public override NetworkConfigurationBuilder WithIPv4DnsServers(IReadOnlyList<IPAddress> ipv4DnsServers)
            {
                _ipv4DnsServers = ipv4DnsServers;
                return this;
            }

            /// <summary>
            /// This replaces any servers set before with a one-element list; it does not append.
            /// </summary>
            public override NetworkConfigurationBuilder WithIPv4DnsServer(IPAddress ipv4DnsServer)
            {
                return WithIPv4DnsServers(new[] { ipv4DnsServer });
            }
        }
    }
}
