/*
 * Declares the network configuration properties that a system model process can carry, each as a
 * static DynamicPropertySymbol built once through the fluent builder. Every symbol here is
 * non-semantic, and they fall into two groups: modes, link speeds, packet detection, polling
 * interval, MTU and MAC address are marked non-persistent, while the IPv4 address, subnet mask,
 * gateway and both DNS server symbols are not. The "Supported" symbols for adapter and request
 * modes, the MAC address and the IPv4 address are also marked non-copyable, unlike the subnet
 * mask, gateway and DNS symbols. Enum-valued symbols mostly use an enum serializer, but
 * AdapterMode is written with the unsigned integer serializer, and the IP address symbols share
 * IpAddressPropertySerializer.Instance.
 */
using System.Net;
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// Holds only static readonly members, so all symbols are created during type initialization in
    /// textual order; any new symbol that refers to another static field must be declared after
    /// that field. The export attribute ties the class to the system model parsable namespace name,
    /// the same schema whose XML namespace qualifies the symbol names.
    /// </summary>
    [ExportSymbols(SystemModelNamespaceSchema.ParsableNamespaceName)]
    public sealed class NetworkConfigurationSymbols : SymbolsExport
    {
        #region Fields
        /// <summary>
        /// Must stay above every symbol declaration: static initializers run top to bottom, and
        /// moving this field below a symbol would leave it null when that symbol's builder reads
        /// it.
        /// </summary>
        private static readonly XNamespace _xmlNamespace = SystemModelNamespaceSchema.XmlNamespace;

        private static readonly IPAddress _zeroAddress = IPAddress.Any;

        /// <summary>
        /// Identifies whether the target supports configuration.
        /// </summary>
        public static readonly DynamicPropertySymbol<bool> SupportsConfiguration = DynamicPropertySymbol
            .CreateBuilder<bool>("Process.NetworkConfig.SupportsConfiguration", _xmlNamespace)
            .WithDefaultValue(true)
            .WithSerializer(PropertySerializers.BooleanSerializer)
            .AsNonSemantic()
            .AsNonPersistent()
            .ToSymbol();

        /// <summary>
        /// Identifies the current adapter mode.
        /// </summary>
        public static readonly DynamicPropertySymbol<NetworkAdapterModes> AdapterMode = DynamicPropertySymbol.CreateBuilder<NetworkAdapterModes>("Process.NetworkConfig.NetworkAdapterMode", _xmlNamespace)
                                                .WithDefaultValue(NetworkAdapterModes.TcpIpEthernet)
                                                .WithSerializer(PropertySerializers.UnsignedIntegerSerializer)
                                                .AsNonSemantic()
                                                .AsNonPersistent()
                                                .ToSymbol();

        /// <summary>
        /// Identifies the network modes supported by the network controller.
        /// </summary>
        public static readonly DynamicPropertySymbol<NetworkAdapterModes> SupportedAdapterModes = DynamicPropertySymbol.CreateBuilder<NetworkAdapterModes>("Process.NetworkConfig.SupportedNetworkAdapterModes", _xmlNamespace)
                                                        .WithDefaultValue(NetworkAdapterModes.Disabled | NetworkAdapterModes.TcpIpEthernet)
                                                        .AsNonSemantic()
                                                        .AsNonPersistent()
                                                        .AsNonCopyable()
                                                        .ToSymbol();

        /// <summary>
        /// Identifies the addressing mode how the IP address is retrieved.
        /// </summary>
        public static readonly DynamicPropertySymbol<TcpIpv4RequestModes> IPv4RequestMode = DynamicPropertySymbol.CreateBuilder<TcpIpv4RequestModes>("Process.NetworkConfig.IPv4RequestMode", _xmlNamespace)
                                                .WithDefaultValue(TcpIpv4RequestModes.None)
                                                .WithSerializer(PropertySerializers.CreateEnumSerializer<TcpIpv4RequestModes>())
                                                .AsNonSemantic()
                                                .AsNonPersistent()
                                                .ToSymbol();

        /// <summary>
        /// Identifies the addressing modes supported by the hardware.
        /// </summary>
        public static readonly DynamicPropertySymbol<TcpIpv4RequestModes> SupportedIPv4RequestModes =
            DynamicPropertySymbol.CreateBuilder<TcpIpv4RequestModes>("Process.NetworkConfig.SupportedIPv4RequestModes", _xmlNamespace)
                                 .WithDefaultValue(TcpIpv4RequestModes.None)
                                 .AsNonSemantic()
                                 .AsNonPersistent()
                                 .AsNonCopyable()
                                 .ToSymbol();

        /// <summary>
        /// Identifies the multicast media access control (MAC) address. 
        /// </summary>
        public static readonly DynamicPropertySymbol<string> MacAddress =
            DynamicPropertySymbol.CreateBuilder<string>("Process.NetworkConfig.MacAddress", _xmlNamespace)
                                 .WithDefaultValue(string.Empty)
                                 .AsNonSemantic()
                                 .AsNonPersistent()
                                 .AsNonCopyable()
                                 .ToSymbol();

        /// <summary>
        ///  Identifies the assigned Internet Protocol version 4 (IPv4) address.
        /// </summary>
        public static readonly DynamicPropertySymbol<IPAddress> IPv4Address = DynamicPropertySymbol.CreateBuilder<IPAddress>("Process.NetworkConfig.IPv4Address", _xmlNamespace)
                                              .WithDefaultValue(_zeroAddress)
                                              .WithSerializer(IpAddressPropertySerializer.Instance)
                                              .AsNonSemantic()
                                              .AsNonCopyable()
                                              .ToSymbol();

        /// <summary>
        /// Identifies the IPv4 subnet mask.
        /// </summary>
        public static readonly DynamicPropertySymbol<IPAddress> IPv4SubnetMask = DynamicPropertySymbol.CreateBuilder<IPAddress>("Process.NetworkConfig.IPv4SubnetMask", _xmlNamespace)
                                                 .WithDefaultValue(_zeroAddress)
                                                 .WithSerializer(IpAddressPropertySerializer.Instance)
                                                 .AsNonSemantic()
                                                 .ToSymbol();

        /// <summary>
        /// Identifies the IPv4 gateway address.
        /// </summary>
        public static readonly DynamicPropertySymbol<IPAddress> IPv4Gateway = DynamicPropertySymbol.CreateBuilder<IPAddress>("Process.NetworkConfig.IPv4Gateway", _xmlNamespace)
                                              .WithDefaultValue(_zeroAddress)
                                              .WithSerializer(IpAddressPropertySerializer.Instance)
                                              .AsNonSemantic()
                                              .ToSymbol();

        /// <summary>
        /// Identifies the IPv4 Domain Name Service server address.
        /// </summary>
        public static readonly DynamicPropertySymbol<IPAddress> IPv4DnsServer = DynamicPropertySymbol.CreateBuilder<IPAddress>("Process.NetworkConfig.IPv4DnsServer", _xmlNamespace)
                                                .WithDefaultValue(_zeroAddress)
                                                .WithSerializer(IpAddressPropertySerializer.Instance)
                                                .AsNonSemantic()
                                                .ToSymbol();

        /// <summary>
        /// Identifies the IP address of the alternate Domain Name Service (DNS) server.
        /// </summary>
        public static readonly DynamicPropertySymbol<IPAddress> IPv4AlternateDnsServer = DynamicPropertySymbol.CreateBuilder<IPAddress>("Process.AlternateDnsServer", _xmlNamespace)
                                                         .WithSerializer(IpAddressPropertySerializer.Instance)
                                                         .AsNonSemantic()
                                                         .ToSymbol();

        /// <summary>
        /// Identifies the current network connection speed.
        /// </summary>
        public static readonly DynamicPropertySymbol<TcpLinkSpeeds> CurrentLinkSpeed = DynamicPropertySymbol.CreateBuilder<TcpLinkSpeeds>("Process.NetworkConfig.CurrentLinkSpeed", _xmlNamespace)
                                          .WithDefaultValue(TcpLinkSpeeds.None)
                                          .WithSerializer(PropertySerializers.CreateEnumSerializer<TcpLinkSpeeds>())
                                          .AsNonSemantic()
                                          .AsNonPersistent()
                                          .ToSymbol();

        /// <summary>
        /// Identifies the link speed of the network connection.
        /// </summary>
        public static readonly DynamicPropertySymbol<TcpLinkSpeeds> PreferredLinkSpeed = DynamicPropertySymbol.CreateBuilder<TcpLinkSpeeds>("Process.NetworkConfig.PreferredLinkSpeed", _xmlNamespace)
                                           .WithDefaultValue(TcpLinkSpeeds.None)
                                           .WithSerializer(PropertySerializers.CreateEnumSerializer<TcpLinkSpeeds>())
                                           .AsNonSemantic()
                                           .AsNonPersistent()
                                           .ToSymbol();

        /// <summary>
        /// Identifies the set of valid network connection speeds.
        /// </summary>
        public static readonly DynamicPropertySymbol<TcpLinkSpeeds> SupportedLinkSpeeds = DynamicPropertySymbol
                                            .CreateBuilder<TcpLinkSpeeds>("Process.NetworkConfig.SupportedLinkSpeeds", _xmlNamespace)
                                            .WithDefaultValue(TcpLinkSpeeds.None)
                                            .WithSerializer(PropertySerializers.CreateEnumSerializer<TcpLinkSpeeds>())
                                            .AsNonSemantic()
                                            .AsNonPersistent()
                                            .ToSymbol();

        /// <summary>
        /// Identifies the packet detection mode of the network connection.
        /// </summary>
        public static readonly DynamicPropertySymbol<TcpPacketDetection> PacketDetection = DynamicPropertySymbol
                                         .CreateBuilder<TcpPacketDetection>("Process.NetworkConfig.PacketDetection", _xmlNamespace)
                                         .WithDefaultValue(TcpPacketDetection.None)
                                         .WithSerializer(PropertySerializers.CreateEnumSerializer<TcpPacketDetection>())
                                         .AsNonSemantic()
                                         .AsNonPersistent()
                                         .ToSymbol();

        /// <summary>
        /// Identifies the supported set of valid detection mode which will identify link changes.
        /// </summary>
        public static readonly DynamicPropertySymbol<TcpPacketDetection> SupportedPacketDetection = DynamicPropertySymbol
                                             .CreateBuilder<TcpPacketDetection>("Process.NetworkConfig.SupportedPacketDetection", _xmlNamespace)
                                             .WithDefaultValue(TcpPacketDetection.None)
                                             .WithSerializer(PropertySerializers.CreateEnumSerializer<TcpPacketDetection>())
                                             .AsNonSemantic()
                                             .AsNonPersistent()
                                             .ToSymbol();

        /// <summary>
        /// Identifies the OPC UA data polling interval.
        /// </summary>
        public static readonly DynamicPropertySymbol<int> PollingInterval = DynamicPropertySymbol
                                    .CreateBuilder<int>("Process.NetworkConfig.PollingInterval", _xmlNamespace)
                                    .WithDefaultValue(0)
                                    .WithSerializer(PropertySerializers.UnsignedIntegerSerializer)
                                    .AsNonSemantic()
                                    .AsNonPersistent()
                                    .ToSymbol();

        /// <summary>
        /// Identifies the maximum transmission unit (MTU).
        /// </summary>
        public static readonly DynamicPropertySymbol<int> MaximumTransmissionUnit = DynamicPropertySymbol
                                               .CreateBuilder<int>("Process.NetworkConfig.MaximumTransmissionUnit", _xmlNamespace)
                                               .WithDefaultValue(0)
                                               .WithSerializer(PropertySerializers.UnsignedIntegerSerializer)
                                               .AsNonSemantic()
                                               .AsNonPersistent()
                                               .ToSymbol();
        #endregion
    }
}
